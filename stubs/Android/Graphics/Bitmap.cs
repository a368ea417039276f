// Stand-in for the Android platform (Mono.Android): Android.Graphics.Bitmap and BitmapFactory over System.Drawing.
using System;
using System.Drawing.Imaging;
using System.IO;
using SD = System.Drawing;

namespace Android.Graphics
{
    /// <summary>
    /// An immutable image held in a System.Drawing bitmap, so images are really decoded,
    /// transformed and encoded. Recycle frees the pixels; the size stays readable.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        readonly int width;
        readonly int height;

        internal Bitmap(SD.Bitmap image)
        {
            Image = image;
            width = image.Width;
            height = image.Height;
        }

        /// <summary>The pixels; null once recycled.</summary>
        internal SD.Bitmap Image { get; private set; }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        public bool IsRecycled
        {
            get { return Image == null; }
        }

        public void Recycle()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }

        /// <summary>
        /// The format argument is ignored and every call writes JPEG, whereas Android encodes in
        /// the format passed. Android also throws IllegalArgumentException for a quality outside 0
        /// to 100, while here the value goes straight to the encoder unchecked.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            CheckRecycled("Can't compress a recycled bitmap");
            // JPEG has no alpha channel.
            using (var rgb = Image.Clone(new SD.Rectangle(0, 0, width, height), PixelFormat.Format24bppRgb))
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                rgb.Save(stream, JpegEncoder(), parameters);
            }
            return true;
        }

        /// <summary>
        /// The region (x, y, width, height) of source. When it is the whole of source the same
        /// bitmap is returned, as Android does for an immutable source.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            return CreateBitmap(source, x, y, width, height, null, false);
        }

        /// <summary>
        /// The region (x, y, width, height) of source transformed by m; the result is the size
        /// of the transformed region's bounds. Whole source and no transform returns source.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            source.CheckRecycled("Can't copy a recycled bitmap");

            bool identity = m == null || m.IsIdentity;
            if (identity && x == 0 && y == 0 && width == source.Width && height == source.Height)
                return source;

            // Here the region is not checked against source before cloning; Android throws
            // IllegalArgumentException when it falls outside source or has a width or height that
            // is not positive.
            SD.Bitmap region = source.Image.Clone(new SD.Rectangle(x, y, width, height), PixelFormat.Format32bppArgb);
            if (identity)
                return new Bitmap(region);

            SD.RotateFlipType quarterTurn;
            if (m.Tx == 0 && m.Ty == 0 && IsQuarterTurn(m, out quarterTurn))
            {
                region.RotateFlip(quarterTurn);
                return new Bitmap(region);
            }

            using (region)
            {
                double[] xs = { m.Tx, m.A * width + m.Tx, m.B * height + m.Tx, m.A * width + m.B * height + m.Tx };
                double[] ys = { m.Ty, m.C * width + m.Ty, m.D * height + m.Ty, m.C * width + m.D * height + m.Ty };
                double left = Math.Min(Math.Min(xs[0], xs[1]), Math.Min(xs[2], xs[3]));
                double right = Math.Max(Math.Max(xs[0], xs[1]), Math.Max(xs[2], xs[3]));
                double top = Math.Min(Math.Min(ys[0], ys[1]), Math.Min(ys[2], ys[3]));
                double bottom = Math.Max(Math.Max(ys[0], ys[1]), Math.Max(ys[2], ys[3]));
                int newWidth = Math.Max(1, (int)Math.Round(right - left));
                int newHeight = Math.Max(1, (int)Math.Round(bottom - top));

                var result = new SD.Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
                using (var g = SD.Graphics.FromImage(result))
                using (var transform = new SD.Drawing2D.Matrix((float)m.A, (float)m.C, (float)m.B, (float)m.D,
                    (float)(m.Tx - left), (float)(m.Ty - top)))
                {
                    g.InterpolationMode = filter ? SD.Drawing2D.InterpolationMode.HighQualityBilinear
                        : SD.Drawing2D.InterpolationMode.NearestNeighbor;
                    g.Transform = transform;
                    g.DrawImage(region, new SD.Rectangle(0, 0, width, height), 0, 0, width, height, SD.GraphicsUnit.Pixel);
                }
                return new Bitmap(result);
            }
        }

        /// <summary>source scaled to dstWidth × dstHeight; the same size returns source.</summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            src.CheckRecycled("Can't copy a recycled bitmap");
            if (dstWidth == src.Width && dstHeight == src.Height)
                return src;

            var result = new SD.Bitmap(dstWidth, dstHeight, PixelFormat.Format32bppArgb);
            using (var g = SD.Graphics.FromImage(result))
            using (var attributes = new ImageAttributes())
            {
                attributes.SetWrapMode(SD.Drawing2D.WrapMode.TileFlipXY);
                g.InterpolationMode = filter ? SD.Drawing2D.InterpolationMode.HighQualityBilinear
                    : SD.Drawing2D.InterpolationMode.NearestNeighbor;
                g.DrawImage(src.Image, new SD.Rectangle(0, 0, dstWidth, dstHeight), 0, 0, src.Width, src.Height,
                    SD.GraphicsUnit.Pixel, attributes);
            }
            return new Bitmap(result);
        }

        static bool IsQuarterTurn(Matrix m, out SD.RotateFlipType type)
        {
            type = SD.RotateFlipType.RotateNoneFlipNone;
            if (m.A == 0 && m.B == -1 && m.C == 1 && m.D == 0)
                type = SD.RotateFlipType.Rotate90FlipNone;
            else if (m.A == -1 && m.B == 0 && m.C == 0 && m.D == -1)
                type = SD.RotateFlipType.Rotate180FlipNone;
            else if (m.A == 0 && m.B == 1 && m.C == -1 && m.D == 0)
                type = SD.RotateFlipType.Rotate270FlipNone;
            else
                return false;
            return true;
        }

        static ImageCodecInfo JpegEncoder()
        {
            foreach (var codec in ImageCodecInfo.GetImageEncoders())
                if (codec.MimeType == "image/jpeg")
                    return codec;
            throw new InvalidOperationException("No JPEG encoder available.");
        }

        /// <summary>
        /// This throws InvalidOperationException where Android throws IllegalStateException.
        /// </summary>
        void CheckRecycled(string message)
        {
            if (IsRecycled)
                throw new InvalidOperationException(message);
        }

        public sealed class Config : Java.Lang.Object
        {
            readonly string name;

            Config(string name)
            {
                this.name = name;
            }

            public static Config Rgb565 { get; } = new Config("RGB_565");

            public override string ToString()
            {
                return name;
            }
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            readonly string name;

            CompressFormat(string name)
            {
                this.name = name;
            }

            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");

            public override string ToString()
            {
                return name;
            }
        }
    }

    /// <summary>
    /// Decodes JPEG, PNG, GIF and BMP data into bitmaps. Data that cannot be decoded, a file
    /// that cannot be read and an unknown resource id all give null, as on Android.
    /// </summary>
    public class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return DecodeByteArray(data, offset, length, null);
        }

        /// <summary>
        /// An offset or length outside data makes the MemoryStream constructor throw a .NET
        /// argument exception, whereas Android throws ArrayIndexOutOfBoundsException.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            using (var stream = new MemoryStream(data, offset, length, false))
                return Decode(stream, opts);
        }

        public static Bitmap DecodeFile(string pathName)
        {
            Stream stream;
            try
            {
                stream = new FileStream(pathName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
                return null;
            }
            using (stream)
                return DecodeStream(stream);
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            if (stream == null)
                return null;
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            using (copy)
                return Decode(copy, null);
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            return DecodeResource(res, id, null);
        }

        /// <summary>
        /// Pixels come out at the file's own size, whereas Android's decodeResource scales drawable
        /// resources from their density to the screen's density.
        /// </summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts)
        {
            Stream stream;
            try
            {
                stream = res.OpenRawResource(id);
            }
            catch (Exception)
            {
                return null;
            }
            if (stream == null)
                return null;
            var copy = new MemoryStream();
            using (stream)
                stream.CopyTo(copy);
            copy.Position = 0;
            using (copy)
                return Decode(copy, opts);
        }

        static Bitmap Decode(MemoryStream stream, Options opts)
        {
            if (opts != null)
                opts.OutMimeType = null;
            SD.Bitmap pixels;
            string mimeType;
            try
            {
                using (var decoded = SD.Image.FromStream(stream, false, true))
                {
                    mimeType = MimeType(decoded.RawFormat);
                    if (mimeType == null)
                        return null;
                    pixels = new SD.Bitmap(decoded.Width, decoded.Height, PixelFormat.Format32bppArgb);
                    using (var g = SD.Graphics.FromImage(pixels))
                        g.DrawImage(decoded, new SD.Rectangle(0, 0, decoded.Width, decoded.Height),
                            0, 0, decoded.Width, decoded.Height, SD.GraphicsUnit.Pixel);
                }
            }
            catch (Exception)
            {
                return null;
            }
            if (opts != null)
                opts.OutMimeType = mimeType;
            return new Bitmap(pixels);
        }

        static string MimeType(ImageFormat format)
        {
            if (format.Guid == ImageFormat.Jpeg.Guid) return "image/jpeg";
            if (format.Guid == ImageFormat.Png.Guid) return "image/png";
            if (format.Guid == ImageFormat.Gif.Guid) return "image/gif";
            if (format.Guid == ImageFormat.Bmp.Guid || format.Guid == ImageFormat.MemoryBmp.Guid) return "image/bmp";
            return null;
        }

        public class Options : Java.Lang.Object
        {
            /// <summary>Accepted and kept; decoding always gives full-colour pixels.</summary>
            public Bitmap.Config InPreferredConfig { get; set; }

            /// <summary>Set by the decoder to the data's MIME type, or null when it fails.</summary>
            public string OutMimeType { get; set; }
        }
    }
}
