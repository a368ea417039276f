using System;
using System.IO;
using Android.Host;
using uk.co.RenbeFen;

namespace RenbeFenLite.Tests
{
    static class TestDevice
    {
        /// <summary>
        /// A device for the app. The app keeps its files in HOME (read once by Mono at start) and the
        /// tests confirm its "Delete Remote Data", which empties that folder, so a device is only made
        /// when HOME is test.sh's scratch .device folder.
        /// </summary>
        public static Device Create()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (home.IndexOf(Path.DirectorySeparatorChar + ".device" + Path.DirectorySeparatorChar, StringComparison.Ordinal) < 0)
                throw new InvalidOperationException("Run the tests through test.sh: HOME must be a scratch .device folder, not " + home);
            return new Device(typeof(SplashActivity).Assembly);
        }
    }
}
