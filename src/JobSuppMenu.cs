/*
 * Shows one job's details and, when a job is loaded, offers buttons that start a supplementary
 * request of a chosen kind. OnCreate reads the employee and job from string extras, and
 * GenerateMenu rebuilds the Root from two sections when the window attaches or a new job is
 * picked. Tapping the job number or "Select Job" opens JobSearch under request code 2, and its
 * result replaces Job and refreshes the list. The Parts, Labour and Other buttons open JobSuppAdd
 * under request code 1, and its result is handed straight back to this screen's caller before this
 * screen closes.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Dialog;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.IO;
using System;

namespace uk.co.RenbeFen
{
    [Activity(Label = "Supp Request", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class JobSuppMenu : DialogActivity
    {
        public EmployeeListEmployee Employee;
        public KeyServerJob Job;

        private TextElement JobNumber;
        private ActionElement JobNumberSelect;
        private TextElement RegNo;
        private TextElement TagNo;
        private TextElement Make;
        private TextElement Model;
        private TextElement DueOutDate;

        protected override void OnCreate(Bundle bundle)
        {
            // A missing or empty extra leaves Employee or Job null, and a null Job makes the menu
            // offer only "Select Job" with no supplementary actions.
            string temp = Intent.GetStringExtra("employee");
            if (!string.IsNullOrEmpty(temp))
                Employee = new EmployeeListEmployee(temp);

            temp = Intent.GetStringExtra("job");
            if (!string.IsNullOrEmpty(temp))
                Job = new KeyServerJob(temp, true, false, false);

            base.OnCreate(bundle);
            ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.HomeAsUp;
        }

        public override void OnAttachedToWindow()
        {
            // Root is rebuilt from the current Job each time the window attaches.
            GenerateMenu();
            base.OnAttachedToWindow();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MainMenuButton = menu.Add("Main Menu");
            MainMenuButton.SetShowAsActionFlags(ShowAsAction.Always | ShowAsAction.WithText);
            return base.OnCreateOptionsMenu(menu);
        }

        private IMenuItem MainMenuButton = null;

        /// <summary>
        /// Any item other than Main Menu, including the Up arrow enabled in OnCreate, closes this
        /// screen with Canceled, while Main Menu closes it with FirstUser so the caller can tell
        /// the two apart.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {

            if (item == MainMenuButton)
            {
                SetResult(Result.FirstUser);
                Finish();
            }
            else
            {
                SetResult(Result.Canceled);
                Finish();
            }

            return base.OnMenuItemSelected(featureId, item);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                // Request 1 comes from JobSuppAdd, and its result code is passed on unchanged as
                // this screen closes, so the screens unwind together.
                case 1:
                    {
                        SetResult(resultCode);
                        Finish();
                        break;
                    }
                // Request 2 comes from JobSearch, and only an Ok result with a non-empty "job"
                // extra replaces Job; any other result leaves the current menu as it is.
                case 2:
                    {
                        if (resultCode == Result.Ok)
                        {
                            string temp = data.GetStringExtra("job");
                            if (!string.IsNullOrEmpty(temp))
                            {
                                Job = new KeyServerJob(temp, true, false, false);
                                GenerateMenu();
                                // A new DialogAdapter is needed so the ListView shows the rebuilt
                                // Root.
                                ListAdapter = new DialogAdapter(this, Root, ListView);
                            }
                        }
                        break;
                    }

            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// A job that is not non-rev gets read-only detail rows plus a tappable job number, while a
        /// null or non-rev job gets only a "Select Job" action, and both routes open JobSearch.
        /// </summary>
        private Section JobDetails()
        {
            Section temp = InterfaceLayer.Section.NewSection("Job Details", null);

            if (Job != null)
            {
                if (!Job.IsNonRev)
                {
                    JobNumber = new TextElement("Job No", Job.JobNo);
                    JobNumber.Tapped += JobNoTappedStub;
                    temp.Add(JobNumber);

                    RegNo = new TextElement("Reg No", Job.VehicleRegNo);
                    temp.Add(RegNo);

                    TagNo = new TextElement("Key Tag No", Job.KeyTag);
                    temp.Add(TagNo);

                    Make = new TextElement("Make", Job.VehicleMake);
                    temp.Add(Make);

                    Model = new TextElement("Model", Job.VehicleModel);
                    temp.Add(Model);

                    // The due date is shown day first with two-digit day and month and a
                    // four-digit year.
                    DueOutDate = new TextElement("Due Out", Job.DueOutDate.ToString("dd/MM/yyyy"));
                    temp.Add(DueOutDate);
                }
                else
                {
                    JobNumberSelect = new ActionElement("Select Job", JobNoTappedStub);
                    temp.Add(JobNumberSelect);
                }
            }
            else
            {
                JobNumberSelect = new ActionElement("Select Job", JobNoTappedStub);
                temp.Add(JobNumberSelect);
            }

            return temp;
        }

        /// <summary>
        /// Supplementary actions are added only for a loaded job that is not non-rev, and otherwise
        /// the section is returned with only its heading.
        /// </summary>
        private Section Actions()
        {
            Section returnSection = InterfaceLayer.Section.NewSection("Supplementary Request", null);

            if (Job != null)
            {
                if (!Job.IsNonRev)
                {
                    ActionElement tempAction = new ActionElement("Parts", PartsTappedStub);
                    returnSection.Add(tempAction);

                    tempAction = new ActionElement("Labour", LabourTappedStub);
                    returnSection.Add(tempAction);

                    tempAction = new ActionElement("Other", OtherTappedStub);
                    returnSection.Add(tempAction);
                }
            }

            return returnSection;
        }

        /// <summary>
        /// An existing Root is cleared and refilled rather than replaced, so the same root object
        /// stays in use across refreshes, and the method returns true in every case.
        /// </summary>
        private bool GenerateMenu()
        {
            if (Root == null)
                Root = new RootElement("");
            else
                Root.Clear();

            Root.Add(JobDetails());
            Root.Add(Actions());
            return true;
        }

        private void JobNoTappedStub(object o, EventArgs e)
        {
            Intent temp = new Intent(this, typeof(JobSearch));
            temp.PutExtra("employee", Employee.ToXML(""));
            // These extras set up JobSearch with the JobsOwnWork filter and request that the job
            // not be loaded locally.
            temp.PutExtra("filtersearch", (int)JobListFilter.JobsOwnWork);
            temp.PutExtra("allowfinish", true);
            temp.PutExtra("loadjoblocally", false);
            StartActivityForResult(temp, 2);
        }

        /// <summary>
        /// Parts, Labour and Other pass the supplementary type codes "F", "G" and "H" respectively.
        /// </summary>
        private void PartsTappedStub(object o, EventArgs e)
        {
            StartJobSuppAdd("F");
        }

        private void LabourTappedStub(object o, EventArgs e)
        {
            StartJobSuppAdd("G");
        }

        private void OtherTappedStub(object o, EventArgs e)
        {
            StartJobSuppAdd("H");
        }

        /// <summary>
        /// The current job, the employee and the type code go to JobSuppAdd under request code 1,
        /// so OnActivityResult hands its result back to this screen's caller.
        /// </summary>
        private void StartJobSuppAdd(string SuppType)
        {
            Intent temp = new Intent(this, typeof(JobSuppAdd));
            temp.PutExtra("job", Job.ToXML("", false, false, false));
            temp.PutExtra("employee", Employee.ToXML(""));
            temp.PutExtra("supptype", SuppType);
            StartActivityForResult(temp, 1);
        }

    }
}
