/*
 * A dialog that edits the current level's board settings. The constructor fills two columns of
 * nine spinners from GameEngine.currentlevel: the requirements go in the left column and the
 * weights from boardNums in the right. The ok button reads both columns back, stores them on the
 * level, builds a new GameEngine.board from them, and closes the dialog.
 */
namespace GameplayPrototype
{
    using System;
    using System.Windows.Forms;

    public partial class edit_board
    {
        public edit_board()
        {
            this.InitializeComponent();
            int[] board = GameEngine.currentlevel.boardNums;
            int[] reqs = GameEngine.currentlevel.boardReqs;
            // Array index order is run1, run2, jump, turn, elephant, spider, bird, wait, repeat.
            // This differs from the on-screen row order, where wait sits above elephant. Both
            // arrays need at least nine entries. A stored value outside 0 to 16 makes the Value
            // setter throw.
            run1w.Value = board[0];
            run2w.Value = board[1];
            jumpw.Value = board[2];
            turnw.Value = board[3];
            elephantw.Value = board[4];
            spiderw.Value = board[5];
            birdw.Value = board[6];
            waitw.Value = board[7];
            repeatw.Value = board[8];
            run1.Value = reqs[0];
            run2.Value = reqs[1];
            jump.Value = reqs[2];
            turn.Value = reqs[3];
            elephant.Value = reqs[4];
            spider.Value = reqs[5];
            bird.Value = reqs[6];
            wait.Value = reqs[7];
            repeat.Value = reqs[8];
        }
        public void loadDefaults()
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            int[] weights = new int[9] 
            {  
            (int)run1w.Value,
            (int)run2w.Value,
            (int)jumpw.Value,
            (int)turnw.Value,
            (int)elephantw.Value,
            (int)spiderw.Value,
            (int)birdw.Value,
            (int)waitw.Value,
            (int)repeatw.Value
            };
            int[] reqs = new int[9] 
            {   (int)run1.Value,
            (int)run2.Value, 
            (int)jump.Value,
            (int)turn.Value,
            (int)elephant.Value,
            (int)spider.Value,
            (int)bird.Value,
            (int)wait.Value,
            (int)repeat.Value
            };
            // The level is updated before the board is rebuilt, using the same two arrays.
            GameEngine.currentlevel.boardReqs = reqs;
            GameEngine.currentlevel.boardNums = weights;
            GameEngine.board=new Board(weights,reqs);
            this.Close();
        }
    }
}
