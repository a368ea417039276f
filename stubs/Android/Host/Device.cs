// Stand-in for the Android platform (Mono.Android): the device — starts the app, keeps the activity stack, answers services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;

namespace Android.Host
{
    /// <summary>
    /// A phone running one app. It starts the app as Android does (the [Application] class, then
    /// the main launcher activity or a named one), keeps the activity stack and calls the
    /// lifecycle on its UI thread, and is driven by commands (tap, type, menu, up, back, button,
    /// start, show) that each return the text of the screen once the app has settled.
    /// The app's files folder is the user's home (Environment.SpecialFolder.Personal); the
    /// device keeps its own data (preferences, gallery) in .device under it.
    /// </summary>
    public sealed partial class Device : IDisposable
    {
        const int SettleMs = 300;
        const int CapMs = 20000;

        static Device current;

        readonly List<ActivityRecord> stack = new List<ActivityRecord>();
        readonly List<Dialog> dialogs = new List<Dialog>();
        readonly List<string> notices = new List<string>();
        readonly Dictionary<string, DevicePreferences> preferences = new Dictionary<string, DevicePreferences>();
        readonly Dictionary<string, ContentProvider> providers = new Dictionary<string, ContentProvider>();
        readonly object gate = new object();
        readonly WindowManager windowManager = new WindowManager();
        Java.Lang.Object telephonyManager;
        Java.Lang.Object connectivityManager;

        public Device(Assembly app)
        {
            App = app;
            AppResources = new AppResources(app);
            Manifest = new Manifest(app);
            Resources = new Resources(AppResources);
            PackageManager = new DevicePackageManager(this);
            ContentResolver = new ContentResolver();
            DataDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Gallery = new Gallery(Path.Combine(DataDir, ".device", "DCIM"));
        }

        /// <summary>The device the app is running on.</summary>
        public static Device Current
        {
            get { return current; }
        }

        internal static Device Require()
        {
            var device = current;
            if (device == null)
                throw new InvalidOperationException("No device is running: start one with Android.Host.Device.Boot.");
            return device;
        }

        internal Assembly App { get; private set; }
        internal AppResources AppResources { get; private set; }
        internal Manifest Manifest { get; private set; }
        internal Resources Resources { get; private set; }
        internal PackageManager PackageManager { get; private set; }
        internal ContentResolver ContentResolver { get; private set; }
        internal Application Application { get; private set; }
        internal Gallery Gallery { get; private set; }
        internal UiThread Ui { get; private set; }
        internal string DataDir { get; private set; }

        /// <summary>The activity on top of the stack (the one on screen), or null once the app has closed.</summary>
        public Activity CurrentActivity
        {
            get { lock (gate) return stack.Count == 0 ? null : stack[stack.Count - 1].Activity; }
        }

        ActivityRecord Top
        {
            get { lock (gate) return stack.Count == 0 ? null : stack[stack.Count - 1]; }
        }

        // ---- start-up ----

        /// <summary>
        /// Starts the app: creates its Application and calls OnCreate, then starts the main
        /// launcher activity, or the named activity instead. Returns the first screen.
        /// </summary>
        public string Boot(string activityName = null)
        {
            if (Ui != null)
                throw new InvalidOperationException("The device is already running.");
            var previous = current;
            if (previous != null && previous != this)
                previous.Dispose();
            current = this;
            Ui = new UiThread(ReportUncaught);
            Ui.Invoke(CreateApplication);
            Type first = activityName == null ? FindMainActivity() : FindActivity(activityName);
            if (first == null)
                return "No activity " + (activityName ?? "with MainLauncher = true") + " in " + App.GetName().Name + "\n";
            Ui.Invoke(() => StartActivity(null, new Intent(Application, first), -1));
            return Show();
        }

        void CreateApplication()
        {
            var type = App.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
            Application application;
            if (type == null)
                application = new Application();
            else
                application = (Application)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
            Application = application;
            Application.Context = application;
            application.OnCreate();
        }

        Type FindMainActivity()
        {
            return ActivityTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>().MainLauncher);
        }

