using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameplayPrototype.Tests
{
    /// <summary>
    /// The game as Program starts it, stepped one frame (Update, then Draw) at a time, with the
    /// mouse and keys set as the game window would report them.
    /// </summary>
    public class TestGame : GameEngine
    {
        private static readonly GameTime Step = new GameTime(TimeSpan.Zero, TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60));

        public TestGame(GameFile progress = null)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            XMLParser.writeGameFile(progress ?? new GameFile(), "unlocked");
            Mouse.Current = new MouseState(0, 0, ButtonState.Released);
            Keyboard.Held.Clear();
            edit = false;
            soundOn = true;
            Initialize();
        }

        /// <summary>
        /// A new game, clicked from the title into a level of the first select screen, with
        /// levels 1 and 2 unlocked unless other progress is given.
        /// </summary>
        public static TestGame AtLevel(int level, GameFile progress = null)
        {
            if (progress == null)
            {
                progress = new GameFile();
                progress.unlock(2);
            }
            var game = new TestGame(progress);
            game.Frames(1);
            game.Click(595, 400);
            game.Click(195 + 200 * ((level - 1) % 5), 265 + 200 * ((level - 1) / 5));
            return game;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Update(Step);
                Draw(Step);
            }
        }

        public void Click(int x, int y)
        {
            Mouse.Current = new MouseState(x, y, ButtonState.Pressed);
            Frames(1);
            Mouse.Current = new MouseState(x, y, ButtonState.Released);
            Frames(1);
        }

        public void Press(Keys key)
        {
            Keyboard.Held.Add(key);
            Frames(1);
            Keyboard.Held.Remove(key);
        }

        /// <summary>Drags across the board tiles given as (column, row), then lets go.</summary>
        public void Swipe(params int[] path)
        {
            for (int i = 0; i < path.Length; i += 2)
            {
                Mouse.Current = new MouseState(840 + 84 * path[i] + 42, 336 + 84 * path[i + 1] + 42, ButtonState.Pressed);
                Frames(i == 0 ? 2 : 1);
            }
            Mouse.Current = new MouseState(Mouse.Current.X, Mouse.Current.Y, ButtonState.Released);
            Frames(2);
        }

        /// <summary>The colour the last frame shows at a pixel of the game window.</summary>
        public System.Drawing.Color Pixel(int x, int y)
        {
            return Window.Form.Frame.GetPixel(x, y);
        }

        /// <summary>
        /// The editor's empty level (floor only, the robot at (0,7) facing right), opened with E on
        /// the title, then played as the Play window starts it.
        /// </summary>
        public Level EmptyLevel()
        {
            gameState = 0;
            Frames(1);
            Press(Microsoft.Xna.Framework.Input.Keys.E);
            editor.Close();
            edit = false;
            gameState = 1;
            return currentlevel;
        }

        /// <summary>Queues moves as a swipe would and runs frames until the robot is done.</summary>
        public Character Run(params string[] moves)
        {
            foreach (string move in moves) Character.moves.Enqueue(move);
            Character c = currentlevel.character;
            for (int i = 0; i < 3000 && !c.dead && !c.win && !(Character.moves.Count == 0 && c.timer >= Character.MOVETIME && currentlevel.grid.isGrounded(c.tilePos)); i++)
                Frames(1);
            return c;
        }

        /// <summary>
        /// Board tiles, as (column, row) pairs, of three adjacent tiles that each take the robot a
        /// step right on flat ground (move_1 or jump), or null.
        /// </summary>
        public int[] ForwardPath()
        {
            Func<int, int, bool> forward = (x, y) => x >= 0 && y >= 0 && x < 4 && y < 4 && (board.tiles[x][y].getMove() == "move_1" || board.tiles[x][y].getMove() == "jump");
            for (int a = 0; a < 16; a++)
                for (int b = 0; b < 16; b++)
                    for (int c = 0; c < 16; c++)
                    {
                        int[] p = { a % 4, a / 4, b % 4, b / 4, c % 4, c / 4 };
                        if (a != b && b != c && a != c && forward(p[0], p[1]) && forward(p[2], p[3]) && forward(p[4], p[5])
                            && board.isAllowed(new Vector2(p[0], p[1]), new Vector2(p[2], p[3])) && board.isAllowed(new Vector2(p[2], p[3]), new Vector2(p[4], p[5])))
                            return p;
                    }
            return null;
        }

        /// <summary>Swipes forward paths until the level is won.</summary>
        public void SwipeUntilWin()
        {
            for (int i = 0; i < 8 && !currentlevel.character.win; i++)
            {
                int[] path = ForwardPath();
                if (path == null) Click(1015, 215);
                else Swipe(path);
                Settle();
            }
        }

        /// <summary>Runs frames until the robot has used up every queued move and the board is still.</summary>
        public void Settle()
        {
            for (int i = 0; i < 3000 && !currentlevel.character.win && !(Character.moves.Count == 0 && currentlevel.character.isFrozen && !board.startFalling && board.replaceCount() == 0); i++)
                Frames(1);
            Frames(30);
        }
    }
}
