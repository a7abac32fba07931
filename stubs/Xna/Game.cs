// Stand-in for the XNA Framework: the game loop, its window and its graphics device, drawn with
// Windows Forms and System.Drawing.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class Game : IDisposable
    {
        private static readonly TimeSpan Step = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        internal GraphicsDeviceManager graphicsManager;

        public Game()
        {
            Services = new GameServiceContainer();
            Content = new ContentManager(Services);
            Window = new GameWindow();
        }

        public GameServiceContainer Services { get; private set; }
        public ContentManager Content { get; private set; }
        public GameWindow Window { get; private set; }
        /// <summary>
        /// XNA creates the graphics device only once the game starts running, but this stub's
        /// GraphicsDeviceManager makes it at construction, so this property works from the game's
        /// constructor onward.
        /// </summary>
        public GraphicsDevice GraphicsDevice { get { return graphicsManager.GraphicsDevice; } }
        /// <summary>
        /// This value is only stored, and nothing in this stub reads it; in XNA it shows or hides
        /// the mouse cursor over the window.
        /// </summary>
        public bool IsMouseVisible { get; set; }

        protected virtual void Initialize() { LoadContent(); }
        protected virtual void LoadContent() { }
        protected virtual void UnloadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Opens the window and runs Update then Draw at a fixed 60 steps a second, catching up
        /// at most five steps per timer tick, until Exit closes the window.
        /// </summary>
        public void Run()
        {
            Form form = Window.Form;
            Initialize();
            var clock = Stopwatch.StartNew();
            var gameTime = new GameTime(TimeSpan.Zero, Step);
            var timer = new Timer { Interval = 5 };
            timer.Tick += delegate
            {
                int updates = 0;
                while (updates < 5 && !form.IsDisposed && clock.Elapsed >= gameTime.TotalGameTime + Step)
                {
                    gameTime = new GameTime(gameTime.TotalGameTime + Step, Step);
                    Update(gameTime);
                    updates++;
                }
                if (updates > 0 && !form.IsDisposed)
                {
                    Draw(gameTime);
                    form.Invalidate();
                }
            };
            timer.Start();
            Application.Run(form);
            timer.Dispose();
            UnloadContent();
        }

        public void Exit()
        {
            Window.Form.Close();
        }

        public void Dispose()
        {
            Window.Form.Dispose();
        }
    }

    public class GameServiceContainer : IServiceProvider
    {
        /// <summary>
        /// Returns null for every type in this stub, and nothing can be added, while XNA's
        /// container returns the services registered with AddService.
        /// </summary>
        public object GetService(Type serviceType) { return null; }
    }

    public class GameWindow
    {
        internal readonly GameForm Form = new GameForm();

        public Rectangle ClientBounds
        {
            get { return new Rectangle(Form.Left, Form.Top, Form.ClientSize.Width, Form.ClientSize.Height); }
        }
    }

    /// <summary>The game's window: shows the last drawn frame and feeds Mouse and Keyboard.</summary>
    internal class GameForm : Form
    {
        internal System.Drawing.Bitmap Frame;

        public GameForm()
        {
            DoubleBuffered = true;
            Text = "GameplayPrototype";
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(0, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            KeyPreview = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Frame != null) e.Graphics.DrawImageUnscaled(Frame, 0, 0);
        }

        protected override void OnPaintBackground(PaintEventArgs e) { }

        protected override void OnMouseMove(MouseEventArgs e) { Mouse.Current = new MouseState(e.X, e.Y, Mouse.Current.LeftButton); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus(); // takes the keys back from an editor window, even with no window manager
            if (e.Button == MouseButtons.Left) Mouse.Current = new MouseState(e.X, e.Y, Input.ButtonState.Pressed);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) Mouse.Current = new MouseState(e.X, e.Y, Input.ButtonState.Released);
        }

        protected override void OnKeyDown(KeyEventArgs e) { Keyboard.Held.Add((Input.Keys)(int)e.KeyCode); }
        protected override void OnKeyUp(KeyEventArgs e) { Keyboard.Held.Remove((Input.Keys)(int)e.KeyCode); }

        // Keys released while another window has the focus never reach this one.
        protected override void OnDeactivate(EventArgs e) { Keyboard.Held.Clear(); base.OnDeactivate(e); }
    }

    public class GraphicsDeviceManager
    {
        private readonly Game game;

        public GraphicsDeviceManager(Game game)
        {
            this.game = game;
            game.graphicsManager = this;
            PreferredBackBufferWidth = 800;
            PreferredBackBufferHeight = 480;
            // XNA builds the device later, when Run starts, while this stub builds it here at
            // once.
            ApplyChanges();
        }

        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }
        public GraphicsDevice GraphicsDevice { get; private set; }

        public void ApplyChanges()
        {
            game.Window.Form.ClientSize = new System.Drawing.Size(PreferredBackBufferWidth, PreferredBackBufferHeight);
            GraphicsDevice = new GraphicsDevice(PreferredBackBufferWidth, PreferredBackBufferHeight);
            game.Window.Form.Frame = GraphicsDevice.BackBuffer;
        }
    }
}
