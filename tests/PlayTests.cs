/*
 * Plays through the game's screens by clicking pixel positions in the game window. Each test then
 * checks gameState, GameEngine's level and score, saved progress, or the colour of a sampled
 * pixel. Tutorial and Sky are the colours read at (200, 70) with the tutorial overlay shown and
 * with it closed. From the title, (595, 400) leads to level select and (926, 621) switches between
 * its two pages, while TestGame.AtLevel starts straight in a level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameplayPrototype.Tests
{
    /// <summary>Playing the game, each case from the title screen as a player clicks through it.</summary>
    public class PlayTests
    {
        private static readonly System.Drawing.Color Tutorial = System.Drawing.Color.FromArgb(240, 225, 180);
        private static readonly System.Drawing.Color Sky = System.Drawing.Color.FromArgb(140, 190, 230);

        /// <summary>
        /// Colours are compared as ToArgb ints because System.Drawing.Color's Equals also compares
        /// the name and known-colour state, so equal RGB values from different sources can compare
        /// unequal.
        /// </summary>
        private static int Argb(int r, int g, int b) { return System.Drawing.Color.FromArgb(r, g, b).ToArgb(); }

        [Fact]
        public void LevelSelectShowsProgressAndItsButtonsWork()
        {
            // Level 1 is given three stars; every other level is left as a new GameFile has it.
            var progress = new GameFile();
            progress.setStar(1, 3);
            var game = new TestGame(progress);
            game.Frames(1);
            game.Click(595, 400);
            Assert.Equal(3, GameEngine.gameState);
            game.Frames(30);
            Assert.Equal(Argb(245, 175, 20), game.Pixel(160, 230).ToArgb());   // level 1: three stars
            Assert.Equal(Argb(100, 100, 100), game.Pixel(360, 230).ToArgb());  // level 2: locked
            // Clicking the locked level 2 tile at (395, 265) keeps level select showing; once
            // level 2 is unlocked, the same point opens it.
            game.Click(395, 265);
            Assert.Equal(3, GameEngine.gameState);

            game.Click(926, 621);
            Assert.Equal(4, GameEngine.gameState);
            game.Frames(30);
            game.Click(926, 621);
            Assert.Equal(3, GameEngine.gameState);
            // (1021, 621) turns sound off, U unlocks every level up to 15, and (1116, 621) returns
            // to the title.
            game.Click(1021, 621);
            Assert.False(GameEngine.soundOn);
            game.Press(Keys.U);
            Assert.True(GameEngine.gamefile.isUnlocked(15));
            game.Click(1116, 621);
            Assert.Equal(0, GameEngine.gameState);
        }

        [Fact]
        public void LevelOneStoryTutorialAndTheTwoScriptedSwipesWin()
        {
            var game = TestGame.AtLevel(1, new GameFile());
            Assert.Equal("level1", GameEngine.currentlevel.name);
            game.Click(596, 546);                     // the tutorial's close is covered by the story
            game.Click(580, 577);                     // closes the story
            // With the story closed the tutorial still shows at (200, 70). The second click at
            // (596, 546) closes it and the sky shows.
            Assert.Equal(Tutorial.ToArgb(), game.Pixel(200, 70).ToArgb());
            game.Click(596, 546);
            Assert.Equal(Sky.ToArgb(), game.Pixel(200, 70).ToArgb());

            // The first seven-tile path ends with the rock taken (got) and the second with the
            // win; these are the two scripted paths RuleTests also swipes.
            game.Swipe(0, 0, 1, 1, 1, 2, 2, 2, 3, 1, 3, 0, 2, 0);
            game.Settle();
            Assert.True(GameEngine.currentlevel.character.got);
            game.Swipe(1, 3, 1, 2, 2, 2, 3, 1, 3, 0, 2, 0, 1, 0);
            game.Settle();

            Assert.True(GameEngine.currentlevel.character.win);
            // Play leaves a score of 300. The saved 860 adds the two-swipe bonus of 560 seen in
            // RuleTests (500 + 560 = 1060), and 860 earns two stars.
            Assert.Equal(300, GameEngine.score);
            var saved = XMLParser.readGameFile("unlocked");
            Assert.Equal(860, saved.highScore(1));
            Assert.Equal(2, saved.getStars(1));
            Assert.True(saved.isUnlocked(2));
        }

        [Fact]
        public void SwipesOnLevelTwoWalkTheRobotToTheRockAndTheExit()
        {
            var game = TestGame.AtLevel(2);
            Assert.Equal("level2", GameEngine.currentlevel.name);
            game.Click(596, 546);
            Assert.Equal(Sky.ToArgb(), game.Pixel(200, 70).ToArgb());

            game.SwipeUntilWin();
            Assert.True(GameEngine.currentlevel.character.win);
            // The win leaves the robot at (5, 7) with a score of 300.
            Assert.Equal(new Vector2(5, 7), GameEngine.currentlevel.character.tilePos);
            Assert.Equal(300, GameEngine.score);
        }

        [Fact]
        public void AfterLevelOneTheNextLevelsTutorialStillCloses()
        {
            var game = TestGame.AtLevel(1);
            // After level 1 is left through Menu with its story open, one click at (596, 546) is
            // enough to close level 2's tutorial.
            game.Click(1112, 303);                    // Menu, with the story still open
            game.Click(395, 265);
            Assert.Equal("level2", GameEngine.currentlevel.name);
            game.Click(596, 546);
            Assert.Equal(Sky.ToArgb(), game.Pixel(200, 70).ToArgb());
        }

        [Fact]
        public void WinScreenButtonsAndNextAfterTheLastLevel()
        {
            var progress = new GameFile();
            progress.unlockAll();
            var game = new TestGame(progress);
            game.Frames(1);
            game.Click(595, 400);
            game.Frames(30);
            game.Click(926, 621);
            // With every level unlocked, the tile at (395, 345) on the second select page opens
            // level 12.
            game.Click(395, 345);
            Assert.Equal("level12", GameEngine.currentlevel.name);
            game.SwipeUntilWin();
            Assert.True(GameEngine.currentlevel.character.win);

            game.Click(471, 462);                     // Restart
            Assert.False(GameEngine.currentlevel.character.win);
            Assert.Equal(0, GameEngine.score);
            // Setting win by hand puts the level back in the won state without another solve,
            // before the Menu at (317, 461) is clicked.
            GameEngine.currentlevel.character.win = true;
            game.Click(317, 461);                     // Menu
            // Menu from level 12 returns to the second select page, gameState 4.
            Assert.Equal(4, GameEngine.gameState);

            // On that page, (995, 345) opens level 15, and Next after it leads to the title,
            // gameState 0.
            game.Click(995, 345);
            Assert.Equal("level15", GameEngine.currentlevel.name);
            GameEngine.currentlevel.character.win = true;
            game.Click(394, 463);                     // Next after level 15
            Assert.Equal(0, GameEngine.gameState);
        }

        [Fact]
        public void MeetingAnEnemyLosesAndTheLoseScreenButtonsWork()
        {
            var game = TestGame.AtLevel(2);
            // The enemy is added two cells ahead of the robot's start at (0, 7), so two move_1
            // steps meet it.
            GameEngine.currentlevel.addEnemy(new Enemy(-1, 1, new Vector2(2, 7), 3));
            game.Run("move_1", "move_1");
            Assert.True(GameEngine.currentlevel.character.dead);
            game.Frames(90);
            // After 90 frames the lose screen's colour (110, 40, 40) is drawn at (300, 250).
            Assert.Equal(Argb(110, 40, 40), game.Pixel(300, 250).ToArgb());

            game.Click(485, 456);                     // Restart: the saved level, without the enemy
            Assert.False(GameEngine.currentlevel.character.dead);
            Assert.False(GameEngine.currentlevel.grid.blocks[2][7].containsEnemy());
            // Level 2 sits on the first select page, so the lose screen's Menu at (361, 455) gives
            // gameState 3.
            GameEngine.currentlevel.addEnemy(new Enemy(-1, 1, new Vector2(1, 7), 3));
            game.Run("wait");
            game.Click(361, 455);                     // Menu
            Assert.Equal(3, GameEngine.gameState);
        }

        [Fact]
        public void InGameButtons()
        {
            var game = TestGame.AtLevel(1);
            game.Frames(31);
            string before = Tiles(game);
            game.Click(1015, 215);                    // Shuffle does nothing on level 1's fixed board
            Assert.Equal(before, Tiles(game));

            // Menu and the level 2 tile leave level 1. The tutorial is closed, and one move_1
            // moves the robot so that Restart has something to undo.
            game.Click(1112, 303);
            game.Click(395, 265);
            game.Click(596, 546);
            game.Run("move_1");
            game.Click(1041, 303);                    // Restart
            Assert.Equal(new Vector2(0, 7), GameEngine.currentlevel.character.tilePos);
            game.Click(973, 303);                     // Help opens the tutorial again
            Assert.Equal(Tutorial.ToArgb(), game.Pixel(200, 70).ToArgb());
            game.Click(904, 303);                     // Sound
            Assert.False(GameEngine.soundOn);

            // Of six Shuffle clicks 30 frames apart, exactly five change the tiles, so one press
            // leaves the board as it was.
            int changed = 0;
            for (int i = 0; i < 6; i++)
            {
                before = Tiles(game);
                game.Click(1015, 215);
                if (Tiles(game) != before) changed++;
                game.Frames(30);
            }
            Assert.Equal(5, changed);
            game.Frames(1);
            GameEngine.currentlevelNum = 11;
            game.Click(1112, 303);                    // Menu from a level over 10: select II
            Assert.Equal(4, GameEngine.gameState);
        }

        /// <summary>
        /// Joins every tile's move, column by column with a space after each, into one string. Two
        /// board states then compare as strings, and the same moves in another order give a
        /// different string.
        /// </summary>
        private static string Tiles(TestGame game)
        {
            string tiles = "";
            foreach (Tile[] column in GameEngine.board.tiles)
                foreach (Tile tile in column) tiles += tile.getMove() + " ";
            return tiles;
        }
    }
}