        Type FindActivity(string name)
        {
            return ActivityTypes().FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) || t.FullName == name);
        }

        IEnumerable<Type> ActivityTypes()
        {
            return App.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && t.IsDefined(typeof(ActivityAttribute), false));
        }

        internal static string LabelOf(Type activityType)
        {
            var attribute = activityType.GetCustomAttribute<ActivityAttribute>();
            if (attribute != null && attribute.Label != null)
                return attribute.Label;
            var device = current;
            return device != null && device.Manifest.Label != null ? device.Manifest.Label : activityType.Name;
        }

        /// <summary>Switches the device off: its UI thread stops and it is no longer the current device.</summary>
        public void Dispose()
        {
            if (Ui != null)
                Ui.Stop();
            if (current == this)
            {
                current = null;
                if (Application != null && Application.Context == Application)
                    Application.Context = null;
            }
        }

        // ---- the activity stack ----

        internal sealed class ActivityRecord
        {
            public Activity Activity;
            public ActivityRecord Caller;
            public int RequestCode = -1;
            public bool Paused;
            public bool Stopped;
            public bool Finished;
            public OptionsMenu Menu;
            public bool MenuShown;
            public readonly List<Tuple<int, Result, Intent>> Results = new List<Tuple<int, Result, Intent>>();
        }

        /// <summary>
        /// Android's startActivity: checks at once that something can answer the intent, and
        /// starts it on the UI thread after the current work. A request code of 0 or more asks
        /// for the result to come back to the caller.
        /// </summary>
        internal void StartActivity(Activity caller, Intent intent, int requestCode)
        {
            var type = intent.ComponentType;
            if (type != null)
            {
                if (!typeof(Activity).IsAssignableFrom(type) || type.IsAbstract || !type.IsDefined(typeof(ActivityAttribute), false))
                    throw new InvalidOperationException("Unable to find explicit activity class {" + Manifest.PackageName + "/" + type.FullName + "}; have you declared this activity in your AndroidManifest.xml?");
            }
            else if (!ExternalApps.CanAnswer(intent))
                throw new InvalidOperationException("No Activity found to handle " + intent);
            var copy = new Intent(intent);
            var callerRecord = caller == null ? null : caller.Record;
            Ui.Post(() => Launch(callerRecord, copy, requestCode));
        }

        void Launch(ActivityRecord caller, Intent intent, int requestCode)
        {
            if (intent.ComponentType == null)
            {
                AnswerExternal(caller, intent, requestCode);
                return;
            }
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType, true);
            var record = new ActivityRecord { Activity = activity, Caller = requestCode >= 0 ? caller : null, RequestCode = requestCode };
            activity.Record = record;
            activity.Intent = intent;
            var previous = Top;
            lock (gate)
                stack.Add(record);
            if (previous != null)
            {
                previous.Paused = true;
                Guard(() => previous.Activity.OnWindowFocusChanged(false));
            }

            Guard(() => activity.PerformCreate(null));
            if (activity.Finishing)
                return;
            Guard(activity.PerformStart);
            Guard(activity.PerformResume);
            AttachWindow(record);

            if (previous != null && !previous.Finished)
            {
                previous.Stopped = true;
                Guard(previous.Activity.PerformStop);
                var attribute = previous.Activity.GetType().GetCustomAttribute<ActivityAttribute>();
                if (attribute != null && attribute.NoHistory)
                    previous.Activity.Finish();
            }
        }

        void AttachWindow(ActivityRecord record)
        {
            var activity = record.Activity;
            activity.WindowAttached = true;
            Guard(activity.OnAttachedToWindow);
            var content = activity.ContentView;
            if (content != null)
                Guard(content.DispatchAttachedToWindow);
            record.Menu = new OptionsMenu();
            Guard(() => record.MenuShown = activity.OnCreateOptionsMenu(record.Menu));
            Guard(() => activity.OnWindowFocusChanged(true));
        }

        /// <summary>Activity.Finish: the activity leaves the stack on the UI thread after the current work.</summary>
        internal void Finish(Activity activity)
        {
            if (activity.Finishing)
                return;
            activity.Finishing = true;
            var record = activity.Record;
            if (record != null)
                Ui.Post(() => Remove(record));
        }

        void Remove(ActivityRecord record)
        {
            if (record.Finished)
                return;
            bool wasTop;
            lock (gate)
            {
                wasTop = stack.Count > 0 && stack[stack.Count - 1] == record;
                stack.Remove(record);
                record.Finished = true;
                foreach (var dialog in dialogs.Where(d => d.Owner == record.Activity).ToList())
                    dialogs.Remove(dialog);
            }
            var activity = record.Activity;
            if (record.Caller != null && !record.Caller.Finished)
                record.Caller.Results.Add(Tuple.Create(record.RequestCode, activity.ResultCode, activity.ResultData == null ? null : new Intent(activity.ResultData)));
            if (wasTop)
                ResumeTop();
            if (!record.Stopped)
            {
                record.Stopped = true;
                Guard(activity.PerformStop);
            }
            if (activity.WindowAttached)
            {
                activity.WindowAttached = false;
                var content = activity.ContentView;
                if (content != null)
                    Guard(content.DispatchDetachedFromWindow);
                Guard(activity.OnDetachedFromWindow);
            }
        }

        /// <summary>The activity that comes back on top gets its results, then restarts and resumes.</summary>
        void ResumeTop()
        {
            var top = Top;
            if (top == null)
                return;
            var activity = top.Activity;
            var results = top.Results.ToList();
            top.Results.Clear();
            foreach (var result in results)
                Guard(() => activity.PerformActivityResult(result.Item1, result.Item2, result.Item3));
            if (top.Stopped)
            {
                top.Stopped = false;
                Guard(activity.PerformRestart);
                Guard(activity.PerformStart);
            }
            if (top.Paused)
            {
                top.Paused = false;
                Guard(activity.PerformResume);
                Guard(() => activity.OnWindowFocusChanged(true));
            }
        }

        /// <summary>
        /// Another app answers the intent: it covers the caller, reports what it did, and the
        /// caller comes back with the answer as its result.
        /// </summary>
        void AnswerExternal(ActivityRecord caller, Intent intent, int requestCode)
        {
            Intent data;
            Result result = ExternalApps.Answer(this, intent, out data);
            if (caller == null || caller.Finished)
                return;
            if (requestCode >= 0)
                caller.Results.Add(Tuple.Create(requestCode, result, data));
            if (Top != caller)
                return;
            caller.Paused = true;
            caller.Stopped = true;
            Guard(() => caller.Activity.OnWindowFocusChanged(false));
            Guard(caller.Activity.PerformStop);
            ResumeTop();
        }

        // ---- dialogs, toasts, notices ----

        internal void DialogShown(Dialog dialog)
        {
            lock (gate)
            {
                dialogs.Remove(dialog);
                dialogs.Add(dialog);
            }
        }

        internal void DialogDismissed(Dialog dialog)
        {
            lock (gate)
                dialogs.Remove(dialog);
        }

        /// <summary>The dialog in front of the screen: the last one shown by the top activity.</summary>
        Dialog OpenDialog
        {
            get
            {
                var top = CurrentActivity;
                lock (gate)
                    return dialogs.LastOrDefault(d => d.Owner == top || !(d.Owner is Activity));
            }
        }

        internal void ShowToast(string text)
        {
            Notice("toast: " + text);
        }

        internal void Notice(string text)
        {
            lock (gate)
                notices.Add(text);
        }

        List<string> TakeNotices()
        {
            lock (gate)
            {
                var list = notices.ToList();
                notices.Clear();
                return list;
            }
        }

        /// <summary>
        /// An exception escaped a callback on the UI thread: it goes to the app's
        /// AndroidEnvironment.UnhandledExceptionRaiser handlers, then is printed; the device goes on.
        /// </summary>
        void ReportUncaught(Exception e)
        {
            while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
                e = e.InnerException;
            Console.Error.WriteLine("E/AndroidRuntime: Unhandled exception on the UI thread: " + e);
            try
            {
                AndroidEnvironment.RaiseUnhandledException(e);
            }
            catch (Exception inHandler)
            {
                Console.Error.WriteLine("E/AndroidRuntime: The unhandled-exception handler failed: " + inHandler);
            }
            string where = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Contains("uk.co.")) ?? "";
            Notice("crash: " + e.GetType().FullName + ": " + e.Message + (where.Length > 0 ? " (" + where + ")" : ""));
        }

        /// <summary>Runs one lifecycle step; if it throws, the exception is reported and the next step still runs.</summary>
        void Guard(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                ReportUncaught(e);
            }
        }

        // ---- services ----

        internal ISharedPreferences GetSharedPreferences(string name)
        {
            lock (gate)
            {
                DevicePreferences prefs;
                if (!preferences.TryGetValue(name, out prefs))
                {
                    prefs = new DevicePreferences(Path.Combine(DataDir, ".device", "shared_prefs", name + ".xml"));
                    preferences[name] = prefs;
                }
                return prefs;
            }
        }

        internal Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case Context.WindowService:
                    return windowManager;
                case Context.TelephonyService:
                    return telephonyManager ?? (telephonyManager = new Android.Telephony.TelephonyManager(Android.Telephony.PhoneType.Gsm));
                case Context.ConnectivityService:
                    return connectivityManager ?? (connectivityManager = new Android.Net.ConnectivityManager());
                default:
                    return null;
            }
        }

        /// <summary>The app's provider for a content:// URI's authority, created (and OnCreate called) on first use.</summary>
        internal ContentProvider FindProvider(Android.Net.Uri uri)
        {
            if (uri == null || uri.Scheme != "content")
                return null;
            string authority = uri.Authority;
            lock (gate)
            {
                ContentProvider provider;
                if (providers.TryGetValue(authority, out provider))
                    return provider;
                var type = App.GetTypes().FirstOrDefault(t => typeof(ContentProvider).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes<ContentProviderAttribute>(false).Any(a => a.Authorities.Contains(authority)));
                if (type == null)
                    return null;
                provider = (ContentProvider)Activator.CreateInstance(type, true);
                provider.OnCreate();
                providers[authority] = provider;
                return provider;
            }
        }
    }
}
