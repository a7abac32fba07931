/*
 * Runs the real game loop on the title screen: the subclass counts frames, holds Escape from the
 * 30th Update, and samples the play button's pixel after each Draw. The test checks that the loop
 * stopped at 30 frames, the state stayed 0, and the button shows its orange.
 */
using System;
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameplayPrototype.Tests
{
    public class StartTests
    {
        /// <summary>Runs the title screen as Program does, then quits with Escape.</summary>
        private class TitleRun : GameEngine
        {
            public int frames;
            public System.Drawing.Color playButton;

            protected override void Update(GameTime gameTime)
            {
                if (++frames == 30) Keyboard.Held.Add(Keys.Escape);
                base.Update(gameTime);
            }

            protected override void Draw(GameTime gameTime)
            {
                base.Draw(gameTime);
                // This is read after base.Draw, so it shows the frame just drawn.
                playButton = Window.Form.Frame.GetPixel(595, 400);
            }
        }

        [Fact]
        public void TitleScreenRunsAndEscapeQuits()
        {
            // Relative file paths then resolve against the test output folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Keyboard.Held.Clear();
            using (var game = new TitleRun())
            {
                game.Run();
                // Held is static, so clearing it keeps Escape from reaching later tests.
                Keyboard.Held.Clear();
                Assert.Equal(30, game.frames);
                Assert.Equal(0, GameEngine.gameState);
                Assert.Equal(System.Drawing.Color.FromArgb(230, 140, 40).ToArgb(), game.playButton.ToArgb());
            }
        }
    }
}
