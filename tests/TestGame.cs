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

        /// <summary>Runs frames until the robot has used up every queued move and the board is still.</summary>
        public void Settle()
        {
            for (int i = 0; i < 3000 && !(Character.moves.Count == 0 && currentlevel.character.isFrozen && !board.startFalling && board.replaceCount() == 0); i++)
                Frames(1);
            Frames(30);
        }
    }
}
