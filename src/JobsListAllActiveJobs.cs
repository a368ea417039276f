/*
 * Shows a searchable, filtered list of jobs in a dialog-style Android activity, and either opens
 * the chosen job in JobView or returns it to the caller as XML. OnCreate reads filter settings and
 * a job-list source from the Intent extras and adds a search view as the list header. GenerateMenu
 * builds the list when the window attaches, and rebuilds it when a search is submitted or cleared
 * and after a refresh. Each job becomes a JobsListTableCell, whose nested view draws the row and
 * sends a touch either to the tap callback or to the job-spec callback, which downloads a PDF and
 * opens it in an external viewer. A refresh runs the fetch on a background task that completes a
 * TaskCompletionSource field, which RefreshList awaits.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using System.IO;

using Uri = Android.Net.Uri;
using Android.Net;
using System.Threading.Tasks;
using Android.Dialog;
using Android.Util;
using Android.Runtime;

namespace uk.co.RenbeFen
  {
  [Activity(Label = "JobsListAllActiveJobs", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation, HardwareAccelerated = true)]
  public class JobsListAllActiveJobs : DialogActivity
    {
    #region Member Variables
    /// <summary>
    /// Request code passed to StartActivityForResult when opening JobView; OnActivityResult acts on
    /// the result code alone and does not check this value.
    /// </summary>
    private const int ACTIVITY_JOBVIEW = 1;
    /// <summary>
    /// Passed to FilterBy and to every cell; stays null when there is no "employee" extra.
    /// </summary>
    private EmployeeListEmployee Employee = null;
    private bool AllowFinish = false;
    /// <summary>
    /// When true, each row draws initials and time remaining in place of the icon set.
    /// </summary>
    private bool AlternateView = false;
    /// <summary>
    /// Decides in TappedAction between opening JobView here and returning the job to the calling
    /// activity.
    /// </summary>
    private bool LoadJobLocally = false;
    private string _Title = "Jobs";
    /// <summary>
    /// FilterType, FilterField and filterValue are passed unchanged to FilterBy on the first load
    /// and on every refresh, so refreshed data keeps the same filter.
    /// </summary>
    private int FilterType = 0;
    private string FilterField = string.Empty;
    private string filterValue = string.Empty;
    private bool ShowRefreshButton = true;
    /// <summary>
    /// The list GenerateMenu renders; RefreshList replaces it.
    /// </summary>
    private KeyServerJobList JobsList;
    private SearchView searchView;
    /// <summary>
    /// Kept so OnOptionsItemSelected can compare by identity; stays null when the refresh button is
    /// hidden.
    /// </summary>
    private IMenuItem RefreshButton;
    private Task<KeyServerJobList> NewJobListCacheTask = null;
    /// <summary>
    /// Recreated by each GetJobsListAsync call and completed by GetJobsListAsyncGetter, so only the
    /// latest fetch is tracked.
    /// </summary>
    private TaskCompletionSource<KeyServerJobList> GetJobsListTask;
    #endregion

    #region Event Handlers
    /// <summary>
    /// Everything after base setup depends on Intent being non-null; without it JobsList stays
    /// null, no search header is added and GenerateMenu renders nothing.
    /// </summary>
    protected override void OnCreate(Bundle bundle)
      {
      base.OnCreate(bundle);
      ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowCustom | ActionBarDisplayOptions.ShowTitle;

      if (Intent != null)
        {
        string tempString = string.Empty;

        tempString = Intent.GetStringExtra("employee");

        if (tempString != null)
          Employee = new EmployeeListEmployee(tempString);

        // The filter type arrives as a string and goes through int.Parse, so non-numeric text
        // throws; a missing or empty value gives 0.
        tempString = Intent.GetStringExtra("filtertype");
        if (!string.IsNullOrEmpty(tempString))
          FilterType = int.Parse(tempString);
        else
          FilterType = 0;
        tempString = Intent.GetStringExtra("filterfield");
        if (!string.IsNullOrEmpty(tempString))
          FilterField = tempString;
        tempString = Intent.GetStringExtra("filtervalue");
        if (!string.IsNullOrEmpty(tempString))
          filterValue = tempString;

        AllowFinish = Intent.GetBooleanExtra("allowfinish", false);
        AlternateView = Intent.GetBooleanExtra("alternateview", false);
        LoadJobLocally = Intent.GetBooleanExtra("loadjoblocally", false);
        ShowRefreshButton = Intent.GetBooleanExtra("showrefreshbutton", true);

        tempString = Intent.GetStringExtra("title");
        if (tempString != null)
          _Title = tempString;

        Title = _Title;

        // "LastJobsList" reuses the cached list with the filter applied, "TempJobList" uses
        // ConfigMetaData.TempJobList without filtering, and any other text goes to the
        // KeyServerJobList constructor and is then filtered. If the cache is null, "LastJobsList"
        // falls into that last branch. With no extra at all, the cached list is filtered.
        tempString = Intent.GetStringExtra("jobslist");
        if (tempString != null)
          {
          if (tempString == "LastJobsList" && KeyServerInterface.LastJobsList != null)
            {
            JobsList = KeyServerInterface.LastJobsList.FilterBy(FilterType, FilterField, filterValue, Employee);
            }
          else if (tempString == "TempJobList")
            JobsList = ConfigMetaData.TempJobList;
          else
            JobsList = new KeyServerJobList(tempString, true, false, false).FilterBy(FilterType, FilterField, filterValue, Employee);
          }
        else
          JobsList = KeyServerInterface.LastJobsList.FilterBy(FilterType, FilterField, filterValue, Employee);

        // The search view starts collapsed to an icon, and its handlers rebuild the list through
        // GenerateMenu.
        searchView = new SearchView(this);
        searchView.QueryTextChange += SearchQueryTextChanged;
        searchView.QueryTextSubmit += SearchQueryTextSubmit;
        searchView.SearchClick += SearchQueryClick;
        searchView.SetQueryHint("Search Jobs");
        searchView.SetBackgroundColor(Color.LightGray);
        searchView.SetIconifiedByDefault(true);
        ListView.AddHeaderView(searchView);
        }
      }

    private void SearchQueryClick(object o, EventArgs e)
      {
      System.Console.WriteLine("SearchQueryClick");
      searchView.FocusSearch(FocusSearchDirection.Down);
      }

    /// <summary>
    /// A submitted query rebuilds the list with only the cells whose Matches accepts it. The query
    /// stays applied until the text is cleared.
    /// </summary>
    private void SearchQueryTextSubmit(object o, SearchView.QueryTextSubmitEventArgs e)
      {
      GenerateMenu(e.Query.ToString());
      searchView.Activated = false;
      searchView.ClearFocus();
      }

    /// <summary>
    /// Typing does not filter anything. Only emptying the text triggers a rebuild, which brings
    /// back the full list.
    /// </summary>
    private void SearchQueryTextChanged(object o, SearchView.QueryTextChangeEventArgs e)
      {
      if (string.IsNullOrEmpty(e.NewText.ToString()))
        {
        GenerateMenu("");
        searchView.Activated = false;
        searchView.ClearFocus();
        }
      }

    public override bool OnCreateOptionsMenu(IMenu menu)
      {
      if (ShowRefreshButton)
        {
        // The returned item is stored so a later selection can be recognised as Refresh.
        RefreshButton = menu.Add("Refresh");
        RefreshButton.SetShowAsActionFlags(ShowAsAction.IfRoom | ShowAsAction.WithText);
        }

      return base.OnCreateOptionsMenu(menu);
      }

    /// <summary>
    /// Any selected item other than Refresh finishes the activity.
    /// </summary>
    public override bool OnOptionsItemSelected(IMenuItem item)
      {
      if (item == RefreshButton)
        {
        RefreshList();
        }
      else
        {
        Finish();
        }

      return base.OnOptionsItemSelected(item);
      }

    /// <summary>
    /// This method is async void, so exceptions are caught and logged here rather than passed to a
    /// caller. A null result shows the network-error alert. Otherwise the same filter is applied
    /// again and the list is rebuilt with no search string, which drops any query on screen.
    /// </summary>
    private async void RefreshList()
      {
      try
        {
        WorkingAlert working = new WorkingAlert();
        working.Context = this;
        // The second assignment wins, so the alert uses the list view's context.
        working.Context = ListView.Context;
        await working.Show("Receiving data, Please Wait");

        KeyServerJobList newJobs = await GetJobsListAsync();

        if (newJobs == null)
          {
          await working.Hide();
          Intent intent = new Intent(this, typeof(YesNoAlert));
          intent.PutExtra("yes", "OK");
          intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
          StartActivity(intent);
          }
        else
          {
          await working.Hide();
          JobsList = newJobs.FilterBy(FilterType, FilterField, filterValue, Employee);
          GenerateMenu();
          }
        }
      catch (Exception e)
        {
        Debug.Output(e.Message);
        Debug.Output(e.StackTrace);
        }
      }

    /// <summary>
    /// Wraps the synchronous GetJobsList call in a started Task and hands back the completion
    /// source's task, which RefreshList awaits.
    /// </summary>
    private Task<KeyServerJobList> GetJobsListAsync()
      {
      GetJobsListTask = new TaskCompletionSource<KeyServerJobList>();
      Task task = new Task(GetJobsListAsyncGetter);
      task.Start();
      return GetJobsListTask.Task;
      }

    private void GetJobsListAsyncGetter()
      {
      // Runs on a background task. RefreshList treats a null result as a network error.
      KeyServerJobList job = KeyServerJobList.GetJobsList(31415927, "-2");
      GetJobsListTask.SetResult(job);
      }

    /// <summary>
    /// Marks the result Canceled so the caller can tell a back press from a selection.
    /// </summary>
    public override void OnBackPressed()
      {
      base.OnBackPressed();
      SetResult(Result.Canceled);
      Finish();
      }
    /// <summary>
    /// The first render happens here, using the JobsList prepared in OnCreate.
    /// </summary>
    public override void OnAttachedToWindow()
      {
      GenerateMenu();
      base.OnAttachedToWindow();
      }

    /// <summary>
    /// A FirstUser result from any child activity is passed on to this activity's caller and this
    /// activity closes, so the signal travels back up the stack.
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

    #endregion

    #region Functions
    /// <summary>
    /// Builds a new root with one section captioned from JobsList.Caption, or with a null caption.
    /// Every job is wrapped in a cell, and a non-empty searchString keeps only the cells Matches
    /// accepts. Returns false and leaves Root untouched when JobsList is null.
    /// </summary>
    private bool GenerateMenu(string searchString = "")
      {
      bool returnValue = false;
      RootElement menu = new RootElement("Jobs List");
      if (JobsList != null)
        {
        Section section;
        if (!string.IsNullOrEmpty(JobsList.Caption))
          section = InterfaceLayer.Section.NewSection(JobsList.Caption);
        else
          section = InterfaceLayer.Section.NewSection(null);

        foreach (KeyServerJob job in JobsList)
          {
          bool addIt = true;
          //add search filtering
          JobsListTableCell jobsCell = new JobsListTableCell(job, Employee, TappedAction, JobSpecAction, AlternateView);
          if (!string.IsNullOrEmpty(searchString))
            {
            if (!jobsCell.Matches(searchString))
              addIt = false;
            }
          if (addIt)
            section.Add(jobsCell);
          }
        menu.Add(section);
        Root = menu;
        ReloadData();
        returnValue = true;
        }

      return returnValue;
      }

    /// <summary>
    /// Local mode starts JobView with the job XML, the employee XML if there is one, and
    /// allowclocking set. Otherwise the job XML goes back with Result.Ok and the activity closes.
    /// </summary>
    private void TappedAction(KeyServerJob selectedJob)
      {
      if (LoadJobLocally)
        {
        Intent showJob = new Intent(this, typeof(JobView));
        showJob.PutExtra("job", selectedJob.ToXML());
        if (Employee != null)
          showJob.PutExtra("employee", Employee.ToXML());
        showJob.PutExtra("allowclocking", true);
        StartActivityForResult(showJob, ACTIVITY_JOBVIEW);
        }
      else
        {
        Intent tempIntent = new Intent();
        tempIntent.PutExtra("job", selectedJob.ToXML());
        SetResult(Result.Ok, tempIntent);
        Finish();
        }
      }

    /// <summary>
    /// Shows a wait alert, then looks through the job's images for the spec PDF. The alert is
    /// hidden before each outcome: opening the PDF, an error alert, or nothing if the download
    /// returns null.
    /// </summary>
    private async void JobSpecAction(KeyServerJob selectedJob)
      {
      WorkingAlert pleaseWait = new WorkingAlert();
      pleaseWait.Context = this;
      await pleaseWait.Show("Finding Job Spec");


      Photo JobSpecPhoto = null;
      PhotoList ImagesListMeta = selectedJob.GetImages(true);
      if (ImagesListMeta != null)
        {
        foreach (Photo photo in ImagesListMeta)
          {
          // Exact, case-sensitive comparison against the spec file name with ".pdf" added.
          if (photo.PhotoFileName == Constants.JobSpecFileName + ".pdf")
            {
            JobSpecPhoto = photo;
            break;
            }
          }

        if (JobSpecPhoto != null)
          {
          await pleaseWait.Hide();
          KeyServerJob tempJob = new KeyServerJob();
          // DownloadDocument is called on a temporary job whose JobNo holds the photo's URL value
          // instead of a job number.
          tempJob.JobNo = JobSpecPhoto.URL.Value.ToString();
          byte[] fileData = tempJob.DownloadDocument("JobDoc");
          string mimeType = string.Empty;
          if (fileData != null)
            {
            // write the file
            string outputFileName = JobSpecPhoto.PhotoFileName;
            // The check is case-insensitive. Since the matched name already ends in ".pdf",
            // nothing is added on this path.
            if (!outputFileName.ToLower().EndsWith(".pdf"))
              outputFileName += ".pdf";
            // FileMode.Create overwrites any earlier copy with the same name in the images folder.
            var output = new FileStream(System.IO.Path.Combine(Constants.DocumentsFolder, Constants.ImagesFolder, outputFileName), FileMode.Create);
            output.Write(fileData, 0, fileData.Length);
            output.Close();
            mimeType = "application/pdf";
            // The viewer gets a content URI built from fileserver.CONTENT_URI and the file name,
            // plus a read-permission grant, instead of a file path.
            Uri uri = Uri.WithAppendedPath(fileserver.CONTENT_URI, outputFileName);
            Intent intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(uri, mimeType);
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);
            // Outside demo mode, the viewer starts only if an activity resolves the intent;
            // otherwise an alert asks the user to install a PDF app. In demo mode, StartActivity
            // is called without that check.
            if (!ConfigMetaData.DemoMode && JobSpecPhoto.URL != null)
              {
              if (intent.ResolveActivity(PackageManager) != null)
                StartActivity(intent);
              else
                {
                Intent errorIntent = new Intent(this, typeof(YesNoAlert));
                errorIntent.PutExtra("yes", "OK");
                errorIntent.PutExtra("title", "Unable to view image.");
                errorIntent.PutExtra("message", "No application is installed that can handle PDF files.\n\nPlease install an app that can, for example Adobe PDF Reader (free).");
                StartActivity(errorIntent);
                }
              }
            else
              {
              // This sets the same action string that Intent.ActionView already holds.
              intent.SetAction("android.intent.action.VIEW");

              StartActivity(intent);
              }
            }
          }
        else
          {
          await pleaseWait.Hide();
          // Delay(200) is called, without awaiting, between hiding the wait alert and launching
          // the message activity.
          InterfaceLayer.Time.Delay(200);
          Intent intent = new Intent(this, typeof(YesNoAlert));
          intent.PutExtra("yes", "OK");
          intent.PutExtra("message", "Job Spec Not Found.");
          StartActivity(intent);
          }
        }
      else
        {
        // A job with no image list gets the same "not found" message as one without a matching
        // file.
        await pleaseWait.Hide();
        InterfaceLayer.Time.Delay(200);
        Intent intent = new Intent(this, typeof(YesNoAlert));
        intent.PutExtra("yes", "OK");
        intent.PutExtra("message", "Job Spec Not Found.");
        StartActivity(intent);
        }
      }

    #endregion

    }

  /// <summary>
  /// Adapts one job to the dialog list: GetView creates or reuses the drawing view, Matches
  /// supports search, and Selected forwards to the tap callback.
  /// </summary>
  public class JobsListTableCell : Element , IDisposable
    {
    #region Properties
    public bool AlternateView { get; set; }
    public KeyServerJob Job { get; set; }
    public EmployeeListEmployee SourceEmployee { get; set; }
    public Action<KeyServerJob> TappedAction { get; set; }
    public Action<KeyServerJob> JobSpec { get; set; }

    /// <summary>
    /// Draws one job row on a canvas and turns touches into TappedAction or JobSpec calls.
    /// </summary>
    private class JobsListTableCellView : View, IDisposable
      {
      #region Variables
      /// <summary>
      /// Paints 1 and 4 are bold black for the title and the right-aligned registration; 2, 5 and 3
      /// are grey for detail text, right-aligned due-out and centred alternate-view text.
      /// </summary>
      Paint textPainter1;
      Paint textPainter2;
      Paint textPainter3;
      Paint textPainter4;
      Paint textPainter5;
      Paint textPainterRed;
      Paint overduePainter;

      /// <summary>
      /// Partly transparent black paint (alpha 160) for the document icon.
      /// </summary>
      Paint jobSpecPainter;

      private bool disposed = false;

      #endregion

      #region Properties
      public bool AlternateView { get; set; }
      public KeyServerJob Job { get; set; }
      public EmployeeListEmployee SourceEmployee { get; set; }
      public Action<KeyServerJob> TappedAction { get; set; }
      public Action<KeyServerJob> JobSpec { get; set; }
      /// <summary>
      /// The colour restored after a touch ends; Initialize sets it to yellow for a currently
      /// active job.
      /// </summary>
      public Color NormalBackgroundColor = Color.White;
      public Color SelectedBackgroundColor = Color.Cyan;
      /// <summary>
      /// Updated by the SetBackgroundColor override so TouchedStub can skip calls that would not
      /// change anything.
      /// </summary>
      private Color lastColorState = Color.White;

      #endregion

      #region Constructors
      public JobsListTableCellView(Context c, KeyServerJob inputJob, EmployeeListEmployee sourceEmployee, Action<KeyServerJob> tappedAction, Action<KeyServerJob> jobSpec, bool alternateView)
          : base(c)
        {
        Job = inputJob;
        SourceEmployee = sourceEmployee;
        TappedAction = tappedAction;
        JobSpec = jobSpec;
        AlternateView = alternateView;

        Initialize();
        }

      /// <summary>
      /// Drops references and unhooks Touch. base.Dispose runs only when disposing is true, and
      /// disposed is set either way.
      /// </summary>
      protected override void Dispose(bool disposing)
        {
        if (!disposed)
          {
          if (disposing)
            {
            textPainter1 = null;
            textPainter2 = null;
            textPainter3 = null;
            textPainter4 = null;
            textPainter5 = null;
            textPainterRed = null;
            jobSpecPainter = null;
            this.Touch -= TouchedStub;
            TappedAction = null;
            JobSpec = null;
            Job = null;
            SourceEmployee = null;
            base.Dispose(disposing);

            }
          }
        disposed = true;
        }

      #endregion

      #region Event Handling
      /// <summary>
      /// Down highlights the row and Cancel restores it; other actions such as Move only repeat the
      /// current colour. On Up, RawX is compared with Height because the spec icon fills a
      /// Height-square at the left. With Height 120, RawX 80 calls JobSpec and RawX 300 calls
      /// TappedAction. RawX is a screen coordinate.
      /// </summary>
      private void TouchedStub(object o, TouchEventArgs e)
        {
        Color tempColor = lastColorState;
        switch (e.Event.Action)
          {
          case MotionEventActions.Down:
            tempColor = SelectedBackgroundColor;
            break;
          case MotionEventActions.Up:
            if (e.Event.RawX > Height || JobSpec == null)
              TappedAction?.Invoke(Job);
            else
              JobSpec?.Invoke(Job);
            tempColor = NormalBackgroundColor;
            break;
          case MotionEventActions.Cancel:
            tempColor = NormalBackgroundColor;
            break;
          }

        if (tempColor != lastColorState)
          this.SetBackgroundColor(tempColor);
        }

      #endregion

      #region Functions
      /// <summary>
      /// Records each colour applied, including those set by TouchedStub and Initialize.
      /// </summary>
      public override void SetBackgroundColor(Color color)
        {
        lastColorState = color;
        base.SetBackgroundColor(color);
        }

      /// <summary>
      /// Runs only from the constructor, so paints are made once per view even when GetView reuses
      /// it for another job.
      /// </summary>
      private void Initialize()
        {
        SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.JobCellHeightInches));
        SetMinimumWidth(100);

        textPainter1 = new Paint { Color = Color.Black, SubpixelText = true, FilterBitmap = true, Dither = true, FakeBoldText = true, AntiAlias = true };
        textPainter1.SetStyle(Paint.Style.FillAndStroke);

        textPainter4 = new Paint { Color = Color.Black, SubpixelText = true, FilterBitmap = true, Dither = true, FakeBoldText = true, AntiAlias = true };
        textPainter4.SetStyle(Paint.Style.FillAndStroke);
        textPainter4.TextAlign = Paint.Align.Right;

        textPainter2 = new Paint { Color = Color.DimGray, AntiAlias = true };

        textPainter5 = new Paint { Color = Color.DimGray, AntiAlias = true, TextAlign = Paint.Align.Right };

        textPainter3 = new Paint { Color = Color.DimGray, AntiAlias = true, TextAlign = Paint.Align.Center };
        textPainterRed = new Paint { Color = Color.Red, AntiAlias = true };
        textPainterRed.SetStyle(Paint.Style.FillAndStroke);

        overduePainter = new Paint { Color = Color.Red, AntiAlias = true };
        overduePainter.SetStyle(Paint.Style.FillAndStroke);

        jobSpecPainter = new Paint { Color = Color.Black, AntiAlias = true, Alpha = 160 };

        if (Job.CurrentlyActive)
          {
          SetBackgroundColor(Color.Yellow);
          NormalBackgroundColor = Color.Yellow;
          }

        this.Touch += TouchedStub;
        }

      /// <summary>
      /// Draw fills the background from the current Job on every pass, so a reused view shows the
      /// new job's colour: cyan when selected, yellow when active, white otherwise. The document
      /// bitmap is decoded on each draw.
      /// </summary>
      public override void Draw(Android.Graphics.Canvas canvas)
        {
        Paint backgroundFill = new Paint();
        if (Selected == true)
          backgroundFill.Color = Color.Cyan;
        else
          {
          if (Job.CurrentlyActive)
            backgroundFill.Color = Color.Yellow;
          else
            backgroundFill.Color = Color.White;
          }
        backgroundFill.Alpha = 255;
        canvas.DrawRect(0, 0, Right, Bottom, backgroundFill);

        DrawingCacheEnabled = false;
        // Separator line along the bottom pixel row.
        canvas.DrawLine(Left, Height - 1, Right, Height - 1, textPainter1);

        // red rectangle for mechanics if the job is overdue
        if (Job.Overdue && ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl))
          {
          // The red overdue bar covers the top third from 2 × Height to the right edge. It appears
          // only for a logged-in user with WorkshopControl permission.
          canvas.DrawRect(Height * 2, 0, Right, Height / 3, overduePainter);
          }

        // Sizes and positions scale with Height. With Height 120, text starts at x 144, clear of
        // the icon; title text is about 26.7 px and detail text about 36.4 px.
        int leftOffset = (int)(Height * 1.2f);
        textPainter1.TextSize = Height / 4.5f;
        textPainter4.TextSize = Height / 4.5f;
        textPainter2.TextSize = Height / 3.3f;
        textPainter5.TextSize = Height / 3.3f;
        textPainter3.TextSize = Height / 3.3f;

        if (Job.Overdue && ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl))
          {
          Rect r = new Rect(canvas.Height, 0, canvas.Width, canvas.Height / 3);
          canvas.DrawRect(r, textPainterRed);
          }

        // "Job <number>" gets " Tag <tag>" added only when the trimmed tag is non-empty.
        string jobString = "Job " + Job.JobNo;
        if (!string.IsNullOrEmpty(Job.KeyTag.Trim()))
          jobString = jobString + " Tag " + Job.KeyTag;
        float jobStringWidth = textPainter1.MeasureText(jobString);
        jobStringWidth += textPainter1.MeasureText(" " + Job.VehicleRegNo);

        // middle is Width − 1.5 × Height. If the title and registration are wider than that, they
        // are drawn together on one line. Otherwise the registration is right-aligned at middle +
        // Height. With Width 720 and Height 120, middle is 540 and the registration ends at 660.
        float middle = Width - (Height * 1.5f);

        if (jobStringWidth > middle)
          {
          canvas.DrawText(jobString + " " + Job.VehicleRegNo, leftOffset, Height * 0.25f, textPainter1);
          }
        else
          {
          canvas.DrawText(jobString, leftOffset, Height * 0.25f, textPainter1);
          canvas.DrawText(Job.VehicleRegNo, middle + Height, Height * 0.25f, textPainter4);
          }

        // The due-out date appears only in landscape and only when the due-out text with the
        // customer name measures less than middle.
        if (InterfaceLayer.VisualElements.IsLandscape && textPainter2.MeasureText("Due Out: " + Job.DueOutDateString + " " + Job.CustomerName) < middle)
          canvas.DrawText("Due Out: " + Job.DueOutDateString, middle + Height, Height * 0.6f, textPainter5);
        // Make and model are cut to fit middle and drawn on the baseline at 0.9 × Height.
        canvas.DrawText(InterfaceLayer.Parse.ToLimitedString(Job.VehicleMake + " " + Job.VehicleModel, textPainter2, middle), leftOffset, Height * 0.9f, textPainter2);

        // draw the job spec image
        if (JobSpec != null)
          canvas.DrawBitmap(
            Android.Graphics.BitmapFactory.DecodeResource(ConfigMetaData.MainActivity.Resources, Resource.Drawable.Document),
            null, new Rect(0, 0, Height, Height), jobSpecPainter);

        // Alternate view draws initials and remaining time, centred at x 0.5 × Height over the
        // icon area; 2.5 is drawn as "2.50".
        if (AlternateView)
          {
          canvas.DrawText(Job.LastInitials, Height * 0.5f, Height * 0.4f, textPainter3);

          // Time remaining strings
          canvas.DrawText(Job.TimeRemaining.ToString("#0.00"), Height * 0.5f, Height * 0.8f, textPainter3);
          }
        else
          {
          // The standard view hands icon drawing to the shared helper.
          InterfaceLayer.BuiltInImage.DrawIcons(canvas, this, Job, textPainter1, false, false);
          }

        InterfaceLayer.BuiltInImage.DrawAccessory(this, canvas, null);

        }
      #endregion
      }
    #endregion

    #region Constructors
    /// <summary>
    /// The element caption is empty because the view draws all row text itself.
    /// </summary>
    public JobsListTableCell(KeyServerJob inputJob, EmployeeListEmployee sourceEmployee,
        Action<KeyServerJob> tappedAction, Action<KeyServerJob> jobSpec, bool alternateView = false)
      : base("")
      {
      Job = inputJob;
      SourceEmployee = sourceEmployee;
      TappedAction = tappedAction;
      JobSpec = jobSpec;
      AlternateView = alternateView;
      }

    private bool disposed = false;
    protected override void Dispose(bool disposing)
      {
      if (!disposed)
        {
        if (disposing)
          {
          Job = null;
          SourceEmployee = null;
          TappedAction = null;
          JobSpec = null;
          base.Dispose(disposing);

          }
        }
      disposed = true;
      }

    #endregion

    #region Functions
    /// <summary>
    /// Empty text matches every job. If the text after its first character is all one case, the
    /// search is case-insensitive: "ab12" checks "b12" and ignores case, and a single character
    /// always ignores case. Mixed case, as in "aBc", means a case-sensitive search. Both modes
    /// check job number, registration, model, make and tag.
    /// </summary>
    public override bool Matches(string text)
      {
      bool returnValue = false;
      if (text.Length == 0)
        {
        returnValue = true;
        }
      else if (text.Substring(1) == text.Substring(1).ToLower() || text.Substring(1) == text.Substring(1).ToUpper())
        {
        returnValue = Job.JobNo.ToLower().Contains(text.ToLower()) ||
          Job.VehicleRegNo.ToLower().Contains(text.ToLower()) ||
          Job.VehicleModel.ToLower().Contains(text.ToLower()) ||
          Job.VehicleMake.ToLower().Contains(text.ToLower()) ||
          Job.KeyTag.ToLower().Contains(text.ToLower());
        }
      else
        {
        returnValue = Job.JobNo.Contains(text) ||
          Job.VehicleRegNo.Contains(text) ||
          Job.VehicleModel.Contains(text) ||
          Job.VehicleMake.Contains(text) ||
          Job.KeyTag.Contains(text);
        }

      return returnValue;
      }

    /// <summary>
    /// Selection through the dialog framework reaches the same tap callback as a touch on the row.
    /// </summary>
    public override void Selected()
      {
      if (TappedAction != null)
        TappedAction(Job);
      }

    /// <summary>
    /// Reuses convertView only when it is a JobsListTableCellView, replacing its job and callbacks;
    /// otherwise a new view is created. Invalidate makes the reused view redraw with the new job.
    /// </summary>
    public override Android.Views.View GetView(Android.Content.Context context, Android.Views.View convertView, Android.Views.ViewGroup parent)
      {
      JobsListTableCellView returnView = null;

      if (convertView != null)
        {
        if (convertView is JobsListTableCellView)
          {
          returnView = (JobsListTableCellView)convertView;
          }
        }

      if (returnView == null)
        returnView = new JobsListTableCellView(parent.Context, Job, SourceEmployee, TappedAction, JobSpec, AlternateView);
      else
        {
        // replaces the existing data in the cell
        returnView.Job = Job;
        returnView.SourceEmployee = SourceEmployee;
        returnView.TappedAction = TappedAction;
        returnView.JobSpec = JobSpec;
        returnView.AlternateView = AlternateView;
        }
      // Turns on sound effects for the returned view, whether it is new or reused.
      returnView.SoundEffectsEnabled = true;
      returnView.Invalidate();
      return returnView;
      }
    #endregion
    }
  }
