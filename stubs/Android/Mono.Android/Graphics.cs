// Stand-in for Mono.Android's Android.Graphics: colours, drawables (which keep the resource they
// came from) and bitmaps (which keep their size and bytes).
using System;
using System.Globalization;
using System.IO;

namespace Android.Graphics
{
    public struct Color
    {
        public byte A, R, G, B;

        public Color(int argb)
        {
            A = (byte)(argb >> 24); R = (byte)(argb >> 16); G = (byte)(argb >> 8); B = (byte)argb;
        }

        public Color(int r, int g, int b) : this(unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b) { }

        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;

        public static Color ParseColor(string texto)
        {
            var hex = texto.Trim().TrimStart('#');
            if (hex.Length == 6)
                hex = "FF" + hex;
            return new Color(int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        public static Color Transparent => new Color(0);
        public static Color White => new Color(255, 255, 255);
        public static Color Black => new Color(0, 0, 0);
        public static Color Orange => new Color(255, 165, 0);
        public static Color DarkGray => new Color(169, 169, 169);

        public static implicit operator int(Color cor) => cor.ToArgb();
        public override string ToString() => "#" + ToArgb().ToString("X8", CultureInfo.InvariantCulture);
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2 }

    [Flags] public enum PaintFlags { AntiAlias = 1, UnderlineText = 8, StrikeThruText = 16 }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();
        /// <summary>
        /// The style is ignored and the family comes back unchanged; Android returns a typeface in
        /// the bold or italic style asked for.
        /// </summary>
        public static Typeface Create(Typeface family, TypefaceStyle style) => family;
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum CompressFormat { Jpeg, Png, Webp }

        public int Width { get; set; }
        public int Height { get; set; }
        public byte[] Bytes { get; set; } = Array.Empty<byte>();

        /// <summary>
        /// Only the stated size changes and the source bytes are kept as they are; Android
        /// resamples the pixels.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new Bitmap { Width = dstWidth, Height = dstHeight, Bytes = src.Bytes };

        /// <summary>
        /// Format and quality are ignored and the stored bytes are written as they are; Android
        /// encodes the pixels.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(Bytes, 0, Bytes.Length);
            return true;
        }
    }

    public static class BitmapFactory
    {
        /// <summary>The picture's size is read from its PNG header when it has one.</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            var memoria = new MemoryStream();
            stream.CopyTo(memoria);
            return DecodeByteArray(memoria.ToArray(), 0, (int)memoria.Length);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            // Only PNG headers give a size, and any other data gives a 1×1 bitmap. Android decodes
            // JPEG and other formats to their true size and returns null for data it cannot
            // decode.
            var png = length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
            return new Bitmap
            {
                Bytes = bytes,
                Width = png ? (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19] : 1,
                Height = png ? (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23] : 1
            };
        }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { SrcIn, SrcAtop, Multiply }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public int IdDoRecurso { get; set; }
        public int? Tinta { get; set; }
        public void SetColorFilter(int color, PorterDuff.Mode mode) => Tinta = color;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Cor = color; }
        public Color Cor { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    public class GradientDrawable : Drawable
    {
    }
}
