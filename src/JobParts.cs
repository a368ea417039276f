/*
 * Shows the parts of one job, rebuilt from the XML in the "job" extra. OnCreate parses the job and
 * sets the title. Each time the window is attached, GenerateMenu fetches the parts and builds one
 * section from them; if the fetch fails, an alert with the network error opens and this screen
 * closes.
 */
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Content.PM;

using Android.Dialog;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// Lists the parts of the job given in the "job" extra. Returns nothing.
    /// </summary>
    [Activity(Label = "JobParts", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Sensor)]
    public class JobParts : DialogActivity
    {
        KeyServerJob Job = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;

            // GenerateMenu reads Job, so it must be set here, before the window is attached.
            Job = new KeyServerJob(this.Intent.GetStringExtra("job"), true);
            Title = "Job " + Job.JobNo + "  Parts";
        }

        public override void OnAttachedToWindow()
        {
            GenerateMenu();
            base.OnAttachedToWindow();
        }

        /// <summary>
        /// Any item, the home-up arrow included, closes the screen.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            this.Finish();

            return base.OnOptionsItemSelected(item);
        }

        private void GenerateMenu()
        {
            List<JobPart> list = Job.GetParts();

            // A null list means the fetch failed.
            if (list != null)
            {
                // An empty list still gets a section, titled "No Parts Found", with no rows.
                Section s = InterfaceLayer.Section.NewSection(list.Count > 0 ? "Parts" : "No Parts Found", null);

                foreach (JobPart part in list)
                {
                    string value = part.Location;
                    // int.MinValue marks a quantity that does not apply.
                    if (part.Qty != int.MinValue)
                        value += "  Qty " + part.Qty;
                    // Example: Location "Bay 2" with Qty 3 gives the value "Bay 2  Qty 3"; the
                    // caption is the description, two spaces, then the part.
                    s.Add(new TextElement(part.Description + "  " + part.Part, value));
                }

                this.Root = new RootElement("Parts");
                this.Root.Add(s);
            }
            else
            {
                Intent intent = new Intent(this, typeof(YesNoAlert));
                intent.PutExtra("yes", "OK");
                intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
                this.StartActivity(intent);
                // The alert starts first, then this screen finishes and leaves the alert showing.
                this.Finish();
            }
        }
    }
}
