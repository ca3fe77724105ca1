// Stand-in for Android.Graphics of Mono.Android: bitmaps keep their PNG bytes and the size read
// from the PNG header; colours, matrices and typefaces are kept as values. Nothing is drawn.
using System;
using System.IO;
using System.Linq;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint argb;
        Color(uint argb) { this.argb = argb; }
        public static Color Transparent => new Color(0x00FFFFFF);
        public static Color Red => new Color(0xFFFF0000);
        public static Color Yellow => new Color(0xFFFFFF00);
        public static Color DarkRed => new Color(0xFF8B0000);
        public static Color WhiteSmoke => new Color(0xFFF5F5F5);
        public static Color OrangeRed => new Color(0xFFFF4500);
        public static Color Navy => new Color(0xFF000080);
        public static Color BlanchedAlmond => new Color(0xFFFFEBCD);
        public static Color Wheat => new Color(0xFFF5DEB3);
        public static Color RoyalBlue => new Color(0xFF4169E1);
        public static Color Ivory => new Color(0xFFFFFFF0);
        public static Color AliceBlue => new Color(0xFFF0F8FF);
    }

    public enum TypefaceStyle { Normal, Bold, Italic, BoldItalic }
    public class Typeface : Java.Lang.Object
    {
        /// <summary>As on Android, a font that is not among the assets cannot be made.</summary>
        public static Typeface CreateFromAsset(AssetManager a, string path) { using (a.Open(path)) { } return new Typeface(); }
    }

    public class Bitmap : Java.Lang.Object
    {
        public int Width { get; }
        public int Height { get; }
        readonly byte[] png;
        internal Bitmap(int w, int h, byte[] png) { Width = w; Height = h; this.png = png; }
        /// <summary>
        /// Format and quality are ignored and the decoded PNG bytes are written back unchanged,
        /// whereas Android encodes the bitmap anew in the requested format.
        /// </summary>
        public bool Compress(CompressFormat f, int quality, Stream s) { s.Write(png, 0, png.Length); return true; }
        public enum CompressFormat { Png, Jpeg, Webp }
        public override string ToString() => Width + "x" + Height;
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object { public int InSampleSize = 1; }
        public static Bitmap DecodeStream(Stream s) => DecodeStream(s, null, null);
        /// <summary>A PNG's size comes from its header (divided by the sample size); anything else decodes to null.</summary>
        public static Bitmap DecodeStream(Stream s, Rect pad, Options o)
        {
            var ms = new MemoryStream(); s.CopyTo(ms);
            var b = ms.ToArray();
            if (b.Length < 24 || b[0] != 137 || b[1] != 80) return null;
            int W(int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
            int n = Math.Max(1, o?.InSampleSize ?? 1);
            return new Bitmap(W(16) / n, W(20) / n, b);
        }
    }

    public class Rect { }
    public class RectF
    {
        public float Left, Top, Right, Bottom;
        public RectF(float l, float t, float r, float b) { Left = l; Top = t; Right = r; Bottom = b; }
        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
    }

    /// <summary>An affine matrix: scale and translation are kept, as Android applies them.</summary>
    public class Matrix : Java.Lang.Object
    {
        public float ScaleX = 1, ScaleY = 1, TransX, TransY;
        public enum ScaleToFit { Fill, Start, Center, End }
        public void Set(Matrix m) { ScaleX = m.ScaleX; ScaleY = m.ScaleY; TransX = m.TransX; TransY = m.TransY; }
        public void SetScale(float sx, float sy) { ScaleX = sx; ScaleY = sy; TransX = TransY = 0; }
        public bool PostTranslate(float dx, float dy) { TransX += dx; TransY += dy; return true; }
        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit f)
        {
            float sx = dst.Width() / src.Width(), sy = dst.Height() / src.Height();
            if (f != ScaleToFit.Fill) sx = sy = Math.Min(sx, sy);
            // Translation always lines the source up with dst's top-left corner, as Start does,
            // whereas on Android Center centres the scaled source in dst and End aligns it with
            // dst's bottom-right corner.
            ScaleX = sx; ScaleY = sy; TransX = dst.Left - src.Left * sx; TransY = dst.Top - src.Top * sy;
            return true;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }
}
