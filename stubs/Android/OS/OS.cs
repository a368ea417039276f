// Stand-in for the Android platform (Mono.Android): Android.OS — bundles, build info, parcel file descriptors.
using System;
using System.IO;

namespace Android.OS
{
    /// <summary>Saved-state bundle. The app only passes it through, so it carries nothing.</summary>
    public class Bundle : Java.Lang.Object
    {
    }

    public class PersistableBundle : Java.Lang.Object
    {
    }

    /// <summary>Marker for values an Intent can carry as a parcelable extra (Uri, Intent).</summary>
    public interface IParcelable
    {
    }

    public static class Build
    {
        public static string Display { get { return "RenbeFenDevice-1.0"; } }
        public static string Id { get { return "DEVICE1"; } }
    }

    public enum ParcelFileMode
    {
        ReadOnly = 268435456,
    }

    /// <summary>An opened file handed out by a content provider; the device reads it through <see cref="Path"/>.</summary>
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal string Path { get; private set; }

        ParcelFileDescriptor(string path)
        {
            Path = path;
        }

        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
        {
            string path = file.CanonicalPath;
            if (mode == ParcelFileMode.ReadOnly && !System.IO.File.Exists(path))
                throw new Java.IO.FileNotFoundException(path + ": open failed: ENOENT (No such file or directory)");
            return new ParcelFileDescriptor(path);
        }

        internal Stream OpenRead()
        {
            return new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }
    }
}
