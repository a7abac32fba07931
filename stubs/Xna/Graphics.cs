// Stand-in for the XNA Framework's graphics: sprites drawn in call order onto a System.Drawing
// bitmap that the game window shows. Sprite effects and layer depth are ignored.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteEffects { None, FlipHorizontally }

    public class GraphicsDevice
    {
        internal readonly Bitmap BackBuffer;

        internal GraphicsDevice(int width, int height)
        {
            BackBuffer = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
        }

        public void Clear(Color color)
        {
            using (var g = System.Drawing.Graphics.FromImage(BackBuffer)) g.Clear(color.ToDrawing());
        }
    }

    public class Texture2D
    {
        internal readonly Bitmap Bitmap;

        internal Texture2D(Bitmap bitmap) { Bitmap = bitmap; }

        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }
    }

    public class SpriteFont
    {
        internal readonly Font Font;

        internal SpriteFont(Font font) { Font = font; }
    }

    public class SpriteBatch
    {
        private readonly GraphicsDevice device;
        private System.Drawing.Graphics graphics;

        public SpriteBatch(GraphicsDevice graphicsDevice) { device = graphicsDevice; }

        public void Begin()
        {
            graphics = System.Drawing.Graphics.FromImage(device.BackBuffer);
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.PixelOffsetMode = PixelOffsetMode.Half;
        }

        public void End()
        {
            graphics.Dispose();
            graphics = null;
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation,
                         Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            Draw(texture, position, sourceRectangle, color, rotation, origin, new Vector2(scale, scale), effects, layerDepth);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation,
                         Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            if (scale.X == 0 || scale.Y == 0) return;
            Rectangle source = sourceRectangle ?? new Rectangle(0, 0, texture.Width, texture.Height);
            GraphicsState saved = graphics.Save();
            graphics.TranslateTransform(position.X, position.Y);
            graphics.RotateTransform((float)(rotation * 180 / Math.PI));
            graphics.ScaleTransform(scale.X, scale.Y);
            graphics.TranslateTransform(-origin.X, -origin.Y);
            using (var tint = new ImageAttributes())
            {
                var matrix = new ColorMatrix();
                matrix.Matrix00 = color.R / 255f;
                matrix.Matrix11 = color.G / 255f;
                matrix.Matrix22 = color.B / 255f;
                matrix.Matrix33 = color.A / 255f;
                tint.SetColorMatrix(matrix);
                graphics.DrawImage(texture.Bitmap, new System.Drawing.Rectangle(0, 0, source.Width, source.Height),
                                   source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, tint);
            }
            graphics.Restore(saved);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            using (var brush = new SolidBrush(color.ToDrawing()))
                graphics.DrawString(text, spriteFont.Font, brush, position.X, position.Y);
        }
    }
}
