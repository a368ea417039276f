/*
 * A portrait-only Android activity that shows a menu of icon tiles and runs background work
 * alongside it. OnCreate and OnResume start background threads that load the upload log, cache the
 * jobs list, refresh server configuration and run the upload pass. GenerateMenu builds a fresh
 * MenuView from security, settings and camera state and installs it as the content view. The tile
 * handlers launch child activities for a result, and OnActivityResult passes Ok results back to
 * the callback that matches each request code. The static Navigation and upload flags are shared
 * by the static upload methods and by every thread they start.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;

using System.Threading.Tasks;
using System.Threading;
using System.IO;

namespace uk.co.RenbeFen
{
	[Activity (Label = "RenbeFen Lite", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges=Android.Content.PM.ConfigChanges.Orientation)]
	public class MainMenuIcon : Activity
	{
        /// <summary>
        /// Request codes passed to StartActivityForResult. OnActivityResult only handles the
        /// QuickPic stages, settings and workshop select.
        /// </summary>
        private const int ACTIVITY_QUICKPICSTAGE1 = 1;
        private const int ACTIVITY_QUICKPICSTAGE2 = 2;
        private const int ACTIVITY_SETTINGSCHANGED = 3;
        private const int ACTIVITY_LOGIN = 4;
        private const int ACTIVITY_COLLECTIONDELIVERY = 5;
        private const int ACTIVITY_CHECKIN = 6;
        private const int ACTIVIRY_ESTIMATE = 7;
        private const int ACTIVITY_WORKSHOPSELECT = 8;
        /// <summary>
        /// Starts empty, and OnResume replaces it with ConfigMetaData.Security. GenerateMenu reads
        /// it to decide whether the clock-on tile appears.
        /// </summary>
        private SecurityDescriptor Security = new SecurityDescriptor();
        private EmployeeListEmployee Employee;
        private MenuView MainMenu;
        /// <summary>
        /// Static so that the static upload methods can drive the progress display. It is assigned
        /// in OnCreate, so any progress output needs this activity to have been created first.
        /// </summary>
        public static InterfaceLayer.Navigation Navigation;
        bool disposed;
        /// <summary>
        /// Holds the application context rather than the activity, so it can be kept in a static
        /// field past this activity's lifetime.
        /// </summary>
        public static Context MA;
        TaskCompletionSource<KeyServerJobList> GetJobsListTask;
        KeyServerJob Job;
        public ServerDescriptor ServerInfo;
        /// <summary>
        /// Counts taps on the refresh item. It is reset to zero whenever the window gains or loses
        /// focus.
        /// </summary>
        int MenuOptionsCount = 0;
        /// <summary>
        /// Filled only by EmployeeListUpdateThread.
        /// </summary>
        List<EmployeeListEmployee> FastEmployees;

        /// <summary>
        /// The upload-log load, the jobs-list fetch and menu generation run in that order, with the
        /// first two on background threads that are not waited for.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Casting null to Drawable picks the Drawable overload of SetIcon, which removes the
            // action bar icon.
            this.ActionBar.SetIcon((Drawable)null);

            // Load the value of LastUploadStatus here so that it's ready to use within the app session
            Thread Thd1 = new Thread(delegate ()
            {
                // UploadImagesTask polls LastUploadStatus.IsLoading until this load finishes, so
                // an upload pass started early waits here rather than writing into a half-loaded
                // log.
                ConfigMetaData.LastUploadStatus.Load(Constants.ErrorLogFileName);
            });
            Thd1.IsBackground = true;
            Thd1.Start();

            // MA and Navigation are set before any upload pass can start, because UploadImagesTask
            // reports progress through the static Navigation.
            MA = ApplicationContext;
            Navigation = new InterfaceLayer.Navigation(this);

            // determine whether this is the first time the app has been run, intialise anyway
            ConfigMetaData.Preferences = this.GetSharedPreferences(Constants.PreferencesNameHeader,
    FileCreationMode.Private);
            // The instance is not used afterwards, so only whatever its constructor does to the
            // static configuration matters here.
            ConfigMetaData ConfigurationData = new ConfigMetaData();
            ConfigMetaData.MainActivity = ApplicationContext;

            // Security is reset only when nobody is logged in. OnResume later overwrites it from
            // ConfigMetaData.Security either way.
            if (ConfigMetaData.LoggedIn)
            { }
            else
            {
                Security = new SecurityDescriptor();
            }

            // make sure that the menu header bar is visible at all times
            this.ActionBar.SetDisplayShowHomeEnabled(true);

            // Thread the GetJobsList call
            Thread thread1 = new Thread(new ThreadStart(GetJobsListThreaded));
            // A background thread does not keep the process alive. The fetched list is stored in
            // static fields by GetJobsListThreaded.
            thread1.IsBackground = true;
            thread1.Start();

            // GenerateMenu creates its own MenuView, so this instance is replaced straight away.
            MainMenu = new MenuView(this);
            var GenerateMenuItemsTask = GenerateMenu();
            await GenerateMenuItemsTask;
        }

        /// <summary>
        /// The disposed flag makes a second call a no-op. base.Dispose is reached only for an
        /// explicit dispose, not from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing these references lets the menu view and employee/security data be collected
            // even if the wrapper object survives.
            if (!disposed && disposing)
            {
                Console.WriteLine("MainMenu: Dispose");
                MainMenu = null;
                Employee = null;
                Security = null;

                base.Dispose(disposing);
            }
            // Set even when disposing is false, so a later explicit Dispose does nothing.
            disposed = true;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Every tenth refresh tap shows a toast, and the tap is still passed to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_refresh)
            {
                MenuOptionsCount++;
                // Integer division makes this true only for multiples of ten. With 10 taps,
                // 10/10*10 is 10, which matches; with 13 taps, 13/10*10 is 10, which does not.
                if (MenuOptionsCount == (MenuOptionsCount / 10) * 10)
                {
                    // On the tenth tap the quote for today's month-day key, such as "0314", is
                    // shown if one exists. Otherwise, and on every later multiple, Quotes[n/10 %
                    // Length] is shown: 20 taps with five quotes picks index 2, and 70 taps picks
                    // index 7 % 5 = 2.
                    if (((MenuOptionsCount / 10) == 1) && (Constants.DateQuotes.GetValueForKey(DateTime.Today.ToString("MMdd")) != null))
                        Android.Widget.Toast.MakeText(this, Constants.DateQuotes.GetValueForKey(DateTime.Today.ToString("MMdd")), Android.Widget.ToastLength.Short).Show();
                    else Android.Widget.Toast.MakeText(this, Constants.Quotes[(MenuOptionsCount / 10) % Constants.Quotes.Length], Android.Widget.ToastLength.Short).Show();
                }
            }

            return base.OnOptionsItemSelected(item);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Resetting here means the tap count only builds up while the window keeps the same focus
        /// state.
        /// </summary>
        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            MenuOptionsCount = 0;
        }



        /// <summary>
        /// Runs on each return to the foreground. The server check and an upload pass are started
        /// in the background, then the login state is reread from ConfigMetaData.
        /// </summary>
        protected override void OnResume()
        {
            Console.WriteLine("MainMenuIcon: OnResume");
            ConfigMetaData Configuration = new ConfigMetaData();

            // LoadServerValid returns at once unless an hour has passed since
            // ConfigMetaData.LastConfigCheck, so frequent resumes do not hit the server each time.
            Thread thread1 = new Thread(new ThreadStart(LoadServerValid));
            thread1.IsBackground = true;
            thread1.Start();

            base.OnResume();

            // Thread the image upload daemon
            Thread Thd1 = new Thread(delegate ()
            {
                // UploadImages either starts the uploader thread or, if one is still running,
                // schedules a retry ten seconds later.
                UploadImages();
            });
            Thd1.IsBackground = true;
            Thd1.Start();

            // Employee and Security are refreshed from the shared configuration, because a child
            // activity may have logged someone in or out.
            Employee = ConfigMetaData.LoggedOnEmployeeDetails;
            Security = ConfigMetaData.Security;

            // The returned task is not awaited, so OnResume finishes before the rebuilt menu is
            // set as the content view.
            if (ConfigMetaData.LoggedOnEmployeeDetails == null) GenerateMenu(); // Refresh Menu Twice on first app refresh
        }

        /// <summary>
        /// ConfigChanges=Orientation in the attribute stops the activity being recreated on
        /// rotation, so the existing menu only has to be laid out again.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            MainMenu.ForceLayout();
        }

        /// <summary>
        /// Cancelled or failed results skip the switch entirely, and request codes with no case are
        /// ignored.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok)
            {
                switch (requestCode)
                {
                    case ACTIVITY_QUICKPICSTAGE1:
                        {
                            QuickPicStage1CallBack(data);
                            break;
                        }
                    case ACTIVITY_QUICKPICSTAGE2:
                        {
                            QuickPicStage2CallBack(data);
                            break;
                        }
                    case ACTIVITY_SETTINGSCHANGED:
                        {
                            // Settings may have written new preferences, so the handle is fetched
                            // again before the menu is rebuilt from them.
                            ConfigMetaData.Preferences = this.GetSharedPreferences(Constants.PreferencesNameHeader,
    FileCreationMode.Private);
                            await GenerateMenu();
                            break;
                        }
                    case ACTIVITY_WORKSHOPSELECT:
                        {
                            SelectWorkshopCallBack(data);
                            break;
                        }
                }
            }
            // The base call comes after the awaited GenerateMenu, so for settings results it runs
            // only once the menu has been rebuilt.
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public static void DeleteInMemoryRemoteData()
        {
        }

        /// <summary>
        /// Needs Navigation to be set, which happens in OnCreate.
        /// </summary>
        public static void OutputProgressMessage(string message)
        {
            MainMenuIcon.Navigation.Progress.Caption = message;
        }

        /// <summary>
        /// Accepts a fraction or a percentage. 45 becomes 0.45 and 100 becomes 1.0, while 0.5 and
        /// exactly 1.0 are left as they are.
        /// </summary>
        public static void OutputProgressPercent(float percent)
        {
            if (percent > 1.0f) percent = percent / 100.0f;
            MainMenuIcon.Navigation.Progress.Progress = percent;
        }

        /// <summary>
        /// Set by an upload pass that uploaded something or hit a call-queue error, and by
        /// UploadImagesOld when a call arrived while it was busy. It asks for one more pass at the
        /// end of the current one.
        /// </summary>
        private static bool ReDoImageUpload = false;

        /// <summary>
        /// Guard that stops two upload passes from overlapping. It is cleared on every exit path of
        /// UploadImagesTask and UploadImagesOld.
        /// </summary>
        static bool UploadingImages = false;
        /// <summary>
        /// Used only by UploadImagesOld, for its 30-second spacing.
        /// </summary>
        static DateTime LastUploadDateTime = DateTime.MinValue;
        /// <summary>
        /// Used by UploadImagesTask to refuse a new pass within three seconds of the last one
        /// finishing.
        /// </summary>
        static DateTime LastUploadTime = DateTime.MinValue;
        /// <summary>
        /// Starts as an unstarted thread with an empty body, so the first UploadImages call sees
        /// the Unstarted state and launches the real uploader.
        /// </summary>
        static Thread ImageUploaderTask = new Thread(delegate () { });

        /// <summary>
        /// Ensures only one uploader thread runs at a time. While one is still running, a helper
        /// thread waits ten seconds and calls this again, so a request is retried rather than
        /// dropped.
        /// </summary>
        public static void UploadImages()
        {
            Console.WriteLine("UploadImagesHeader");
            // ThreadState is a flags value, so each state is tested with a bitwise AND rather than
            // an equality check.
            if (((ImageUploaderTask.ThreadState & ThreadState.Stopped) != 0) || ((ImageUploaderTask.ThreadState & ThreadState.Unstarted) != 0))
            {
                ImageUploaderTask = new Thread(new ThreadStart(UploadImagesTask));
                ImageUploaderTask.IsBackground = true;
                ImageUploaderTask.Start();
            }
            else
            {
                // This retry repeats every ten seconds until the current uploader thread stops.
                Thread SpawnThread = new Thread(delegate ()
                {
                    Thread.Sleep(10000);
                    UploadImages();
                });
                SpawnThread.IsBackground = true;
                SpawnThread.Start();
            }
        }

        /// <summary>
        /// One upload pass: it sends queued server calls, then queued photos, then sends the upload
        /// log. Depending on the outcome it can request another pass through UploadImages.
        /// </summary>
        public static void UploadImagesTask()
        {
            bool SomethingWasUploaded = false;
            ReDoImageUpload = false;
            // A pass runs only if none is in progress and the last one finished more than three
            // seconds ago. For example, a call 2 seconds after a pass ended goes to the else
            // branch.
            if ((!UploadingImages) && (LastUploadTime.AddSeconds(3) < DateTime.Now))
            {
                UploadingImages = true;

                try
                {
                    // The log is loaded on a background thread started in OnCreate. Adding
                    // messages before that finishes would mix with the loaded content.
                    while (ConfigMetaData.LastUploadStatus.IsLoading)
                    {
                        Debug.Output("UploadImages: Waiting for message log to complete loading");
                        InterfaceLayer.Time.Delay(100);
                    }
                    Debug.Output("Uploading Images Start");
                    ConfigMetaData.LastUploadStatus.AddMessage("Starting Images Upload", "", MyMessageType.Information);

                    // CountAtUpload starts at 1 and is passed through both UploadList calls, so
                    // with 3 queued calls and 2 photos the progress runs across one shared total
                    // of 5.
                    int TotalNumberToUpload = 0;
                    int CountAtUpload = 1;
                    string filepath2 = Constants.QueuedServerCallsFolder;
                    QueuedCallList _CallList = new QueuedCallList(filepath2);
                    TotalNumberToUpload += _CallList.Count;

                    // Photos are read from Documents/Images. UploadImagesOld reads the same
                    // folder, but by enumerating files directly.
                    string filepath = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder });
                    PhotoList _PhotoList = new PhotoList(filepath, "");
                    TotalNumberToUpload += _PhotoList.Count;

                    if (TotalNumberToUpload > 0) // at least one image needs uploading
                    {
                        MainMenuIcon.OutputProgressMessage("Processing Queue");
                        MainMenuIcon.OutputProgressPercent(0);
                        MainMenuIcon.Navigation.Progress.ShowAsync();

                        // Queued calls are sent before photos. Each UploadList returns the running
                        // count so that the next list continues the numbering.
                        CountAtUpload = _CallList.UploadList(TotalNumberToUpload, CountAtUpload);
                        if (_CallList.ErrorHappened) ReDoImageUpload = true;
                        CountAtUpload = _PhotoList.UploadList(TotalNumberToUpload, CountAtUpload);
                    }

                    // Hidden even when nothing was queued, which also clears any progress display
                    // left by an earlier pass.
                    MainMenuIcon.Navigation.Progress.HideAsync();
                    UploadingImages = false;

                    ConfigMetaData.LastUploadStatus.AddMessage("Finishing Images Upload", "", MyMessageType.Information);
                    // The log is cleared only after the server accepts it. Otherwise it is saved
                    // to disk so the messages are kept for a later attempt.
                    if (ConfigMetaData.LastUploadStatus.UploadLogToKeyserver())
                        ConfigMetaData.LastUploadStatus = new UploadStatus();
                    else ConfigMetaData.LastUploadStatus.Save(Constants.LogToServerFolder);

                    Debug.Output("UploadDaemon: Uploading Images End");
                    // A pass that uploaded anything asks for another, so files queued during the
                    // pass are picked up.
                    ReDoImageUpload = _CallList.UploadedSomething || _PhotoList.UploadedSomething;
                }
                catch (Exception ex)
                {
                    UploadingImages = false;
                    KeyServerInterface.ParseException(ex, "UploadDaemon: General Failure");
                    MainMenuIcon.Navigation.Progress.HideAsync();
                }
                // Set after success or failure alike, which starts the three-second gap checked at
                // the top.
                LastUploadTime = DateTime.Now;
                // UploadImages is called from the uploader thread itself, which is still running,
                // so it lands in the ten-second retry branch.
                if (ReDoImageUpload)
                {
                    ReDoImageUpload = false;
                    UploadImages();
                }
                MainMenuIcon.Navigation.Progress.HideAsync();
            }
            else
            {
                // A skipped pass waits ten seconds and then sets the restart flag, so the request
                // is tried again later instead of being dropped.
                InterfaceLayer.Time.Delay(10000);
                SomethingWasUploaded = true;
            }

            // Send any errors back to the server
            UploadStatus ExistingErrors = ConfigMetaData.LastUploadStatus;
            // The log is marked complete and sent again after both a normal pass and a skipped
            // one.
            ExistingErrors.UploadCompleted();
            if (ConfigMetaData.LastUploadStatus.UploadLogToKeyserver())
                ConfigMetaData.LastUploadStatus = new UploadStatus();
            else ConfigMetaData.LastUploadStatus.Save(Constants.LogToServerFolder);
            UploadingImages = false;

            // The new thread is not a background thread, unlike the others started here.
            if (SomethingWasUploaded)
            {
                Debug.Output("UploadDaemon: Something was uploaded so restarting the daemon");
                Thread SpawnThread = new Thread(UploadImages);
                SpawnThread.Start();
            }
        }

        /// <summary>
        /// Uploads each photo whose JPEG and XML description both exist. Photos the server already
        /// holds are deleted locally, and JPEGs with no XML are removed once they are more than
        /// fifteen days old.
        /// </summary>
        public static void UploadImagesOld()
        {
            Debug.Output("Uploading Images Function");
            // A pass runs only if none is active and the last one began more than 30 seconds ago.
            // LastUploadDateTime is stamped at the start, so a long pass does not lengthen the
            // gap.
            if ((!UploadingImages) && (LastUploadDateTime < DateTime.Now.AddSeconds(-30)))
            {
                LastUploadDateTime = DateTime.Now;
                try
                {
                    Debug.Output("Uploading Images Start");
                    UploadingImages = true;

                    // The total counts XML files in both the Files and Images folders, but only
                    // JPEGs in Images are walked below. The running count can therefore pass the
                    // total, which is why the caption code swaps the two numbers.
                    int numberOfImages = 0;
                    int currentImageNo = 1;
                    string filepath = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.FilesFolder }, true);
                    IEnumerable<string> thelist = Directory.EnumerateFiles(filepath + "/", "*.xml");
                    if (thelist != null)
                    {
                        foreach (string s in thelist)
                        {
                            numberOfImages++;
                        }
                    }

                    string filepath2 = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder }, true);
                    IEnumerable<string> thelist2 = Directory.EnumerateFiles(filepath2 + "/", "*.xml");
                    if (thelist2 != null)
                    {
                        foreach (string s in thelist2)
                        {
                            numberOfImages++;
                        }
                    }


                    // Lists every file in the Images folder, not just XML, so the loop below
                    // filters for the jpg extension itself.
                    IEnumerable<string> files = Directory.EnumerateFiles(filepath2);

                    if (numberOfImages > 0)
                    {
                        KeyServerJob _KeyServerJob = null;
                        PhotoList _PhotoList = null;
                        // Starts as a value unlikely to match any job number, so the first photo
                        // with a job number fetches that job's photo list.
                        string lastJobNo = "kwyjibo";

                        Navigation.Progress.Caption = "Uploading Documents...";
                        Navigation.Progress.Progress = 0;
                        Navigation.Progress.ShowAsync();
                        if (files != null)
                        {
                            foreach (string s in files)
                            {
                                // Compares the last three characters as written, so a file ending
                                // in upper-case "JPG" is not picked up.
                                if (s.Substring(s.Length - 3) == "jpg")
                                {
                                    string s2 = Constants.ChangeFileExtension(s, "xml");
                                    if (System.IO.File.Exists(s))
                                    {
                                        if (System.IO.File.Exists(s2))
                                        {
                                            // The XML file name without its folder is handed to
                                            // Photo. For "/data/Images/abc.xml" that is "abc.xml".
                                            Photo AnImage = new Photo(s2.Substring(s.LastIndexOf("/") + 1), false);
                                            if (AnImage != null)
                                            {
                                                _KeyServerJob = new KeyServerJob() { JobNo = AnImage.JobNo };
                                                using (_KeyServerJob)
                                                {
                                                    // A photo with no job number cannot be matched to a
                                                    // job, so its local files are deleted instead of
                                                    // uploaded.
                                                    if (string.IsNullOrEmpty(_KeyServerJob.JobNo))
                                                    {
                                                        AnImage.Delete(false);
                                                    }
                                                    else
                                                    {
                                                        // The server photo list is fetched only when the job
                                                        // number changes from the previous photo, so
                                                        // consecutive photos of one job share one request.
                                                        if (_KeyServerJob.JobNo != lastJobNo)
                                                        {
                                                            _PhotoList = _KeyServerJob.GetImages(true);
                                                            lastJobNo = _KeyServerJob.JobNo;
                                                        }

                                                        if (_PhotoList != null)
                                                        {
                                                            // If the server already has this file name, the
                                                            // local copy is deleted and not sent again.
                                                            if (_PhotoList.Exists(AnImage.PhotoFileName, "", false))
                                                            {
                                                                // When the count has passed the total, the numbers
                                                                // are swapped so the larger one is shown second.
                                                                // Image 6 with a total of 5 shows "5/6".
                                                                if (currentImageNo > numberOfImages)
                                                                    Navigation.Progress.Caption = "Checking File " + numberOfImages.ToString() + "/" + currentImageNo.ToString();
                                                                else Navigation.Progress.Caption = "Checking File " + currentImageNo.ToString() + "/" + numberOfImages.ToString();
                                                                AnImage.Delete(false);
                                                            }
                                                            else
                                                            {
                                                                if (currentImageNo > numberOfImages)
                                                                    Navigation.Progress.Caption = "Uploading File " + numberOfImages.ToString() + "/" + currentImageNo.ToString();
                                                                else Navigation.Progress.Caption = "Uploading File " + currentImageNo.ToString() + "/" + numberOfImages.ToString();
                                                                AnImage.UploadImage();
                                                            }
                                                        }
                                                    }
                                                }
                                                AnImage.Recycle();
                                                currentImageNo++;
                                                // The count is incremented before the fraction is
                                                // worked out. With 4 images, finishing the first
                                                // sets the progress to 2/4 = 0.5.
                                                Navigation.Progress.Progress = (float)currentImageNo / (float)numberOfImages;
                                            }
                                        }
                                        else
                                        {
                                            // This file was orphaned as no XML save file - delete if older than fifteen days
                                            if (System.IO.File.GetLastWriteTime(s) < DateTime.Today.AddDays(-15)) System.IO.File.Delete(s);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Reached only when no exception escaped the loop. The catch path clears the
                    // busy flag but leaves the progress display as it is.
                    Navigation.Progress.HideAsync();
                    UploadingImages = false;
                    Debug.Output("UploadDaemon: Uploading Images End");
                }
                catch (Exception)
                {
                    UploadingImages = false;
                }
                if (ReDoImageUpload)
                {
                    ReDoImageUpload = false;
                    UploadImages();
                }
            }
            else ReDoImageUpload = true;
        }

        /// <summary>
        /// Rebuilds the menu from scratch each time, so tiles follow the current security, settings
        /// and camera state. The returned bool is always true.
        /// </summary>
        private async Task<bool> GenerateMenu()
        {
            // A new MenuView replaces the old one, so tiles from an earlier build never pile up.
            MainMenu = new MenuView(this);

            // The clock-on tile needs the ProductiveClockOn permission unless ShowAllItems is set.
            if ((Constants.ShowAllItems || Security.Contains(Constants.Permissions.ProductiveClockOn)))
                MainMenu.Add("Productive Clock On", Resource.Drawable.ProductionClockOn, ProductiveClockOnStub);
            // QuickPic is shown when photo functions are enabled and a camera is present.
            // ShowAllItems or IgnoreCameraStatus each override that check.
            if ((Constants.ShowAllItems || (ConfigMetaData.PhotoFunctions && InterfaceLayer.SystemSettings.IsCameraAvailable)) || Constants.IgnoreCameraStatus)
                MainMenu.Add("QuickPic", Resource.Drawable.cameracapture, QuickPicStub);
            MainMenu.Add("Settings", Resource.Drawable.Settings, SettingsStub);

            // Help is hidden in demo mode unless ShowAllItems or AlwaysShowDemoModeHelp is set.
            if (Constants.ShowAllItems || (!ConfigMetaData.DemoMode) || Constants.AlwaysShowDemoModeHelp) MainMenu.Add("Help", Resource.Drawable.Help, HelpStub);

            // The workshop tile appears only when workshop locations are in use. LoadServerValid
            // refreshes that setting from the server.
            if (ConfigMetaData.IsWorkshopLocationsUsed)
            {
                MainMenu.Add("Select Workshop", Resource.Drawable.Token, SelectWorkshopStub);
            }

            // Sets the footer text on the new MenuView before it is shown.
            UpdateFooter();

            await Task.Delay(0);
            // HACK - Need to put a short delay in here to prevent intermittent MenuItems not showing
            SetContentView(MainMenu);

            return true;
        }

        public void ProductiveClockOnEvent(Object o, EventArgs e)
        {
        }


        /// <summary>
        /// Starts ProductiveStatus without a request code, so no result comes back to
        /// OnActivityResult.
        /// </summary>
        public void ProductiveClockOnStub()
        {
            StartActivity(typeof(ProductiveStatus));
        }

        /// <summary>
        /// Not added to the menu by GenerateMenu.
        /// </summary>
        private void UnitTestingStub()
        {
            Intent intent = new Intent(this, typeof(UnitTesting));
            StartActivity(intent);
        }

        /// <summary>
        /// ACTIVITY_SETTINGSCHANGED makes an Ok result reload preferences and rebuild the menu.
        /// </summary>
        private void SettingsStub()
        {
            StartActivityForResult(typeof(Settings), ACTIVITY_SETTINGSCHANGED);
        }

        /// <summary>
        /// Opens Help.pdf through the fileserver content provider in an external PDF viewer. An
        /// alert is shown instead when no app can display PDFs.
        /// </summary>
        private void HelpStub()
        {
            // A content URI lets another app read the bundled PDF without a file path, and the
            // flag below grants it read access for this intent.
            Android.Net.Uri uri = Android.Net.Uri.WithAppendedPath(fileserver.CONTENT_URI, "Help.pdf");
            string type = "application/pdf";

            Intent intent = new Intent(Intent.ActionView);

            intent.SetDataAndType(uri, type);
            // Without read permission granted on the URI, the viewer app could not open content
            // served by this app's provider.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);

            // Check if any application is able to display PDF format
            if (intent.ResolveActivity(PackageManager) != null)
                StartActivity(intent);
            else
            {
                // The alert offers only an OK button and is started without a result, so nothing
                // follows it.
                Intent intent2 = new Intent(this, typeof(YesNoAlert));
                intent2.PutExtra("yes", "OK");
                intent2.PutExtra("title", "Unable to view help.");
                intent2.PutExtra("message", "No application is installed that can handle PDF files.\n\nPlease install an app that can, for example Adobe PDF Reader (free).");
                StartActivity(intent2);
            }
        }

        /// <summary>
        /// Offers "All" followed by each workshop description. The current workshop is preselected
        /// when its id parses as an integer, otherwise the selection is left empty.
        /// </summary>
        private void SelectWorkshopStub()
        {
            // "All" goes first so it stays at the top whatever descriptions the locations return.
            List<string> Values = new List<string>() { "All" };
            Values.AddRange(ConfigMetaData.Locations.DescriptionsFromCategory(Constants.WorkshopCategory));

            Intent intent = new Intent(this, typeof(RadioSelector));
            intent.PutExtra("title", "Select Workshop");
            string SelectedItem = string.Empty;
            // A non-numeric CurrentWorkshopId leaves SelectedItem empty instead of failing.
            if (int.TryParse(ConfigMetaData.CurrentWorkshopId, out int WorkshopId))
                SelectedItem = ConfigMetaData.Locations.DescriptionFromId(WorkshopId, Constants.WorkshopCategory);
            intent.PutExtra("selecteditem", SelectedItem);
            intent.PutStringArrayListExtra("availableitems", Values);
            StartActivityForResult(intent, ACTIVITY_WORKSHOPSELECT);
        }

        /// <summary>
        /// An empty or missing value leaves the current workshop unchanged.
        /// </summary>
        private void SelectWorkshopCallBack(Intent data)
        {
            string Value = data.GetStringExtra("value");
            {
                if (!string.IsNullOrEmpty(Value))
                { 
                    // The chosen description is turned back into an id and stored as a string,
                    // matching how LoadServerValid compares CurrentWorkshopId with "0".
                    ConfigMetaData.CurrentWorkshopId = ConfigMetaData.Locations.IdFromDescription(Value, Constants.WorkshopCategory).ToString();
                }
            }
        }

        /// <summary>
        /// Wraps a blocking job-list fetch in a task. The completion source is kept in a field, so
        /// each call replaces the one the getter will complete.
        /// </summary>
        private Task<KeyServerJobList> GetJobsListAsync()
        {
            // A new completion source is needed on every call, because SetResult can be called
            // only once on each.
            GetJobsListTask = new TaskCompletionSource<KeyServerJobList>();
            Task task = new Task(GetJobsListAsyncGetter);
            task.Start();
            return GetJobsListTask.Task;
        }

        /// <summary>
        /// Reads GetJobsListTask when it runs, so it completes the completion source most recently
        /// set by GetJobsListAsync.
        /// </summary>
        private void GetJobsListAsyncGetter()
        {
            KeyServerJobList j = KeyServerJobList.GetJobsList(5000, "-2");

            // we are done. set the task's result. Note that you
            // could do TrySetException, TrySetCanceled and TrySetResult
            // from inside a task
            GetJobsListTask.SetResult(j);
        }

        /// <summary>
        /// Fetches the job list on the thread started in OnCreate and stores it where other screens
        /// read it, including LastJobsList and the refresh time.
        /// </summary>
        private void GetJobsListThreaded()
        {
            KeyServerJobList j = null;
            // Demo mode skips the server call, so j stays null and the cached lists are left as
            // they were.
            if (!ConfigMetaData.DemoMode) j = KeyServerJobList.GetJobsList(5000, "-2");
            // A null list means no result was obtained, and the previously cached values are kept.
            if (j != null)
            {
                ConfigMetaData.TempJobList = j;
                KeyServerJobList.LastAvailableJobsList = j;
                KeyServerJobList.LastJobsListRefresh = j.UpdatedDate;
            }
        }

        /// <summary>
        /// Stage one of QuickPic: the user picks a job from the cached active jobs list, and the
        /// choice comes back under ACTIVITY_QUICKPICSTAGE1.
        /// </summary>
        private void QuickPicStub()
        {
            Intent intent = new Intent(this, typeof(JobsListAllActiveJobs));
            intent.PutExtra("title", "Select Job");
            // The picker is told which cached list to read by name, here the one
            // GetJobsListThreaded stores in LastAvailableJobsList.
            intent.PutExtra("jobslist", "LastJobsList");
            intent.PutExtra("allowfinish", true);
            intent.PutExtra("filtertype", "2");
            StartActivityForResult(intent, ACTIVITY_QUICKPICSTAGE1);
        }

        /// <summary>
        /// Stage two of QuickPic: the chosen job is loaded and passed as XML to the image taker. An
        /// empty job number ends the flow here.
        /// </summary>
        private void QuickPicStage1CallBack(Intent data)
        {
            try
            {
                string jobno = data.GetStringExtra("job");
                if (!string.IsNullOrEmpty(jobno))
                {
                    // Loading the job can throw. The catch logs the error to the upload status so
                    // it reaches the server with the next log upload.
                    Job = new KeyServerJob(jobno, true);
                    Intent intent = new Intent(this, typeof(ImageTakerV2));
                    intent.PutExtra("job", Job.ToXML());
                    StartActivityForResult(intent, ACTIVITY_QUICKPICSTAGE2);
                }
            }
            catch(Exception e)
            {
                // The full exception text is kept in the log message.
                ConfigMetaData.LastUploadStatus.AddMessage("MainMenuIcon: QuickPicStage1CallBack: "+e.ToString(),"",MyMessageType.Error);
            }
        }

        /// <summary>
        /// Saves the photos returned by the image taker, then starts an upload pass so they are
        /// sent without waiting for the next resume.
        /// </summary>
        private void QuickPicStage2CallBack(Intent data)
        {
            ConfigMetaData.LastUploadStatus.AddMessage("MainMenuIcon: QuickPicStage2CallBack","",MyMessageType.Warning);
            try
            {
                // The result extra holds a serialized photo list, which this PhotoList constructor
                // overload parses.
                PhotoList photolist = new PhotoList(data.GetStringExtra("photolist"),false);
                if (photolist!=null) foreach (Photo p in photolist)
                {
                    p.Save();
                }
                // UploadImages decides whether to start now or retry later, so a second pass
                // cannot overlap one that is already running.
                Thread thread = new Thread(UploadImages);
                thread.Start();
            }
            catch (Exception e)
            {
                ConfigMetaData.LastUploadStatus.AddMessage("MainMenuIcon: QuickPicStage2CallBack: " + e.ToString(), "", MyMessageType.Error);
            }
        }

        /// <summary>
        /// At most once an hour, checked against ConfigMetaData.LastConfigCheck, copies server
        /// settings into ConfigMetaData, refreshes clock and vehicle options and saves the
        /// configuration.
        /// </summary>
        private void LoadServerValid()
        {
            // For example, with a last check at 09:00, a resume at 09:40 does nothing and one at
            // 10:05 refreshes.
            if (ConfigMetaData.LastConfigCheck.AddHours(1) < DateTime.Now)
            {
                ServerInfo = ServerDescriptor.ServerValid();
                if (ServerInfo != null)
                {
                    ConfigMetaData.PhotoFunctions = ServerInfo.PhotoFunctions;
                    ConfigMetaData.BusinessManager = ServerInfo.BusinessManager;
                    ConfigMetaData.SeparateValetAndQC = ServerInfo.SeparateValetAndQC;
                    ConfigMetaData.DifferenceBetweenServerAndDeviceTime = ServerInfo.TimeDifferenceBetweenServerAndDevice;
                    ConfigMetaData.ShowWorkshopCompletionDate = ServerInfo.ShowWorkshopCompletionDate;
                    ConfigMetaData.UseServerReporting = ServerInfo.UseServerReporting;
                    // A workshop id of "0" means all workshops and is not checked against the
                    // locations.
                    if (ConfigMetaData.CurrentWorkshopId!="0") // ie not 'All'
                    { 
                        // int.Parse expects CurrentWorkshopId to hold digits, as
                        // SelectWorkshopCallBack writes it.
                        if (string.IsNullOrEmpty(ServerInfo.Locations.DescriptionFromId(int.Parse(ConfigMetaData.CurrentWorkshopId), "WORKSHOP")))
                        {
                            ConfigMetaData.CurrentWorkshopId = "0"; // ie All
                            // Delete any local joblist as it may contain jobs that are no longer available at the workshop selected
                            KeyServerJobList.DeleteCache(Constants.KeyServerJobListFileName);
                        }
                    }
                    // Locations is replaced only after the check above, which uses the new server
                    // list, not the old one.
                    ConfigMetaData.Locations = ServerInfo.Locations;
                }

                // Clock options, vehicle names and the save run even when ServerValid returned
                // null.
                KeyServerInterface.GetClockOptions();
                ConfigMetaData.VehicleOptionDetailNames = KeyServerInterface.GetIOSVehicle();
                ConfigMetaData.SaveConfiguration();

                if (ConfigMetaData.UseServerReporting)
                {
                    Debug.Output("Getting Server Report Data");
                    Debug.Output("Finished Getting Server Report Data");
                }
            }
        }

        /// <summary>
        /// Sets fixed footer text on whichever MenuView is current.
        /// </summary>
        private void UpdateFooter()
        {
            MainMenu.FooterString = "RenbeFen Lite";
        }


        /// <summary>
        /// Not called from the menu built by GenerateMenu.
        /// </summary>
        private void ReminderUpdateStub()
        {
            Thread thread = new Thread(new ThreadStart(EmployeeListUpdateThread));
            thread.Start();
            Debug.Output("End Of ReminderUpdateStub");
        }

        /// <summary>
        /// Runs on a non-background thread. It clears the employee name view and replaces
        /// FastEmployees with a fresh list.
        /// </summary>
        private void EmployeeListUpdateThread()
        {
            Debug.Output("EmployeeListUpdateThread");

            // Cleared before the reload, so other readers see an empty name view until it is set
            // again.
            ConfigMetaData.EmployeeNameView = "";
            FastEmployees = null;
            FastEmployees = EmployeeListEmployee.GetEmployeeList(true);

            Debug.Output("End: EmployeeListUpdateThread");
        }

    }
}
