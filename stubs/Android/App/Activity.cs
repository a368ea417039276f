// Stand-in for the Android platform (Mono.Android): Android.App activities; the device (Android.Host) drives their lifecycle.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public bool HardwareAccelerated { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [Flags]
    public enum ActionBarDisplayOptions
    {
        HomeAsUp = 4,
        ShowTitle = 8,
        ShowCustom = 16,
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        public ActionBarDisplayOptions DisplayOptions { get; set; }

        /// <summary>
        /// The icon is dropped here, while Android's ActionBar shows it as the home icon.
        /// </summary>
        public void SetIcon(Drawable icon)
        {
        }

        /// <summary>
        /// Nothing changes here, not even DisplayOptions, while in Android this turns the show-home
        /// bit of the display options on or off.
        /// </summary>
        public void SetDisplayShowHomeEnabled(bool showHome)
        {
        }
    }

    /// <summary>
    /// A screen of the app. The device creates it from an intent and calls its lifecycle in
    /// Android's order; StartActivity*, SetResult and Finish are requests the device carries out
    /// on the UI thread once the current callback has returned.
    /// </summary>
    public class Activity : ContextWrapper
    {
        readonly ActionBar actionBar = new ActionBar();
        string title;
        View content;

        internal Device.ActivityRecord Record;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool Finishing;
        internal bool WindowAttached;

        public Intent Intent { get; set; }

        public ActionBar ActionBar
        {
            get { return actionBar; }
        }

        public string Title
        {
            get { return title ?? Device.LabelOf(GetType()); }
            set { title = value; }
        }

        /// <summary>The view the window shows: the one given to SetContentView.</summary>
        internal virtual View ContentView
        {
            get { return content; }
        }

        public T FindViewById<T>(int id) where T : View
        {
            var root = ContentView;
            return root == null ? null : root.FindViewById<T>(id);
        }

        public virtual void SetContentView(View view)
        {
            var old = ContentView;
            content = view;
            if (WindowAttached)
            {
                if (old != null && old != view)
                    old.DispatchDetachedFromWindow();
                if (view != null)
                    view.DispatchAttachedToWindow();
            }
        }

        /// <summary>
        /// Every feature is answered true and nothing changes. Android returns whether the feature
        /// is supported and throws if content has already been set.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            return true;
        }

        public void RunOnUiThread(Action action)
        {
            Device.Require().Ui.RunOrPost(action);
        }

        // ---- navigation ----

        public override void StartActivity(Intent intent)
        {
            Device.Require().StartActivity(this, intent, -1);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.Require().StartActivity(this, intent, requestCode);
        }

        public void StartActivityForResult(Type activityType, int requestCode)
        {
            StartActivityForResult(new Intent(this, activityType), requestCode);
        }

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
            ResultData = null;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            Device.Require().Finish(this);
        }

        // ---- lifecycle ----

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        /// <summary>
        /// The empty base saves nothing here, whereas Android's Activity saves the view hierarchy's
        /// state into outState.
        /// </summary>
        public virtual void OnSaveInstanceState(Bundle outState, PersistableBundle outPersistentState)
        {
        }

        public virtual void OnRestoreInstanceState(Bundle savedInstanceState, PersistableBundle persistentState)
        {
        }

        // ---- input ----

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        /// <summary>
        /// Unlike Android, a home item that OnOptionsItemSelected leaves unhandled does not fall
        /// back to Up navigation here.
        /// </summary>
        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            // Window.FEATURE_OPTIONS_PANEL is 0, Window.FEATURE_CONTEXT_MENU is 6.
            if (featureId == 0)
                return OnOptionsItemSelected(item);
            if (featureId == 6)
                return OnContextItemSelected(item);
            return false;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual bool OnContextItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        // ---- entry points for the device ----

        internal void PerformCreate(Bundle state) { OnCreate(state); }
        internal void PerformStart() { OnStart(); }
        internal void PerformRestart() { OnRestart(); }
        internal void PerformResume() { OnResume(); }
        internal void PerformStop() { OnStop(); }
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }
    }

    /// <summary>An activity whose window shows a ListView until it is given other content.</summary>
    public class ListActivity : Activity
    {
        ListView listView;
        bool explicitContent;

        /// <summary>
        /// After SetContentView this getter still gives its own ListView, which is not shown.
        /// Android's ListActivity instead requires the new content to hold a ListView with the id
        /// android.R.id.list and returns that one.
        /// </summary>
        public ListView ListView
        {
            get
            {
                if (listView == null)
                {
                    listView = new ListView(this);
                    if (!explicitContent && WindowAttached)
                        listView.DispatchAttachedToWindow();
                }
                return listView;
            }
        }

        public IListAdapter ListAdapter
        {
            get { return ListView.Adapter; }
            set { ListView.Adapter = value; }
        }

        internal override View ContentView
        {
            get { return explicitContent ? base.ContentView : listView; }
        }

        public override void SetContentView(View view)
        {
            if (!explicitContent && listView != null && WindowAttached && listView != view)
                listView.DispatchDetachedFromWindow();
            explicitContent = true;
            base.SetContentView(view);
        }
    }
}
