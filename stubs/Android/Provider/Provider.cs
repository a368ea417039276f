// Stand-in for the Android platform (Mono.Android): Android.Provider.MediaStore (image columns, GetBitmap).
using System.IO;

namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public sealed class Images : Java.Lang.Object
        {
            public static class ImageColumns
            {
                public const string Orientation = "orientation";
                public const string Size = "_size";
            }

            public sealed class Media : Java.Lang.Object
            {
                /// <summary>Decodes the image the content resolver opens for url.</summary>
                public static Android.Graphics.Bitmap GetBitmap(Android.Content.ContentResolver cr, Android.Net.Uri url)
                {
                    using (Stream input = cr.OpenInputStream(url))
                        return Android.Graphics.BitmapFactory.DecodeStream(input);
                }

                /// <summary>Adds the picture file to the gallery; the result is its content URI.</summary>
                public static string InsertImage(Android.Content.ContentResolver cr, string imagePath, string name, string description)
                {
                    return cr.InsertPicture(imagePath).ToString();
                }
            }
        }
    }
}
