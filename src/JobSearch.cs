/*
 * Shows a search screen for jobs by key tag, registration number or job number, and hands the
 * chosen job back to its caller. OnCreate either parses the job list from the "jobslist" extra or
 * starts a background thread to download it. OnAttachedToWindow builds the three entry fields.
 * Finishing an edit in any field runs TextChangedStub, which waits for the loader thread, filters
 * AllItems and opens JobsListAllActiveJobs for a result. A picked job returns through
 * OnActivityResult and JobListCallBack, and DoFinished sends it back as XML; PerformingSearch
 * stops searches from overlapping.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Dialog;
using Android.Text;
using Android.Graphics;
namespace uk.co.RenbeFen
{
	/// <summary>
	/// The filtersearch values JobSearch passes on to KeyServerJobList.FilterBy
	/// </summary>
	public enum JobSearchFilter
	{
		/// <summary>
		/// Zero is also the default for the "filtersearch" extra in OnCreate, so an intent without
		/// that extra filters as All.
		/// </summary>
		All = 0
	}

	/// <summary>
	/// Declaring orientation and screen size changes means Android does not recreate the activity
	/// on rotation, so the loader thread, the fields and the typed values survive.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, Label = "JobSearch")]
	public class JobSearch : Activity
	{
        /// <summary>
        /// Built by GenerateMenu on each OnAttachedToWindow and null before the first attach.
        /// </summary>
        RootElement Root;

		/// <summary>
		/// Starts empty and is replaced either from the intent in OnCreate or by LoadJobsList on
		/// the loader thread.
		/// </summary>
		KeyServerJobList AllItems = new KeyServerJobList();

		const int ACTION_LIST = 1;
		const int ACTION_ERROR = 2;

		/// <summary>
		/// Passed to FilterBy and forwarded as the "filtertype" string to the results list.
		/// </summary>
		int FilterSearch = 0;

		/// <summary>
		/// The job picked in the results list; DoFinished returns it, or cancels when it is still
		/// null.
		/// </summary>
		KeyServerJob Value;
		/// <summary>
		/// Null when no "employee" extra was given; it is then passed to FilterBy as null and not
		/// forwarded.
		/// </summary>
		EmployeeListEmployee Employee;

		/// <summary>
		/// Key tag starts as null and the others as empty strings; string.IsNullOrEmpty treats both
		/// alike in TextChangedStub.
		/// </summary>
		EntryElement KeyTag = new EntryElement("Key Tag  ", "Search Tag Number", null) { ReturnKeyType = UIReturnKeyType.Search };
		EntryElement RegNo = new EntryElement("Reg No", "Search Registration Number", "") { ReturnKeyType = UIReturnKeyType.Search };
		EntryElement JobNo = new EntryElement("Job No", "Search Job Number", "") { ReturnKeyType = UIReturnKeyType.Search };

		/// <summary>
		/// True while a search is in progress, so a second FinishedEditing event cannot start
		/// another one.
		/// </summary>
		bool PerformingSearch = false;

		bool AllowFinish;
		/// <summary>
		/// Forwarded unchanged as "loadjoblocally" to the results list.
		/// </summary>
		bool LoadJobLocally;
		bool AlternateView;

		protected override void OnCreate(Bundle bundle)
		{
			var jobList = Intent.GetStringExtra("jobslist");
			// With a list supplied, no thread is started, so thread1 stays null and
			// TextChangedStub does not wait.
			if (jobList != null)
			{
				AllItems = new KeyServerJobList(jobList, true);
			}
			else
			{
				// The download runs off the UI thread; thread1 is kept so TextChangedStub can wait
				// until it stops.
				thread1 = new System.Threading.Thread(new System.Threading.ThreadStart(LoadJobsList));
				thread1.Start();
			}

			var employeeList = Intent.GetStringExtra("employee");
			if (employeeList != null)
			{
				Employee = new EmployeeListEmployee(employeeList);
			}

			// The extras are read before base.OnCreate, so the fields are set before any later
			// lifecycle call.
			FilterSearch = Intent.GetIntExtra("filtersearch", 0);
			AllowFinish = Intent.GetBooleanExtra("allowfinish", false);
			AlternateView = Intent.GetBooleanExtra("alternateview", false);
			LoadJobLocally = Intent.GetBooleanExtra("loadjoblocally", false);

			base.OnCreate(bundle);

			// HomeAsUp shows the up arrow, which reaches OnMenuItemSelected and cancels.
			ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.HomeAsUp;
		}

		public override void OnAttachedToWindow()
		{
			GenerateMenu();
			var adapter = new DialogAdapter(this, Root, null);
			var scrollView = new ScrollView(this);
			scrollView.SetBackgroundColor(Android.Graphics.Color.White);
			scrollView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			var linearlayout = new LinearLayout(this);
			linearlayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			linearlayout.Orientation = Android.Widget.Orientation.Vertical;
			// Each adapter row becomes a plain child of a vertical LinearLayout inside a
			// ScrollView, and null rows are skipped.
			var items = adapter.Count;
			for (var i = 0; i < items; i++)
			{
				var child = adapter.GetView(i, null, linearlayout);
				if (child != null)
				{
					linearlayout.AddView(child);
				}
			}
			scrollView.AddView(linearlayout);
			SetContentView(scrollView);
			Title = "Search";
			base.OnAttachedToWindow();
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			// A FirstUser result from a child is passed on to this activity's own caller, and this
			// activity finishes.
			if (resultCode == Result.FirstUser)
			{
				SetResult(Result.FirstUser);
				Finish();
			}
			// Only an Ok result for ACTION_LIST carries a job, as XML in the "job" extra.
			if (resultCode == Result.Ok)
			{
				switch (requestCode)
				{
					case ACTION_LIST:
						JobListCallBack(data.GetStringExtra("job"));
						break;
					default:
						break;
				}

			}
			// Clearing the flag and the fields lets the user start a new search once the child
			// activity returns.
			PerformingSearch = false;
			KeyTag.Value = "";
			RegNo.Value = "";
			JobNo.Value = "";
			base.OnActivityResult(requestCode, resultCode, data);
		}

		public override bool OnMenuItemSelected(int featureId, IMenuItem item)
		{
			// Every menu item, including the up arrow, cancels and closes the screen.
			SetResult(Result.Canceled);
			Finish();
			return base.OnMenuItemSelected(featureId, item);
		}

		async Task<KeyServerJobList> GetJobsList()
		{
			KeyServerJobList output;
			// Runs synchronously on the calling thread; awaiting a zero delay only lets the method
			// be async.
			output = KeyServerJobList.GetJobsList(5000, "-2");
			await Task.Delay(0);
			return output;
		}

		/// <summary>
		/// Builds one section holding the three fields, hooks their FinishedEditing to the search,
		/// and stores it in Root; it returns false in every case.
		/// </summary>
		bool GenerateMenu()
		{
			var output = false;
			var root = new RootElement(Title);
			var section = InterfaceLayer.Section.NewSection();

			KeyTag.FinishedEditing = ListViewFocusChange;
			RegNo.FinishedEditing = ListViewFocusChange;
			JobNo.FinishedEditing = ListViewFocusChange;

			KeyTag.KeyboardType = UIKeyboardType.Default;
			JobNo.KeyboardType = UIKeyboardType.Default;
			RegNo.Caps = true;
			JobNo.Caps = true;
			RegNo.KeyboardType = UIKeyboardType.Default;
			section.Add(KeyTag);
			section.Add(RegNo);
			section.Add(JobNo);
			root.Add(section);
			this.Root = root;
			return output;
		}

		private Thread thread1;

		/// <summary>
		/// Runs on thread1; on success it replaces AllItems, and on a null result it shows the
		/// network error alert and closes the activity.
		/// </summary>
		void LoadJobsList()
		{
			var kl = KeyServerJobList.GetJobsList(31415927, "-2");
			// Because the list is cleared before replacement, a failed load leaves AllItems empty
			// rather than null.
			AllItems.Clear();
			if (kl != null)
			{
				AllItems = kl;
			}
			else
			{
				Intent intent = new Intent(this, typeof(YesNoAlert));
				intent.PutExtra("yes", "OK");
				intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
				this.StartActivity(intent);
				Finish();
			}
		}

		void ListViewFocusChange(object o, EventArgs e)
		{
			TextChangedStub();
		}

		async void TextChangedStub()
		{
			// True when any field has text; for example, with only JobNo filled the right operand
			// makes it true.
			var PerformSearch = (!(string.IsNullOrEmpty(KeyTag.Value) && string.IsNullOrEmpty(RegNo.Value))) || (!string.IsNullOrEmpty(JobNo.Value));
			if (PerformSearch && (!PerformingSearch))
			{
				PerformingSearch = true;
				if (thread1 != null)
				{
					// Polls every 20 ms under a please-wait dialog until the loader thread has
					// stopped or aborted, so AllItems is never read mid-load.
					if ((thread1.ThreadState != System.Threading.ThreadState.Stopped) && (thread1.ThreadState != System.Threading.ThreadState.Aborted))
					{
						var pleaseWait = new WorkingAlert();
						pleaseWait.Context = this;
						await pleaseWait.Show("Downloading Jobs List, Please Wait.");
						while ((thread1.ThreadState != System.Threading.ThreadState.Stopped) && (thread1.ThreadState != System.Threading.ThreadState.Aborted))
						{
							await Task.Delay(20);
						}
						await pleaseWait.Hide();
					}
				}
				if (AllItems != null)
				{
					var searchType = string.Empty;
					var searchValue = string.Empty;

					// Later checks overwrite earlier ones, so JobNo wins over RegNo, which wins
					// over KeyTag; with KeyTag "12" and JobNo "J5" the search is JobNo "J5".
					if (!string.IsNullOrEmpty(KeyTag.Value))
					{
						searchType = "KeyTag";
						searchValue = KeyTag.Value;
					}
					if (!string.IsNullOrEmpty(RegNo.Value))
					{
						searchType = "RegNo";
						searchValue = RegNo.Value;
					}
					if (!string.IsNullOrEmpty(JobNo.Value))
					{
						searchType = "JobNo";
						searchValue = JobNo.Value;
					}

					var results = AllItems.FilterBy(FilterSearch, searchType, searchValue, Employee);

					var i = results.Count;
					if (i > 0)
					{
						// The results travel through the static ConfigMetaData.TempJobList; the
						// "jobslist" extra carries only the name "TempJobList".
						ConfigMetaData.TempJobList = results;

						var intent = new Intent(this, typeof(JobsListAllActiveJobs));

						intent.PutExtra("jobslist", "TempJobList");
						if (Employee != null) intent.PutExtra("employee", Employee.ToXML(""));
						intent.PutExtra("allowfinish", false);
						intent.PutExtra("loadjoblocally", LoadJobLocally);
						intent.PutExtra("filtertype", FilterSearch.ToString());
						intent.PutExtra("filterfield", searchType);
						intent.PutExtra("filtervalue", searchValue);
						// The picked job comes back in OnActivityResult under ACTION_LIST.
						StartActivityForResult(intent, ACTION_LIST);
					}
					else
					{
						// With no matches, an alert is shown and the fields are cleared for a new
						// entry.
						var intent = new Intent(this, typeof(YesNoAlert));
						intent.PutExtra("yes", "OK");
						intent.PutExtra("message", string.Format("No Matches Found"));

						this.StartActivity(intent);
						KeyTag.Value = "";
						RegNo.Value = "";
						JobNo.Value = "";
					}
				}
				else
				{
					Intent intent = new Intent(this, typeof(YesNoAlert));
					intent.PutExtra("yes", "OK");
					var errormessage = InterfaceLayer.SystemSettings.NetworkError;
					// Falls back to the timeout message when the network error setting is empty.
					if (string.IsNullOrEmpty(errormessage)) errormessage = Constants.TimeoutError;
					intent.PutExtra("message", errormessage);

					this.StartActivity(intent);

				}
				// Cleared right after dispatch; OnActivityResult clears it again when the child
				// returns.
				PerformingSearch = false;
			}
		}



		void DoFinished()
		{
			if (Value != null)
			{
				var data = new Intent();
				// The job is serialised back to XML for the caller's "job" extra.
				data.PutExtra("job", Value.ToXML("", false, false, false));
				SetResult(Result.Ok, data);
			}
			else
			{
				SetResult(Result.Canceled);
			}
			Finish();
		}

		void JobListCallBack(string jobString)
		{
			// A null or empty job string leaves the screen open with nothing returned.
			if (!string.IsNullOrEmpty(jobString))
			{
				Value = new KeyServerJob(jobString, true);
				DoFinished();
			}
		}
	}
}
