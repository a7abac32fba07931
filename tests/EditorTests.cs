/*
 * Drives the level editor through its Windows Forms controls. Open picks the newest open form of a
 * type, and Press and Set find a control by name anywhere in a form's tree, then click it or fill
 * it. Every test starts a TestGame and opens the editor with E. Results are read from the static
 * GameEngine state (currentlevel, board, editor, gameState) and from files read back through
 * XMLParser. Because GameEngine.editor is shared static state, every test closes it before it
 * ends.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Xunit;

namespace GameplayPrototype.Tests
{
    /// <summary>The level editor, through the Editor window's controls and the forms it opens.</summary>
    public class EditorTests
    {
        /// <summary>
        /// Returns the last form of type T in Application.OpenForms, which the tests take as the
        /// dialog just opened. Last throws InvalidOperationException when none of that type is
        /// open.
        /// </summary>
        private static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Controls.Find with true also searches nested containers. Indexing [0] throws when no
        /// control has that name, and the cast throws when the control is not a Button.
        /// </summary>
        private static void Press(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside the control's Minimum and
        /// Maximum, so every value set here must fit the editor's ranges.
        /// </summary>
        private static void Set(Form form, string control, int value)
        {
            ((NumericUpDown)form.Controls.Find(control, true)[0]).Value = value;
        }

        /// <summary>Sets the open board dialog to deal only one kind of tile, then presses its OK.</summary>
        private static void DealOnly(string weight)
        {
            // For "waitw", waitw gets 16 and the other seventeen controls get 0. The board test
            // then reads boardNums as 16 at index 7 and 0 elsewhere.
            edit_board dialog = Open<edit_board>();
            foreach (string name in new[] { "run1w", "run2w", "jumpw", "turnw", "elephantw", "spiderw", "birdw", "waitw", "repeatw",
                                            "run1", "run2", "jump", "turn", "elephant", "spider", "bird", "wait", "repeat" })
                Set(dialog, name, name == weight ? 16 : 0);
            Press(dialog, "button1");
        }

        private static TestGame EditorOnTitle()
        {
            // One frame runs before E. The first test shows that E from the title gives gameState
            // 2 with the editor visible.
            var game = new TestGame();
            game.Frames(1);
            game.Press(Keys.E);
            return game;
        }

        /// <summary>Selects a grid cell with a click in the game window, then presses an Editor button.</summary>
        private static void Place(TestGame game, int x, int y, string button)
        {
            // Cells are 84 pixels apart and +40 lands inside one. Place(game, 3, 5, ...) clicks
            // (292, 460), which the second test shows selecting "Cell: 3, 5".
            game.Click(84 * x + 40, 84 * y + 40);
            Press(GameEngine.editor, button);
        }

        [Fact]
        public void EOpensAnEmptyLevelAndTheEditorFromTheTitleAndBothSelectScreens()
        {
            // Screen 0 stays on the title. Screen 1 clicks (595, 400) into level select (gameState
            // 3), and screen 2 also clicks (926, 621) into the second select page (gameState 4).
            // The expected state is read from {0, 3, 4} by index.
            for (int screen = 0; screen < 3; screen++)
            {
                var game = new TestGame();
                game.Frames(1);
                if (screen > 0) game.Click(595, 400);
                game.Frames(30);
                if (screen > 1) game.Click(926, 621);
                Assert.Equal(new[] { 0, 3, 4 }[screen], GameEngine.gameState);
                game.Press(Keys.E);
                Assert.Equal(2, GameEngine.gameState);
                Assert.True(GameEngine.editor.Visible);
                Assert.Equal("Editor: Untitled", GameEngine.editor.Text);
                // No platform at blocks[0][7] shows that E opens an empty level, not the one the
                // screen was showing.
                Assert.False(GameEngine.currentlevel.grid.blocks[0][7].containsPlatform());
                GameEngine.editor.Close();
            }
        }

        [Fact]
        public void EditorPlacesAndRemovesPiecesOnTheClickedCell()
        {
            var game = EditorOnTitle();
            Level level = GameEngine.currentlevel;
            game.Click(3 * 84 + 40, 5 * 84 + 40);
            Assert.Equal("Cell: 3, 5", GameEngine.editor.Controls.Find("cellLabel", true)[0].Text);
            // The selected offset is the cell times -84 on each axis: (3, 5) gives (-252, -420).
            Assert.Equal(new Vector2(-252, -420), LevelView.selected);

            // The platform takes the Special and Type values the two NumericUpDowns hold when the
            // button is pressed, here 2 and 3.
            Set(GameEngine.editor, "platformSpecial", 2);
            Set(GameEngine.editor, "platformType", 3);
            Press(GameEngine.editor, "platformButton");
            Assert.Equal(2, level.grid.blocks[3][5].getPlatformSpecial());
            Assert.Equal(3, level.grid.blocks[3][5].getPlatformType());

            // With enemyReverse checked, the placed enemy gets direction -1.
            Set(GameEngine.editor, "enemyType", 2);
            ((CheckBox)GameEngine.editor.Controls.Find("enemyReverse", true)[0]).Checked = true;
            Place(game, 4, 5, "enemyButton");
            Assert.Equal(2, level.grid.blocks[4][5].getEnemyType());
            Assert.Equal(-1, level.grid.blocks[4][5].getEnemy().direction);

            Set(GameEngine.editor, "rockType", 2);
            Place(game, 5, 5, "rockButton");
            Assert.Equal(2, level.grid.blocks[5][5].getCollectibleType());

            Place(game, 4, 5, "removeButton");
            Assert.False(level.grid.blocks[4][5].containsEnemy());
            // startButton moves character.tilePos, while exit and required are stored as the
            // selected cell's coordinates.
            Place(game, 2, 7, "startButton");
            Assert.Equal(new Vector2(2, 7), level.character.tilePos);
            Place(game, 6, 7, "exitButton");
            Assert.Equal(new Vector2(6, 7), level.exit);
            Place(game, 5, 5, "requiredButton");
            Assert.Equal(new Vector2(5, 5), level.required);
            game.Frames(1);
            GameEngine.editor.Close();
        }

        [Fact]
        public void EditorLeavesCellsOutOfBoundsAndReplacesAPieceInACell()
        {
            var game = EditorOnTitle();
            Level level = GameEngine.currentlevel;
            // setPos selects (11, 2) without a click. blocks[11][2] exists, yet neither button
            // changes the level: no platform appears and start stays at (0, 7).
            GameEngine.editor.setPos(11, 2);
            Press(GameEngine.editor, "platformButton");
            Press(GameEngine.editor, "startButton");
            Assert.False(level.grid.blocks[11][2].containsPlatform());
            Assert.Equal(new Vector2(0, 7), level.start);

            // Pressing platformButton twice on one cell leaves a single platform, which takes the
            // second press's type, 2.
            Place(game, 2, 6, "platformButton");
            Set(GameEngine.editor, "platformType", 2);
            Press(GameEngine.editor, "platformButton");
            Assert.Single(level.grid.blocks[2][6].platform);
            Assert.Equal(2, level.grid.blocks[2][6].getPlatformType());
            GameEngine.editor.Close();
        }

        [Fact]
        public void BoardDialogSetsTheLevelsAndTheRunningBoardsWeights()
        {
            var game = EditorOnTitle();
            Press(GameEngine.editor, "boardButton");
            // A new level opens the board dialog with waitw at 14.
            Assert.Equal(14, ((NumericUpDown)Open<edit_board>().Controls.Find("waitw", true)[0]).Value);
            DealOnly("waitw");

            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 16, 0 }, GameEngine.currentlevel.boardNums);
            // Every tile on GameEngine.board becomes a wait after OK, so the dialog re-deals the
            // running board as well as setting the level's weights.
            Assert.All(GameEngine.board.tiles.SelectMany(column => column), tile => Assert.Equal("wait", tile.getMove()));
            GameEngine.editor.Close();
        }

        [Fact]
        public void SaveWritesTheLevelUnderTheTypedNameAndItReadsBackEqual()
        {
            var game = EditorOnTitle();
            Level level = GameEngine.currentlevel;
            Place(game, 2, 6, "platformButton");
            Place(game, 4, 7, "enemyButton");
            Place(game, 3, 7, "rockButton");
            Place(game, 3, 7, "requiredButton");
            Place(game, 6, 7, "exitButton");
            Press(GameEngine.editor, "saveButton");
            Save save = Open<Save>();
            // The name typed into textBox1 becomes both the file name read back below and the
            // editor's title.
            save.Controls.Find("textBox1", true)[0].Text = "savedlevel";
            Press(save, "button1");

            Assert.Equal("Editor: savedlevel", GameEngine.editor.Text);
            Level saved = XMLParser.DeserializeFromXML("savedlevel");
            Assert.Equal("savedlevel", saved.name);
            Assert.Equal(new[] { level.start, level.exit, level.required }, new[] { saved.start, saved.exit, saved.required });
            Assert.Equal(level.boardNums, saved.boardNums);
            Assert.Equal(level.boardReqs, saved.boardReqs);
            // The platform, enemy and rock were placed with untouched type controls, and each
            // reads back as type 1.
            Assert.Equal(1, saved.grid.blocks[2][6].getPlatformType());
            Assert.Equal(1, saved.grid.blocks[4][7].getEnemyType());
            Assert.Equal(1, saved.grid.blocks[3][7].getCollectibleType());
            Assert.Equal(level.character.tilePos, saved.character.tilePos);
            GameEngine.editor.Close();
        }

        [Fact]
        public void PlaySavesTestPlaysRestartsAndGoesBackToTheEditorAndToTheWinScreen()
        {
            // Level 1 is left through Menu at (1112, 303), and E then opens the editor from the
            // select screen.
            var game = TestGame.AtLevel(1);
            game.Click(1112, 303);
            game.Press(Keys.E);
            // The robot starts at (0, 7), facing a reversed enemy at (1, 7), a required rock at
            // (2, 7) and the exit at (3, 7). The board holds only run1 tiles.
            Place(game, 2, 7, "rockButton");
            Place(game, 2, 7, "requiredButton");
            Place(game, 3, 7, "exitButton");
            ((CheckBox)GameEngine.editor.Controls.Find("enemyReverse", true)[0]).Checked = true;
            Place(game, 1, 7, "enemyButton");
            Press(GameEngine.editor, "boardButton");
            DealOnly("run1w");

            Editor editor = GameEngine.editor;
            // playButton hides the editor and opens a Save form first. Naming the level there
            // opens Play with gameState 1.
            Press(editor, "playButton");
            Assert.False(editor.Visible);
            Save save = Open<Save>();
            save.Controls.Find("textBox1", true)[0].Text = "playedlevel";
            Press(save, "button1");
            Play play = Open<Play>();
            Assert.Equal("Now Playing: playedlevel", play.Controls.Find("label1", true)[0].Text);
            Assert.Equal(1, GameEngine.gameState);

            // The same three-tile swipe runs twice, the second time after the lose screen's
            // Restart at (485, 455). Restart reloads playedlevel with the robot alive at (0, 7).
            // Each time the enemy at (1, 7) kills the robot and Character.moves is left non-empty.
            for (int attempt = 0; attempt < 2; attempt++)
            {
                if (attempt > 0)
                {
                    game.Click(485, 455);
                    Assert.Equal("playedlevel", GameEngine.currentlevel.name);
                    Assert.False(GameEngine.currentlevel.character.dead);
                    Assert.Equal(new Vector2(0, 7), GameEngine.currentlevel.character.tilePos);
                }
                game.Swipe(0, 0, 1, 0, 2, 0);
                game.Settle();
                Assert.True(GameEngine.currentlevel.character.dead);
                Assert.NotEmpty(Character.moves);
            }

            // Play's button1 returns to the editor. After the enemy is removed, the Save dialog's
            // button1 is pressed with the name left as it was, and the title later still reads
            // playedlevel.
            Press(play, "button1");
            Place(game, 1, 7, "removeButton");
            Press(GameEngine.editor, "playButton");
            Press(Open<Save>(), "button1");
            play = Open<Play>();
            // Three one-cell moves carry the robot over the required rock at (2, 7) onto the exit
            // at (3, 7), and two more frames show the win.
            game.Swipe(0, 0, 1, 0, 2, 0);
            game.Settle();
            game.Frames(2);
            Assert.True(GameEngine.currentlevel.character.win);
            // Winning a test-played level leaves the high score saved for level 1 at 0.
            Assert.Equal(0, XMLParser.readGameFile("unlocked").highScore(1));

            // After the win, Play's button1 goes back to gameState 2 with the edited level
            // restored: the robot is at (0, 7) and the rock taken at (2, 7) is present again.
            Press(play, "button1");
            Assert.Equal(2, GameEngine.gameState);
            Assert.Equal("Editor: playedlevel", GameEngine.editor.Text);
            Assert.Equal(new Vector2(0, 7), GameEngine.currentlevel.character.tilePos);
            Assert.True(GameEngine.currentlevel.grid.blocks[2][7].containsCollectible());
            GameEngine.editor.Close();
        }
    }
}
