// Stand-in for the Android platform (Mono.Android): Android.Views.LayoutInflater — builds views from the app's layout XML.
using System;
using System.Xml;
using Android.Content;
using Android.Host;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Reads Resources/layout/&lt;name&gt;.xml from the app and creates each element's view:
    /// a framework widget by its simple name (LinearLayout, TextView, EditText, ImageView,
    /// NumberPicker) or an app class by its full name. Attributes read: android:id
    /// ("@+id/Name", an id of the app's Resource.Id), android:tag, android:text, android:hint,
    /// android:orientation (horizontal unless "vertical").
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";

        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public static LayoutInflater FromContext(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var app = Device.Require().AppResources;
            var doc = new XmlDocument();
            using (var stream = app.OpenLayout(resource))
            {
                if (stream == null)
                    throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
                doc.Load(stream);
            }
            var view = Create(doc.DocumentElement, app);
            // When attachToRoot is false, root is ignored in this stub, unlike Android, which
            // still uses root to make the layout parameters of the inflated view.
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Create(XmlElement element, AppResources app)
        {
            var view = NewView(element.LocalName);

            string id = element.GetAttribute("id", AndroidNs);
            if (id.Length > 0)
                view.Id = app.IdOf(id);
            string tag = element.GetAttribute("tag", AndroidNs);
            if (tag.Length > 0)
                view.Tag = tag;
            var text = view as TextView;
            if (text != null)
            {
                if (element.HasAttribute("text", AndroidNs))
                    text.Text = element.GetAttribute("text", AndroidNs);
                if (element.HasAttribute("hint", AndroidNs))
                    text.Hint = element.GetAttribute("hint", AndroidNs);
            }
            var linear = view as LinearLayout;
            if (linear != null && element.GetAttribute("orientation", AndroidNs) == "vertical")
                linear.Orientation = Orientation.Vertical;

            var group = view as ViewGroup;
            foreach (XmlNode node in element.ChildNodes)
            {
                var child = node as XmlElement;
                if (child == null)
                    continue;
                if (group == null)
                    throw new InvalidOperationException("<" + element.LocalName + "> cannot have children");
                group.AddView(Create(child, app));
            }
            return view;
        }

        View NewView(string name)
        {
            Type type = name.Contains(".")
                ? Device.Require().App.GetType(name, false)
                : typeof(View).Assembly.GetType("Android.Widget." + name, false) ?? typeof(View).Assembly.GetType("Android.Views." + name, false);
            if (type == null || !typeof(View).IsAssignableFrom(type))
                throw new InvalidOperationException("Error inflating class " + name);
            // Views are built through their one-argument Context constructor and get no attribute
            // set in this stub, unlike Android, which calls the (Context, AttributeSet)
            // constructor. App view classes named in a layout therefore need a Context-only
            // constructor here.
            return (View)Activator.CreateInstance(type, context);
        }
    }
}
