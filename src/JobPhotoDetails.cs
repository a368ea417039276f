/*
 * Collects a caption and a category for each photo passed in, then returns the edited list.
 * OnCreate reads the job, the photos and the image server config from the extras. GenerateMenu
 * builds one section per photo and fills Captions and Categories in the same order as Photos.
 * Tapping a category opens a picker whose request code carries the photo's index, and
 * OnActivityResult uses that code to write the choice back. Save copies each caption into Notes,
 * stamps the job number and returns the list. Any other menu item cancels.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Content.PM;

using Android.Dialog;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Gathers the caption and category of each photo in the "photolist" extra for the job in the
	/// "job" extra, and returns the list as "photolist" when Save is pressed.
	/// </summary>
	[Activity(Label = "JobPhotoDetails", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Sensor)]
	public class JobPhotoDetails : DialogActivity
	{
		// The category picker for photo n returns under request code ACTION_CATEGORY + n.
		const int ACTION_CATEGORY = 1;

		private KeyServerJob Job;
		private PhotoList Photos;
		private ImageServerConfig Config;
		/// <summary>
		/// Captions and Categories run parallel to Photos: element i of each list belongs to photo
		/// i.
		/// </summary>
		private List<EntryElement> Captions = new List<EntryElement>();
		private List<TextElement> Categories = new List<TextElement>();
		private IMenuItem SaveButton;

		protected override void OnCreate(Bundle bundle)
		{
			Job = new KeyServerJob(Intent.GetStringExtra("job"), true, false, false);
			Photos = new PhotoList(Intent.GetStringExtra("photolist"), false);
			// If no remote config comes back, a config built from empty values is used, so later
			// category lookups never run against null.
			Config = ImageServerConfig.GetRemoteConfig() ?? new ImageServerConfig("", "", false, "");

			base.OnCreate(bundle);

			Title = "Job " + Job.JobNo + "  Image Details";
			ActionBar.DisplayOptions = ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.HomeAsUp;
		}

		public override void OnAttachedToWindow()
		{
			GenerateMenu();
			base.OnAttachedToWindow();
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			SaveButton = menu.Add("Save");
			SaveButton.SetShowAsAction(ShowAsAction.Always | ShowAsAction.WithText);

			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnMenuItemSelected(int featureId, IMenuItem item)
		{
			if (item == SaveButton)
			{
				// The caption goes in Notes, which the upload sends as the image's caption.
				for (int i = 0; i < Photos.Count; i++)
				{
					// This relies on Captions holding one entry per photo, which GenerateMenu
					// provides once the window has been attached.
					Photos[i].Notes = Captions[i].Value;
					Photos[i].JobNo = Job.JobNo;
				}

				Intent data = new Intent();
				data.PutExtra("photolist", Photos.ToXML(""));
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
			// Example: the picker for the third photo was started with code 3, so index is 2.
			// Codes that map outside the photo list are ignored.
			int index = requestCode - ACTION_CATEGORY;
			if (resultCode == Result.Ok && index >= 0 && index < Photos.Count)
			{
				ImageServerCategory category = Config.GetCategoryFromDescription(data.GetStringExtra("value"), !Job.IsEstimate);
				// A description that matches no category leaves the photo and the screen as they
				// were.
				if (category != null)
				{
					Photos[index].Category = category.ID;
					Photos[index].CategoryName = category.Description;
					// The photo and its on-screen element are updated together, so the screen
					// keeps matching Photos.
					Categories[index].Value = category.Description;
					ReloadData();
				}
			}

			base.OnActivityResult(requestCode, resultCode, data);
		}

		private void GenerateMenu()
		{
			RootElement rootOut = new RootElement("");
			// The lists are cleared before rebuilding, so index i keeps pointing at photo i.
			Captions.Clear();
			Categories.Clear();

			for (int i = 0; i < Photos.Count; i++)
			{
				Photo photo = Photos[i];
				Section section = InterfaceLayer.Section.NewSection("Image " + (i + 1));
				section.Add(new JobImageTableCell(photo, null));

				EntryElement caption = new EntryElement("Caption", photo.Notes);
				Captions.Add(caption);
				section.Add(caption);

				// The loop variable is copied on each pass, so each lambda captures its own
				// photo's index rather than the shared loop variable.
				int index = i;
				ImageServerCategory current = Config.GetCategory(photo.Category, !Job.IsEstimate);
				// If the stored category matches no configured entry, the raw category value is
				// shown instead.
				TextElement category = new TextElement("Category", current != null ? current.Description : photo.Category, (o, e) => CategoryStub(index));
				Categories.Add(category);
				section.Add(category);

				rootOut.Add(section);
			}

			Root = rootOut;
		}

		private void CategoryStub(int index)
		{
			List<string> Values = new List<string>();
			// The estimate or the job category list is offered, depending on the job's type.
			foreach (ImageServerCategory category in (Job.IsEstimate ? Config.EstimateCategories : Config.JobCategories).Items)
				Values.Add(category.Description);

			Intent intent = new Intent(this, typeof(RadioSelector));
			intent.PutExtra("title", "Category");
			intent.PutExtra("selecteditem", Categories[index].Value);
			intent.PutStringArrayListExtra("availableitems", Values);
			StartActivityForResult(intent, ACTION_CATEGORY + index);
		}
	}
}
