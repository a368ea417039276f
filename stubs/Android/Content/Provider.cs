// Stand-in for the Android platform (Mono.Android): Android.Content content providers.
using System;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    /// <summary>
    /// Base of the app's providers. The device creates each [ContentProvider] class of the app on
    /// first use, calls OnCreate, and routes content:// URIs of its authorities to it.
    /// </summary>
    public abstract class ContentProvider : Java.Lang.Object
    {
        public abstract bool OnCreate();
        public abstract Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder);
        public abstract string GetType(Android.Net.Uri uri);
        public abstract Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values);
        public abstract int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs);
        public abstract int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs);

        public virtual string[] GetStreamTypes(Android.Net.Uri uri, string mimeTypeFilter)
        {
            return null;
        }

        public virtual ParcelFileDescriptor OpenFile(Android.Net.Uri uri, string mode)
        {
            throw new Java.IO.FileNotFoundException("No files supported by provider at " + uri);
        }

        public virtual AssetFileDescriptor OpenAssetFile(Android.Net.Uri uri, string mode)
        {
            var fd = OpenFile(uri, mode);
            return fd == null ? null : new AssetFileDescriptor(fd);
        }

        public virtual Bundle Call(string method, string arg, Bundle extras)
        {
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities)
        {
            Authorities = authorities;
        }

        public string[] Authorities { get; private set; }
        public bool Exported { get; set; }
        public bool GrantUriPermissions { get; set; }
    }

    public class ContentValues : Java.Lang.Object
    {
    }

    /// <summary>The app registers its paths but never asks for a match.</summary>
    public class UriMatcher : Java.Lang.Object
    {
        public const int NoMatch = -1;

        public UriMatcher(int code)
        {
        }

        public void AddURI(string authority, string path, int code)
        {
        }
    }
}
