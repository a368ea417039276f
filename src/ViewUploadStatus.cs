using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Content.PM;
using Android.Dialog;
using Android.Widget;
using Android.Graphics;
using System.Xml.Serialization;
using Android.Content.Res;
using Android.Runtime;
using System.Runtime.CompilerServices;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// Class for ViewUploadStatus
    /// </summary>
    [Activity(Label = "ViewUploadStatus", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, WindowSoftInputMode = SoftInput.AdjustResize , AlwaysRetainTaskState=true )]
    public class ViewUploadStatus : DialogActivity
    {
        /// <summary>
        /// ScrollView that will appear on the application.
        /// </summary>
        private ScrollView sv;
        /// <summary>
        /// The section of the notes
        /// </summary>
        private Section section = InterfaceLayer.Section.NewSection();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Display options are set before base.OnCreate so the action bar shows the up arrow
            // and the title from the first draw.
            ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        ///  Attaches the error log to the current application window.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            // The list is rebuilt on every attach, so it always reflects the messages held in
            // ConfigMetaData.LastUploadStatus at that moment.
            GenerateMenu();
            Title = "Error Logs";
            base.OnAttachedToWindow();
        }
        /// <summary>
        /// Closes this page when any option item is selected.
        /// </summary>
        /// <param name="item">The selected item.</param>
        /// <returns></returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every menu item, including the home/up arrow, closes this page; Finish is called
            // before the base handler runs.
            Finish();
            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// creates the root element containing the title and section.
        /// </summary>
        /// <returns></returns>
        bool GenerateMenu()
        {
            var root = new RootElement("Error Logs");
            // The section is a field that outlives each build, so it is cleared first; without
            // this, each attach would append the notes again as duplicates.
            section.Clear();
            foreach (NotesListNote n in ConfigMetaData.LastUploadStatus.MessageList)
                section.Add(new JobNotesTableCell(n));
            root.Add(section);
            Root = root;
            return true;
        }
        /// <summary>
        /// Draws the contents of the menus as a readable scrollable list.
        /// </summary>
        void ProcessMenuToScrollView()
        {
            // Each row is built once from the adapter and added to a plain vertical layout, so the
            // whole list scrolls inside one ScrollView rather than as a recycled list.
            var da = new DialogAdapter(this, Root);
            sv = new ScrollView(this);
            sv.SetBackgroundColor(Color.White);
            sv.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
            LinearLayout ltmp = new LinearLayout(this);
            ltmp.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
            ltmp.Orientation = Orientation.Vertical;
            var sz = da.Count;
            for (int i = 0; i < sz; i++)
            {
                Android.Views.View item = da.GetView(i, null, ltmp);
                // The adapter may return no view for a position; such rows are skipped rather than
                // added.
                if (item != null)
                {
                    ltmp.AddView(item);
                }
            }
            sv.AddView(ltmp);
            SetContentView(sv);
        }
    }
}
