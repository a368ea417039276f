using System;
using System.Threading.Tasks;

namespace uk.co.RenbeFen
{
	public class WorkingAlert
	{
		Android.App.ProgressDialog alert;
		
		public Android.Content.Context Context;
			
		public WorkingAlert ()
		{
		}
		
		public async Task<bool> Show(string Message, string Title = null)
		{
			// Indeterminate and not cancellable, so it stays until Hide is called.
			alert = Android.App.ProgressDialog.Show(Context, Title, Message, true, false);
			await Task.Delay(120);
			return true;
				//	Sometimes need to delay to allow main UI thread to update itself. When coming off thread derived from main UI thread (like listeners) 
				//	must delay in order that the rendering updates occur.
		
		}
		
		/// <summary>
		/// Returns false to match the dialog no longer being shown; the delay lets the dismissal
		/// render before the caller continues.
		/// </summary>
		public async Task<bool> Hide()
		{
			if (alert != null)
			{
				alert.Dismiss();
				await Task.Delay(150);
			}
			
			return false;
		}
	}
}
