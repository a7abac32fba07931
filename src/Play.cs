/*
 * Small always-on-top window shown while a level is being played; creating it switches GameEngine
 * to play mode (gameState 1, edit false). Its button rebuilds the level from its saved XML, resets
 * score, board and queued moves, and reopens the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Xna.Framework;

namespace GameplayPrototype
{
    public partial class Play : Form
    {
        public Play()
        {
            InitializeComponent();
            GameEngine.edit = false;//for update space bar
            GameEngine.gameState = 1;
            this.TopMost = true;
            label1.Text = "Now Playing: " + GameEngine.currentlevel.name;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The level is reloaded from XML by name rather than reused, so changes made during
            // play are thrown away.
            GameEngine.currentlevel = XMLParser.DeserializeFromXML(GameEngine.currentlevel.name);
            GameEngine.currentlevel.SetupLevel();
            GameEngine.board = new Board(GameEngine.currentlevel.boardNums, GameEngine.currentlevel.boardReqs);
            GameEngine.board.totalSwipes = 0;
            GameEngine.Ocollected = 0;
            GameEngine.score = 0;
            // The move queue is static and shared, so leftover commands would otherwise run in the
            // next session.
            Character.moves.Clear();
            LevelView.selected = new Vector2(0, 0);
            GameEngine.editor = new Editor(GameEngine.currentlevel);
            GameEngine.editor.Show();
            GameEngine.editor.TopMost = true;
            GameEngine.edit = true;//for update space bar
            GameEngine.gameState = 2;//EDITOR
            this.Close();
        }

        private void Play_Load(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
            // Window placed at a fixed screen point, independent of the game window.
            this.Location = new System.Drawing.Point(900, 100);
        }
        
    }
}
