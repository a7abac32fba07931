// Stand-in for the XNA Framework's input: the mouse and keys as the game window last saw them;
// no game pad is ever connected.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState { Released, Pressed }

    /// <summary>Virtual-key codes, as in XNA and Windows Forms.</summary>
    public enum Keys { Escape = 27, E = 69, U = 85 }

    public struct MouseState
    {
        internal MouseState(int x, int y, ButtonState leftButton) : this()
        {
            X = x;
            Y = y;
            LeftButton = leftButton;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public ButtonState LeftButton { get; private set; }
    }

    public static class Mouse
    {
        internal static MouseState Current;

        public static MouseState GetState() { return Current; }
    }

    public struct KeyboardState
    {
        private readonly HashSet<Keys> held;

        internal KeyboardState(HashSet<Keys> held) { this.held = new HashSet<Keys>(held); }

        public bool IsKeyDown(Keys key) { return held != null && held.Contains(key); }
    }

    public static class Keyboard
    {
        internal static readonly HashSet<Keys> Held = new HashSet<Keys>();

        public static KeyboardState GetState() { return new KeyboardState(Held); }
    }

    public struct GamePadButtons
    {
        public ButtonState Back { get { return ButtonState.Released; } }
    }

    public struct GamePadState
    {
        public GamePadButtons Buttons { get { return new GamePadButtons(); } }
    }

    public static class GamePad
    {
        /// <summary>
        /// Ignores playerIndex and always reports Back released, where XNA reads the connected pad.
        /// </summary>
        public static GamePadState GetState(PlayerIndex playerIndex) { return new GamePadState(); }
    }
}
