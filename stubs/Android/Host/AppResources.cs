// Stand-in for the Android platform (Mono.Android): the device's view of the app package — resource ids, embedded files, manifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Android.Host
{
    /// <summary>
    /// Maps the ids of the app's generated Resource class (nested Drawable, Raw, Layout, Id:
    /// constant name = id) to the files embedded in the app assembly as
    /// Resources/&lt;type&gt;/&lt;name&gt;.&lt;ext&gt; (drawable, raw, layout).
    /// </summary>
    internal sealed class AppResources
    {
        const string ResourceClass = "uk.co.RenbeFen.Resource";

        readonly Assembly app;
        readonly Dictionary<int, KeyValuePair<string, string>> byId = new Dictionary<int, KeyValuePair<string, string>>();
        readonly Dictionary<string, int> byName = new Dictionary<string, int>();
        readonly string[] embedded;

        public AppResources(Assembly app)
        {
            this.app = app;
            embedded = app.GetManifestResourceNames();
            var resource = app.GetType(ResourceClass, false);
            if (resource == null)
                return;
            foreach (var nested in resource.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                string type = nested.Name.ToLowerInvariant();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType != typeof(int) || !field.IsLiteral)
                        continue;
                    int id = (int)field.GetRawConstantValue();
                    byId[id] = new KeyValuePair<string, string>(type, field.Name);
                    byName[type + "/" + field.Name] = id;
                }
            }
        }

        /// <summary>The embedded file behind a drawable or raw id, or null for an unknown id.</summary>
        public Stream Open(int id)
        {
            KeyValuePair<string, string> entry;
            if (!byId.TryGetValue(id, out entry) || (entry.Key != "drawable" && entry.Key != "raw"))
                return null;
            return OpenFile(entry.Key, entry.Value);
        }

        public Stream OpenLayout(int id)
        {
            KeyValuePair<string, string> entry;
            if (!byId.TryGetValue(id, out entry) || entry.Key != "layout")
                return null;
            return OpenFile("layout", entry.Value);
        }

        Stream OpenFile(string type, string name)
        {
            string prefix = "Resources/" + type + "/" + name + ".";
            // Only the unqualified folder Resources/<type>/ is searched, so a file in a
            // configuration folder such as drawable-hdpi is never chosen, unlike Android, which
            // picks among qualified folders by the device's configuration.
            string file = embedded.FirstOrDefault(n => n.StartsWith(prefix, StringComparison.Ordinal) && n.IndexOf('.', prefix.Length) < 0);
            return file == null ? null : app.GetManifestResourceStream(file);
        }

        /// <summary>The id a layout names as "@+id/Name" or "@id/Name".</summary>
        public int IdOf(string reference)
        {
            string name = reference.Substring(reference.IndexOf('/') + 1);
            int id;
            if (!byName.TryGetValue("id/" + name, out id))
                throw new InvalidOperationException("No resource found that matches the given name " + reference);
            return id;
        }

        public int GetIdentifier(string name, string type)
        {
            int id;
            // Unlike Android's Resources.GetIdentifier, a fully qualified name such as
            // package:type/entry is not split into its parts here, so it gives 0 unless it matches
            // type/name exactly.
            return byName.TryGetValue(type + "/" + name, out id) ? id : 0;
        }
    }

    /// <summary>The app's AndroidManifest.xml: package name, version, label.</summary>
    internal sealed class Manifest
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";

        public Manifest(Assembly app)
        {
            PackageName = app.GetName().Name;
            VersionName = "";
            using (var stream = app.GetManifestResourceStream("Properties/AndroidManifest.xml"))
            {
                if (stream == null)
                    return;
                var doc = new XmlDocument();
                doc.Load(stream);
                var root = doc.DocumentElement;
                PackageName = root.GetAttribute("package");
                int code;
                int.TryParse(root.GetAttribute("versionCode", AndroidNs), out code);
                VersionCode = code;
                VersionName = root.GetAttribute("versionName", AndroidNs);
                var application = root["application"];
                if (application != null && application.HasAttribute("label", AndroidNs))
                    Label = application.GetAttribute("label", AndroidNs);
            }
        }

        public string PackageName { get; private set; }
        public int VersionCode { get; private set; }
        public string VersionName { get; private set; }
        public string Label { get; private set; }
    }
}
