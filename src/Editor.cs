using System;
using System.Windows.Forms;

using Microsoft.Xna.Framework;

namespace GameplayPrototype
{
    /// <summary>
    /// The level editor window. Its controls act, through the level's own methods, on the grid cell
    /// last clicked in the game window; a cell outside GameEngine.inEditBounds is left as it is.
    /// </summary>
    public partial class Editor : Form
    {
        private Level level;
        private int x, y;

        public Editor(Level level)
        {
            InitializeComponent();
            this.level = level;
            this.Text = "Editor: " + level.name;
        }

        /// <summary>
        /// Selects the grid cell that the next control acts on.
        /// </summary>
        public void setPos(int x, int y)
        {
            this.x = x;
            this.y = y;
            cellLabel.Text = "Cell: " + x + ", " + y;
        }

        private void platformButton_Click(object sender, EventArgs e)
        {
            if (GameEngine.inEditBounds(x, y))
                level.addPlatform(new Platform(new Vector2(x, y), (int)platformSpecial.Value, (int)platformType.Value));
        }

        private void enemyButton_Click(object sender, EventArgs e)
        {
            if (GameEngine.inEditBounds(x, y))
                level.addEnemy(new Enemy(enemyReverse.Checked ? -1 : 1, (int)enemyType.Value, new Vector2(x, y), (int)enemyRange.Value));
        }

        private void rockButton_Click(object sender, EventArgs e)
        {
            if (GameEngine.inEditBounds(x, y))
                level.addCollectible(new Collectible(new Vector2(x, y), (int)rockType.Value));
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (GameEngine.inEditBounds(x, y))
            {
                level.removePlatform(new Vector2(x, y));
                level.removeEnemy(new Vector2(x, y));
                level.removeCollectible(new Vector2(x, y));
            }
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            if (GameEngine.inEditBounds(x, y))
            {
                level.setStart(x, y);
                level.character = new Character(level.start, 1);
            }
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            if (GameEngine.inEditBounds(x, y))
                level.setExit(x, y);
        }

        private void requiredButton_Click(object sender, EventArgs e)
        {
            if (GameEngine.inEditBounds(x, y))
                level.setRequired(x, y);
        }

        private void boardButton_Click(object sender, EventArgs e)
        {
            new edit_board().Show();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            new Save(level, "save").Show();
        }

        /// <summary>
        /// Saves, then test-plays; the Play window's "Back to Editor" opens a new Editor.
        /// </summary>
        private void playButton_Click(object sender, EventArgs e)
        {
            new Save(level, "play").Show();
            this.Close();
        }
    }
}
