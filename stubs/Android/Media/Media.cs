// Stand-in for the Android platform (Mono.Android): Android.Media (Image, Image.Plane, ExifInterface reading JPEG files).
using System;
using System.Collections.Generic;

namespace Android.Media
{
    /// <summary>A camera image; plane 0 of a JPEG image holds the compressed bytes.</summary>
    public abstract class Image : Java.Lang.Object
    {
        public abstract int Width { get; }
        public abstract int Height { get; }
        public abstract Plane[] GetPlanes();

        public abstract class Plane : Java.Lang.Object
        {
            public abstract Java.Nio.ByteBuffer Buffer { get; }
        }
    }

    /// <summary>
    /// Reads the EXIF tags of a JPEG file: Orientation from the EXIF block, ImageWidth from the
    /// frame header (falling back to the EXIF tag). A file that is not a JPEG has no tags.
    /// </summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public const string TagImageWidth = "ImageWidth";

        readonly Dictionary<string, int> attributes = new Dictionary<string, int>();

        public ExifInterface(string filename)
        {
            // A null filename gives FileNotFoundException here, because File.Exists returns false
            // for null; Android's ExifInterface throws NullPointerException for a null filename
            // instead.
            if (!System.IO.File.Exists(filename))
                throw new Java.IO.FileNotFoundException(filename);
            ReadJpeg(System.IO.File.ReadAllBytes(filename));
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            int value;
            return tag != null && attributes.TryGetValue(tag, out value) ? value : defaultValue;
        }

        void ReadJpeg(byte[] data)
        {
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
                return;
            int i = 2;
            while (i + 4 <= data.Length)
            {
                if (data[i] != 0xFF)
                    return;
                byte marker = data[i + 1];
                if (marker == 0xFF)
                {
                    i++;
                    continue;
                }
                if (marker == 0xD9 || marker == 0xDA)
                    return;
                int length = (data[i + 2] << 8) | data[i + 3];
                int start = i + 4;
                if (length < 2 || start + length - 2 > data.Length)
                    return;
                if (marker == 0xE1 && length >= 8 && data[start] == 'E' && data[start + 1] == 'x'
                    && data[start + 2] == 'i' && data[start + 3] == 'f' && data[start + 4] == 0 && data[start + 5] == 0)
                {
                    ReadTiff(data, start + 6, start + length - 2);
                }
                else if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC && length >= 7)
                {
                    attributes[TagImageWidth] = (data[start + 3] << 8) | data[start + 4];
                }
                i = start + length - 2;
            }
        }

        // Reads the first IFD of the TIFF structure at data[tiff..end).
        void ReadTiff(byte[] data, int tiff, int end)
        {
            if (end - tiff < 8)
                return;
            bool little = data[tiff] == 'I' && data[tiff + 1] == 'I';
            if (!little && !(data[tiff] == 'M' && data[tiff + 1] == 'M'))
                return;
            Func<int, int> u16 = p => little ? data[p] | (data[p + 1] << 8) : (data[p] << 8) | data[p + 1];
            Func<int, int> u32 = p => little ? u16(p) | (u16(p + 2) << 16) : (u16(p) << 16) | u16(p + 2);
            int ifd = tiff + u32(tiff + 4);
            if (ifd < tiff || ifd + 2 > end)
                return;
            int count = u16(ifd);
            for (int n = 0; n < count; n++)
            {
                int entry = ifd + 2 + n * 12;
                if (entry + 12 > end)
                    return;
                int tag = u16(entry);
                int type = u16(entry + 2);
                int value = type == 3 ? u16(entry + 8) : type == 4 ? u32(entry + 8) : -1;
                if (value < 0)
                    continue;
                // Only Orientation and the width tag are kept from the first IFD, so
                // GetAttributeInt gives the default for every other tag, where Android's
                // ExifInterface would return the stored value.
                if (tag == 0x0112)
                    attributes[TagOrientation] = value;
                else if (tag == 0x0100 && !attributes.ContainsKey(TagImageWidth))
                    attributes[TagImageWidth] = value;
            }
        }
    }
}
