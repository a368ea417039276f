/*
 * Lists active supplementary requests, either for one job when a "job" extra is passed or for one
 * employee otherwise. Each entry is a SuppStatusCell, and tapping one loads the full job and opens
 * JobView. A FirstUser result from JobView, or the Main Menu button here, closes this screen with
 * FirstUser so callers can go back to the main menu.
 */
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Android.Database;


using Android.Dialog;

namespace uk.co.RenbeFen
{
    [Activity(Label = "ProductiveSuppStatus", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Sensor)]
    public class ProductiveSuppStatus : DialogActivity
    {
        EmployeeListEmployee Employee = null;
        KeyServerJob Job = null;
        /// <summary>
        /// Request code for JobView; OnActivityResult acts on the result code without checking the
        /// request code.
        /// </summary>
        const int ACTIVITY_JOBVIEW = 1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

	        this.ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;


            string s = this.Intent.GetStringExtra("employee");
            if (!string.IsNullOrEmpty(s))
            {
                Employee = new EmployeeListEmployee(s);
            }

            s = this.Intent.GetStringExtra("job");
            if (!string.IsNullOrEmpty(s))
            {
                // The job extra takes priority and sets the title and the data source; the
                // employee extra is still needed because JobSelectedCallBack passes it on to
                // JobView.
                JobBasedRequest = true;
                Job = new KeyServerJob(s, true);            
            }

            if (!JobBasedRequest)
            {
                Title = Employee.Name + "  Supplementaries";
            }
            else
            {
                Title = "Job " + Job.JobNo + "  Supplementaries";
            }
        }

        public override void OnAttachedToWindow()
        {
            GenerateMenu();
            base.OnAttachedToWindow();
        }

        private IMenuItem MainMenuButton = null;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MainMenuButton = menu.Add("Main Menu");
            MainMenuButton.SetShowAsActionFlags(ShowAsAction.Always | ShowAsAction.WithText);

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Main Menu returns FirstUser; any other item, including the up arrow, closes without
        /// setting a result.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if(item == MainMenuButton)
            {
                SetResult(Result.FirstUser);
                this.Finish();
            }
            else
            {
                this.Finish();
            }

            return base.OnMenuItemSelected(featureId, item);
        }
				
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            this.Finish();

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Set in OnCreate before GenerateMenu runs from OnAttachedToWindow, where it chooses
        /// whether the list is read per job or per employee.
        /// </summary>
        private bool JobBasedRequest = false;

        private bool GenerateMenu()
        {
            bool bSuccess = false;

            List<JobSupp> list = null;
            if (JobBasedRequest)
                list = JobSupp.GetSuppJob(Job);
            else
                list = Employee.GetSupp();

            if (list != null)
            {
                // An empty list leaves Root unset and returns false without an alert; only a null
                // list counts as a network failure.
                if (list.Count > 0)
                {
                    Section s = InterfaceLayer.Section.NewSection("Active Requests", null);

                    foreach (JobSupp item in list)
                    {
                        // The second argument is true for per-employee lists and false for per-job
                        // lists.
                        var ctrl = new SuppStatusCell(item, !JobBasedRequest, JobSelectedCallBack);
                        s.Add(ctrl);
                    }

                    this.Root = new RootElement("Supplementaries");
                    this.Root.Add(s);
                    bSuccess = true;
                }
            }
            else
            {
                Intent intent = new Intent(this, typeof(YesNoAlert));
                intent.PutExtra("yes", "OK");
                intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
                this.StartActivity(intent);
                this.Finish();
            }

            return bSuccess;
        }

        /// <summary>
        /// FirstUser from JobView means "go to main menu": it is passed on up and this screen closes.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.FirstUser)
            {
                SetResult(Result.FirstUser);
                Finish();
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        private void JobSelectedCallBack(JobSupp input)
        {
            // The supplementary entry carries only a job reference, so the full job is loaded
            // first; if that returns null, nothing opens.
            KeyServerJob job = KeyServerJob.GetKeyServerJob(input.Job);

            if (job != null)
            {
                Intent intent = new Intent(this, typeof(JobView));
                intent.PutExtra("job", job.ToXML("", false, false, false));
                intent.PutExtra("employee", Employee.ToXML(""));

                this.StartActivityForResult(intent, ACTIVITY_JOBVIEW);
            }
        }
    }
}
