using System;
using System.IO;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Content.PM;
using Android.Provider;

using Android.Dialog;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// The camera screen. Takes pictures for the job in the "job" extra with the device's camera and
	/// returns them as "photolist" XML, with the "job", when Done is pressed.
	/// </summary>
	[Activity(Label = "ImageTakerV2", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Sensor)]
	public class ImageTakerV2 : DialogActivity
	{
		const int ACTION_CAMERA = 1;

		private KeyServerJob Job;
		private PhotoList Photos = new PhotoList();
		private IMenuItem DoneButton;
		private string CaptureFile;
		private bool CameraStarted = false;

		protected override void OnCreate(Bundle bundle)
		{
			Job = new KeyServerJob(Intent.GetStringExtra("job"), true, false, false);
			// The camera writes each picture here; it is read back and deleted straight away.
			CaptureFile = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ImagesFolder, "camera.jpg" }, true);

			base.OnCreate(bundle);

			Title = "Job " + Job.JobNo + "  Camera";
			ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.HomeAsUp;
		}

		public override void OnAttachedToWindow()
		{
			GenerateMenu();
			base.OnAttachedToWindow();

			// The camera opens as the screen does; the screen then lists what was taken.
			if (!CameraStarted)
			{
				CameraStarted = true;
				TakeImageStub(this, new EventArgs());
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			DoneButton = menu.Add("Done");
			DoneButton.SetShowAsAction(ShowAsAction.Always | ShowAsAction.WithText);
			DoneButton.SetEnabled(Photos.Count > 0);

			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnMenuItemSelected(int featureId, IMenuItem item)
		{
			if (item == DoneButton)
			{
				Intent data = new Intent();
				data.PutExtra("photolist", Photos.ToXML(""));
				data.PutExtra("job", Job.ToXML("", false, false, false));
				SetResult(Result.Ok, data);
			}
			else
			{
				SetResult(Result.Canceled);
			}
			Finish();

			return base.OnMenuItemSelected(featureId, item);
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			if (requestCode == ACTION_CAMERA && resultCode == Result.Ok && File.Exists(CaptureFile))
			{
				byte[] jpegData = File.ReadAllBytes(CaptureFile);
				// The screen is held upright, so the picture is turned by the camera rotation
				// setting alone, which the Photo constructor adds.
				Photo photo = new Photo(jpegData, 0) { JobNo = Job.JobNo };
				if (ConfigMetaData.AlsoSaveImagesToImageLibrary)
					MediaStore.Images.Media.InsertImage(ContentResolver, CaptureFile, photo.PhotoFileName, Job.JobNo);
				File.Delete(CaptureFile);
				Photos.Add(photo);
				GenerateMenu();
				if (DoneButton != null)
					DoneButton.SetEnabled(true);
			}

			base.OnActivityResult(requestCode, resultCode, data);
		}

		private void GenerateMenu()
		{
			RootElement rootOut = new RootElement("");

			Section actions = InterfaceLayer.Section.NewSection("Actions");
			actions.Add(new ActionElement("Take An Image", TakeImageStub));
			rootOut.Add(actions);

			Section images = InterfaceLayer.Section.NewSection("Images Taken");
			foreach (Photo image in Photos)
				images.Add(new JobImageTableCell(image, null));
			rootOut.Add(images);

			Root = rootOut;
		}

		private void TakeImageStub(Object o, EventArgs e)
		{
			Intent cameraIntent = new Intent(MediaStore.ActionImageCapture);
			cameraIntent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(new Java.IO.File(CaptureFile)));
			StartActivityForResult(cameraIntent, ACTION_CAMERA);
		}
	}
}
