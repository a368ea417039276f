// Stand-in for the Android platform (Mono.Android): Android.Content — contexts, shared preferences, content resolver.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;

namespace Android.Content
{
    /// <summary>
    /// Everything a context offers is answered by the running device: resources, packages,
    /// preferences, system services and the content resolver are the device's.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string WindowService = "window";
        public const string ConnectivityService = "connectivity";
        public const string TelephonyService = "phone";

        public virtual Context ApplicationContext
        {
            get { return Device.Require().Application; }
        }

        public virtual ContentResolver ContentResolver
        {
            get { return Device.Require().ContentResolver; }
        }

        public virtual PackageManager PackageManager
        {
            get { return Device.Require().PackageManager; }
        }

        public virtual string PackageName
        {
            get { return Device.Require().Manifest.PackageName; }
        }

        public virtual Resources Resources
        {
            get { return Device.Require().Resources; }
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return Device.Require().GetSharedPreferences(name);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return Device.Require().GetSystemService(name);
        }

        public virtual void StartActivity(Intent intent)
        {
            // A null caller is passed and the start goes ahead. Android throws for a context that
            // is not an activity unless the intent has the new-task flag.
            Device.Require().StartActivity(null, intent, -1);
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }
    }

    public class ContextWrapper : Context
    {
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>
    /// Resolves content:// URIs: the app's own providers (by authority) and the device's gallery
    /// (content://media/…), as MediaStore answers them.
    /// </summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal ContentResolver()
        {
        }

        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var device = Device.Require();
            // Gallery queries see only the URI and the projection, so selection, its arguments and
            // sort order are dropped for them, unlike MediaStore, which applies them.
            var gallery = device.Gallery.Query(uri, projection);
            if (gallery != null)
                return gallery;
            var provider = device.FindProvider(uri);
            return provider == null ? null : provider.Query(uri, projection, selection, selectionArgs, sortOrder);
        }

        /// <summary>Adds a copy of the picture file to the device's gallery and returns its URI.</summary>
        internal Android.Net.Uri InsertPicture(string path)
        {
            if (!File.Exists(path))
                throw new Java.IO.FileNotFoundException(path);
            var device = Device.Require();
            var uri = device.Gallery.Add(path);
            device.Notice("gallery: saved " + uri);
            return uri;
        }

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            var device = Device.Require();
            if (uri.Scheme == "file")
                return new FileStream(uri.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            string galleryPath = device.Gallery.PathOf(uri);
            if (galleryPath != null)
                return new FileStream(galleryPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            var provider = device.FindProvider(uri);
            if (provider == null)
                throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            return provider.OpenFile(uri, "r").OpenRead();
        }
    }
}
