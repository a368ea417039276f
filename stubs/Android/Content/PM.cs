// Stand-in for the Android platform (Mono.Android): Android.Content.PM — package manager and manifest enums.
using System;
using System.Collections.Generic;

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1,
        Sensor = 4,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MetaData = 128,
        MatchDefaultOnly = 65536,
    }

    public class PackageInfo : Java.Lang.Object
    {
        /// <summary>
        /// This constructor is internal and takes only the version code and name, whereas Android's
        /// PackageInfo has a public constructor and many more fields, such as packageName.
        /// </summary>
        internal PackageInfo(int versionCode, string versionName)
        {
            VersionCode = versionCode;
            VersionName = versionName;
        }

        public int VersionCode { get; private set; }
        public string VersionName { get; private set; }
    }

    /// <summary>An activity able to answer an intent.</summary>
    public class ResolveInfo : Java.Lang.Object
    {
        internal ResolveInfo(ComponentName component)
        {
            Component = component;
        }

        internal ComponentName Component { get; private set; }
    }

    public abstract class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";

        public abstract PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags);
        public abstract bool HasSystemFeature(string name);
        public abstract IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags);
        public abstract ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags);

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
