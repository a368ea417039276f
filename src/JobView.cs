/*
 * Displays one job, received as XML in the launching intent, as a list of sections: VIP message,
 * notes, customer information, vehicle details, actions and supplementary requests. The user can
 * toggle the job's finished, ready and valeted flags, open photos, parts or supplementary status,
 * or reload the job from the server. OnCreate parses the job and the optional employee.
 * GenerateMenuNew builds Root from the job's ShouldShow* rules, and each rebuild is bound through
 * a new DialogAdapter. Each toggle flips a flag on Job and sends it with SetFRV, flipping it back
 * if SetFRV returns null. A Result.FirstUser from the Main Menu button or from a child activity is
 * passed to the caller, and this activity then finishes.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using InterfaceLayer;
using Color = Android.Graphics.Color;
using Section = Android.Dialog.Section;
using RootElement = Android.Dialog.RootElement;

using System.Threading.Tasks;
using System.Web;
using Android.Dialog;

namespace uk.co.RenbeFen
{
    [Activity(Label = "JobView", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class JobView : Android.Dialog.DialogActivity
    {
        //Parameters
        private KeyServerJob Job;
        /// <summary>
        /// Parsed from the "employee" extra and null when that extra is missing or empty. With no
        /// employee, the menu falls back to ConfigMetaData permissions, and the finish and ready
        /// toggles send an EmployeeListEmployee carrying only ConfigMetaData.EmployeeID.
        /// </summary>
        private EmployeeListEmployee Employee;
        /// <summary>
        /// Stage list taken from Job on each menu build and again before a finish toggle.
        /// GenerateMenuNew passes it to ShouldShowFinished.
        /// </summary>
        private IOSStageList jobStages = null;
        
        /// <summary>
        /// Becomes true when OnAttachedToWindow's VIP condition fails and after any child activity
        /// returns. Once it is true, that condition always takes the else branch.
        /// </summary>
        private bool VIPPopupDone = false;
        /// <summary>
        /// Read from the "allowclocking" extra, defaulting to false.
        /// </summary>
        private bool AllowClocking = false;
        /// <summary>
        /// Set only after a successful finish toggle.
        /// </summary>
        private bool ReturnWithUpdate = false;
        /// <summary>
        /// True only when the activity starts without an "employee" extra.
        /// </summary>
        private bool AllowSelectDepartments = false;
        /// <summary>
        /// Number picked by the home, work or mobile handler. It is shown in the confirm prompt and
        /// dialled by CallCustomerStub.
        /// </summary>
        private string LastPhoneNumber = string.Empty;
        /// <summary>
        /// Set just before the dialler is launched and cleared in OnRestart, so only the first
        /// restart after a call runs the stage-2 callback.
        /// </summary>
        private bool PlacingACall = false;
       
        /// <summary>
        /// Kept so OnOptionsItemSelected can match the tapped item by reference.
        /// </summary>
        private IMenuItem RefreshButton;
        private IMenuItem MainMenuButton;

        // Codes for result processing
        private const int ACTIVITY_NONE = -1;
        /// <summary>
        /// Request codes for StartActivityForResult. OnActivityResult below does not branch on
        /// them; it reacts only to the result code.
        /// </summary>
        private const int ACTIVITY_PHONECONFIRM = 0;
        private const int ACTIVITY_PHONE = 1;
        private const int ACTIVITY_PHONESTAGE2 = 2;
        private const int ACTIVITY_PHONESTAGE3 = 3;
        private const int ACTIVITY_PHONESTAGE4 = 4;
        private const int ACTIVITY_EDIT = 5;
        private const int ACTIVITY_STAGES = 6;
        private const int ACTIVITY_CLOCKON = 7;
        private const int ACTIVITY_IMAGES = 8;
        private const int ACTIVITY_SUPP = 9;

        /// <summary>
        /// Job must be non-null before the window attaches, because OnAttachedToWindow reads
        /// Job.JobNo. A non-empty "job" extra is therefore required.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            // Get alll the bits from the intent
            string jobxml = this.Intent.GetStringExtra("job");
            if (!string.IsNullOrEmpty(jobxml)) Job = new KeyServerJob(jobxml, true, false, false);
            
            string employeexml = this.Intent.GetStringExtra("employee");
            // With no employee, AllowSelectDepartments is switched on instead.
            if (!string.IsNullOrEmpty(employeexml)) Employee = new EmployeeListEmployee(employeexml);
            else AllowSelectDepartments = true;

            AllowClocking = this.Intent.GetBooleanExtra("allowclocking", false);

            base.OnCreate(bundle);
          
            // Enabling HomeAsUp makes the up arrow reach OnOptionsItemSelected. It matches neither
            // stored button, so it ends up on the Canceled path.
            this.ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;
        }


        public override void OnAttachedToWindow()
        {
            // Builds Root first, then binds a fresh adapter over it, because the adapter is
            // created around the Root that exists at that moment.
            GenerateMenuNew();
            ListView.Adapter = new DialogAdapter(this, Root, ListView);
            
          
            Title = "Job " + Job.JobNo;
            

            base.OnAttachedToWindow();


            // The VIP check passes only for a non-empty warning, a logged-in user with
            // WorkshopControl, and a popup not yet marked done. Every other case sets the flag.
            if (Job.VIPWarning != string.Empty &&
                ConfigMetaData.LoggedIn &&
                ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) &&
                !VIPPopupDone)
            {
            }
            else VIPPopupDone = true;
        }

        /// <summary>
        /// Both items are always shown in the action bar with their text.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            RefreshButton = menu.Add("Refresh");
            RefreshButton.SetShowAsActionFlags(ShowAsAction.WithText | ShowAsAction.Always);

            MainMenuButton = menu.Add("Main Menu");
            MainMenuButton.SetShowAsActionFlags(ShowAsAction.WithText | ShowAsAction.Always);

            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Refresh starts RefreshList without awaiting it, so the handler returns while the
        /// download runs. Any other item, including the up arrow, sets a result and finishes.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == RefreshButton)
            {
                RefreshList();
            }
            else
            {
                // FirstUser is the result that OnActivityResult below passes up before finishing,
                // so a chain of these screens unwinds back to the main menu.
                if (item == MainMenuButton) SetResult(Result.FirstUser);
                else SetResult(Result.Canceled);
                Finish();
            }

            return base.OnOptionsItemSelected(item);
        }
        

        /// <summary>
        /// Shows a wait alert, downloads the job again by its number, and on success swaps in the
        /// new job and rebuilds the list. It returns true in both branches, so the result carries
        /// no success information.
        /// </summary>
        public async Task<bool> RefreshList()
        {
            WorkingAlert pleaseWait = new WorkingAlert();
            pleaseWait.Context = this;
            await pleaseWait.Show("Downloading Job, Please Wait", null);

            // A null result counts as a network failure. The current Job is kept and an OK-only
            // alert shows SystemSettings.NetworkError.
            KeyServerJob j = KeyServerJob.GetKeyServerJob(Job.JobNo);
            if (j != null)
            {
                Job = j;
                await pleaseWait.Hide();
                // The rebuild must follow the Job swap so that every row reflects the downloaded
                // copy.
                GenerateMenuNew();
                 ListView.Adapter = new DialogAdapter(this, Root, ListView);

            }
            else
            {
                await pleaseWait.Hide();

                Intent intent = new Intent(this, typeof(YesNoAlert));
                intent.PutExtra("yes", "OK");
                intent.PutExtra("message", SystemSettings.NetworkError);
                StartActivity(intent);
            }

            return true;
        }


        /// <summary>
        /// A FirstUser result from any child is passed on to this activity's caller. Any returning
        /// child also marks the VIP popup as done.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.FirstUser)
            {
                SetResult(Result.FirstUser);
                Finish();
            }

            VIPPopupDone = true;

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Builds a new RootElement section by section and assigns it to Root. Optional rows and
        /// actions are gated by Job's ShouldShow* members, some of which take the employee details
        /// ed, which may be null. Callers must then bind a new DialogAdapter. It always returns
        /// true.
        /// </summary>
        private bool GenerateMenuNew()
        {
            RootElement root = new RootElement("Job " + Job.JobNo);

            EmployeeDetails ed = null;
            if (Employee != null) ed = Employee.GetEmployeeDetails();

            // Fetched fresh on each build because ShouldShowFinished depends on the current stage
            // list.
            jobStages = Job.GetIOSJobStages();

            Section section;

            if (Job.ShouldShowVIPWarning)
            {
                section = InterfaceLayer.Section.NewSection("VIP Message");
                section.Add(new StyledMultilineElement("", Job.VIPWarning) { TextColor = Color.Red });
                root.Add(section);
            }

            // Special notes go above ordinary notes, and the section is added only when at least
            // one of them is shown.
            if (Job.ShouldShowNotes || Job.ShouldShowSpecialNotes)
            {
                section = InterfaceLayer.Section.NewSection("Job Notes");
                if (Job.ShouldShowSpecialNotes) section.Add(new StyledMultilineElement(Job.SpecialNotes));
                if (Job.ShouldShowNotes) section.Add(new StyledMultilineElement(Job.Notes));
                root.Add(section);
            }
            
            section = InterfaceLayer.Section.NewSection("Customer Information");
            TextElement field1 = null;
            // When ShouldShowFVRIC holds, the status row shows Job.FVRIC in red in place of the
            // plain Status text.
            if (Job.ShouldShowFVRIC)
            {
                section.Add(new TextElement("Status", Job.FVRIC) {ValueColor = Color.Red});
            }
            else section.Add(new TextElement("Status", Job.Status));
            
            
            section.Add(field1 = new TextElement("Due In", Job.DueInDateString));
            if (Job.ShouldShowDueOutDate) section.Add(new TextElement("Due Out", Job.DueOutDateString));
            // Format is day/month/four-digit year followed by 24-hour hours and minutes.
            if(Job.ShouldShowWorkshopCompletionDate) section.Add(new TextElement("Workshop Deadlne", Job.WorkshopCompletionDate.ToString("dd/MM/yyyy HH:mm")));
            section.Add(new TextElement("Advisor", Job.Advisor));
            section.Add(new TextElement("Estimator", Job.EstimatorName));
            section.Add(new TextElement("Key Tag No", Job.KeyTag));
            root.Add(section);
            
            section = InterfaceLayer.Section.NewSection("Vehicle Details");
            section.Add(new TextElement("Make", Job.VehicleMake));
            section.Add(new TextElement("Model", Job.VehicleModel));
            section.Add(new TextElement("Reg No", Job.VehicleRegNo));
            section.Add(new TextElement("VIN No", Job.VehicleVIN));
            section.Add(new TextElement("Paint Code", Job.ColourCode));
            if(Job.ShouldShowPartsLocation) section.Add(new TextElement("Parts Location", Job.PartsLocation));
            if (Job.ShouldShowTaxExpiryDate) section.Add(new TextElement("Tax Due", Job.TaxExpiryDate.ToString("dd/MM/yyyy")));
            if (Job.ShouldShowMOTDueDate) section.Add(new TextElement("MOT Due", Job.MOTDueDate.ToString("dd/MM/yyyy")));
            root.Add(section);

            section = InterfaceLayer.Section.NewSection("Actions");

            // Just here for prevent a nullexepention
            ActionElement action1 = new ActionElement("Not Used, here for preventing a nullexception", null);

            if (Job.ShouldShowImageMenu) section.Add(new ActionElement("Images", JobPhotosStub));

            if (Job.ShouldShowParts) section.Add(new ActionElement("Parts", JobPartsStub));

            // The label follows the current state: a completed job offers "Set as Not Finished".
            // JobFinishCheckStub flips whichever state is current.
            if (Job.ShouldShowFinished(jobStages, ed))
            {
                string text = "Set as Finished";
                if (Job.JobComplete) text = "Set as Not Finished";
                action1 = new ActionElement(text, JobFinishCheckStub);
                
                section.Add(action1);
                
            }
            if (Job.ShouldShowReady(ed))    
            {
                string text = "Set as Ready";
                if (Job.Ready) text = "Set as Not Ready";
                action1 = new ActionElement(text, JobReadyCheckStub);
                
                section.Add(action1);
            }

            {
                if (Job.ShouldShowValeted(ed))
                {
                    string text = "Set as Valeted";
                    if (Job.Valeted) text = "Set as Not Valeted";
                    action1 = new ActionElement(text, new System.EventHandler(JobValetedStub));
                    
                    section.Add(action1);
                }
            }
            
           // The Actions section is added even when no action passed its check, leaving an empty
           // section.
           root.Add(section);

            // When the activity starts without an "employee" extra, ed is null at this point and
            // only workshop control shows the supplementary section, as GenerateMenu does.
            if (ed != null ? ed.ShouldShowSuppSection(Job) : ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) && !Job.IsInvoiced)
            {
                // Add supps
                section = InterfaceLayer.Section.NewSection("Supplementary Requests");
                // When the job is non-revenue, the section is still added but without its one
                // action.
                if (!Job.IsNonRev) section.Add(action1 = new ActionElement("Supplementary Status", SuppStatusStub));
                root.Add(section);
            }

            // Setting Root does not refresh the list by itself; callers bind a new adapter after
            // this returns.
            Root = root;
            return true;
        }







        /// <summary>
        /// Builds the same layout as GenerateMenuNew, but decides visibility inline from
        /// ConfigMetaData permissions and the employee's Can* flags instead of Job's ShouldShow*
        /// members. Tax and MOT dates depend on being set, and the valet action depends on
        /// ConfigMetaData.SeparateValetAndQC.
        /// </summary>
        private bool GenerateMenu()
        {
            RootElement root = new RootElement("Job " + Job.JobNo);

            EmployeeDetails ed = null;
            if (Employee != null) ed = Employee.GetEmployeeDetails();
            
            jobStages = Job.GetIOSJobStages();

            Section section;

            if (Job.VIPWarning != string.Empty &&
                ConfigMetaData.LoggedIn &&
                ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl))
            {
                section = InterfaceLayer.Section.NewSection("VIP Message");
                section.Add(new StyledMultilineElement("", Job.VIPWarning) { TextColor = Color.Red});
                root.Add(section);

            }

            if (!string.IsNullOrEmpty(Job.Notes) || !string.IsNullOrEmpty(Job.SpecialNotes))
            {
                section = InterfaceLayer.Section.NewSection("Job Notes");
                StyledMultilineElement v = null;
                if (!string.IsNullOrEmpty(Job.SpecialNotes))
                {
                    v = new StyledMultilineElement(Job.SpecialNotes);
                    section.Add(v);
                }
                if (!string.IsNullOrEmpty(Job.Notes))
                {
                    v = new StyledMultilineElement(Job.Notes);
                    section.Add(v);
                }

                // The notes section is built in every case but added to root only for a logged-in
                // user with WorkshopControl.
                if(ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl)) root.Add(section);
            }


            section = InterfaceLayer.Section.NewSection("Customer Information");
            TextElement field1 = null;
            // Each of the finished, valeted, ready and invoiced flags adds its letter or three
            // spaces, so the letters keep fixed columns. Finished has no leading space, and
            // collected adds " C" or nothing. Example: finished and ready only gives "F" + "   " +
            // " R" + "   ", which is "F    R   ".
            if (Job.JobComplete || Job.Valeted || Job.Ready || Job.IsInvoiced || Job.Collected)
            {
                string status = string.Empty;
                if (Job.JobComplete) status = "F"; else status = "   ";
                if (Job.Valeted) status += " V"; else status += "   ";
                if (Job.Ready) status += " R"; else status += "   ";
                if (Job.IsInvoiced)
                {
                    status += " I";
                }
                else
                {
                    status += "   ";
                }
                if (Job.Collected) status += " C";

                section.Add(new TextElement("Status", status) {ValueColor = Color.Red});
            }
            else section.Add(new TextElement("Status", Job.Status));
            section.Add(field1 = new TextElement("Due In", Job.DueInDateString));
            section.Add(new TextElement("Due Out", Job.DueOutDateString));
            section.Add(new TextElement("Workshop Deadlne", Job.WorkshopCompletionDate.ToString("dd/MM/yyyy HH:mm")));
            section.Add(new TextElement("Estimator", Job.EstimatorName));
            section.Add(new TextElement("Key Tag No", Job.KeyTag));
            root.Add(section);

            section = InterfaceLayer.Section.NewSection("Vehicle Details");
            section.Add(new TextElement("Make", Job.VehicleMake));
            section.Add(new TextElement("Model", Job.VehicleModel));
            section.Add(new TextElement("Reg No", Job.VehicleRegNo));
            section.Add(new TextElement("VIN No", Job.VehicleVIN));
            section.Add(new TextElement("Paint Code", Job.ColourCode));
            // DateTime.MinValue marks an unset date, so tax and MOT rows appear only for real
            // dates.
            if (Job.TaxExpiryDate > DateTime.MinValue) section.Add(new TextElement("Tax Due", Job.TaxExpiryDate.ToString("dd/MM/yyyy")));
            if (Job.MOTDueDate > DateTime.MinValue) section.Add(new TextElement("MOT Due", Job.MOTDueDate.ToString("dd/MM/yyyy")));
            root.Add(section);

            section = InterfaceLayer.Section.NewSection("Actions");

            // Just here for prevent a nullexepention
            ActionElement action1 = new ActionElement("Not Used, here for preventing a nullexception", null);

            {
                section.Add(new ActionElement("Images", new System.EventHandler(JobPhotosStub)));
            }

            decimal jobNoDigit;
            // Parts appears only when the first character of JobNo parses as a number, for example
            // "4521" but not "A452". JobNo must be non-empty here, because Substring(0, 1) throws
            // on an empty string.
            if (decimal.TryParse(Job.JobNo.Substring(0, 1), out jobNoDigit))
            {
                section.Add(new ActionElement("Parts", new System.EventHandler(JobPartsStub)));
            }

            {
                bool o = false;
                if (jobStages != null) o = jobStages.IsFinishable;
                // The finish action is offered only when stages allow finishing or the job is
                // already complete, and the job is neither invoiced nor currently active.
                if ((o || Job.JobComplete) && Job.IsInvoiced == false && Job.CurrentlyActive == false)
                {
                    string text = "Set as Finished";
                    if (Job.JobComplete) text = "Set as Not Finished";
                    action1 = new ActionElement(text, new System.EventHandler(JobFinishCheckStub));
                    
                    bool canFinish = false;
                    if (ed != null) canFinish = ed.CanFinishBool;
                    // WorkshopControl can toggle both ways. An employee with CanFinishBool sees
                    // the action only when its label is "Set as Finished", so they can finish a
                    // job but not reverse it.
                    if( ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) || (canFinish == true && text == "Set as Finished")) section.Add(action1);
                }
                    
            }

            {
                // This reduces to JobComplete || Ready. Ready can be undone after finishing is
                // reversed, but set only on a finished job.
                if (Job.JobComplete || (!Job.JobComplete && Job.Ready))
                {
                    string text = "Set as Ready";
                    if (Job.Ready) text = "Set as Not Ready";
                    action1 = new ActionElement(text, new System.EventHandler(JobReadyCheckStub));
                    
                    bool canReady = false;
                    if (ed != null) canReady = ed.CanReadyBool;
                    // The same one-way rule as finishing: without WorkshopControl, only "Set as
                    // Ready" is offered.
                    if (ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) || (canReady == true && text == "Set as Ready")) section.Add(action1);
                }
            }

            {
                if (ConfigMetaData.SeparateValetAndQC)
                {
                    {
                        // Given the outer check, this reduces to JobComplete || Valeted.
                        if (Job.JobComplete || (!Job.JobComplete && Job.Valeted && ConfigMetaData.SeparateValetAndQC))
                        {
                            string text = "Set as Valeted";
                            if (Job.Valeted) text = "Set as Not Valeted";
                            action1 = new ActionElement(text, new System.EventHandler(JobValetedStub));

                            bool canValet = false;
                            if (ed != null) canValet = ed.CanValetBool;
                            if (ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) || (canValet == true && text == "Set as Valeted")) section.Add(action1);
                        }
                    }
                }
            }

            root.Add(section);

            {

                bool canViewSupps = false;
                // Supplementary access for an employee is the text flag "Y"; any other value
                // denies it.
                if (ed != null) canViewSupps = ed.CanSupp == "Y";
                if ((canViewSupps || ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl)) && Job.IsInvoiced == false)
                {

                    // Add supps
                    section = InterfaceLayer.Section.NewSection("Supplementary Requests");
                    if (!Job.IsNonRev) section.Add(action1 = new ActionElement("Supplementary Status", SuppStatusStub));
                    root.Add(section);
                }
            }

            


            Root = root;
            return true;
        }

        /// <summary>
        /// Asks the user to confirm dialling LastPhoneNumber before any call is placed.
        /// </summary>
        private void CallCustomerConfirmStub()
        {
            Intent intent = new Intent(this, typeof(YesNoAlert));
            intent.PutExtra("message", "Call " + LastPhoneNumber + "?");
            intent.PutExtra("yes", "Call");
            intent.PutExtra("no", "Cancel");
            StartActivityForResult(intent, ACTIVITY_PHONECONFIRM);
        }
        private void CallCustomerStub()
        {
            // ActionCall dials straight away rather than opening the dialler, which on Android
            // needs the CALL_PHONE permission.
            Intent intent = new Intent(Intent.ActionCall, Android.Net.Uri.Parse(String.Format("tel:{0}", LastPhoneNumber)));
            PlacingACall = true;
            StartActivityForResult(intent, ACTIVITY_PHONE);
        }
        private void CallCustomerListenerCallBack(bool completedSuccessfully)
        {

        }
        /// <summary>
        /// Each of the three call handlers stores its number first, so the confirm prompt and the
        /// dial use the same value.
        /// </summary>
        private void CallCustomerHomeStub(object o, EventArgs e)
        {
            LastPhoneNumber = Job.CustomerPhoneHome;
            CallCustomerConfirmStub();
        }
        private void CallCustomerWorkStub(object o, EventArgs e)
        {
            LastPhoneNumber = Job.CustomerPhoneWork;
            CallCustomerConfirmStub();
        }
        private void CallCustomerMobileStub(object o, EventArgs e)
        {
            LastPhoneNumber = Job.CustomerPhoneMobile;
            CallCustomerConfirmStub();
        }

        /// <summary>
        /// Acts only when the alert's "value" extra is true. It then sets LastPhoneNumber to the
        /// mobile number before dialling.
        /// </summary>
        private void TelephoneCallBackStub(Android.Content.Intent data)
        {
            
            if (data.GetBooleanExtra("value", false))
            {
                LastPhoneNumber = Job.CustomerPhoneMobile;
                CallCustomerStub();
            }
        }
        /// <summary>
        /// Returning from the dialler restarts this activity. The flag ensures the stage-2 callback
        /// runs once per call and is given no intent.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();

            if (PlacingACall == true)
            {
                PlacingACall = false;
                TelephoneCallBackStage2Stub(null);
            }
        }
        private void TelephoneCallBackStage2Stub(Android.Content.Intent data = null)
        {
        }
        private void TelephoneCallBackStage3Stub(Result data)
        {
        }
        private void TelephoneCallBackStage4Stub(bool result, string data)
        {
        }

        /// <summary>
        /// Passes the job, and the employee when one is set, as XML. ACTIVITY_IMAGES lets a
        /// FirstUser result from the photo menu come back through OnActivityResult.
        /// </summary>
        private void JobPhotosStub(object o, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(JobPhotoMenu));
            intent.PutExtra("job", Job.ToXML());
            if (Employee != null)
                intent.PutExtra("employee", Employee.ToXML());
            StartActivityForResult(intent, ACTIVITY_IMAGES);
        }
        private void JobPhotoCallBackV2()
        {
        }

        /// <summary>
        /// UploadImages runs on a new thread so the upload stays off the UI thread. Nothing here
        /// waits for it to finish.
        /// </summary>
        private void JobPhotoUploadImagesCallBackV2()
        {
            System.Console.WriteLine("JobPhotoUploadImagesCallBackV2");
            System.Threading.Thread thread1 = new System.Threading.Thread(MainMenuIcon.UploadImages);
            thread1.Start();
        }
        private void JobPhotoCallBack()
        {
        }


        /// <summary>
        /// Re-reads the stage list before acting, because a stale list could allow finishing a job
        /// whose stages changed since the menu was built. When the stages are not finishable, the
        /// Constants.CantFinish message is shown and nothing is sent.
        /// </summary>
        private void JobFinishCheckStub(object o, EventArgs e)
        {
            {

                jobStages = Job.GetIOSJobStages();
                if (jobStages.IsFinishable)
                {
                    EmployeeListEmployee ed = Employee;
                    if (ed == null)
                    {
                        ed = new EmployeeListEmployee();
                        ed.ID = ConfigMetaData.EmployeeID;
                    }

                    // The flag is flipped before SetFRV because SetFRV sends the job's current
                    // state. A null result means the send failed, and the else branch flips the
                    // flag back.
                    Job.JobComplete = !Job.JobComplete;
                    string result = Job.SetFRV(ed);
                    if (result != null)
                    {
                        
                        Intent intent = new Intent(this, typeof(YesNoAlert));
                        intent.PutExtra("yes", "OK");

                        {
                            intent.PutExtra("message", "Job Details Updated");
                        }
                        StartActivity(intent);

                        if (Job.JobComplete == false)
                        {
                            // After an un-finish, the server copy is downloaded and merged into
                            // Job, so the local job reflects the server's reversal.
                            Job.CopyKeyServerJob(KeyServerJob.GetKeyServerJob(Job.JobNo), true);
                        }
                        ReturnWithUpdate = true;

                        GenerateMenuNew();
                        ListAdapter = new DialogAdapter(this, Root, ListView);
                    }
                    else
                    {
                        Job.JobComplete = !Job.JobComplete;
                        Intent intent = new Intent(this, typeof(YesNoAlert));
                        intent.PutExtra("yes", "OK");
                        intent.PutExtra("message", SystemSettings.NetworkError);
                        StartActivity(intent);
                    }
                }
                else
                {
                    Intent intent = new Intent(this, typeof(YesNoAlert));
                    intent.PutExtra("yes", "OK");

                    intent.PutExtra("message", Constants.CantFinish);
                    StartActivity(intent);
                }
            }
        }

        /// <summary>
        /// Works like the finish toggle, with the same revert-on-null rule, but without the stage
        /// check and without setting ReturnWithUpdate.
        /// </summary>
        private void JobReadyCheckStub(object o, EventArgs e)
        {
            {

                EmployeeListEmployee ed = Employee;
                if (ed == null)
                {
                    ed = new EmployeeListEmployee();
                    ed.ID = ConfigMetaData.EmployeeID;
                }

                {
                    Job.Ready = !Job.Ready;
                    string result = Job.SetFRV(ed);
                    if (result != null)
                    {
                        Intent intent = new Intent(this, typeof(YesNoAlert));
                        intent.PutExtra("yes", "OK");
                        intent.PutExtra("message", "Job Details Updated");
                        StartActivity(intent);

                        if (Job.Ready == false)
                        {
                            Job.CopyKeyServerJob(KeyServerJob.GetKeyServerJob(Job.JobNo), true);
                        }
                        GenerateMenuNew();
                        ListAdapter = new DialogAdapter(this, Root, ListView);
                    }
                    else
                    {
                        Job.Ready = !Job.Ready;
                        Intent intent = new Intent(this, typeof(YesNoAlert));
                        intent.PutExtra("yes", "OK");
                        intent.PutExtra("message", SystemSettings.NetworkError);
                        StartActivity(intent);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the finish and ready toggles, this ignores Employee. It always sends a new
        /// employee built from ConfigMetaData.UserName as ID and EmployeeName.
        /// </summary>
        private void JobValetedStub(object o, EventArgs e)
        {
            EmployeeListEmployee ed = new EmployeeListEmployee();

            ed.ID = ConfigMetaData.UserName;
            ed.Name = ConfigMetaData.EmployeeName;
            {
                Job.Valeted = !Job.Valeted;
                string result = Job.SetFRV(ed);
                if (result != null)
                {
                    Intent intent = new Intent(this, typeof(YesNoAlert));
                    intent.PutExtra("yes", "OK");
                    intent.PutExtra("message", "Job Details Updated");
                    StartActivity(intent);

                    if (Job.Valeted == false)
                    {
                        Job.CopyKeyServerJob(KeyServerJob.GetKeyServerJob(Job.JobNo), true);
                    }
                    GenerateMenuNew();
                    ListAdapter = new DialogAdapter(this, Root, ListView);
                }
                else
                {
                    Job.Valeted = !Job.Valeted;
                    Intent intent = new Intent(this, typeof(YesNoAlert));
                    intent.PutExtra("yes", "OK");
                    intent.PutExtra("message", SystemSettings.NetworkError);
                    StartActivity(intent);
                }
            }
        }
        

        private void JobPartsStub(object o, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(JobParts));
            intent.PutExtra("job", Job.ToXML());
            // A negative request code makes Android deliver no result, so OnActivityResult is not
            // called when JobParts closes.
            StartActivityForResult(intent, ACTIVITY_NONE);
        }

        /// <summary>
        /// Passes the employee when one is set and always passes the job. ACTIVITY_SUPP lets a
        /// FirstUser result pass through OnActivityResult.
        /// </summary>
        private void SuppStatusStub(object o, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(ProductiveSuppStatus));
            if (Employee != null) intent.PutExtra("employee", Employee.ToXML());
            intent.PutExtra("job", Job.ToXML());
            StartActivityForResult(intent, ACTIVITY_SUPP);
        }

        private void SyncViewJob(object o, EventArgs e)
        {
        }
    }
}
