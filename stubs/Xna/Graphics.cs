// Stand-in for the XNA Framework's graphics: sprites drawn in call order onto a System.Drawing
// bitmap that the game window shows. Sprite effects and layer depth are ignored.
using System;
using System.Collections.Generic;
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
        private readonly Dictionary<(int, float, float), Bitmap> drawn = new Dictionary<(int, float, float), Bitmap>();

        internal Texture2D(Bitmap bitmap) { Bitmap = bitmap; }

        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }

        /// <summary>
        /// The whole texture scaled, with each channel multiplied by the colour's, made once for
        /// each colour and scale, so that drawing it is a plain copy.
        /// </summary>
        internal Bitmap Prepared(Color color, Vector2 scale)
        {
            var key = (color.ToDrawing().ToArgb(), scale.X, scale.Y);
            Bitmap bitmap;
            if (drawn.TryGetValue(key, out bitmap)) return bitmap;
            bitmap = new Bitmap(Math.Max(1, (int)Math.Round(Width * scale.X)), Math.Max(1, (int)Math.Round(Height * scale.Y)), PixelFormat.Format32bppPArgb);
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            using (var tint = new ImageAttributes())
            {
                var matrix = new ColorMatrix();
                matrix.Matrix00 = color.R / 255f;
                matrix.Matrix11 = color.G / 255f;
                matrix.Matrix22 = color.B / 255f;
                matrix.Matrix33 = color.A / 255f;
                tint.SetColorMatrix(matrix);
                // Scaling uses nearest neighbour here, while XNA's default SpriteBatch sampler
                // filters linearly.
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.DrawImage(Bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, Width, Height, GraphicsUnit.Pixel, tint);
            }
            return drawn[key] = bitmap;
        }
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
            if (scale.X <= 0 || scale.Y <= 0) return;
            Rectangle source = sourceRectangle ?? new Rectangle(0, 0, texture.Width, texture.Height);
            var part = new System.Drawing.Rectangle((int)Math.Round(source.X * scale.X), (int)Math.Round(source.Y * scale.Y),
                                                    (int)Math.Round(source.Width * scale.X), (int)Math.Round(source.Height * scale.Y));
            GraphicsState saved = graphics.Save();
            // Position and origin snap to whole pixels here, while XNA places sprites at
            // fractional positions.
            graphics.TranslateTransform((float)Math.Round(position.X), (float)Math.Round(position.Y));
            graphics.RotateTransform((float)(rotation * 180 / Math.PI));
            graphics.TranslateTransform((float)Math.Round(-origin.X * scale.X), (float)Math.Round(-origin.Y * scale.Y));
            graphics.DrawImage(texture.Prepared(color, scale), new System.Drawing.Rectangle(0, 0, part.Width, part.Height), part, GraphicsUnit.Pixel);
            graphics.Restore(saved);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            using (var brush = new SolidBrush(color.ToDrawing()))
                graphics.DrawString(text, spriteFont.Font, brush, position.X, position.Y);
        }
    }
}
