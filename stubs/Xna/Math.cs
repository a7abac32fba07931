// Stand-in for the XNA Framework: its value types, with the members that src/ calls.
using System;

namespace Microsoft.Xna.Framework
{
    public struct Vector2 : IEquatable<Vector2>
    {
        public float X;
        public float Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public static Vector2 Zero { get { return new Vector2(0, 0); } }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        public static Vector2 operator *(Vector2 v, float s) { return new Vector2(v.X * s, v.Y * s); }
        public static Vector2 operator *(float s, Vector2 v) { return v * s; }
        public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        public bool Equals(Vector2 other) { return this == other; }
        public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
        public override int GetHashCode() { return X.GetHashCode() * 31 + Y.GetHashCode(); }
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    public static class MathHelper
    {
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }

    public struct Color
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        /// <summary>
        /// Each int is cast to byte, so values outside 0 to 255 would wrap, where XNA's public int
        /// constructors clamp. Only Named, Lerp and the multiply operator call it here, and each
        /// passes values already in range.
        /// </summary>
        private Color(int r, int g, int b, int a = 255) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }

        private static Color Named(System.Drawing.Color c) { return new Color(c.R, c.G, c.B, c.A); }

        public static Color Black { get { return Named(System.Drawing.Color.Black); } }
        public static Color CornflowerBlue { get { return Named(System.Drawing.Color.CornflowerBlue); } }
        public static Color DarkBlue { get { return Named(System.Drawing.Color.DarkBlue); } }
        public static Color DarkGreen { get { return Named(System.Drawing.Color.DarkGreen); } }
        public static Color DarkOrange { get { return Named(System.Drawing.Color.DarkOrange); } }
        public static Color DeepSkyBlue { get { return Named(System.Drawing.Color.DeepSkyBlue); } }
        public static Color DimGray { get { return Named(System.Drawing.Color.DimGray); } }
        public static Color DodgerBlue { get { return Named(System.Drawing.Color.DodgerBlue); } }
        public static Color Green { get { return Named(System.Drawing.Color.Green); } }
        public static Color Honeydew { get { return Named(System.Drawing.Color.Honeydew); } }
        public static Color LightBlue { get { return Named(System.Drawing.Color.LightBlue); } }
        public static Color Orange { get { return Named(System.Drawing.Color.Orange); } }
        public static Color Orchid { get { return Named(System.Drawing.Color.Orchid); } }
        public static Color SaddleBrown { get { return Named(System.Drawing.Color.SaddleBrown); } }
        public static Color Salmon { get { return Named(System.Drawing.Color.Salmon); } }
        public static Color SeaGreen { get { return Named(System.Drawing.Color.SeaGreen); } }
        public static Color Tan { get { return Named(System.Drawing.Color.Tan); } }
        public static Color White { get { return Named(System.Drawing.Color.White); } }
        public static Color Yellow { get { return Named(System.Drawing.Color.Yellow); } }

        public static Color Lerp(Color a, Color b, float amount)
        {
            Func<byte, byte, int> mix = (x, y) => (int)Math.Round(x + (y - x) * MathHelper.Clamp(amount, 0, 1));
            return new Color(mix(a.R, b.R), mix(a.G, b.G), mix(a.B, b.B), mix(a.A, b.A));
        }

        public static Color operator *(Color c, float s)
        {
            Func<byte, int> scale = x => (int)MathHelper.Clamp(x * s, 0, 255);
            return new Color(scale(c.R), scale(c.G), scale(c.B), scale(c.A));
        }

        internal System.Drawing.Color ToDrawing() { return System.Drawing.Color.FromArgb(A, R, G, B); }
    }

    public class GameTime
    {
        public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            TotalGameTime = totalGameTime;
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan TotalGameTime { get; private set; }
        public TimeSpan ElapsedGameTime { get; private set; }
    }

    /// <summary>
    /// Only the first player exists here; XNA's PlayerIndex also has Two, Three and Four.
    /// </summary>
    public enum PlayerIndex { One }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>Nothing of this namespace is called; it exists so the `using` lines compile.</summary>
    internal static class NamespaceAnchor { }
}
