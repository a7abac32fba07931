/*
 * Holds the 4x4 grid of command tiles that the player swipes through, and turns each swipe into a
 * queue of moves for the character. Tiles come from a weighted random pool with guaranteed minimum
 * counts per kind, or, in tutorial mode, from a scripted layout and a scripted refill queue. A
 * swipe collects adjacent tiles into sequence. printSwipe sends their move names to
 * Character.moves and moves the tiles into replace. unHighlight then blanks them one per call and
 * flags the tiles above them as falling. swapBlanks, replaceBlanks and the animation helpers close
 * the gaps and refill the cells. Draw renders the tiles plus connector lines for the tutorial
 * path, the live swipe and the pending replace list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameplayPrototype
{
    public class Board
    {
        //fields
        public Tile[][] tiles;
        /// <summary>
        /// Second copy of the scripted tutorial layout, filled by populateFixed at the same time as
        /// tiles.
        /// </summary>
        private Tile[][] fixedTiles;
        private Random random = new Random();

        //moves list and its variations
        string[] moves = { "move_1", "move_2", "jump", "turn", "change1", "change2", "change3", "repeat", "wait"};
        /// <summary>
        /// Both count arrays use the same index order: 0 move_1, 1 move_2, 2 jump, 3 turn, 4
        /// change1, 5 change2, 6 change3, 7 repeat, 8 wait.
        /// </summary>
        int[] tileCount = new int[9];
        int[] tileReq = new int[9];
        /// <summary>
        /// Every cell coordinate, rebuilt and shuffled by randomBoard to set the order in which
        /// cells are filled.
        /// </summary>
        List<Vector2> tileLocs = new List<Vector2>();

        //instruction order lists
        private List<Tile> sequence;    //current order of swiping
        /// <summary>
        /// Tiles from the last committed swipe, kept in swipe order until unHighlight blanks them
        /// one by one.
        /// </summary>
        private List<Tile> replace;     //order of things destroyed
        public int longestSwipe = 0;
        public int totalSwipes = 0;
        public int totalMoves = 0;

        //tutorial fields
        private List<Vector2> tutorialSwipe = new List<Vector2>(); //tutorial order
        /// <summary>
        /// Scripted move names handed out, in order, by randomTile while a tutorial board is
        /// refilled.
        /// </summary>
        private Queue<string> replacement = new Queue<string>(); //tutorial replacement order
        private static Texture2D verticalLine;
        private static Texture2D diagonalLine;
        /// <summary>
        /// Pixel sizes drawLine uses to place the connector sprites between tile centres and edges.
        /// </summary>
        private int vertTall = 10;
        private int vertWide = 2;
        private int diagLen = 20;

        //karel constants, coordinates
        public const int blockNumX = 4;
        public const int blockNumY = 4;
        /// <summary>
        /// The board is 336 pixels square with 4 cells per side, so each cell is 84 pixels, the
        /// constant used in all pixel and grid conversions below.
        /// </summary>
        public const int pixelWidth = 336;
        public const int pixelHeight = 336;
        public const int originX = 840;
        public const int originY = 336;
        /// <summary>
        /// prevTile is the last tile accepted into the swipe and prev2Tile the one before it;
        /// swipeMove compares against prev2Tile to detect stepping backwards.
        /// </summary>
        public Vector2 prevTile;
        public Vector2 prev2Tile;
        public Vector2 currTile;
        public bool swiping = false;
        /// <summary>
        /// Set by unHighlight once the last destroyed tile is blanked, signalling that the column
        /// drop can begin.
        /// </summary>
        public bool startFalling = false;
        public List<Vector2> expandingTiles = new List<Vector2>();
        public bool isFixed = false;
        /// <summary>
        /// Frames left before another swipe or repeat error may be flagged; Draw counts it down by
        /// one per call.
        /// </summary>
        private int timer = 0;

        //constructor
        // The level arrays follow edit_board's order, where entry 7 is wait and entry 8 repeat.
        public Board(int[] num, int[] req) {
            // The weighted pool and guaranteed counts must exist before any tile is generated,
            // because randomTile reads both.
            setTileChance(num[0], num[1], num[2], num[3], num[4], num[5], num[6], num[8], num[7]);
            setTileGuarantee(req[0], req[1], req[2], req[3], req[4], req[5], req[6], req[8], req[7]);
            tiles = new Tile[blockNumX][];
            for (int i = 0; i < blockNumX; i++)
            {
                tiles[i] = new Tile[blockNumY];
            }

            // newBoard fills every cell with a blank first, so that countTiles, which reads every
            // cell through randomTile, never reaches an unset cell while the board is only partly
            // filled.
            newBoard();
            randomBoard();
            sequence = new List<Tile>();
            replace = new List<Tile>();
         
        }

        /// <summary>
        /// Builds a tutorial board. tilesInOrder gives the 16 starting tiles, and replaceTiles
        /// gives, in order, the tiles that will drop in after clears.
        /// </summary>
        public Board(string[] tilesInOrder, string[] replaceTiles)
        {
            isFixed = true;
            //stuff for the first board
            tiles = new Tile[blockNumX][];
            for (int i = 0; i < blockNumX; i++)
            {
                tiles[i] = new Tile[blockNumY];
            }

            fixedTiles = new Tile[blockNumX][];
            for (int i = 0; i < blockNumX; i++)
            {
                fixedTiles[i] = new Tile[blockNumY];
            }

            // The replacement queue is still empty here, so if populateFixed falls back to a
            // random board it draws from the default move list with no guarantees, since tileReq
            // is all zeros.
            populateFixed(tilesInOrder);
            sequence = new List<Tile>();
            replace = new List<Tile>();

            // Queued after the board is built so the starting tiles never consume scripted
            // replacements.
            foreach (string s in replaceTiles)
            {
                replacement.Enqueue(s);
            }
        }

        /// <summary>
        /// Must run before the first Draw, because drawLine uses these two static textures for
        /// every connector.
        /// </summary>
        public static void LoadContent(ContentManager content)
        {
            verticalLine = content.Load<Texture2D>("Images\\verticalline");
            diagonalLine = content.Load<Texture2D>("Images\\diagonalline");
        }


        //methods
        public void populateFixed(string[] order)
        {
            //generate code for the board without tutorial order
            if (order.Length != 16)
            {
                // Any order that is not exactly 16 entries is ignored and the board is generated
                // randomly instead.
                newBoard();
                randomBoard();
            }

            //populate tutorial sequence
            else
            {
                // Fills row by row, left to right, so order[j * 4 + i] lands at column i, row j;
                // for example order[5] goes to (1, 1).
                int index = 0;

                for (int j = 0; j < blockNumY; j++)
                {
                        for(int i = 0; i < blockNumX; i++){

                        // tiles and fixedTiles each get their own Tile instance built from the
                        // same name.
                        tiles[i][j] = new Tile(order[index], new Vector2(i, j));

                        fixedTiles[i][j] = new Tile(order[index], new Vector2(i, j));

                        //In order to avoid the error of running into the length boundary in the draw method, limit index
                        if (index < 16) { index++; }
                    }
                }

            }


        }

        public void tutorialHighlight(Vector2[] tutMoves)
        {
            // Starts a new path list and marks each listed cell as part of the tutorial; the order
            // of tutMoves is the order the player must swipe.
            tutorialSwipe = new List<Vector2>();
            foreach (Vector2 v in tutMoves)
            {
                int x = (int)v.X;
                int y = (int)v.Y;

                tiles[x][y].setTutorial(true);
                tutorialSwipe.Add(v);
            }

            if (tutMoves.Length > 0)
            {
                // The first cell of the path gets an extra marker so the player can see where to
                // start.
                tiles[(int)tutorialSwipe[0].X][(int)tutorialSwipe[0].Y].setTutFirst(true);
            }
        }

        public void clearTutorial()
        {
            // Resets only the path list; the tutorial flags already set on tiles are left as they
            // are.
            this.tutorialSwipe = new List<Vector2>();
        }

        public int tutCount()
        {
            return tutorialSwipe.Count;
        }


        /// <summary>
        /// Picks the move name for a new tile at pos. In a tutorial the next scripted name wins.
        /// Otherwise the first kind still below its guaranteed count wins, in index order, and only
        /// if every guarantee is met is the random pick kept.
        /// </summary>
        public Tile randomTile(Vector2 pos){
            // Drawn from the pool on every call, even when the queue or a guarantee overrides it.
            // A pool holding more copies of a name makes that name more likely.
            string str = moves[random.Next(moves.Length)];

            if (isFixed && replacement.Count > 0)
            {
                    str = replacement.Dequeue();
            }

            else
            {
                // Recounts the whole board each call, so guarantees account for tiles placed
                // earlier in the same fill. For example, with tileReq[2] = 2, one jump already on
                // the board and the first two kinds satisfied, the result is "jump".
                countTiles();

                if (tileReq[0] - tileCount[0] > 0) { str = "move_1"; }
                else if (tileReq[1] - tileCount[1] > 0) { str = "move_2"; }
                else if (tileReq[2] - tileCount[2] > 0) { str = "jump"; }
                else if (tileReq[3] - tileCount[3] > 0) { str = "turn"; }
                else if (tileReq[4] - tileCount[4] > 0) { str = "change1"; }
                else if (tileReq[5] - tileCount[5] > 0) { str = "change2"; }
                else if (tileReq[6] - tileCount[6] > 0) { str = "change3"; }
                else if (tileReq[7] - tileCount[7] > 0) { str = "repeat"; }
                else if (tileReq[8] - tileCount[8] > 0) { str = "wait"; }
            }


            return new Tile(str, pos);

        }

        /// <summary>
        /// Resets every cell to a blank tile at its own grid position.
        /// </summary>
        public void newBoard()
        {
            for (int i = 0; i < blockNumX; i++)
            {
                for (int j = 0; j < blockNumY; j++)
                {
                    this.tiles[i][j] = new Tile("blank",new Vector2(i, j));
                }
            }
        }

        /// <summary>
        /// resetTileLocs lists cells column by column, and guaranteed kinds are placed in the first
        /// cells filled. Shuffling spreads them over random cells instead of stacking them in the
        /// left column.
        /// </summary>
        public void randomBoard()
        {
            this.resetTileLocs();
            this.tileLocs = shuffleList(this.tileLocs);
            foreach (Vector2 loc in this.tileLocs)
            {
                int posX = (int)loc.X;
                int posY = (int)loc.Y;
                tiles[posX][posY] = this.randomTile(loc);
            }

        }

        private void resetTileLocs()
        {
            // Lists all 16 coordinates with the column as the outer loop, so (0,0), (0,1), ...
            // (3,3).
            this.tileLocs = new List<Vector2>();
            for (int i = 0; i < blockNumX; i++)
            {
                for (int j = 0; j < blockNumY; j++)
                {
                    this.tileLocs.Add(new Vector2(i, j));
                }
            }
        }

        // converting pixel to grid
        public Vector2 convertToTile(int posX, int posY){

            //calculations for which x/y grid underneath the find
            int offsetX = posX - originX;
            // Subtracting the remainder before dividing gives the whole cell index. For example
            // posX = 1000 gives offset 160, 160 % 84 = 76, (160 - 76) / 84 = 1, so column 1; the
            // result is clamped to 0..3.
            int offsetY = posY - originY;
            int tileX = (int)MathHelper.Clamp(((offsetX - offsetX % 84) / 84), 0, 3);
            int tileY = (int)MathHelper.Clamp(((offsetY - offsetY % 84) / 84), 0, 3);
            return new Vector2(tileX, tileY);
        }


        public Vector2 convertToPixel(Vector2 tilePos){

            // Returns the pixel of the cell's top-left corner; cell (1, 2) maps to (924, 504).
            int posX = (int)tilePos.X * 84 + originX;
            int posY = (int)tilePos.Y * 84 + originY;
        
            return new Vector2(posX, posY);

        }

        //count the number of tiles and their contents, used for random generation
        public void countTiles()
        {
            // Rebuilt from scratch each call. Blank tiles and any unknown name are not counted.
            tileCount = new int[9];
            for (int i = 0; i < blockNumX; i++)
            {
                for (int j = 0; j < blockNumY; j++)
                {
                    string material = tiles[i][j].getMove();

                    if (material == "move_1") { tileCount[0]++; }
                    else if (material == "move_2") { tileCount[1]++; }
                    else if (material == "jump") { tileCount[2]++; }
                    else if (material == "turn") { tileCount[3]++; }
                    else if (material == "change1") { tileCount[4]++; }
                    else if (material == "change2") { tileCount[5]++; }
                    else if (material == "change3") { tileCount[6]++; }
                    else if (material == "repeat") { tileCount[7]++; }
                    else if (material == "wait") { tileCount[8]++; }
                }
            }

        }

        //Empty out the list after swipe is committed
        public void clearSwipe()
        {
            // Drops the current swipe and clears the selected flag on all 16 tiles, not just the
            // ones that were in it.
            sequence = new List<Tile>();
            for (int i = 0; i < blockNumX; i++)
            {
                for (int j = 0; j < blockNumY; j++)
                {
                    tiles[i][j].setSelected(false);
                    
                }
            }
        }

        //Empty out the replace list after commands are run
        public void clearReplace()
        {
            // Called once the committed tiles' moves have run; the Tile objects in it are simply
            // dropped.
            replace = new List<Tile>();
            
        }

        public int swipeCount()
        {
            return sequence.Count;
        }

        public void setSwipeError()
        {
            // Only fires when the debounce timer has reached zero, then blocks further errors for
            // 100 Draw calls. The first tile of the swipe carries the error flag; an empty swipe
            // flags nothing.
            if (timer < 1)
            {
                timer = 100;
                int length = sequence.Count;
                if (length > 0)
                {
                    sequence[0].setSwipeError(true);
                }
            }
        }

        public void setRepeatError()
        {
            // Uses the same 100-frame debounce and shares the timer with setSwipeError, so either
            // error blocks the other while it counts down.
            if (timer < 1)
            {
                timer = 100;
                int length = sequence.Count;
                if (length > 0)
                {
                    sequence[0].setRepeatError(true);
                }

            }
  
        }

        public int tutSwipeCount()
        {
            return tutorialSwipe.Count;
        }

        public int replaceCount()
        {
            return replace.Count;
        }

        public void setLongest()
        {
            // Keeps the largest swipe length seen so far; call it before the swipe list is
            // emptied.
            longestSwipe = (int)MathHelper.Max(longestSwipe, sequence.Count);
        }

        public bool isCorner(int posX, int posY)
        {
            // Works on the pointer's offset inside its 84-pixel cell and treats anything farther
            // than 42 pixels from the cell centre as a corner. For example, offset (5, 5) is about
            // 52 pixels from (42, 42), so it counts as a corner and swipeMove ignores it. Diagonal
            // swipes cut through these corners without picking up the side neighbour.
            int cornerSensitivity = 42;
            int offsetX = (posX - originX) % (84);
            int offsetY = (posY - originY) % (84);
            Vector2 centerPoint = new Vector2(cornerSensitivity, cornerSensitivity);
            Vector2 currCoord = new Vector2(offsetX, offsetY);
            return Vector2.Distance(centerPoint, currCoord) > cornerSensitivity;
        }

        //check that swipes are valid
        public bool isAllowed(Vector2 prev, Vector2 current)
        {
            // A negative coordinate in prev means there is no previous tile, so any tile may start
            // the swipe.
            if (prev.X < 0 || prev.Y < 0)
            {
                return true;
            }
            int x_diff = (int)Math.Abs(current.X - prev.X);
            int y_diff = (int)Math.Abs(current.Y - prev.Y);

            // Allows the eight neighbouring cells and rejects the same cell and anything two or
            // more cells away. For example, (1,1) to (2,2) gives diffs 1 and 1 and is allowed,
            // while (1,1) to (3,1) gives x_diff 2 and is rejected.
            return (x_diff == 1 && y_diff < 2) || (x_diff < 2 && y_diff == 1);
        }


        //Setting chances of each tile spawning for random generation
        public void setTileChance(int percent_move_1, int percent_move_2, int percent_jump, int percent_turn, int percent_change_costume1, int percent_change_costume2, int percent_change_costume3, int percent_repeat, int percent_wait)
        {
            // Builds a pool in which each name appears as many times as its weight, so a random
            // index picks names in proportion to their weights. For example, move_1 = 3 and jump =
            // 1 gives move_1 three times in four. A weight of zero leaves that name out entirely.
            List<string> ls = new List<string>();

            ls.AddRange(Enumerable.Repeat("move_1", percent_move_1).ToList());
            ls.AddRange(Enumerable.Repeat("move_2", percent_move_2).ToList());
            ls.AddRange(Enumerable.Repeat("jump", percent_jump).ToList());
            ls.AddRange(Enumerable.Repeat("turn", percent_turn).ToList());
            ls.AddRange(Enumerable.Repeat("change1", percent_change_costume1).ToList());
            ls.AddRange(Enumerable.Repeat("change2", percent_change_costume2).ToList());
            ls.AddRange(Enumerable.Repeat("change3", percent_change_costume3).ToList());
            ls.AddRange(Enumerable.Repeat("repeat", percent_repeat).ToList());
            ls.AddRange(Enumerable.Repeat("wait", percent_wait).ToList());
           
            this.moves = ls.ToArray();
        }

        //Set how many tiles of each kind must spawn on the board per level
        public void setTileGuarantee(int num_move_1, int num_move_2, int num_jump, int num_turn, int num_change_costume1, int num_change_costume2, int num_change_costume3, int num_repeat, int num_wait)
        {
            // Stored in the tileCount index order so randomTile can compare the two element by
            // element.
            this.tileReq = new int[] { num_move_1, num_move_2, num_jump, num_turn, num_change_costume1, num_change_costume2, num_change_costume3, num_repeat, num_wait};
        }

        /// <summary>
        /// Scans the whole grid and reports whether any tile is still flagged as falling.
        /// </summary>
        public bool someFalling()
        {
            bool falling = false; 
            for (int i = 0; i < blockNumX; i++)
            {
                for (int j = 0; j < blockNumY; j++)
                {
                    if (tiles[i][j].isFalling){ falling = true; }
                }
            }
            return falling;
        }

        public List<Vector2> shuffleList(List<Vector2> list)
        {
            // Swaps each position with a random position anywhere in the list. It changes the
            // passed list in place and returns that same list.
            for (int i = 0; i < list.Count; i++)
            {
                Vector2 temp = list[i];
                int randomIndex = random.Next(list.Count);
                list[i] = list[randomIndex];
                list[randomIndex] = temp;
            }

            return list;
        }


        //Set falling pixel distance
       public void calcFallDists()
        {
            
            // For each tile, counts the blank cells from its own row down to the bottom of its
            // column; rows grow downward on screen. That count times 84 pixels is how far it
            // drops. For example, with blanks at rows 2 and 3, the tile at row 0 gets 168 and the
            // tile at row 1 gets 168 too.
            for (int i = 0; i < blockNumX; i++)
            {
                for (int j = 0; j < blockNumY; j++)
                {
                    int fallEm = 0;
                    for (int y = j;  y < blockNumY; y++)
                    {

                        if (tiles[i][y].getMove() == "blank")
                        {
                            fallEm++;
                        }
                    }
                    tiles[i][j].toFall = (fallEm) * 84;
                }
            }
        }

        // method that manages swiping grid selection
        public void swipeMove(int posX, int posY) {
            // Called with the pointer position while a swipe is in progress; it updates the swipe
            // with the tile under the pointer. Leaving the board's pixel area drops the whole
            // swipe.
            currTile = convertToTile(posX, posY);
            bool rightBound = posX > originX + pixelWidth;
            bool leftBound = posX < originX;
            bool bottomBound = posY > originY + pixelHeight;
            bool topBound = posY < originY;

            if (leftBound || rightBound || bottomBound || topBound)
            {
                this.clearSwipe();
                this.swiping = false;
                return;
            }

            if (currTile.X < 0 || currTile.Y < 0 || currTile.X >= Board.blockNumX || currTile.Y >= Board.blockNumY)
            {
                this.clearSwipe();
                this.swiping = false;
            }

            // A swipe whose first tile is repeat has no earlier move to copy, so it raises the
            // repeat error and is cleared.
            if (sequence.Count > 0 && sequence[0].getMove() == "repeat")
            {
                setRepeatError();
                this.clearSwipe();
                this.swiping = false;
            }

            bool check = true;

            // In a tutorial, a swipe that does not start on the first path cell is dropped. check
            // turns false if any swiped tile strays from the path, or if the pointer is not on the
            // next path cell. With an empty swipe the loop does not run, so the first tile passes
            // check.
            if (isFixed){
                if (sequence.Count>0 && (tutorialSwipe.Count == 0 || tutorialSwipe[0] != sequence[0].getPosition()))
                {
                    swiping = false;
                    clearSwipe();
                }
                for (int i = 0; i < sequence.Count; i++)
                {
                    if (tutorialSwipe.Count <= sequence.Count || tutorialSwipe[i] != sequence[i].getPosition() || currTile != tutorialSwipe[sequence.Count])
                        check = false;
                }
            }

            // A tile is taken only when the pointer is away from the cell corners, has moved to a
            // new cell, that cell neighbours the previous one, and the tutorial check passes.
            if (!this.isCorner(posX, posY) && currTile != prevTile && this.isAllowed(prevTile, currTile)&& check)
            {
                var tile = tiles[(int)currTile.X][(int)currTile.Y];  
                // A fresh tile is appended. Its sound is chosen from the new swipe length, and the
                // two-tile history shifts forward.
                if (!tile.getSelected())
                {
                    tile.setSelected(true);
                    sequence.Add(tile);
                    chooseSound(sequence);
                    prev2Tile = prevTile;
                    prevTile = currTile;
                }
                else
                {
                    // Moving back onto the second-to-last tile undoes the last step. For example,
                    // with the path A, B, C, returning to B removes and deselects C, sets prevTile
                    // to B and prev2Tile to A. Re-entering any other selected tile does nothing.
                    if (prev2Tile.X == currTile.X && prev2Tile.Y == currTile.Y)
                    {
                        var tile1 = tiles[(int)prevTile.X][(int)prevTile.Y];
                        sequence.Remove(tile1);
                        int the_length = sequence.Count;
                        chooseSound(sequence);
                        tiles[(int)prevTile.X][(int)prevTile.Y].setSelected(false);
                        prevTile = currTile;
                        if (the_length > 1)
                        {
                            prev2Tile = sequence[the_length - 2].getPosition();
                        }
                        else
                        {
                            prev2Tile = new Vector2(-1, -1);
                        }
                    }
                }
            }
        }

        //removed highlights
        public void unHighlight()
        {
            // Processes one tile of replace per call: it turns the tile's cell blank and flags
            // that cell and every cell above it in the column as falling. When the call handles
            // the last entry it also starts the drop and computes the fall distances.
            int length = replace.Count;

            if (length > 0)
            {
                Tile t = replace[0];
                int posX = (int)t.getPosition().X;
                int posY = (int)t.getPosition().Y;
                tiles[posX][posY] = new Tile("blank", new Vector2(posX, posY));

                // Row numbers grow downward, so counting down to 0 covers the blank cell and
                // everything stacked above it.
                for (int i = posY; i >= 0; i--)
                {
                    tiles[posX][i].isFalling = true;
                }

                replace.Remove(t);

                // length was taken before the removal, so length 1 means the list just became
                // empty.
                if (length < 2){
                    startFalling = true;
                    calcFallDists();
                }
  
            }
        }

        //Swap blank tiles with a row above it
        public void swapBlanks()
        {
            // In each column, runs one bottom-to-top pass per row; each pass moves the tile above
            // every blank down one cell and leaves the blank above it. Four passes are enough for
            // blanks to rise to the top. For example, a column read top to bottom as A, blank, B,
            // blank ends as blank, blank, A, B. Tiles are rebuilt from their move name alone.
            for (int x = 0; x < blockNumX; x++)
            {
                for (int y = 0; y < blockNumY; y++)
                {
                    for (int i = blockNumY - 1; i >= 0; i--)
                    {
                        string text = tiles[x][i].getMove();

                        if (text == "blank")
                        {
                            if (i < 1)
                            {
                                tiles[x][i] = new Tile("blank", new Vector2(x,i));
                            }
                            else
                            {
                                string toSwap = tiles[x][i-1].getMove();
                                tiles[x][i] = new Tile(toSwap, new Vector2(x, i));
                                tiles[x][i - 1] = new Tile("blank", new Vector2(x, i-1), 0f);
                            }
                                

                        }

                }
                    
                }
            }
        }

        //after blank tiles are sent to the top, replace with new tiles
        public void replaceBlanks()
        {
            // Fills every blank with a new tile from randomTile, bottom row first, keeping only
            // its move name. Because randomTile recounts the board, guarantees and the tutorial
            // queue apply to each refill.
            for (int x = 0; x < blockNumX; x++)
            {
                for (int y = blockNumY - 1; y >= 0; y--)
                {
                    string text = tiles[x][y].getMove();
                    if (text == "blank")
                    {
                        Vector2 pos = new Vector2(x, y);
                        
                        var tile = randomTile(pos);
                        tiles[x][y] = new Tile(tile.getMove(), pos, 0f);
                    }
                }
            }
        }

        //animation for falling
        public void animateFalling()
        {
            // Advances the drop offset of every tile still flagged as falling; cells not flagged
            // stay where they are.
            for (int x = 0; x < blockNumX; x++)
            {
                for (int y = 0; y < blockNumY; y++)
                {
                    var t = tiles[x][y];
                    if (t.isFalling)
                    {
                        tiles[x][y].incOffset();
                    }

                }
            }
       
        }

        //shrink airspace
        public void shrinkTiles()
        {
            // Steps the shrink effect on blank cells only, leaving the gap each destroyed tile
            // leaves.
            for (int x = 0; x < blockNumX; x++)
            {
                for (int y = 0; y < blockNumY; y++)
                {
                    string text = tiles[x][y].getMove();
                    if (text == "blank")
                    {
                        tiles[x][y].incShrink();
                    }

                }
            }
        }

        /// <summary>
        /// Steps the grow-back effect on every tile whose shrinkAmount is under 1. It returns true
        /// while at least one tile was still growing, so callers can repeat it until it returns
        /// false.
        /// </summary>
        public bool expandTiles()
        {
            bool expanding = false; 
            for (int x = 0; x < blockNumX; x++)
            {
                for (int y = 0; y < blockNumY; y++)
                {
                    if (tiles[x][y].shrinkAmount < 1)
                    {
                        tiles[x][y].incExpand();
                        expanding = true;
                    }

                }
            }

            return expanding;

        }

        //At the end of swipe, dump list into replace, queue, and replace lists
        public void printSwipe()
        {
            //check tutorial sequence
            if (isFixed && sequence.Count != tutorialSwipe.Count)
            {
                // In a tutorial, a swipe that does not cover the full scripted path is discarded
                // instead of run.
                clearSwipe();
                this.swiping = false;
            }

            else {
                // Holds the previous tile's move so a repeat tile can copy it.
                string prev = "";

                // Drains the swipe in order. Each tile is removed from the tutorial path, moved
                // into replace and has its move queued for the character.
                while (sequence.Count > 0)
                {
                    var the_tile = sequence[0];
                    int posX = (int)the_tile.getPosition().X;
                    int posY = (int)the_tile.getPosition().Y;
                    sequence.Remove(the_tile);
                    if (isFixed)
                    {
                        tutorialSwipe.Remove(new Vector2(posX, posY));
                    }
                    replace.Add(the_tile);
                    // A repeat tile is rewritten to the previous tile's move before being queued.
                    // For example, a swipe of move_1, repeat, turn queues move_1, move_1, turn.
                    if (the_tile.getMove() == "repeat")
                    {
                        the_tile.setMove(prev);
                    }
                    Character.moves.Enqueue(the_tile.getMove());
                    prev = the_tile.getMove();
                }
            }
        }

        public void chooseSound(List<Tile> seq)
        {
            // Plays a tone that climbs for swipe lengths 1 to 4, falls back for 5 to 7, climbs
            // again for 8 to 10, and so on, repeating every 6 tiles. A length of 0, or above 16,
            // plays nothing.
            int counter = seq.Count;
            switch (counter)
            {
                case 1:
                case 7:
                case 13:
                    GameEngine.seq2and16.Play(GameEngine.volume, 0.0f, 0.0f);
                    break;
                case 2:
                case 6:
                case 8:
                case 12:
                case 14:
                    GameEngine.seq3and15.Play(GameEngine.volume, 0.0f, 0.0f);
                    break;
                case 3:
                case 5:
                case 9:
                case 11:
                case 15:
                    GameEngine.seq4and14.Play(GameEngine.volume, 0.0f, 0.0f);
                    break;
                case 4:
                case 10:
                case 16:
                    GameEngine.seq5and13.Play(GameEngine.volume, 0.0f, 0.0f);
                    break;
            }
        }

        public void drawLine(Vector2 tile1, Vector2 tile2, Color tint, float depth, SpriteBatch spriteBatch, GameTime gameTime)
        {

            // Draws one connector from tile1 toward its neighbour tile2. Starting from tile1's
            // top-left pixel, it picks the straight or diagonal texture, a rotation, a flip and an
            // offset that place the line on the shared edge or corner of the two cells.
            Vector2 tile1Pixel = convertToPixel(tile1);

            int posX1 = (int)tile1.X;
            int posY1 = (int)tile1.Y;
            int posX2 = (int)tile2.X;
            int posY2 = (int)tile2.Y;
            int offX = (int)tile1Pixel.X;
            int offY = (int)tile1Pixel.Y;
            Texture2D text;
            float rot;
            SpriteEffects SE;

            // The straight texture is used as it is for left and right neighbours and turned a
            // quarter turn for up and down neighbours.
            if (posX1 == posX2 && posY1 > posY2){
                offX += 84 / 2 - vertWide;
                offY += vertTall;
                text = verticalLine;
                rot = -(float)Math.PI / 2;
                SE = SpriteEffects.None;
            }
            else if(posX1 > posX2 && posY1 == posY2){
                offX -= vertTall;
                offY += 84 / 2 - vertWide;
                text = verticalLine;
                rot = 0;
                SE = SpriteEffects.None;
            }
            else if(posX1 == posX2 && posY1 < posY2){
                offX += 84 / 2 - vertWide;
                offY += 84 + vertTall;
                text = verticalLine;
                rot = -(float)Math.PI / 2;
                SE = SpriteEffects.None;
            }
            else if (posX1 < posX2 && posY1 == posY2)
            {
                offX += 84 - vertTall;
                offY += 84 / 2 - vertWide;
                text = verticalLine;
                rot = 0;
                SE = SpriteEffects.None;
            }
            else if (posX1 < posX2 && posY1 > posY2)
            {
                offX += 84 - diagLen;
                offY -= diagLen;
                text = diagonalLine;
                rot = 0;
                SE = SpriteEffects.None;
            }
            else if (posX1 > posX2 && posY1 > posY2)
            {
                offX -= diagLen;
                offY -= diagLen;
                text = diagonalLine;
                rot = 0;
                SE = SpriteEffects.FlipHorizontally;
            }
            else if (posX1 > posX2 && posY1 < posY2)
            {
                offX -= diagLen;
                offY += 84 - diagLen;
                text = diagonalLine;
                rot = 0;
                SE = SpriteEffects.None;

            }
            else
            {
                // The remaining case is the down-right neighbour; identical cells also end up
                // here.
                offX += 84 + diagLen;
                offY += 84 - diagLen;
                text = diagonalLine;
                rot = (float)Math.PI / 2;
                SE = SpriteEffects.None;
            }



            // All connectors are drawn at 0.3 scale with no origin shift, so the offsets above are
            // measured from the sprite's top-left corner.
            spriteBatch.Draw(text, new Vector2(offX, offY), null, tint, rot, Vector2.Zero, 0.3f, SE, depth);
        }

        //Draw the board with the tiles
        public void Draw(SpriteBatch spriteBatch, GameTime gameTime) {
            // The error debounce is counted in Draw calls, so its 100 ticks last 100 frames.
            if (timer > 0)
            {
                timer--;
            }
            for (int i = 0; i < tiles.Length; i++)
            {
                for (int j = 0; j < tiles[0].Length; j++)
                {

                    tiles[i][j].Draw(spriteBatch, gameTime);
                }
            }

            // The tutorial path is drawn as a guide before the player's own swipe lines.
            if (isFixed)
            {
                for (int k = 0; k < tutorialSwipe.Count - 1; k++)
                {
                    drawLine(tutorialSwipe[k], tutorialSwipe[k + 1], Color.DodgerBlue, 1f, spriteBatch, gameTime);
                }
            }
            

            // Connects each pair of consecutive tiles in the live swipe; fewer than two tiles
            // draws no lines.
            for (int k = 0; k < this.sequence.Count-1; k++)
            {
                drawLine(this.sequence[k].getPosition(), this.sequence[k+1].getPosition(),Color.DodgerBlue, 1f, spriteBatch, gameTime);
            }

            // Keeps the committed swipe's lines visible while unHighlight removes its tiles one by
            // one.
            for (int k = 0; k < this.replace.Count - 1; k++)
            {
                drawLine(this.replace[k].getPosition(), this.replace[k + 1].getPosition(), Color.DodgerBlue, 1f, spriteBatch, gameTime);
            }


        }

    }
}
