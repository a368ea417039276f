/*
 * A transparent activity with no title bar that shows one alert dialog built from the "title",
 * "message", "yes" and "no" intent extras. Each extra is applied only when non-empty, so callers
 * choose which buttons appear. The positive button finishes with Ok and the negative one with
 * result code 0, which is Canceled.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;

namespace uk.co.RenbeFen
{
	[Activity(Label = "YesNoAlert", Theme="@style/Theme.Transparent", ConfigurationChanges=Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation=Android.Content.PM.ScreenOrientation.Sensor, AlwaysRetainTaskState=true)]
	
	public class YesNoAlert : Activity
	{
		public bool Value = false;
		public Action CallBack = null;
		public int ButtonIndex = -1;
		public Context Context;
				
		protected override void OnCreate (Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);
			RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
			RequestWindowFeature(WindowFeatures.ActionModeOverlay);
			Android.App.AlertDialog.Builder saveDialog = new Android.App.AlertDialog.Builder(this);
			
			var itemValue = Intent.GetStringExtra("title");
			if (!string.IsNullOrEmpty(itemValue))
			{
				saveDialog.SetTitle(itemValue);
			}
			itemValue = Intent.GetStringExtra("message");
			if (!string.IsNullOrEmpty(itemValue))
			{
				saveDialog.SetMessage(itemValue);	
			}
			itemValue = Intent.GetStringExtra("yes");
			if (!string.IsNullOrEmpty(itemValue))
				saveDialog.SetPositiveButton(itemValue, YesClickedStub);
			
			itemValue = Intent.GetStringExtra("no");
			if (!string.IsNullOrEmpty(itemValue))
				saveDialog.SetNegativeButton(itemValue, NoClickedStub);
			
			AlertDialog alertDialog = saveDialog.Create();
			// When the dialog is cancelled, for example with the back button, the transparent
			// activity finishes too and the caller receives the default Canceled result.
			alertDialog.CancelEvent += (sender, args) => Finish();
			alertDialog.Show();
			
		}
		
		void YesClickedStub(object o, DialogClickEventArgs e)
		{
				SetResult (Result.Ok);
				Finish();
		}
		
		void NoClickedStub(object o, DialogClickEventArgs e)
		{
			SetResult(0);
			Finish();
		}
		
	}
}
