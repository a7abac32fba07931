/*
 * Checks the game's rules one at a time. Half of the tests build an empty level with
 * TestGame.EmptyLevel, add platforms, enemies or rocks by (column, row) cell, and run named moves
 * through Run, reading the robot's tilePos, dead or win. Others swipe on a level's board and read
 * score and tile flags, or call Board, GameFile and LevelSelector directly. Wherever the robot's
 * position is read, it starts at (0, 7).
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace GameplayPrototype.Tests
{
    /// <summary>The game rules that play rests on.</summary>
    public class RuleTests
    {
        [Fact]
        public void RobotWalksJumpsUpAStepAndFallsOffIt()
        {
            var game = new TestGame();
            Level level = game.EmptyLevel();
            // The platform at (1, 7) blocks the way: move_1 leaves the robot at (0, 7) and jump
            // lifts it onto (1, 6). The next move_1 comes down at (2, 7), and a jump on open
            // ground carries it one cell on to (3, 7).
            level.addPlatform(new Platform(new Vector2(1, 7), 1, 2));
            Assert.Equal(new Vector2(0, 7), game.Run("move_1").tilePos);
            Assert.Equal(new Vector2(1, 6), game.Run("jump").tilePos);
            Assert.Equal(new Vector2(2, 7), game.Run("move_1").tilePos);
            Assert.Equal(new Vector2(3, 7), game.Run("jump").tilePos);
        }

        [Fact]
        public void JumpGoesStraightUpAtAWallAndNotAtAllUnderABlock()
        {
            var game = new TestGame();
            Level level = game.EmptyLevel();
            level.addPlatform(new Platform(new Vector2(1, 7), 1, 2));
            level.addPlatform(new Platform(new Vector2(1, 6), 1, 2));
            level.addPlatform(new Platform(new Vector2(0, 7), 1, 1));
            // Against a two-high wall at column 1, jump rises to (0, 6) without moving forward.
            // Once (0, 5) above is filled, jump leaves it at (0, 6), and turning to move left from
            // column 0 keeps it there.
            Assert.Equal(new Vector2(0, 6), game.Run("jump").tilePos);
            level.addPlatform(new Platform(new Vector2(0, 5), 1, 2));
            Assert.Equal(new Vector2(0, 6), game.Run("jump").tilePos);
            Assert.Equal(new Vector2(0, 6), game.Run("turn", "move_1").tilePos);
        }

        [Fact]
        public void HotPlatformKillsOnTheSecondCheckAndCrumblingOneDropsAway()
        {
            var game = new TestGame();
            Level level = game.EmptyLevel();
            // Two platforms lie on row 8, under columns 1 and 3. Three steps reach column 3 alive,
            // and the fourth step leaves (3, 8) empty. Turning back with two moves is survived,
            // but a move followed by a wait kills the robot.
            level.addPlatform(new Platform(new Vector2(1, 8), 2, 4));
            level.addPlatform(new Platform(new Vector2(3, 8), 3, 4));
            Assert.False(game.Run("move_1", "move_1", "move_1").dead);
            Assert.True(level.grid.blocks[3][8].containsPlatform());
            game.Run("move_1");
            Assert.False(level.grid.blocks[3][8].containsPlatform());
            Assert.False(game.Run("turn", "move_1", "move_1").dead);
            Assert.True(game.Run("move_1", "wait").dead);
        }

        [Fact]
        public void CostumeProtectsOnlyAgainstItsOwnEnemy()
        {
            var game = new TestGame();
            // Each EmptyLevel call gives a fresh level with its own enemy. change1 before meeting
            // it survives, while change2 does not.
            game.EmptyLevel().addEnemy(new Enemy(-1, 1, new Vector2(2, 7), 3));
            Assert.False(game.Run("change1", "move_1", "move_1").dead);

            game.EmptyLevel().addEnemy(new Enemy(-1, 1, new Vector2(2, 7), 3));
            Assert.True(game.Run("change2", "move_1", "move_1").dead);
        }

        [Fact]
        public void RocksScoreAndAreTakenOnce()
        {
            var game = new TestGame();
            Level level = game.EmptyLevel();
            // The robot walks over (1, 7), then (2, 7), then back to (1, 7). Both rocks together
            // give a score of 460, Ocollected counts 1, and the rock at (1, 7) is gone.
            level.addCollectible(new Collectible(new Vector2(1, 7), 2));
            level.addCollectible(new Collectible(new Vector2(2, 7), 1));
            game.Run("move_1", "move_1", "turn", "move_1");
            Assert.Equal(460, GameEngine.score);
            Assert.Equal(1, GameEngine.Ocollected);
            Assert.False(level.grid.blocks[1][7].containsCollectible());
        }

        [Fact]
        public void RepeatTakesTheMoveBeforeAndCannotStartASwipe()
        {
            var game = new TestGame();
            game.EmptyLevel();
            Tile[][] tiles = GameEngine.board.tiles;
            // Tiles are indexed [column][row]. A swipe along row 0 of move_1, repeat, repeat makes
            // three one-cell moves, from (0, 7) to (3, 7).
            tiles[0][0] = new Tile("move_1", new Vector2(0, 0));
            tiles[1][0] = new Tile("repeat", new Vector2(1, 0));
            tiles[2][0] = new Tile("repeat", new Vector2(2, 0));
            game.Swipe(0, 0, 1, 0, 2, 0);
            game.Settle();
            Assert.Equal(new Vector2(3, 7), GameEngine.currentlevel.character.tilePos);

            tiles = GameEngine.board.tiles;
            // A swipe that starts with repeat has no move before it: the robot stays at (3, 7) and
            // that repeat tile is flagged.
            tiles[0][3] = new Tile("repeat", new Vector2(0, 3));
            tiles[1][3] = new Tile("move_1", new Vector2(1, 3));
            tiles[2][3] = new Tile("move_1", new Vector2(2, 3));
            game.Swipe(0, 3, 1, 3, 2, 3);
            game.Settle();
            Assert.Equal(new Vector2(3, 7), GameEngine.currentlevel.character.tilePos);
            Assert.True(tiles[0][3].getRepeatError());
        }

        [Fact]
        public void SwipesNeedThreeAdjacentTilesAndShortOnesAreFlaggedOnLevelsTwoToFive()
        {
            var board = new Board(new int[9] { 1, 0, 0, 0, 0, 0, 0, 0, 0 }, new int[9]);
            // Adjacent includes diagonals, so (2, 2) and (1, 0) are allowed from (1, 1), while the
            // same cell and a cell two columns away are not.
            Assert.True(board.isAllowed(new Vector2(1, 1), new Vector2(2, 2)));
            Assert.True(board.isAllowed(new Vector2(1, 1), new Vector2(1, 0)));
            Assert.False(board.isAllowed(new Vector2(1, 1), new Vector2(1, 1)));
            Assert.False(board.isAllowed(new Vector2(1, 1), new Vector2(3, 1)));

            var game = TestGame.AtLevel(2);
            // A two-tile swipe on level 2 moves nothing and flags its first tile. With the level
            // renamed to level6 and 100 frames run, the same swipe is not flagged.
            game.Swipe(0, 3, 1, 3);
            game.Settle();
            Assert.Equal(new Vector2(0, 7), GameEngine.currentlevel.character.tilePos);
            Assert.True(GameEngine.board.tiles[0][3].getSwipeError());

            GameEngine.currentlevel.name = "level6";
            game.Frames(100);
            game.Swipe(0, 3, 1, 3);
            Assert.False(GameEngine.board.tiles[0][3].getSwipeError());
        }

        [Fact]
        public void TutorialBoardTakesOnlyTheWholeHighlightedPath()
        {
            var game = TestGame.AtLevel(1);
            // A vertical swipe and the first three cells of the highlighted path are both refused:
            // the robot stays put and totalSwipes stays 0.
            game.Swipe(0, 1, 0, 2, 0, 3);
            game.Swipe(0, 0, 1, 1, 1, 2);
            game.Settle();
            Assert.Equal(new Vector2(0, 7), GameEngine.currentlevel.character.tilePos);
            Assert.Equal(0, GameEngine.board.totalSwipes);

            // With the exit out of reach the two scripted paths leave the level unwon and no path
            // highlighted; a further swipe is then not taken.
            GameEngine.currentlevel.exit = new Vector2(-2, 0);
            game.Swipe(0, 0, 1, 1, 1, 2, 2, 2, 3, 1, 3, 0, 2, 0);
            game.Settle();
            game.Swipe(1, 3, 1, 2, 2, 2, 3, 1, 3, 0, 2, 0, 1, 0);
            game.Settle();
            Assert.Equal(0, GameEngine.board.tutCount());
            game.Swipe(0, 0, 0, 1, 0, 2);
            game.Settle();
            // Only the two scripted paths were counted.
            Assert.Equal(2, GameEngine.board.totalSwipes);
            Assert.False(GameEngine.currentlevel.character.win);
        }

        [Fact]
        public void BoardDealsByTheLevelsWeightsAndGuarantees()
        {
            // A board holds 16 tiles. With only wait weighted, all 16 are waits. With guarantees
            // of 3 jumps and 2 repeats, the other 11 are move_1, the only weighted kind.
            var waitOnly = new Board(new int[9] { 0, 0, 0, 0, 0, 0, 0, 5, 0 }, new int[9]);
            Assert.Equal(16, Count(waitOnly, "wait"));

            var guaranteed = new Board(new int[9] { 5, 0, 0, 0, 0, 0, 0, 0, 0 }, new int[9] { 0, 0, 3, 0, 0, 0, 0, 0, 2 });
            Assert.Equal(3, Count(guaranteed, "jump"));
            Assert.Equal(2, Count(guaranteed, "repeat"));
            Assert.Equal(11, Count(guaranteed, "move_1"));
        }

        private static int Count(Board board, string move)
        {
            int count = 0;
            foreach (Tile[] column in board.tiles)
                foreach (Tile tile in column)
                    if (tile.getMove() == move) count++;
            return count;
        }

        [Fact]
        public void WinScreenAddsTheSwipeBonusAndGivesStars()
        {
            var game = TestGame.AtLevel(2);
            // Each row holds score, totalSwipes, expected best and stars. 2, 4 and 6 swipes add
            // 560, 280 and 0 (500 to 1060, 300 to 580, 700 to 700), for 3, 1 and 2 stars.
            int[,] cases = { { 500, 2, 1060, 3 }, { 300, 4, 580, 1 }, { 700, 6, 700, 2 } };
            for (int i = 0; i < 3; i++)
            {
                GameEngine.score = cases[i, 0];
                GameEngine.board.totalSwipes = cases[i, 1];
                GameEngine.currentlevel.character.win = true;
                // One frame with win set lets the win screen record the level's stars and score.
                game.Frames(1);
                Assert.Equal(cases[i, 3], GameEngine.gamefile.getStars(2));
            }
            // The best total, 1060, is kept after the lower totals that follow it.
            Assert.Equal(1060, GameEngine.gamefile.highScore(2));
            Assert.True(XMLParser.readGameFile("unlocked").isUnlocked(3));
        }

        [Fact]
        public void ProgressKeepsThreeEntriesALevel()
        {
            var progress = new GameFile();
            Assert.True(progress.isUnlocked(1));
            Assert.False(progress.isUnlocked(2));
            progress.unlock(2);
            progress.setHighScore(2, 500);
            progress.setHighScore(2, 400);
            progress.setStar(2, 3);
            // Each level has three ints in levelData, starting at index 3 × (level − 1): unlocked,
            // high score and stars. For level 2, indexes 3 to 5 hold 1, 500 and 3, and the later,
            // lower 400 is not kept.
            Assert.Equal(new[] { 1, 500, 3 }, new[] { progress.levelData[3], progress.levelData[4], progress.levelData[5] });
            Assert.Equal(0, progress.highScore(0));
            progress.unlockAll();
            // unlockAll reaches level 15 but not 16.
            Assert.True(progress.isUnlocked(15));
            Assert.False(progress.isUnlocked(16));
        }

        [Fact]
        public void LevelSelectHitTestFindsTheTileUnderThePointer()
        {
            var first = new LevelSelector(1);
            // levelClicked gives the level under a point, or 0 in a gap or margin. The same point
            // gives 7 on page 1 and 17 on page 2, ten more.
            Assert.Equal(1, first.levelClicked(195, 265));
            Assert.Equal(7, first.levelClicked(370, 460));
            Assert.Equal(0, first.levelClicked(480, 240));
            Assert.Equal(0, first.levelClicked(140, 265));
            Assert.Equal(17, new LevelSelector(2).levelClicked(370, 460));
        }
    }
}
