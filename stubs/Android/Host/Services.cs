// Stand-in for the Android platform (Mono.Android): the device's services — preferences, package manager, gallery, other apps.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Host
{
    /// <summary>Shared preferences kept in a file in Android's XML form (&lt;map&gt; of &lt;string&gt; and &lt;boolean&gt;).</summary>
    internal sealed class DevicePreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public DevicePreferences(string file)
        {
            this.file = file;
            if (!File.Exists(file))
                return;
            var doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement e in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                string name = e.GetAttribute("name");
                // Only string and boolean entries are read in this stub, so int, long, float and
                // string-set entries that Android also writes to this file are dropped, and they
                // are lost once Commit rewrites the file.
                if (e.Name == "string")
                    values[name] = e.InnerText;
                else if (e.Name == "boolean")
                    values[name] = e.GetAttribute("value") == "true";
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (values)
            {
                object value;
                // In this stub a key stored with another type gives defValue, unlike Android,
                // which throws ClassCastException.
                return values.TryGetValue(key, out value) && value is string ? (string)value : defValue;
            }
        }

        public bool GetBoolean(string key, bool defValue)
        {
            lock (values)
            {
                object value;
                // In this stub a key stored with another type gives defValue, unlike Android,
                // which throws ClassCastException.
                return values.TryGetValue(key, out value) && value is bool ? (bool)value : defValue;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        bool Apply(Dictionary<string, object> changes)
        {
            lock (values)
            {
                foreach (var change in changes)
                {
                    if (change.Value == null)
                        values.Remove(change.Key);
                    else
                        values[change.Key] = change.Value;
                }
                var doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
                var map = doc.AppendChild(doc.CreateElement("map"));
                foreach (var pair in values.OrderBy(p => p.Key, StringComparer.Ordinal))
                {
                    XmlElement e;
                    if (pair.Value is bool)
                    {
                        e = doc.CreateElement("boolean");
                        e.SetAttribute("name", pair.Key);
                        e.SetAttribute("value", (bool)pair.Value ? "true" : "false");
                    }
                    else
                    {
                        e = doc.CreateElement("string");
                        e.SetAttribute("name", pair.Key);
                        e.InnerText = (string)pair.Value;
                    }
                    map.AppendChild(e);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                string temp = file + ".tmp";
                using (var writer = XmlWriter.Create(temp, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true }))
                    doc.Save(writer);
                if (File.Exists(file))
                    File.Delete(file);
                File.Move(temp, file);
                // Commit always reports success in this stub; a failed write throws instead of
                // returning false as Android does.
                return true;
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly DevicePreferences owner;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(DevicePreferences owner)
            {
                this.owner = owner;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                changes[key] = value;
                return this;
            }

            public bool Commit()
            {
                return owner.Apply(changes);
            }
        }
    }

    /// <summary>Knows the app (from its manifest) and the apps the device brings: a camera, a gallery, a viewer, a dialler.</summary>
    internal sealed class DevicePackageManager : PackageManager
    {
        readonly Device device;

        public DevicePackageManager(Device device)
        {
            this.device = device;
        }

        public override PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var manifest = device.Manifest;
            if (packageName != manifest.PackageName)
                throw new NameNotFoundException(packageName);
            // The flags are ignored in this stub, so fields that Android fills only on request are
            // never set.
            return new PackageInfo(manifest.VersionCode, manifest.VersionName);
        }

        public override bool HasSystemFeature(string name)
        {
            // In this stub only the camera feature is reported present; any other name gives
            // false, whatever the device is.
            return name == FeatureCamera;
        }

        public override IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var info = ResolveActivity(intent, flags);
            // This stub lists at most the single match ResolveActivity picks, whereas Android
            // lists every matching activity.
            return info == null ? new List<ResolveInfo>() : new List<ResolveInfo> { info };
        }

        public override ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags)
        {
            if (intent.ComponentType != null)
                return new ResolveInfo(new ComponentName(device.Manifest.PackageName, intent.ComponentType.FullName));
            string app = ExternalApps.Answerer(intent);
            return app == null ? null : new ResolveInfo(new ComponentName("android.device", app));
        }
    }

    /// <summary>
    /// The device's picture gallery, as MediaStore serves it: each picture is a JPEG file with a
    /// content://media/external/images/media/N URI, whose query gives its _data (path),
    /// _size and orientation columns.
    /// </summary>
    internal sealed class Gallery
    {
        const string Prefix = "content://media/external/images/media/";

        readonly string folder;

        public Gallery(string folder)
        {
            this.folder = folder;
        }

        /// <summary>A new photo in the gallery: a copy of the picture file given, else a generated picture, really encoded as JPEG.</summary>
        public Android.Net.Uri Add(string picture = null)
        {
            Directory.CreateDirectory(folder);
            int n = Directory.GetFiles(folder, "IMG_*.jpg").Length + 1;
            while (File.Exists(FileOf(n)))
                n++;
            if (picture != null)
                File.Copy(picture, FileOf(n));
            else
                ExternalApps.WritePhoto(FileOf(n), "Gallery " + n);
            return Android.Net.Uri.Parse(Prefix + n);
        }

        string FileOf(int n)
        {
            return Path.Combine(folder, "IMG_" + n + ".jpg");
        }

        public string PathOf(Android.Net.Uri uri)
        {
            string text = uri == null ? "" : uri.ToString();
            int n;
            if (!text.StartsWith(Prefix, StringComparison.Ordinal) || !int.TryParse(text.Substring(Prefix.Length), out n))
                return null;
            return File.Exists(FileOf(n)) ? FileOf(n) : null;
        }

        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection)
        {
            string path = PathOf(uri);
            if (path == null)
                return null;
            // In this stub orientation is fixed at 0, where MediaStore reports each picture's own
            // rotation.
            var all = new Dictionary<string, object>
            {
                { "_data", path },
                { "_size", new FileInfo(path).Length },
                { "orientation", 0 },
            };
            var columns = projection ?? all.Keys.ToArray();
            return new Cursor(columns, columns.Select(c => all.ContainsKey(c) ? all[c] : null).ToArray());
        }

        /// <summary>A one-row cursor.</summary>
        sealed class Cursor : Java.Lang.Object, Android.Database.ICursor
        {
            readonly string[] columns;
            readonly object[] row;
            int position = -1;

            public Cursor(string[] columns, object[] row)
            {
                this.columns = columns;
                this.row = row;
            }

            public int Count
            {
                get { return 1; }
            }

            public bool MoveToFirst()
            {
                position = 0;
                return true;
            }

            public int GetColumnIndex(string columnName)
            {
                return Array.IndexOf(columns, columnName);
            }

            public int GetInt(int columnIndex)
            {
                var value = Value(columnIndex);
                return value == null ? 0 : Convert.ToInt32(value);
            }

            public string GetString(int columnIndex)
            {
                var value = Value(columnIndex);
                return value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }

            object Value(int columnIndex)
            {
                // Reading before MoveToFirst throws InvalidOperationException in this stub, where
                // Android throws CursorIndexOutOfBoundsException.
                if (position != 0)
                    throw new InvalidOperationException("Index " + position + " requested, with a size of 1");
                return row[columnIndex];
            }

            public void Close()
            {
            }
        }
    }

    /// <summary>
    /// The other apps on the device, which answer the app's implicit intents: a viewer for
    /// content:// documents (opened through the app's own provider), a dialler, a gallery
    /// picker and a camera. A chooser answers as its target. What they did is reported on the
    /// screen.
    /// </summary>
    internal static class ExternalApps
    {
        const string ActionImageCapture = Android.Provider.MediaStore.ActionImageCapture;
        const string ExtraOutput = Android.Provider.MediaStore.ExtraOutput;
        const string ActionMediaSearch = "android.intent.action.MEDIA_SEARCH";

        /// <summary>The name of the app that answers the intent, or null.</summary>
        public static string Answerer(Intent intent)
        {
            switch (intent.Action)
            {
                case Intent.ActionView:
                    return intent.Data != null && intent.Data.Scheme == "content" && Device.Require().FindProvider(intent.Data) != null ? "Viewer" : null;
                case Intent.ActionCall:
                    return intent.Data != null && intent.Data.Scheme == "tel" ? "Dialler" : null;
                case ActionMediaSearch:
                    return "Gallery";
                case Intent.ActionGetContent:
                    return intent.Type != null && intent.Type.StartsWith("image/", StringComparison.Ordinal) ? "Gallery" : null;
                case ActionImageCapture:
                    return "Camera";
                case Intent.ActionChooser:
                    var target = intent.GetParcelableExtra(Intent.ExtraIntent) as Intent;
                    return target == null ? null : Answerer(target);
                default:
                    return null;
            }
        }

        public static bool CanAnswer(Intent intent)
        {
            return Answerer(intent) != null;
        }

        public static Result Answer(Device device, Intent intent, out Intent data)
        {
            data = null;
            switch (intent.Action)
            {
                case Intent.ActionChooser:
                    return Answer(device, (Intent)intent.GetParcelableExtra(Intent.ExtraIntent), out data);

                case Intent.ActionView:
                {
                    var provider = device.FindProvider(intent.Data);
                    string type = provider.GetType(intent.Data);
                    long size;
                    using (var stream = provider.OpenFile(intent.Data, "r").OpenRead())
                        size = stream.Length;
                    device.Notice("viewer: opened " + intent.Data.LastPathSegment + " (" + type + ", " + size + " bytes) from " + intent.Data);
                    return Result.Canceled;
                }

                case Intent.ActionCall:
                    device.Notice("dialler: called " + intent.Data.ToString().Substring("tel:".Length));
                    return Result.Canceled;

                case Intent.ActionGetContent:
                {
                    var uri = device.Gallery.Add();
                    device.Notice("gallery: picked " + uri);
                    data = new Intent();
                    data.SetDataAndType(uri, "image/jpeg");
                    return Result.Ok;
                }

                case ActionImageCapture:
                {
                    var output = intent.GetParcelableExtra(ExtraOutput) as Android.Net.Uri;
                    if (output != null && output.Scheme == "file")
                    {
                        WritePhoto(output.Path, "Camera");
                        device.Notice("camera: photo saved to " + output.Path);
                    }
                    else
                        device.Notice("camera: photo taken");
                    return Result.Ok;
                }

                default:
                    return Result.Canceled;
            }
        }

        /// <summary>A 640x480 picture with a caption, encoded as JPEG.</summary>
        public static void WritePhoto(string path, string caption)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var bitmap = new Bitmap(640, 480))
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    g.Clear(System.Drawing.Color.SteelBlue);
                    g.FillEllipse(Brushes.Orange, 220, 140, 200, 200);
                    g.DrawString(caption + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SystemFonts.DefaultFont, Brushes.White, 10, 10);
                }
                bitmap.Save(path, ImageFormat.Jpeg);
            }
        }
    }
}
