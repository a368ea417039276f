/*
 * Shows an employee's clocking state and the actions open to them, launches another activity for
 * each action and reacts to the results. OnCreate rebuilds the employee and details from XML
 * intent extras. If details are absent it asks the employee object for them, and if that fails it
 * shows the network error alert and finishes. When the window attaches, it either prompts for the
 * clocking password or calls Show, which builds the sections through GenerateMenu. Repair method
 * and job spec images load on a worker thread, which rebuilds the menu on the UI thread if any are
 * found.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Dialog;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using System.Threading;
using InterfaceLayer;
using RootElement = Android.Dialog.RootElement;

namespace uk.co.RenbeFen
{
	[Activity(Label = "View Productive", ConfigurationChanges=Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation=Android.Content.PM.ScreenOrientation.Sensor)]
	public class ViewProductive : DialogActivity
	{
		/// <summary>
		/// Request codes for StartActivityForResult; 2 is used directly for the timesheet password.
		/// </summary>
		const int ACTION_CLOCKPASSWORD = 0;
		const int ACTION_CLOCK_ON = 1;
		const int ACTION_UPDATE_JOB = 3;
		const int ACTION_CLOCK_OFF = 4;
		const int ACTION_TIMESHEETS = 5;
		const int ACTION_SUPPSTATUS = 6;
		const int ACTION_NEWSUPP = 7;
		const int ACTION_VIEWJOBSPEC = 8;
		const int ACTION_VIEWREPAIRMETHODS = 9;
		const int ACTION_VIEWJOB = 10;
		
		/// <summary>
		/// Set at the end of GetWorkshopMethods. Until then GenerateMenu starts the loader and
		/// shows neither image action.
		/// </summary>
		bool RepairMethodsProcessed = false;
		EmployeeListEmployee Employee;
		EmployeeDetails Details;
		
		PhotoList RepairMethods;
		PhotoList JobSpec;
		
		Android.Dialog.Section EmployeeDetailsSection;
		Android.Dialog.Section Supplimentaries;
		Android.Dialog.Section actionsSection;
		
		/// <summary>
		/// True when details arrived in the intent, which lets OnAttachedToWindow skip the clocking
		/// password prompt.
		/// </summary>
		bool HasCheckedClockPassword = false;
		
		/// <summary>
		/// Kept so OnMenuItemSelected can tell the Main Menu item from any other item, such as the
		/// home-as-up button enabled in OnCreate.
		/// </summary>
		IMenuItem MainMenuButton;
		
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate(bundle);
			ActionBar.DisplayOptions = Android.App.ActionBarDisplayOptions.HomeAsUp | Android.App.ActionBarDisplayOptions.ShowTitle;
			var employeeString = Intent.GetStringExtra("employee");
			if (!string.IsNullOrEmpty(employeeString))
				Employee = new EmployeeListEmployee(employeeString);
				
			employeeString = Intent.GetStringExtra("employeedetails");	
			if (!string.IsNullOrEmpty(employeeString))	//	They must have passed clock password otherwise wouldn't be here
			{
				HasCheckedClockPassword = true;
				Details = new EmployeeDetails(employeeString);
			}
			
			// If details were not passed, the employee object is asked for them. If that still
			// gives null, an alert is shown and the activity finishes, and the guard below leaves
			// the employee untouched.
			if (Details == null) 
			{
				Details = Employee.GetEmployeeDetails();
				if (Details == null)
				{
					Intent intent = new Intent(this, typeof(YesNoAlert));
					intent.PutExtra("yes", "OK");
					intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
					this.StartActivity(intent);
					Finish();
				}
			} 
			
			if (Details != null) Employee.AddEmployeeDetails(Details);
			
		}
		
		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			MainMenuButton = menu.Add("Main Menu");
			MainMenuButton.SetShowAsActionFlags(ShowAsAction.Always | ShowAsAction.WithText);
			return base.OnCreateOptionsMenu (menu);
		}
		
		/// <summary>
		/// Main Menu finishes with FirstUser, so each parent that receives it in OnActivityResult
		/// also finishes, unwinding to the main menu. Any other item just finishes with the default
		/// result.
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
				Finish();
			}
			
			return base.OnMenuItemSelected (featureId, item);
		}
		
		/// <summary>
		/// Results are matched by the request code used at launch. The clock-on, on-site, break,
		/// lunch and clock-off actions all share ACTION_CLOCK_ON, so an Ok from any of them
		/// finishes this screen with Ok.
		/// </summary>
		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			if (resultCode == Result.FirstUser)	//	Main Menu selected, return back out.
			{
				SetResult(Result.FirstUser);
				Finish();
			}
			switch (requestCode)
			{ 
				// A correct clocking password shows the menu, a wrong one raises an alert and
				// finishes, and a cancelled prompt finishes. An Ok with an empty entry leaves the
				// screen without building the menu.
				case ACTION_CLOCKPASSWORD:
					if (resultCode == Result.Ok)
					{
						if (resultCode == Result.Ok)
						{
							var clockPassword = data.GetStringExtra("value");
							if (!string.IsNullOrEmpty(clockPassword))
							{
								if (Details.CheckClockPassword(clockPassword))
								{
									Show();
								}
								else
								{
									Intent intent = new Intent(this, typeof(YesNoAlert));
									intent.PutExtra("message", "Incorrect Password");
									intent.PutExtra("yes", "Ok");
									this.StartActivity(intent);
									Finish();
									
								}
							}
						}
					}
					else Finish();
					break;
				
				case ACTION_CLOCK_ON:
					if (resultCode == Result.Ok)
					{
						SetResult(Result.Ok);
						Finish();
					}
					break;
				
				// Checks the timesheet password the same way as the clocking password, showing the
				// menu or an alert followed by finishing.
				case 2:	//	Timesheets passed password
					if (resultCode == Result.Ok)
					{
						var password = data.GetStringExtra("value");
						if (!string.IsNullOrEmpty(password))
						{
							if (Details.CheckTimesheetPassword(password))
							{
								Show();
							}
							else
							{
								Intent intent = new Intent(this, typeof(YesNoAlert));
								intent.PutExtra("message", "Incorrect Password");
								intent.PutExtra("yes", "Ok");
								this.StartActivity(intent);
								Finish();
								
							}
						}
					}
					break;
					
				// A job returned from the search or from the current-activity JobView is opened in
				// JobView with clocking disabled. That launch uses ACTION_VIEWJOB, which falls to
				// the default case.
				case ACTION_UPDATE_JOB:
					if (resultCode == Result.Ok)
					{
						var job = data.GetStringExtra("job");
						Intent intent = new Intent(this, typeof(JobView));
						intent.PutExtra("job", job);
						intent.PutExtra("employee", Employee.ToXML(""));
						intent.PutExtra("allowclocking", false);
						StartActivityForResult(intent, ACTION_VIEWJOB);
					}
					break;
					
				// Only an Ok continues to the clock-off step, and YesNoAlert returns Ok only from
				// its positive button.
				case ACTION_CLOCK_OFF:
					if (resultCode == Result.Ok)
						ProductiveEndShiftStage2();
					break;
				
				default:
					break;
				
			}
		}

		/// <summary>
		/// The prompt is launched after the window attaches rather than in OnCreate. It is skipped
		/// when details came in the intent.
		/// </summary>
		public override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();
			
			// The timesheet password setting decides whether the clocking password is asked for.
			// The same setting adds the Timesheets action in GenerateMenu.
			if (Details.ShouldCheckTimesheetPassword () && !HasCheckedClockPassword)
			{
				Intent intent = new Intent(this, typeof(UIPopupEntryView));
				intent.PutExtra("message", "Enter clocking password");
				intent.PutExtra("type", "P");
				intent.PutExtra("cancel", "Cancel");
				StartActivityForResult(intent, ACTION_CLOCKPASSWORD);
			}
			else
			{
				Show ();
			}
				
		}
		
		void Show()
		{
			GenerateMenu();
			
			Title = Employee.Name;
		}
		
		/// <summary>
		/// Clears and refills the root on each call, so the worker thread callback can run it again
		/// without duplicating sections. Always returns true.
		/// </summary>
		bool GenerateMenu()
		{
			
			if (Root == null)
				Root = new RootElement("");
			else
				Root.Clear();
			
			EmployeeDetailsSection = InterfaceLayer.Section.NewSection("Productive Details");
			EmployeeDetailsSection.Add(new TextElement("Department", Employee.DepartmentDescription));
			EmployeeDetailsSection.Add(new TextElement("Efficiency", Employee.Efficiency.ToString() + "%"));
			
			// When ShouldShowRevJob is set, the details section gains a tappable current activity
			// row plus stage, start time and remaining time rows, and the actions become Change
			// Stage and Change Job.
			if (Employee.ShouldShowRevJob)
			{
				EmployeeDetailsSection.Add(new TextElement("Current Activity", Employee.CurrentActivityShort, CurrentActivityTappedStub));
				// Stage names joined with "~" are shown joined with " & ", so "A~B" becomes "A &
				// B".
				EmployeeDetailsSection.Add(new TextElement("Stages",Employee.StageName.Replace("~", " & ")));
				EmployeeDetailsSection.Add(new TextElement("Since", Employee.StartTimeDecimal));
				// Time remaining is formatted to two decimals, so 1.5 shows as "1.50".
				EmployeeDetailsSection.Add(new TextElement("Time Remaining", Employee.TimeRemaining.ToString("0.00")));
			
				// The loader is started while the flag is false. Once it has run, later rebuilds
				// read the loaded lists, and each action appears only when its list is non-empty.
				if (!RepairMethodsProcessed)
				{
					Thread thread = new Thread(GetWorkshopMethods);
					thread.Start();
				}
				if (RepairMethodsProcessed && RepairMethods.Count > 0)
					EmployeeDetailsSection.Add(new ActionElement("View Repair Methods", ViewRepairMethodsStub));
				if (RepairMethodsProcessed && JobSpec.Count > 0)
					EmployeeDetailsSection.Add(new ActionElement("View Job Spec", ViewJobSpecStub));
			}
			else
			{
				EmployeeDetailsSection.Add(new TextElement("Current Activity", Employee.CurrentActivityShort));
			}
			
			Root.Add(EmployeeDetailsSection);
			
			if (Details.ShouldShowSupplementaryRequest)
			{
				Supplimentaries = InterfaceLayer.Section.NewSection("Supplementary Requests");
				Supplimentaries.Add(new ActionElement("New Supplementary", NewSuppStub));
				Supplimentaries.Add(new ActionElement("Supplementary Status", SuppStatusStub));
				Root.Add(Supplimentaries);
			}
			
			actionsSection = InterfaceLayer.Section.NewSection("Actions");
			// A late flag replaces every clock-on action with a notice, but the actions added
			// below are still checked.
			if (Employee.ShouldShowClockOnLate)
				actionsSection.Add(new TextElement("Flagged as Late please see your supervisor", ""));
			else
			{
				if (Employee.ShouldShowRevJob == true)
				{
					actionsSection.Add(new ActionElement("Change Stage", ProductiveClockOnStageStub));
					actionsSection.Add(new ActionElement("Change Job", ProductiveClockOnStub));
				}
				else
				{
					if (Employee.ShouldShowClockOnJob)
						actionsSection.Add(new ActionElement("Clock On Job", ProductiveClockOnStub));
					else
						actionsSection.Add(new ActionElement("Clock On", ProductiveClockOnStub));
				}
			}
			
			// Clock Off Job is offered for non-productive details only while the short activity
			// text contains "On Job".
			if (Details.NonProdBool && Employee.CurrentActivityShort.Contains("On Job"))
				actionsSection.Add(new ActionElement("Clock Off Job", NonProductiveClockOffJobStub));
			
			if (Employee.ShouldShowNonProductiveClockOnSite)
				actionsSection.Add(new ActionElement("Clock On Site", ClockNonProdOnSiteStub));
			
			if (Employee.ShouldShowProductiveClockOnSite)
				actionsSection.Add(new ActionElement("Clock On Site", ClockProductiveOnSiteStub));
			
			if (Employee.ShouldShowClockOnBreak)
				actionsSection.Add(new ActionElement("Clock On Break", ClockProductiveBreakStub));
			
			if (Employee.ShouldShowClockOnLunch)
				actionsSection.Add(new ActionElement("Clock On Lunch", ClockProductiveLunchStub));
			
			
			if (Employee.ShouldShowEndShift)
				actionsSection.Add(new ActionElement("End Shift", ProductiveEndShiftStub));
			
			if (Details.ShouldCheckTimesheetPassword())
				actionsSection.Add(new ActionElement("Timesheets", TimesheetsStub));
			
			
			// Job search is always added, and only its label depends on ShouldShowUpdateJob.
			actionsSection.Add(new ActionElement(Details.ShouldShowUpdateJob ? "Search/Update Jobs" : "Search Jobs", ProductiveUpdateJobStub));
			
			Root.Add(actionsSection);
				
			
			return true;
		}
		
		/// <summary>
		/// Runs on a worker thread. Fetches images for the clocked-on job and copies into JobSpec
		/// those in the default image category whose file name contains the job spec name, ignoring
		/// case. It then keeps in RepairMethods only the images in the repair method category.
		/// </summary>
		void GetWorkshopMethods()
		{
			KeyServerJob requestJob = new KeyServerJob();
			requestJob.JobNo = Employee.ClockedOntoJobNumber;
			
			RepairMethods = requestJob.GetImages (false);
			
			
			
			JobSpec = new PhotoList();
			
			if (RepairMethods != null)
			{
				var repMethodeCategory = ConfigMetaData.RepairMethodCategory;
			var defaultImageCategory = ConfigMetaData.DefaultImageCategory;
			// The index advances only when an item is kept, because a removal shifts the next item
			// into slot i. For categories [R, D, R] with R as the repair category, index 0 is
			// kept, D is removed so the second R moves to index 1, and the list ends with two
			// items.
			for (int i = 0; i < RepairMethods.Count;)
			{
				if (RepairMethods[i].Category == defaultImageCategory && RepairMethods[i].PhotoFileName.ToLower().Contains(Constants.JobSpecFileName.ToLower()))
				{
					JobSpec.Add(RepairMethods[i]);
				}
				
				if (RepairMethods[i].Category == repMethodeCategory)
					i++;
				else
					RepairMethods.RemoveAt(i);
			}
			if (RepairMethods.Count > 0 || JobSpec.Count > 0)
						{
							// Android allows views to be changed only on the UI thread, so the
							// rebuild and the new adapter are posted there.
							RunOnUiThread(()=>{GenerateMenu(); ListAdapter = new DialogAdapter (this, Root, ListView);});
						}
			}
			
			
			RepairMethodsProcessed = true;
		}
		
		void ViewRepairMethodsStub(object o, EventArgs e)
		{
			Intent intent = new Intent(this, typeof(JobPhotoView));
			KeyServerJob job = new KeyServerJob();
			job.JobNo = Employee.ClockedOntoJobNumber;
			intent.PutExtra("job", job.ToXML("", false, false, false));
			intent.PutExtra("photos", RepairMethods.ToXML(""));
			StartActivityForResult(intent, ACTION_VIEWREPAIRMETHODS);
		}
		
		void ViewJobSpecStub(object o, EventArgs e)
		{
			
			Intent intent = new Intent(this, typeof(ViewIndividualPhoto));
			// Only the first job spec image is shown. The action is added only when JobSpec is
			// non-empty.
			intent.PutExtra("photo", JobSpec[0].ToXML(""));
			StartActivityForResult(intent, ACTION_VIEWJOBSPEC);
		}
		
		/// <summary>
		/// Looks the job up by its clocked-on number. A null result shows the network error alert
		/// and this screen stays open.
		/// </summary>
		void CurrentActivityTappedStub(object o, EventArgs e)
		{
			KeyServerJob job = KeyServerJob.GetKeyServerJob(Employee.ClockedOntoJobNumber);
			if (job != null)
			{
				Intent intent = new Intent(this, typeof(JobView));
				intent.PutExtra("job", job.ToXML(""));
				intent.PutExtra("employee", Employee.ToXML(""));
				intent.PutExtra("allowclocking", false);
				StartActivityForResult(intent, ACTION_UPDATE_JOB);
			}
			else
			{
				Intent intent = new Intent(this, typeof(YesNoAlert));
				intent.PutExtra("yes", "OK");
				intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
				this.StartActivity(intent);
			}
		}
		
		void NewSuppStub(object o, EventArgs e)
		{
			Intent activity = new Intent(this, typeof(JobSuppMenu));
			activity.PutExtra("employee", Employee.ToXML(""));
			// The job extra is added only when there is a job number and the lookup returns a job,
			// so the new supplementary screen can open without one.
			if (!string.IsNullOrEmpty (Employee.ClockedOntoJobNumber))
			{
				var job = KeyServerJob.GetKeyServerJob (Employee.ClockedOntoJobNumber);
				
				if (job != null)
					activity.PutExtra ("job", job.ToXML(""));
			}
			StartActivityForResult(activity, ACTION_NEWSUPP);
		}
		
		void SuppStatusStub(object o, EventArgs e)
		{
			Intent activity = new Intent(this, typeof(ProductiveSuppStatus));
			activity.PutExtra("employee", Employee.ToXML(""));
			StartActivityForResult(activity, ACTION_SUPPSTATUS);
		}
		
		/// <summary>
		/// Passes a job that holds only the clocked-on number, without looking up the full job.
		/// </summary>
		void ProductiveClockOnStageStub(object o, EventArgs e)
		{
			Intent activity = new Intent(this, typeof(JobClockSelectDepartments2));
			activity.PutExtra("employee", Employee.ToXML(""));
			KeyServerJob job = new KeyServerJob();
			job.JobNo = Employee.ClockedOntoJobNumber;
			activity.PutExtra("job", job.ToXML(""));
			StartActivityForResult(activity, ACTION_CLOCK_ON);
		}
		
		void ProductiveClockOnStub(object o, EventArgs e)
		{
			Intent activity = new Intent(this, typeof(ProductiveClockOn));
			activity.PutExtra("employee", Employee.ToXML(""));
			activity.PutExtra("employeedetails", Details.ToXML(""));
			StartActivityForResult(activity, ACTION_CLOCK_ON);
		}
		
		/// <summary>
		/// The on-site, break and lunch actions each send ProcessNClock a job with a fixed job
		/// number and an empty category list.
		/// </summary>
		void ClockProductiveOnSiteStub(object o, EventArgs e)
		{
			KeyServerJob job = new KeyServerJob();
			job.JobNo = "ONSITE";
			Intent intent = new Intent(this, typeof(ProcessNClock));
			intent.PutExtra("job", job.ToXML(""));
			intent.PutExtra("employee", Employee.ToXML(""));
			intent.PutExtra("categories", new string[]{});
			this.StartActivityForResult (intent, ACTION_CLOCK_ON );
		}
		
		void ClockNonProdOnSiteStub(object o, EventArgs e)
		{
			KeyServerJob job = new KeyServerJob();
			// Uses the lower-case "onsite", unlike the productive on-site action.
			job.JobNo = "onsite";
			Intent intent = new Intent(this, typeof(ProcessNClock));
			intent.PutExtra("job", job.ToXML(""));
			intent.PutExtra("employee", Employee.ToXML(""));
			intent.PutExtra("categories", new string[]{});
			this.StartActivityForResult (intent, ACTION_CLOCK_ON);
		}
		
		void ClockProductiveBreakStub(object o, EventArgs e)
		{
			KeyServerJob job = new KeyServerJob();
			job.JobNo = "BREAK";
			Intent intent = new Intent(this, typeof(ProcessNClock));
			intent.PutExtra("job", job.ToXML(""));
			intent.PutExtra("employee", Employee.ToXML(""));
			intent.PutExtra("categories", new string[]{});
			this.StartActivityForResult (intent, ACTION_CLOCK_ON );
		}
		
		void ClockProductiveLunchStub(object o, EventArgs e)
		{
			KeyServerJob job = new KeyServerJob();
			job.JobNo = "LUNCH";
			Intent intent = new Intent(this, typeof(ProcessNClock));
			intent.PutExtra("job", job.ToXML(""));
			intent.PutExtra("employee", Employee.ToXML(""));
			intent.PutExtra("categories", new string[]{});
			this.StartActivityForResult (intent, ACTION_CLOCK_ON);
		}

		
		void ProductiveEndShiftStub(object o, EventArgs e)
		{
			Intent activity = new Intent(this, typeof(YesNoAlert));
			activity.PutExtra("yes", "Yes");
			activity.PutExtra("no", "No");
			activity.PutExtra("message", "You should only clock off at lunch or end of shift.");
			activity.PutExtra("title", "Clock Off?");
			this.StartActivityForResult(activity, ACTION_CLOCK_OFF);
		}
		
		/// <summary>
		/// Sends ProcessNClock a job with no number set, through the same request code as clocking
		/// on.
		/// </summary>
		void ProductiveEndShiftStage2()
		{
			KeyServerJob job = new KeyServerJob();
			
			Intent intent = new Intent(this, typeof(ProcessNClock));
			intent.PutExtra("job", job.ToXML(""));
			intent.PutExtra("employee", Employee.ToXML(""));
			intent.PutExtra("categories", new string[]{});
			this.StartActivityForResult (intent, ACTION_CLOCK_ON);	
		}
		
		/// <summary>
		/// Uses the same "onsite" job number as the non-productive on-site action.
		/// </summary>
		void NonProductiveClockOffJobStub(object o, EventArgs e)
		{
			KeyServerJob job = new KeyServerJob();
			
			job.JobNo = "onsite";
			string[] empty = new string[] {};
			
			Intent intent = new Intent(this, typeof(ProcessNClock));
			intent.PutExtra("job", job.ToXML(""));
			intent.PutExtra("employee", Employee.ToXML(""));
			intent.PutExtra("categories", empty);
			this.StartActivityForResult (intent, ACTION_CLOCK_ON);
		}
		
		/// <summary>
		/// Searches available jobs with finishing allowed and without local loading. A chosen job
		/// returns through ACTION_UPDATE_JOB.
		/// </summary>
		void ProductiveUpdateJobStub(object o, EventArgs e)
		{
			Intent activity = new Intent(this, typeof(JobSearch));
			activity.PutExtra("employee", Employee.ToXML(""));
			activity.PutExtra("filtersearch", (int)JobListFilter.AvailableJobs);
			activity.PutExtra("allowfinish", true);
			activity.PutExtra("loadjoblocally", false);
			this.StartActivityForResult(activity, ACTION_UPDATE_JOB);
		}
		
		void TimesheetsStub(object o, EventArgs e)
		{
			Intent activity = new Intent(this, typeof(ViewTimesheets));
			activity.PutExtra("employee", Employee.ToXML(""));
			activity.PutExtra("details", Details.ToXML(""));
			this.StartActivityForResult(activity, ACTION_TIMESHEETS);
		}

		void ActivityFinished()
		{
			SetResult (Result.Ok);
			Finish();
		}
	}
}
