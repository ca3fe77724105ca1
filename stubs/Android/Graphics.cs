// Stand-in for Android.Graphics of Mono.Android: bitmaps keep their size and their PNG bytes
// (a decoded PNG's size is read from its header, a new bitmap is written as a blank PNG); colours,
// matrices and typefaces are kept as values. Nothing is drawn.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        public byte A, R, G, B;
        public Color(int r, int g, int b, int a = 255) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
        public Color(int argb) { A = (byte)(argb >> 24); R = (byte)(argb >> 16); G = (byte)(argb >> 8); B = (byte)argb; }
        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;
        public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
        public static Color ParseColor(string s) => new Color(unchecked((int)(s.Length == 7 ? 0xFF000000 | Convert.ToUInt32(s.Substring(1), 16) : Convert.ToUInt32(s.Substring(1), 16))));
        static Color N(uint argb) => new Color(unchecked((int)argb));
        public static Color Transparent => N(0x00FFFFFF);
        public static Color Black => N(0xFF000000);
        public static Color White => N(0xFFFFFFFF);
        public static Color Red => N(0xFFFF0000);
        public static Color Green => N(0xFF008000);
        public static Color Blue => N(0xFF0000FF);
        public static Color Yellow => N(0xFFFFFF00);
        public static Color DarkRed => N(0xFF8B0000);
        public static Color WhiteSmoke => N(0xFFF5F5F5);
        public static Color OrangeRed => N(0xFFFF4500);
        public static Color Navy => N(0xFF000080);
        public static Color BlanchedAlmond => N(0xFFFFEBCD);
        public static Color Wheat => N(0xFFF5DEB3);
        public static Color RoyalBlue => N(0xFF4169E1);
        public static Color Ivory => N(0xFFFFFFF0);
        public static Color AliceBlue => N(0xFFF0F8FF);
        public static Color Gray => N(0xFF808080);
        public static Color LightGray => N(0xFFD3D3D3);
        public static Color DarkGray => N(0xFFA9A9A9);
        public static Color Orange => N(0xFFFFA500);
        public static Color Magenta => N(0xFFFF00FF);
        public static Color Cyan => N(0xFF00FFFF);
        public static Color LightGreen => N(0xFF90EE90);
        public static Color LightBlue => N(0xFFADD8E6);
        public static implicit operator int(Color c) => c.ToArgb();
    }

    public enum TypefaceStyle { Normal, Bold, Italic, BoldItalic }
    public class Typeface : Java.Lang.Object
    {
        public string Name { get; private set; }
        public static Typeface CreateFromAsset(AssetManager a, string path) { using (a.Open(path)) { } return new Typeface { Name = path }; }
        public static Typeface Create(string family, TypefaceStyle s) => new Typeface { Name = family };
        public static Typeface Default => new Typeface { Name = "default" };
        public static Typeface DefaultBold => new Typeface { Name = "default-bold" };
        public static Typeface Monospace => new Typeface { Name = "monospace" };
    }

    public class Bitmap : Java.Lang.Object
    {
        public int Width { get; }
        public int Height { get; }
        internal byte[] Png;
        internal Bitmap(int w, int h, byte[] png) { Width = w; Height = h; Png = png; }
        public static Bitmap CreateBitmap(int w, int h, Config c) => new Bitmap(w, h, null);
        public static Bitmap CreateScaledBitmap(Bitmap b, int w, int h, bool filter) => new Bitmap(w, h, null);
        public static Bitmap CreateBitmap(Bitmap b, int x, int y, int w, int h) => new Bitmap(w, h, null);
        public bool Compress(CompressFormat f, int quality, Stream s)
        {
            var bytes = Png ?? BlankPng(Width, Height);
            s.Write(bytes, 0, bytes.Length);
            return true;
        }
        public void Recycle() { }
        public bool IsRecycled => false;
        public enum CompressFormat { Png, Jpeg, Webp }
        public enum Config { Argb8888, Rgb565, Alpha8 }
        public override string ToString() => Width + "x" + Height;

        /// <summary>A white PNG of the given size.</summary>
        public static byte[] BlankPng(int w, int h)
        {
            var ms = new MemoryStream();
            ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            Chunk(ms, "IHDR", Be(w).Concat(Be(h)).Concat(new byte[] { 8, 0, 0, 0, 0 }).ToArray());
            var raw = new MemoryStream();
            using (var z = new DeflateStream(raw, CompressionLevel.Optimal, true))
                for (int y = 0; y < h; y++) { z.WriteByte(0); z.Write(Enumerable.Repeat((byte)255, w).ToArray(), 0, w); }
            var data = raw.ToArray();
            uint a = 1, b = 0;
            var idat = new MemoryStream(); idat.WriteByte(0x78); idat.WriteByte(0x9C); idat.Write(data, 0, data.Length);
            var plain = new MemoryStream();
            for (int y = 0; y < h; y++) { plain.WriteByte(0); plain.Write(Enumerable.Repeat((byte)255, w).ToArray(), 0, w); }
            foreach (var x in plain.ToArray()) { a = (a + x) % 65521; b = (b + a) % 65521; }
            idat.Write(Be((int)((b << 16) | a)), 0, 4);
            Chunk(ms, "IDAT", idat.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }
        static byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        static void Chunk(Stream s, string type, byte[] data)
        {
            s.Write(Be(data.Length), 0, 4);
            var td = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(td, 0, td.Length);
            uint c = 0xFFFFFFFF;
            foreach (var x in td) { c ^= x; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            s.Write(Be((int)~c), 0, 4);
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object { public int InSampleSize = 1; public bool InJustDecodeBounds; public int OutWidth, OutHeight; }
        public static Bitmap DecodeStream(Stream s) => DecodeStream(s, null, null);
        public static Bitmap DecodeStream(Stream s, Rect pad, Options o)
        {
            var ms = new MemoryStream(); s.CopyTo(ms);
            return DecodeByteArray(ms.ToArray(), 0, (int)ms.Length, o);
        }
        public static Bitmap DecodeByteArray(byte[] d, int off, int len) => DecodeByteArray(d, off, len, null);
        public static Bitmap DecodeByteArray(byte[] d, int off, int len, Options o)
        {
            var b = d.Skip(off).Take(len).ToArray();
            if (b.Length < 24 || b[0] != 137 || b[1] != 80) return null;
            int W(int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
            int n = Math.Max(1, o?.InSampleSize ?? 1);
            return new Bitmap(W(16) / n, W(20) / n, b);
        }
        public static Bitmap DecodeFile(string path) => File.Exists(path) ? DecodeByteArray(File.ReadAllBytes(path), 0, (int)new FileInfo(path).Length) : null;
        public static Bitmap DecodeResource(Resources r, int id) => new Bitmap(1, 1, null);
    }

    public class Rect { public int Left, Top, Right, Bottom; public Rect() { } public Rect(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; } }
    public class RectF
    {
        public float Left, Top, Right, Bottom;
        public RectF(float l, float t, float r, float b) { Left = l; Top = t; Right = r; Bottom = b; }
        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
    }

    /// <summary>An affine matrix: scale and translate are kept, as Android applies them.</summary>
    public class Matrix : Java.Lang.Object
    {
        public float ScaleX = 1, ScaleY = 1, TransX, TransY;
        public enum ScaleToFit { Fill, Start, Center, End }
        public void Set(Matrix m) { ScaleX = m.ScaleX; ScaleY = m.ScaleY; TransX = m.TransX; TransY = m.TransY; }
        public void Reset() { ScaleX = ScaleY = 1; TransX = TransY = 0; }
        public void SetScale(float sx, float sy) { Reset(); ScaleX = sx; ScaleY = sy; }
        public bool PostScale(float sx, float sy) { ScaleX *= sx; ScaleY *= sy; TransX *= sx; TransY *= sy; return true; }
        public bool PostTranslate(float dx, float dy) { TransX += dx; TransY += dy; return true; }
        public void SetTranslate(float dx, float dy) { Reset(); TransX = dx; TransY = dy; }
        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit f)
        {
            float sx = dst.Width() / src.Width(), sy = dst.Height() / src.Height();
            if (f != ScaleToFit.Fill) sx = sy = Math.Min(sx, sy);
            ScaleX = sx; ScaleY = sy; TransX = dst.Left - src.Left * sx; TransY = dst.Top - src.Top * sy;
            return true;
        }
        public override string ToString() => $"scale {ScaleX:0.##}x{ScaleY:0.##} at {TransX:0.#},{TransY:0.#}";
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }
    public class ColorDrawable : Drawable { public ColorDrawable(Color c) { } }
    public class BitmapDrawable : Drawable { public Bitmap Bitmap { get; } public BitmapDrawable(Bitmap b) { Bitmap = b; } }
}
