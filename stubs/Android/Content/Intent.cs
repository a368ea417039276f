// Stand-in for the Android platform (Mono.Android): Android.Content.Intent with typed extras as Android's Bundle keeps them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
    }

    public class ComponentName : Java.Lang.Object
    {
        readonly string pkg;
        readonly string cls;

        public ComponentName(string pkg, string cls)
        {
            this.pkg = pkg;
            this.cls = cls;
        }

        public override string ToString()
        {
            return "ComponentInfo{" + pkg + "/" + cls + "}";
        }
    }

    /// <summary>
    /// An explicit intent names an activity type; an implicit one an action, data and MIME type.
    /// Extras keep the type they were put with: a getter of another type finds nothing and
    /// returns null or its default, as Android's Bundle does after its ClassCastException.
    /// </summary>
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        /// <summary>
        /// packageContext is ignored and only the type is kept, while Android builds a
        /// ComponentName from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, System.Type type)
        {
            ComponentType = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>The copy the receiving side gets, as after parcelling.</summary>
        internal Intent(Intent source)
        {
            ComponentType = source.ComponentType;
            Action = source.Action;
            Data = source.Data;
            Type = source.Type;
            Flags = source.Flags;
            foreach (var pair in source.extras)
                extras[pair.Key] = CopyValue(pair.Value);
        }

        internal System.Type ComponentType { get; private set; }

        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            Data = null;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            // The target's read-permission flag is not carried over to the chooser here, while
            // Android's CreateChooser moves the target's grant flags onto it.
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public ComponentName ResolveActivity(PackageManager pm)
        {
            // Flags of 0 are passed, where Android's Intent.resolveActivity asks for
            // default-category matches only.
            var info = pm.ResolveActivity(this, 0);
            return info == null ? null : info.Component;
        }

        // ---- extras: writers ----

        public Intent PutExtra(string name, string value) { return Put(name, value); }
        public Intent PutExtra(string name, bool value) { return Put(name, value); }
        public Intent PutExtra(string name, int value) { return Put(name, value); }
        public Intent PutExtra(string name, double value) { return Put(name, value); }
        /// <summary>
        /// The array is copied when it is put, so later changes by the caller are not seen.
        /// Android's Bundle keeps the caller's array until it is parcelled.
        /// </summary>
        public Intent PutExtra(string name, string[] value) { return Put(name, value == null ? null : (string[])value.Clone()); }
        public Intent PutExtra(string name, IParcelable value) { return Put(name, value); }

        public Intent PutStringArrayListExtra(string name, IList<string> value)
        {
            return Put(name, value == null ? null : new StringArrayList(value));
        }

        Intent Put(string name, object value)
        {
            extras[name] = value;
            return this;
        }

        // ---- extras: readers ----

        public string GetStringExtra(string name)
        {
            return Get<string>(name, null);
        }

        public bool GetBooleanExtra(string name, bool defaultValue)
        {
            return Get(name, defaultValue);
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return Get(name, defaultValue);
        }

        public double GetDoubleExtra(string name, double defaultValue)
        {
            return Get(name, defaultValue);
        }

        public string[] GetStringArrayExtra(string name)
        {
            return Get<string[]>(name, null);
        }

        public IList<string> GetStringArrayListExtra(string name)
        {
            var list = Get<StringArrayList>(name, null);
            return list == null ? null : new List<string>(list);
        }

        public Java.Lang.Object GetParcelableExtra(string name)
        {
            return Get<IParcelable>(name, null) as Java.Lang.Object;
        }

        T Get<T>(string name, T defaultValue)
        {
            object value;
            if (!extras.TryGetValue(name, out value) || value == null)
                return defaultValue;
            if (value is T)
                return (T)value;
            Console.Error.WriteLine("W/Bundle: Key " + name + " expected " + typeof(T).Name + " but value was a " + value.GetType().Name + ". The default value was returned.");
            return defaultValue;
        }

        static object CopyValue(object value)
        {
            var array = value as string[];
            if (array != null)
                return array.Clone();
            var list = value as StringArrayList;
            if (list != null)
                return new StringArrayList(list);
            var intent = value as Intent;
            if (intent != null)
                return new Intent(intent);
            // Other values, parcelables included, are shared with the source, while after a real
            // parcel the receiver gets new objects.
            return value;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (ComponentType != null) parts.Add("cmp=" + ComponentType.Name);
            if (extras.Count > 0) parts.Add("(has extras)");
            return "Intent { " + string.Join(" ", parts) + " }";
        }

        /// <summary>An ArrayList&lt;String&gt; extra: a type of its own, distinct from String[].</summary>
        sealed class StringArrayList : List<string>
        {
            public StringArrayList(IEnumerable<string> items) : base(items)
            {
            }
        }
    }
}
