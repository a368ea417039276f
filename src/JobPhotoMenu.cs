/*
 * Three Android screens and a list row handle photos attached to a job. JobPhotoMenu offers a
 * library pick, the camera and a viewer. Picked or taken photos pass through child activities and
 * come back as XML photo lists, which are either kept and returned to the caller or saved and
 * uploaded on a background thread. JobPhotoView shows a job's photos grouped by category in
 * JobImageTableCell rows and opens a single photo on tap. JobSuppAdd collects supplementary
 * request lines and optional photos and sends them on Save. Activities share data only through
 * intent extras holding XML, and JobPhotoMenu and JobPhotoView both pass a FirstUser result up so
 * that both close back to the main menu.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Dialog;
using Android.Graphics;
using System.Threading;
using Android.Provider;
using Android.Content;
using System.Threading.Tasks;
using System;
using Android.Net;
using System.Collections.Generic;
using Android.Database;
using Android.Content.PM;
using Android.Runtime;
using System.Xml.Serialization;
using Android.Text;
using Android.Util;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Menu screen for adding images to a job or viewing its existing ones, reached with "job",
	/// optional "event", "photolist" and "justreturnimages" extras.
	/// </summary>
	[Activity(Label = "JobPhotoMenu", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
	public class JobPhotoMenu: DialogActivity
	{
		/// <summary>
		/// Not a request code: -1 is the numeric value of Android's Result.Ok, and OnActivityResult
		/// compares the result code against it.
		/// </summary>
		const int ACTIVITY_NONE = -1;
		const int ACTIVITY_PHOTOTAKE = 1;
		const int ACTIVITY_PHOTOPICK = 2;
		const int ACTIVITY_PHOTOPICKSTAGE2 = 3;
		const int ACTIVITY_PHOTOVIEW = 4;

		/// <summary>
		/// Parsed from the "job" extra; its XML is forwarded to every child activity and its JobNo
		/// forms the title.
		/// </summary>
		private KeyServerJob Job;
		private Event CurrentEvent;
		/// <summary>
		/// When true, new images are only gathered in photos and handed back to the caller on Back
		/// or Up; when false, each is saved and an upload runs.
		/// </summary>
		private bool justReturnImages = false;
		/// <summary>
		/// Seeded from the caller's "photolist" extra so images gathered earlier stay in the list
		/// that is returned.
		/// </summary>
		private PhotoList photos = null;
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.HomeAsUp;

			string jobString = Intent.GetStringExtra("job");
			if (!string.IsNullOrEmpty(jobString))
				Job = new KeyServerJob(jobString, true, false, false);

			string eventString = Intent.GetStringExtra ("event");
			if (!string.IsNullOrEmpty (eventString))
				CurrentEvent = new Event (eventString);

			justReturnImages = Intent.GetBooleanExtra ("justreturnimages", false);

			string photoString = Intent.GetStringExtra ("photolist");
			if (!string.IsNullOrEmpty (photoString))
				photos = new PhotoList (photoString, false);
			else
				photos = new PhotoList ();
			
			// An empty root is set here and filled by GenerateMenu once the window is attached.
			Root = new RootElement ("");
		}

		public override void OnAttachedToWindow()
		{
			GenerateMenu();
			// The adapter is created after GenerateMenu so the list shows the freshly built
			// section.
			ListView.Adapter = new DialogAdapter(this, Root, ListView);
			Title = "Job " + Job.JobNo + "  Images";
			base.OnAttachedToWindow();
		}

		protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode ,
			global::Android.Content.Intent data)
		{
			// FirstUser comes back from JobPhotoView's Main Menu button; passing it on and
			// finishing unwinds this screen too.
			if (resultCode == Result.FirstUser) {
				SetResult (Result.FirstUser);
				Finish ();
			}
			base.OnActivityResult(requestCode, resultCode, data);
			// Only successful results (Result.Ok, value -1) are processed; a cancelled pick or
			// capture leaves everything unchanged.
			if ((int)resultCode == ACTIVITY_NONE)
			{
				switch (requestCode)
				{
					case ACTIVITY_PHOTOTAKE :
						// The camera activity returns its images as a "photolist" XML extra,
						// handled like a finished stage 2.
						TakeImageCallBack (new PhotoList (data.GetStringExtra ("photolist"), false));
						break;
					case ACTIVITY_PHOTOPICK :
						// Start stage 2 activity to gather all the required information
						Intent photoStage2 = new Intent (this, typeof (JobPhotoDetails));
						PhotoList pls = new PhotoList ();
						// The chosen image arrives as a content Uri in data.Data and is wrapped as
						// a single photo for the details screen.
						Photo p = new Photo (data.Data, this, true);
						pls.Add (p);
						photoStage2.PutExtra ("photolist", pls.ToXML (""));
						photoStage2.PutExtra ("job", Job.ToXML ("", false, false, false));
						StartActivityForResult (photoStage2, ACTIVITY_PHOTOPICKSTAGE2);
						break;
					case ACTIVITY_PHOTOPICKSTAGE2 :
						// Stage 2 returns the photo list with the details the user filled in, so
						// saving happens only after that step.
						AddImageFromLibraryStage2 (new PhotoList (data.GetStringExtra ("photolist"), false));
						break;
				}
			}
		}

		public override void OnBackPressed ()
		{
			// The gathered list goes back to the caller as XML under "photolist" with Result.Ok.
			if (justReturnImages) {
				Intent i = new Intent ();
				i.PutExtra ("photolist", photos.ToXML (""));
				SetResult (Result.Ok, i);
				Finish ();
			}

			base.OnBackPressed ();
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			// Up or any other action bar item returns the gathered list in the same way as Back,
			// then the screen always closes.
			if (justReturnImages) {
				Intent i = new Intent ();
				i.PutExtra ("photolist", photos.ToXML (""));
				SetResult (Result.Ok, i);
				Finish ();
			}
			Finish ();
			return base.OnOptionsItemSelected (item);
		}

		/// <summary>
		/// Rebuilds the single section from device capabilities: library and camera options appear
		/// only when the settings report them available, while viewing is always offered. It always
		/// returns true.
		/// </summary>
		private bool GenerateMenu()
		{
			var output = false;
			if (Root == null)
				Root = new RootElement ("");
			else
				Root.Clear ();

			Section section = InterfaceLayer.Section.NewSection ();

			if (InterfaceLayer.SystemSettings.IsImageLibraryAvailable)
				section.Add (new ActionElement ("Add Image From Library", AddImageFromLibraryStub));

			if (InterfaceLayer.SystemSettings.IsCameraAvailable)
				section.Add (new ActionElement ("Take An Image", TakeImageStub));

			section.Add (new ActionElement ("View Existing Images", ViewExistingImagesStub));

			Root.Add (section);

			output = true;

			return output;
		}

		private void AddImageFromLibraryStub (Object o, EventArgs e)
		{
			// A GET_CONTENT intent for any image type, wrapped in a chooser so the user picks the
			// source app.
			Intent photoPickIntent = new Intent ();
			photoPickIntent.SetType ("image/*");
			photoPickIntent.SetAction (Intent.ActionGetContent);
			StartActivityForResult (Intent.CreateChooser (photoPickIntent, "Select Picture"), ACTIVITY_PHOTOPICK);
		}

		/// <summary>
		/// Handles the details screen's result: photos are appended to the returned list, or each
		/// is saved locally and a new thread calls MainMenuIcon.UploadImages so the UI thread is
		/// not blocked.
		/// </summary>
		private void AddImageFromLibraryStage2(PhotoList input)
		{
			if (input != null) {
				if (justReturnImages) {
					photos.Add (input);
				} else {
					foreach (var p in input) {
						p.Save ();
					}
					var BackgroundThread = new Thread (delegate() {
						MainMenuIcon.UploadImages();
					});
					BackgroundThread.Start ();
				}
			}
		}

		/// <summary>
		/// Single-photo variant of the same keep-or-save-and-upload choice.
		/// </summary>
		private void AddImageFromLibraryCallBack (Photo p)
		{
			if (p != null) {
				if (justReturnImages) {
					photos.Add (p);
				} else {
					p.Save ();

					var BackgroundThread = new Thread (delegate() {
						MainMenuIcon.UploadImages ();
					});
					BackgroundThread.Start ();
				}
			}
		}

		private void TakeImageStub (Object o, EventArgs e)
		{
			// ImageTakerV2 receives the job XML and reports back under ACTIVITY_PHOTOTAKE.
			Intent photoTakeIntent = new Intent (this, typeof (ImageTakerV2));
			photoTakeIntent.PutExtra ("job", Job.ToXML ("", false, false, false));
			StartActivityForResult (photoTakeIntent, ACTIVITY_PHOTOTAKE);
		}

		/// <summary>
		/// Each returned photo is kept or saved, and in save mode the upload thread is started even
		/// when pl is null or empty.
		/// </summary>
		private void TakeImageCallBack (PhotoList pl)
		{
			if (pl != null) {
				foreach (var p in pl) {
					if (justReturnImages) {
						photos.Add (p);
					} else {
						p.Save ();
					}
				}
			}
			if (!justReturnImages) {
				var BackgroundThread = new Thread (MainMenuIcon.UploadImages);
				BackgroundThread.Start ();
			}
		}

		private void ViewExistingImagesStub (Object o, EventArgs e)
		{
			// Opens the viewer, which shows the event's photos when "event" is passed and
			// otherwise fetches the job's images.
			Intent photoViewIntent = new Intent (this, typeof (JobPhotoView));
			photoViewIntent.PutExtra ("job", Job.ToXML ("", false, false, false));
			if (CurrentEvent != null)
				photoViewIntent.PutExtra ("event", CurrentEvent.ToXML("", false, false, false));
			// In return mode the in-memory list is passed as "photos" so the viewer shows unsaved
			// images rather than fetching from the server.
			if (justReturnImages)
				photoViewIntent.PutExtra ("photos", photos.ToXML (""));
			StartActivityForResult (photoViewIntent, ACTIVITY_PHOTOVIEW);
		}
	}

	/// <summary>
	/// Read-only viewer listing a job's photos in category sections; tapping a row opens
	/// ViewIndividualPhoto.
	/// </summary>
	[Activity(Label = "JobPhotoView", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
	public class JobPhotoView: Activity
	{
		const int ACTIVITY_IMAGEVIEWED = 1;

		private KeyServerJob Job;
		private Event CurrentEvent;

		private PhotoList Photos;
		/// <summary>
		/// Kept so OnMenuItemSelected can tell the Main Menu item apart from the Up button.
		/// </summary>
		private IMenuItem MainMenuButton;

		private RootElement Root;
		private ScrollView sv;

		/// <summary>
		/// Extras are parsed before base.OnCreate. Photos comes from the "photos" extra first, then
		/// from the event's photos, and stays null when neither is given, which makes GenerateMenu
		/// fetch from the server.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			string jobString = Intent.GetStringExtra ("job");
			if (!string.IsNullOrEmpty (jobString))
				Job = new KeyServerJob (jobString, true, false, false);

			string eventString = Intent.GetStringExtra ("event");
			if (!string.IsNullOrEmpty (eventString))
				CurrentEvent = new Event (eventString);
			
			string photosString = Intent.GetStringExtra ("photos");
			if (!string.IsNullOrEmpty (photosString))
				Photos = new PhotoList (photosString, false);
			else {
				// With no event, Photos deliberately stays null so that the images are downloaded
				// later.
				if (CurrentEvent == null) {
					
				} else {
					// An event with no photos yields an empty list, which OnAttachedToWindow
					// reports as "No Images Found".
					Photos = new PhotoList ();
					if (CurrentEvent.Photos != null) {
						Photos.Add (CurrentEvent.Photos);
					}
				}
			}
			
			base.OnCreate (bundle);

			ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.HomeAsUp;
		}

		public override async void OnAttachedToWindow()
		{
			// A null Photos list is not treated as empty here, because GenerateMenu still has to
			// download it.
			if (Photos != null && Photos.Count == 0) {
				Intent intent = new Intent (this, typeof(YesNoAlert));
				intent.PutExtra ("yes", "OK");
				intent.PutExtra ("message", "No Images Found");
				StartActivity (intent);
				Finish ();
			} else {
				// async void: the title and the base call run only after the menu, and a possible
				// download, have finished.
				await GenerateMenu ();
				Title = "Images: Job " + Job.JobNo;
				base.OnAttachedToWindow ();
			}
		}

		protected override void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			if (resultCode == Result.FirstUser) {
				SetResult (Result.FirstUser);
				Finish ();
			}

			// A successful return from the photo viewer records a view through the same rule used
			// on tap.
			if (resultCode == Result.Ok) {	
				if (requestCode == ACTIVITY_IMAGEVIEWED)
					ImageViewedCallBack ();
			}
			base.OnActivityResult (requestCode, resultCode, data);
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			MainMenuButton = menu.Add ("Main Menu");
			MainMenuButton.SetShowAsActionFlags (ShowAsAction.Always | ShowAsAction.WithText);

			return base.OnCreateOptionsMenu(menu);
		}

		/// <summary>
		/// Any item closes the screen; only Main Menu sets FirstUser, so Up returns with the
		/// default result.
		/// </summary>
		public override bool OnMenuItemSelected (int featureId, IMenuItem item)
		{
			if (item == MainMenuButton)
				SetResult (Result.FirstUser);
			Finish ();
			return base.OnMenuItemSelected (featureId, item);
		}

		/// <summary>
		/// Set in CallBack just before the viewer starts, so ImageViewedCallBack knows which photo
		/// the result belongs to.
		/// </summary>
		Photo currentPhoto = null;
		/// <summary>
		/// A view is logged under ConfigMetaData.UserNameView only for photos flagged RecordView,
		/// and only when nobody is logged in or the user lacks WorkshopControl permission.
		/// </summary>
		private void ImageViewedCallBack ()
		{
			if (currentPhoto.RecordView) {
				if (!ConfigMetaData.LoggedIn || !ConfigMetaData.Security.Contains (Constants.Permissions.WorkshopControl))
					currentPhoto.ImageViewed (ConfigMetaData.UserNameView);
			}
		}

		/// <summary>
		/// Fetches the images when needed, then sorts them by SortOrder and groups consecutive runs
		/// with the same CategoryName into sections. For example, sorted categories A, A, B, A give
		/// three sections: A, B, A. It returns false after finishing on an empty list, and also
		/// returns false after a failed fetch.
		/// </summary>
		private async Task<bool> GenerateMenu ()
		{
			var output = false;

			if (Photos == null) {
				// Get the data
				WorkingAlert wait = new WorkingAlert ();
				wait.Context = this;
				await wait.Show ("Receiving Images, Please Wait");
				// A null result counts as a failed fetch and leads to the network error branch
				// below.
				Photos = await Job.GetImagesAsync (false);
				await wait.Hide ();
			}

			if (Photos != null) {
				if (Photos.Count == 0) {
					Intent intent = new Intent (this, typeof(YesNoAlert));
					intent.PutExtra ("yes", "OK");
					intent.PutExtra ("message", "No Images Found");
					StartActivity (intent);
					Finish ();
					return false;
				}
				RootElement Root = new RootElement ("Images: Job " + Job.JobNo);
				// Sentinel caption: the first section is made under this name, so it is never
				// added, and the first image always opens a real section.
				string lastSection = "kwyjibo";


				// Sorting happens in place on the shared list before grouping, so categories are
				// grouped only where their SortOrder values are adjacent.
				Photos.Sort (delegate(Photo p1, Photo p2) {
					return p1.SortOrder.CompareTo (p2.SortOrder);
				});
				Section section = InterfaceLayer.Section.NewSection (lastSection);
				foreach (Photo image in Photos) {
					// Describe the image and add it to the list
					if (image.CategoryName != lastSection) {
						if (section.Caption != "kwyjibo") {
							Root.Add (section);
						}
						section = InterfaceLayer.Section.NewSection (image.CategoryName);
						lastSection = image.CategoryName;
					}
					// Each row gets CallBack so a tap opens the viewer for that row's photo.
					JobImageTableCell newElement = new JobImageTableCell (image, CallBack);
					section.Add (newElement);
				}

				// At the end attach the last section
				if (section.Caption != "kwyjibo") {
					Root.Add (section);
					// The local Root shadows the field; this assignment publishes it to
					// ProcessMenuToScrollView.
					this.Root = Root;
					ProcessMenuToScrollView ();
				}

				output = true;
			} else {
				// Reached only when the download returned null: the network error text is shown
				// and the screen closes.
				Intent intent = new Intent (this, typeof(YesNoAlert));
				intent.PutExtra ("yes", "OK");
				intent.PutExtra ("message", InterfaceLayer.SystemSettings.NetworkError);
				StartActivity (intent);
				Finish ();
			}

			return output;
		}

		private void CallBack(Photo p)
		{
			currentPhoto = p;
			Intent intent = new Intent (this, typeof(ViewIndividualPhoto));
			intent.PutExtra ("photo", p.ToXML ("", false));
			// The view is recorded at tap time as well as on the viewer's OK result, under the
			// same RecordView rule.
			ImageViewedCallBack ();
			StartActivityForResult (intent, ACTIVITY_IMAGEVIEWED);
		}

		/// <summary>
		/// Builds every row eagerly from the adapter into a vertical LinearLayout inside a white
		/// ScrollView instead of using a ListView. Passing a null convertView gives each row a
		/// fresh view.
		/// </summary>
		private void ProcessMenuToScrollView()
		{
			DialogAdapter da = new DialogAdapter(this, Root, null);
			sv = new ScrollView(this);
			sv.SetBackgroundColor(global::Android.Graphics.Color.White);
			sv.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
			LinearLayout ll = new LinearLayout(this);
			ll.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
			ll.Orientation = Orientation.Vertical;
			int elementCount = da.Count;
			for(int a = 0; a < elementCount; a++)
			{
				View v = da.GetView(a, null, ll);
				if(v != null)
				{
					ll.AddView(v);
				}
			}
			sv.AddView(ll);
			SetContentView(sv);
		}
	}

	/// <summary>
	/// Dialog element that shows one photo as a row with a thumbnail, caption and notes, and
	/// reports taps through CallBack.
	/// </summary>
	public class JobImageTableCell: Element
	{
		public Photo Image
		{
			get;
			set;
		}
		public Action<Photo> CallBack
		{
			get;
			set;
		}
		public JobImageTableCell(Photo image, Action<Photo> callBack) : base("")
		{
			Image = image;
			CallBack = callBack;
		}

		/// <summary>
		/// Reuses convertView only when it is already a JobImageTableView, retargeting it to this
		/// element's photo and callback; otherwise it creates a new view.
		/// </summary>
		public override global::Android.Views.View GetView(global::Android.Content.Context context, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
		{
			JobImageTableView cell = null;
			if (convertView != null)
				if (convertView is JobImageTableView)
					cell = (JobImageTableView)convertView;
			
			if (cell == null) {
				cell = new JobImageTableView (context, Image, CallBack);
			} else {
				cell.Image = Image;
				cell.CallBack = CallBack;
			}

			return cell;
		}

		/// <summary>
		/// Custom-drawn row view: it paints a thumbnail square on the left, two lines of text and a
		/// bottom divider, and highlights while pressed.
		/// </summary>
		class JobImageTableView: View
		{
			Photo _Image;
			public Paint textPainter1;
			public Paint linePainter;
			private Android.Graphics.Bitmap sourceImage;
			public Photo Image
			{
				get
				{
					return _Image;
				}
				// The thumbnail is taken only when the photo and its Image.Value exist; otherwise
				// sourceImage keeps whatever bitmap it held before.
				set
				{
					_Image = value;
					if (_Image != null) { 
						if (_Image.Image != null) {
							if (_Image.Image.Value != null)
								sourceImage = _Image.Image.Thumbnail;
						}
					}
				}
			}
			public Action<Photo> CallBack
			{
				get;
				set;
			}

			/// <summary>
			/// Tracks the colour last applied so TouchedStub can skip redundant SetBackgroundColor
			/// calls.
			/// </summary>
			private Android.Graphics.Color lastColorState = Android.Graphics.Color.White;

			public JobImageTableView(Android.Content.Context c, Photo image, Action<Photo> callBack) : base (c)
			{
				Image = image;
				CallBack = callBack;
				Initialize();
			}

			/// <summary>
			/// The finalizer recycles the bitmap and ignores any exception, because finalization
			/// must not throw.
			/// </summary>
			~JobImageTableView()
			{
				try
				{
					if (sourceImage != null)
						if (!sourceImage.IsRecycled)
							sourceImage.Recycle();
				}
				catch(Exception)
				{
				}
			}

			/// <summary>
			/// Down highlights the row cyan, Cancel restores white, and Up invokes the callback
			/// with the photo and then restores white. Other actions such as Move keep the current
			/// colour.
			/// </summary>
			private void TouchedStub(Object o, TouchEventArgs e)
			{
				Android.Graphics.Color newState = lastColorState;
				switch(e.Event.Action)
				{
					case Android.Views.MotionEventActions.Down:
						newState = Android.Graphics.Color.Cyan;
						break;
					case Android.Views.MotionEventActions.Cancel:
						newState = Android.Graphics.Color.White;
						break;
					case Android.Views.MotionEventActions.Up:
						if(CallBack != null)
							CallBack(Image);
						newState = Android.Graphics.Color.White;
						break;
				}
				if(newState != lastColorState)
					SetBackgroundColor(newState);
			}
			/// <summary>
			/// Overridden so every colour change, including the one in Initialize, updates
			/// lastColorState.
			/// </summary>
			public override void SetBackgroundColor (Android.Graphics.Color color)
			{
				lastColorState = color;
				base.SetBackgroundColor (color);
			}

			private void Initialize()
			{
				Touch += TouchedStub;
				textPainter1 = new Paint();
				textPainter1.AntiAlias = true;
				textPainter1.Color = Android.Graphics.Color.Black;
				textPainter1.SubpixelText = true;
				SetBackgroundColor(Android.Graphics.Color.White);
				// Minimum row height is twice Constants.JobCellHeightInches converted to pixels;
				// all drawing sizes below scale from Height.
				SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.JobCellHeightInches * 2));
				linePainter = new Android.Graphics.Paint();
				linePainter.Color = Android.Graphics.Color.Gray;
				linePainter.AntiAlias = true;
			}
			public override void Draw (Android.Graphics.Canvas canvas)
			{
				base.Draw (canvas);
				// The divider runs along the bottom pixel row, at Height - 1.
				canvas.DrawLine (Left, Height - 1, Right, Height - 1, linePainter);
				// Example: with Height 200, the padding is 4 and the thumbnail fills
				// (4,4)-(196,196), a square as tall as the row minus the padding.
				var wPad = Height * 0.02f;
				if (sourceImage != null) {
					// A bitmap recycled elsewhere cannot be drawn, so the photo's cached thumbnail
					// is cleared and the property is read again before drawing.
					if (sourceImage.IsRecycled) {
						Image.Image.Thumbnail = null;
						sourceImage = Image.Image.Thumbnail;
					}
					RectF destRect = new RectF (wPad, wPad, Height - wPad, Height - wPad);
					canvas.DrawBitmap(sourceImage, null, destRect, textPainter1);
				}

				// With Height 200, the text is 40 px: the caption is drawn at x 210, y 50 and the
				// notes at y 130, to the right of the thumbnail.
				textPainter1.TextSize = Height * 0.2f;
				canvas.DrawText (Image.Caption, Height * 1.05f, Height / 4f, textPainter1);
				canvas.DrawText (Image.Notes, Height * 1.05f, Height * 0.65f, textPainter1);

			}
		}
	}

	/// <summary>
	/// Form for a supplementary request on a job: one or more text lines of a given type
	/// ("supptype" F, G or H), optional photos, and a Save button that sends them.
	/// </summary>
	[Activity(Label = "JobSuppAdd", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, WindowSoftInputMode=Android.Views.SoftInput.AdjustResize)]
	public class JobSuppAdd: DialogActivity
	{
		/// <summary>
		/// The request codes match the values used in JobPhotoMenu but belong to this activity
		/// only.
		/// </summary>
		const int ACTION_PHOTOTAKE = 1;
		const int ACTION_PHOTOPICK = 2;
		const int ACTION_PHOTOPICKSTAGE2 = 3;

		private KeyServerJob Job;
		private EmployeeListEmployee Employee;
		/// <summary>
		/// Single-letter type code from the caller; "G" also limits the form to one undeletable
		/// line.
		/// </summary>
		private string SuppType;
		private string SuppTypeDescription;

		private Section EntrySection;
		private Section ActionsSection;
		private Section PhotoSection;

		private PhotoList Photos = new PhotoList();
		/// <summary>
		/// Guards AddSuppStub so the first line added in OnCreate does not rebuild the menu before
		/// the window exists.
		/// </summary>
		private bool AttachedToWindow = false;

		private IMenuItem SaveButton;
		protected override void OnCreate (Bundle bundle)
		{
			string jobString = Intent.GetStringExtra ("job");
			if (!string.IsNullOrEmpty (jobString)) 
				Job = new KeyServerJob (jobString, true, false, false);

			string empString = Intent.GetStringExtra ("employee");
			if (!string.IsNullOrEmpty (empString))
				Employee = new EmployeeListEmployee (empString);

			string suppTypeString = Intent.GetStringExtra ("supptype");
			if (!string.IsNullOrEmpty (suppTypeString)) {
				SuppType = suppTypeString;
				switch (SuppType) {
					case "F":
						SuppTypeDescription = "Parts";
						break;
					case "G":
						SuppTypeDescription = "Labour";
						break;
					case "H":
						SuppTypeDescription = "Other";
						break;
					default:
						SuppTypeDescription = "Unknown";
						break;
				}
			}

			string titleString = Intent.GetStringExtra ("title");
			if (!string.IsNullOrEmpty (titleString)) 
				Title = titleString;
			else 
				Title = "Supplementary";
			
			// SuppTypeDescription is null when no "supptype" extra was given, so the caption then
			// starts with just " Supplementary Request".
			EntrySection = InterfaceLayer.Section.NewSection (SuppTypeDescription + " Supplementary Request");

			// One empty entry line is created up front so the form never opens blank.
			AddSuppStub (this, new EventArgs ());
			
			base.OnCreate (bundle);

			ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.HomeAsUp;
		}

		public override void OnAttachedToWindow()
		{
			GenerateMenu();
			// Reassigning Title pushes the value chosen in OnCreate to the action bar now that the
			// window exists.
			Title = Title;
			AttachedToWindow = true;
			base.OnAttachedToWindow();
		}

		protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode ,
			global::Android.Content.Intent data)
		{
			if (resultCode == Result.Ok)
			{
				switch (requestCode)
				{
					case ACTION_PHOTOTAKE : 
						PhotoTakeCallBack(data);
						break;
					case ACTION_PHOTOPICK : 
						PhotoPickCallBack(data);
						break;
					case ACTION_PHOTOPICKSTAGE2 :
						PhotoPickCallBackStage2(data);
						break;
				}
			}

			base.OnActivityResult(requestCode, resultCode, data);
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			SaveButton = menu.Add ("Save");
			SaveButton.SetShowAsAction (ShowAsAction.Always | ShowAsAction.WithText);
			// Save starts enabled only if a line already has text; TextEnteredCallBack updates it
			// as the user types.
			SaveButton.SetEnabled (HasData ());

			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnMenuItemSelected (int featureId, IMenuItem item)
		{
			if (item == SaveButton) {
				List<string> supps = new List<string> ();
				// Every line's value is collected, including empty ones, so Count reflects the
				// number of lines rather than the filled ones.
				supps = GetSuppData ();

				if (supps.Count > 0) {
					if (Employee == null) {
						// Without an "employee" extra, the request is made for the logged-in
						// employee ID.
						Employee = new EmployeeListEmployee ();
						Employee.ID = ConfigMetaData.EmployeeID;
					}
					// A non-null return counts as success; photos are saved and uploaded only
					// after the request itself has gone through.
					string success = JobSupp.JobSuppRequest (Job, Employee, supps, SuppType);
					if (success != null) {
						SetResult (Result.Ok);

						foreach (Photo p in Photos) {
							p.Save ();
						}
						var BackgroundThread = new Thread (MainMenuIcon.UploadImages);
						BackgroundThread.Start ();
						
						Finish ();
					} else {
						Intent intent = new Intent (this, typeof(YesNoAlert));
						intent.PutExtra ("yes", "OK");
						intent.PutExtra ("message", InterfaceLayer.SystemSettings.NetworkError);
						StartActivity (intent);
					}
				}
			} else {
				// Any item other than Save, such as Up, cancels and closes.
				SetResult (Result.Canceled);
				Finish ();
			}

			return base.OnMenuItemSelected (featureId, item);
		}

		/// <summary>
		/// Rebuilds the whole root from the kept entry section plus freshly generated action and
		/// image sections, so typed lines survive each rebuild.
		/// </summary>
		private bool GenerateMenu()
		{
			RootElement rootOut = new RootElement ("");
			rootOut.Add (EntrySection);
			Section SubActions = GenerateActions ();
			if (SubActions != null)
				rootOut.Add (SubActions);
			SubActions = GenerateImages ();
			if (SubActions != null)
				rootOut.Add (SubActions);
			
			Root = rootOut;

			return true;
		}

		private Section GenerateActions ()
		{
			ActionsSection = InterfaceLayer.Section.NewSection ("Actions");

			ActionElement actionButton = null;
			// For Labour ("Labour") the Add Line action appears only while there are no lines,
			// which keeps that type to a single line.
			if (SuppTypeDescription != "Labour" || EntrySection.Elements.Count == 0) {
				actionButton = new ActionElement ("Add Line", AddSuppStub);
				ActionsSection.Add (actionButton);
			}

			// Image actions need photo functions enabled, and each also needs the device
			// capability unless Constants.IgnoreCameraStatus overrides it.
			if (ConfigMetaData.PhotoFunctions) {
				if (InterfaceLayer.SystemSettings.IsImageLibraryAvailable || Constants.IgnoreCameraStatus) {
					actionButton = new ActionElement ("Add Image From Library", PhotoPickStub);
					ActionsSection.Add (actionButton);
				}

				if (InterfaceLayer.SystemSettings.IsCameraAvailable || Constants.IgnoreCameraStatus) {
					actionButton = new ActionElement ("Take An Image", PhotoTakeStub);
					ActionsSection.Add (actionButton);
				}
			}

			return ActionsSection;
		}

		private Section GenerateImages()
		{
			PhotoSection = InterfaceLayer.Section.NewSection ("Images Added");
			
			foreach (Photo image in Photos) {
				// A null callback makes these rows display-only, since tapping them does nothing.
				JobImageTableCell newElement = new JobImageTableCell (image, null);
				PhotoSection.Add (newElement);
			}
			
			return PhotoSection;
		}

		private List<string> GetSuppData()
		{
			List<string> output = new List<string> ();

			foreach (Element subElement in EntrySection.Elements) {
				if (subElement is ButtonEntryElement) {
					ButtonEntryElement subElement2 = (ButtonEntryElement)subElement;
					if (subElement2 != null)
						output.Add (subElement2.Value);
				}
			}

			return output;
		}

		/// <summary>
		/// Returns true when at least one entry line has non-empty text; this sets the initial
		/// enabled state of Save.
		/// </summary>
		private bool HasData()
		{
			bool output = false;

			foreach (Element subElement in EntrySection) {
				if (subElement is EntryElement) {
					var entriesElement = (EntryElement)subElement;
					if (entriesElement != null)
						if (!string.IsNullOrEmpty (entriesElement.Value))
							output = true;
				}
			}

			return output;
		}

		private void PhotoPickStub(Object o, EventArgs e)
		{
			Intent photoPickIntent = new Intent();
			photoPickIntent.SetType("image/*");
			photoPickIntent.SetAction(Intent.ActionGetContent);
			StartActivityForResult(Intent.CreateChooser (photoPickIntent, "Select photo"), ACTION_PHOTOPICK);
		}

		/// <summary>
		/// The chosen Uri becomes a one-photo list sent to JobPhotoDetails. Its result is requested
		/// under ACTION_PHOTOTAKE, so it returns through PhotoTakeCallBack, which reads the
		/// "photolist" extra.
		/// </summary>
		private void PhotoPickCallBack(Intent data)
		{
			Android.Net.Uri u = data.Data;
			PhotoList p = new PhotoList ();
			Photo f = new Photo(u,this, true);
			p.Add(f);
			// Start stage 2 activity to gather all the required information
			Intent intent = new Intent(this, typeof(JobPhotoDetails));
			intent.PutExtra("photolist", p.ToXML(""));
			intent.PutExtra("job", Job.ToXML("", false, false, false));
			StartActivityForResult(intent, ACTION_PHOTOTAKE);
		}

		private void PhotoPickCallBackStage2(Intent data)
		{
			if (data != null)
			{
				if (data.Data != null)
				{
					Photo b = new Photo(data.Data, this, true);
					if (b != null)
					{
						Photos.Add(b);
						GenerateMenu();
					}
				}
			}
		}

		private void PhotoTakeStub(Object o, EventArgs e)
		{
			Intent photoTakeIntent = new Intent(this, typeof(ImageTakerV2));
			photoTakeIntent.PutExtra("job", Job.ToXML("", false, false, false));
			StartActivityForResult(photoTakeIntent, ACTION_PHOTOTAKE);
		}

		/// <summary>
		/// Appends the returned photos to the pending list and rebuilds so they appear under
		/// "Images Added"; they are saved only on a successful Save.
		/// </summary>
		private void PhotoTakeCallBack(Intent data)
		{
			string photoXML = data.GetStringExtra("photolist");
			if (!string.IsNullOrEmpty(photoXML))
			{
				PhotoList pl = new PhotoList(photoXML,false);
				Photos.Add(pl);
				GenerateMenu();
			}
		}

		/// <summary>
		/// Labour lines get no delete callback, so their delete icon is hidden. Other types can
		/// remove any line.
		/// </summary>
		private void AddSuppStub(Object o, EventArgs e)
		{
			ButtonEntryElement newEntry;
			if (SuppType == "G")
				newEntry = new ButtonEntryElement (null, "(one request per line)", "", TextEnteredCallBack, null);
			else
				newEntry = new ButtonEntryElement (null, "(one request per line)", "", TextEnteredCallBack, DeleteButtonCallBack);
			newEntry.Hint = "(one request per line)";
			// The tag carries the type description on each line.
			newEntry.Tag = SuppTypeDescription;

			EntrySection.Add (newEntry);

			if (AttachedToWindow)
				GenerateMenu ();
		}

		/// <summary>
		/// Save is enabled when any line has text; every element of EntrySection is treated as an
		/// EntryElement here.
		/// </summary>
		private void TextEnteredCallBack(object o, TextChangedEventArgs e)
		{
			bool isSaveable = false;

			foreach (EntryElement subElement in EntrySection) {
				if (!string.IsNullOrEmpty (subElement.Value))
					isSaveable = true;
			}

			SaveButton.SetEnabled (isSaveable);
		}

		/// <summary>
		/// Removing a line rebuilds the menu, which can bring back Add Line for Labour.
		/// </summary>
		private void DeleteButtonCallBack(ButtonEntryElement b)
		{
			EntrySection.Remove (b);
			GenerateMenu ();
		}

		/// <summary>
		/// Entry row laid out with a strike-through layout and an image button that deletes the row
		/// through DeleteCallBack.
		/// </summary>
		class ButtonEntryElement: EntryElement
		{
			public EventHandler<TextChangedEventArgs> TextChangedEventHandler;
			public Action<ButtonEntryElement> DeleteCallBack;
			private ImageView viewButton;

			/// <summary>
			/// The text handler is stored rather than attached here, because the edit control
			/// exists only after GetView.
			/// </summary>
			public ButtonEntryElement (string title, string placeholder, string value, EventHandler<TextChangedEventArgs> callBack, Action<ButtonEntryElement> deleteCallBack) : base (title, value, Resource.Layout.EntryStrikeThroughElement)
			{
				if (callBack != null)
					TextChangedEventHandler += callBack;
				if (deleteCallBack != null)
					DeleteCallBack = deleteCallBack;
			}

			~ButtonEntryElement()
			{
				if (viewButton != null)
					viewButton.Touch -= ButtonTouchedStub;
				Dispose ();
			}

			public override global::Android.Views.View GetView (global::Android.Content.Context context, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
			{
				var view = base.GetView (context, convertView, parent);

				viewButton = view.FindViewById<ImageView> (Resource.Id.viewImageButton);
				if(viewButton != null)
				{
					// With no delete callback the button stays in the layout but becomes fully
					// transparent; touches still reach ButtonTouchedStub, which then does nothing.
					if (DeleteCallBack == null)
						viewButton.Alpha = 0f;
					viewButton.Touch += ButtonTouchedStub;
				}

				if(_entry != null)
				{
					_entry.TextChanged += TextChangedStub;
					_entry.Hint = this.Hint;
				}

				return view;
			}

			/// <summary>
			/// Value is copied from the edit text on every change so GetSuppData and the Save
			/// checks read current text. The outer handler is attached to the edit control from
			/// here onward.
			/// </summary>
			private void TextChangedStub (object o, TextChangedEventArgs e)
			{
				Value = e.Text.ToString();
				if (TextChangedEventHandler != null && _entry != null)
					_entry.TextChanged += TextChangedEventHandler;
			}

			private void ButtonTouchedStub (object o, EventArgs e)
			{
				if (DeleteCallBack != null)
					DeleteCallBack (this);
			}
		}
	}
}
