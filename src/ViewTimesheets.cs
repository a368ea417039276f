/*
 * Lets a user pick a date range for one employee's timesheets and opens TimesheetReport for that
 * range. OnCreate reads the employee and details from the intent. When the window is attached, a
 * password prompt opens first if the details ask for one, and the date list is shown only after a
 * correct entry. Generate orders the two dates and starts the report for a result. A FirstUser
 * result from the report closes this screen too.
 */
using System;
using System.Xml.Serialization;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Dialog;
using Android.Content;

namespace uk.co.RenbeFen
{
    [Activity(Label = "View Timesheets", ScreenOrientation = ScreenOrientation.Sensor)]
    public class ViewTimesheets : DialogActivity
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult. Only the password code is acted on in
        /// OnActivityResult's switch.
        /// </summary>
        const int ACTION_TIMESHEETPASSWORD = 0;
        const int ACTION_REPORT = 1;

        private EmployeeListEmployee Employee;
        private EmployeeDetails Details;
        private IMenuItem GenerateButton;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;
            string v = this.Intent.GetStringExtra("employee");
            if (!string.IsNullOrEmpty(v))
                Employee = new EmployeeListEmployee(v);
            v = this.Intent.GetStringExtra("details");
            if (!string.IsNullOrEmpty(v))
                Details = new EmployeeDetails(v);
        }
        /// <summary>
        /// Both pickers start at today's date. They are kept as fields so the chosen dates survive
        /// GenerateMenu clearing and rebuilding Root.
        /// </summary>
        private Android.Dialog.DateElement StartDate = new Android.Dialog.DateElement("Start Date", DateTime.Now.Date);
        private Android.Dialog.DateElement EndDate = new Android.Dialog.DateElement("End Date", DateTime.Now.Date);

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            GenerateButton = menu.Add("Generate");
            GenerateButton.SetShowAsActionFlags(ShowAsAction.Always | ShowAsAction.WithText);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Any item other than Generate, such as the home-as-up arrow, closes the screen.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if (item == GenerateButton)
            {
                DateTime start = StartDate.DateValue.Value;
                DateTime end = EndDate.DateValue.Value;
                // A start date later than the end date is exchanged with it, so the report always
                // receives start no later than end.
                if (start > end)
                {
                    DateTime temp = end;
                    end = start;
                    start = temp;
                }
                Intent i = new Intent(this, typeof(TimesheetReport));
                i.PutExtra("details", Details.ToXML(""));
                // Dates travel as dd-MMM-yyyy strings, and TimesheetReport parses them back with
                // DateTime.TryParse.
                i.PutExtra("datefrom", start.ToString("dd-MMM-yyyy"));
                i.PutExtra("dateto", end.ToString("dd-MMM-yyyy"));
                StartActivityForResult(i, ACTION_REPORT);
            }
            else
                this.Finish();
            return base.OnMenuItemSelected(featureId, item);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.FirstUser)
            {
                SetResult(Result.FirstUser);
                this.Finish();
            }

            switch (requestCode)
            {
                case ACTION_TIMESHEETPASSWORD:
                    if (resultCode == Result.Ok)
                    {
                        // An Ok result with a missing or empty value leaves the screen open with
                        // nothing shown. A wrong password shows an alert and closes the screen,
                        // and any non-Ok result also closes it.
                        string password = data.GetStringExtra("value");
                        if (!string.IsNullOrEmpty(password))
                        {
                            if (Details.CheckTimesheetPassword(password))
                            {
                                Show();
                            }
                            else
                            {
                                Intent i = new Intent(this, typeof(YesNoAlert));
                                i.PutExtra("message", "Incorrect Password");
                                i.PutExtra("yes", "Ok");
                                this.StartActivity(i);
                                this.Finish();
                            }
                            break;
                        }
                    }
                    else
                        this.Finish();
                    break;
            }
        }

        private bool HasCheckedTimesheetPassword = false;

        /// <summary>
        /// The prompt's answer returns through OnActivityResult with ACTION_TIMESHEETPASSWORD.
        /// Without a password requirement, the dates are shown at once.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
                if (Details.ShouldCheckTimesheetPassword() && !HasCheckedTimesheetPassword)
            {
                Intent i = new Intent(this, typeof(UIPopupEntryView));
                i.PutExtra("message", "Enter timesheet password");
                i.PutExtra("type", "P");
                i.PutExtra("ok", "OK");
                i.PutExtra("cancel", "Cancel");
                this.StartActivityForResult(i, ACTION_TIMESHEETPASSWORD);
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        /// Employee must have been set from the intent, because its Name becomes the title.
        /// </summary>
        private void Show()
        {
            GenerateMenu();
            this.Title = Employee.Name;
        }

        private bool GenerateMenu()
        {
            if (Root == null)
                Root = new Android.Dialog.RootElement("");
            else
                Root.Clear();

            Section dateSection = InterfaceLayer.Section.NewSection("Dates");
            dateSection.Add(StartDate);
            dateSection.Add(EndDate);
            Root.Add(dateSection);

            return true;
        }
    }
}
