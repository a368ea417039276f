// Stand-in for the Android platform (Mono.Android): Android.Content.Res — the app's resources, read from its assembly.
using System;
using System.IO;
using Android.Host;

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
    }

    public class AssetFileDescriptor : Java.Lang.Object
    {
        internal AssetFileDescriptor(Android.OS.ParcelFileDescriptor fd)
        {
            ParcelFileDescriptor = fd;
        }

        internal Android.OS.ParcelFileDescriptor ParcelFileDescriptor { get; private set; }
    }

    /// <summary>
    /// The app's resources: an id from its generated Resource class names a file embedded in
    /// the app assembly (Resources/&lt;type&gt;/&lt;name&gt;.&lt;ext&gt;). <see cref="System"/> holds
    /// the platform's own few dimensions.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        static readonly Resources system = new Resources(null);

        // The platform resource the app asks for (status bar height, 24dp), with an id in the
        // android package's range.
        const int StatusBarHeightId = 0x01050000;
        const int StatusBarHeightDp = 24;

        readonly AppResources app;

        internal Resources(AppResources app)
        {
            this.app = app;
        }

        public static Resources System
        {
            get { return system; }
        }

        public Stream OpenRawResource(int id)
        {
            Stream stream = app == null ? null : app.Open(id);
            if (stream == null)
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return stream;
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (app == null)
                return defType == "dimen" && name == "status_bar_height" && defPackage == "android" ? StatusBarHeightId : 0;
            return app.GetIdentifier(name, defType);
        }

        public int GetDimensionPixelSize(int id)
        {
            if (id == StatusBarHeightId)
                return (int)(StatusBarHeightDp * DeviceDisplay.Density + 0.5f);
            throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
