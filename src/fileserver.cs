/*
 * Exposes files read-only to other apps through content URIs under this provider's authority.
 * OpenFile maps a URI path to one of two places. One is the help PDF in the documents folder,
 * written out from the demo PDF bytes on first request. The other is a file inside the app's
 * images folder, and any path whose canonical form leaves that folder is refused. GetType and
 * GetStreamTypes report MIME types, while query and the write operations return nothing or throw.
 */
using System;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Database;
using Android.Content;
using Android.Net;


namespace uk.co.RenbeFen
{
    [ContentProvider(new string[] { "uk.co.elromex.renbefen_lite.fileserver.files" },
    GrantUriPermissions = true,
    Exported = true)]
    public class fileserver : ContentProvider
    {
        public static readonly string PROVIDER_NAME = "uk.co.elromex.renbefen_lite.fileserver.files";
        private static string BASE_PATH = "";
        public static readonly Android.Net.Uri CONTENT_URI = Android.Net.Uri.Parse("content://" + PROVIDER_NAME + "/" + BASE_PATH);
        public static readonly string PDF_MIME_TYPE = "vnd.android.cursor.dir/renbefen.fileserver";

        private static UriMatcher uriMatcher = BuildUriMatcher();

        private const int MATCH_SUCCEEDED = 1;

        public override bool OnCreate()
        {
            return true;
        }

        public override string[] GetStreamTypes(Android.Net.Uri uri, string mimeTypeFilter)
        {
            if (mimeTypeFilter != "application/pdf")
                return null;

            return new string[] { "application/pdf" };
        }

        static UriMatcher BuildUriMatcher()
        {
            var matcher = new UriMatcher(UriMatcher.NoMatch);
            matcher.AddURI(PROVIDER_NAME, BASE_PATH + "/*", MATCH_SUCCEEDED);

            return matcher;
        }

        public override ParcelFileDescriptor OpenFile(Android.Net.Uri uri, string mode)
        {
            string sdRootPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Slashes are removed from the folder constant so it joins as a single directory name
            // under the personal folder.
            string internalAppPath = System.IO.Path.Combine(sdRootPath + "/", Constants.ImagesFolder.Replace("/", ""));

            // Substring(1) drops the leading slash of the URI path; for a URI ending in "/a.jpg",
            // the path "/a.jpg" becomes "a.jpg".
            var rootFile = new Java.IO.File(internalAppPath, uri.Path.Substring(1));

            // The help file name must match exactly, including case, and this path does not go
            // through the images-folder check.
            if (uri.Path.Substring(1) == "Help.pdf")
            {
                var helpFile = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, "Help.pdf" });
                rootFile = new Java.IO.File(helpFile);
                if (!rootFile.Exists())
                {
                    var s = new System.IO.FileStream(helpFile, System.IO.FileMode.Create);
                    var b = DemoInterface.GetDemoPDF();
                    s.Write(b, 0, b.Length);
                    s.Close();
                    rootFile = new Java.IO.File(helpFile);
                }
                // The mode argument is ignored; every file is opened read-only.
                return ParcelFileDescriptor.Open(rootFile.AbsoluteFile, ParcelFileMode.ReadOnly);
            }
            else
            {
                // A path such as "../x" resolves outside the images folder and is reported as not
                // found.
                if (!IsWithinFolder(new Java.IO.File(internalAppPath), rootFile))
                    throw new Java.IO.FileNotFoundException(uri.Path);
                return ParcelFileDescriptor.Open(rootFile.AbsoluteFile, ParcelFileMode.ReadOnly);
            }
        }

        private static bool IsWithinFolder(Java.IO.File folder, Java.IO.File file)
        {
            string folderPath = folder.CanonicalPath;
            // The trailing separator stops a sibling such as ".../Images2/f" from passing as
            // inside ".../Images".
            if (!folderPath.EndsWith(Java.IO.File.Separator))
                folderPath += Java.IO.File.Separator;
            return file.CanonicalPath.StartsWith(folderPath, StringComparison.Ordinal);
        }

        #region UNIMPLEMENTED METHODS

        public override ICursor Query(Android.Net.Uri uri, string[] projection, string selection,
            string[] selectionArgs, string sortOrder)
        {
            return null;
        }

        public override string GetType(Android.Net.Uri uri)
        {
            var ret = "application/pdf";
            // Any path containing ".htm", which also covers ".html", is reported as HTML; every
            // other path is reported as PDF.
            if (uri.Path.Substring(1).Contains(".htm"))
                ret = "text/html";
            return ret;
        }

        public override int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs)
        {
            throw new Java.Lang.UnsupportedOperationException();
        }

        public override Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            throw new Java.Lang.UnsupportedOperationException();
        }

        public override int Update(Android.Net.Uri uri, ContentValues values, string selection,
            string[] selectionArgs)
        {
            throw new Java.Lang.UnsupportedOperationException();
        }

        public override Bundle Call(string method, string arg, Bundle extras)
        {
            return base.Call(method, arg, extras);
        }

        public override Android.Content.Res.AssetFileDescriptor OpenAssetFile(Android.Net.Uri uri, string mode)
        {
            return base.OpenAssetFile(uri, mode);
        }
        #endregion
    }
}
