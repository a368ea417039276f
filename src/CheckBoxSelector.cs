/*
 * Shows a list of strings from the launching intent as a checklist and returns the checked ones.
 * OnCreate copies the "availableitems" and "selecteditems" lists, and OnAttachedToWindow builds
 * the rows from them. Saving reads each row's check state back from the element tree and returns
 * it as a "result" string list with Ok. Any other menu item finishes with Canceled.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Dialog;

namespace uk.co.RenbeFen
{
	[Activity(Label = "CheckBoxSelector")]			
	public class CheckBoxSelector : DialogActivity
	{
		List<string> AvailableItems;
		List<string> SelectedItems;
		Android.Views.IMenuItem SaveButton;
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate(bundle);
			var title = Intent.GetStringExtra("title");
			if (!string.IsNullOrEmpty(title))
				Title = title;
			// GenerateMenu reads both lists when the window attaches, so they must be filled here
			// first.
			AvailableItems = new List<string>(Intent.GetStringArrayListExtra("availableitems"));
			SelectedItems = new List<string>(Intent.GetStringArrayListExtra("selecteditems"));
		}
		
		public override void OnAttachedToWindow()
		{
			GenerateMenu();
			base.OnAttachedToWindow();
		}

		public override bool OnCreateOptionsMenu (Android.Views.IMenu menu)
		{
			SaveButton = menu.Add("Save");
			SaveButton.SetShowAsAction(Android.Views.ShowAsAction.Always | Android.Views.ShowAsAction.WithText);
			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected (Android.Views.IMenuItem item)
		{
			if (item == SaveButton)
			{
				SaveButtonStub();
			}
			else
			{
				SetResult(Android.App.Result.Canceled);
				Finish();
			}
			
			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Rebuilds the root as one section with a CheckRightElement per available item, ticked
		/// when SelectedItems contains it. For example, available [A, B, C] with selected [B] gives
		/// three rows with only B ticked. Always returns true.
		/// </summary>
		bool GenerateMenu()
		{
			var rt_val = false;
			if (Root == null)
				Root = new RootElement("");
			else
				Root.Clear();
			
			Section section = InterfaceLayer.Section.NewSection();
			foreach (var item in AvailableItems)
				section.Add(new CheckRightElement(item, SelectedItems.Contains(item)));
			
			Root.Add(section);
			ListView.Adapter = new DialogAdapter (this, Root, ListView);
			rt_val = true;
			return rt_val;
		}
		
		void SaveButtonStub()
		{
			List<string> result = new List<string>();
			foreach (Section section in (Root))	//	Enumerate the list of items to get checked
			{
				foreach (var item in section)
				{
					if (item is CheckRightElement)
					{
						CheckRightElement checkItem = (CheckRightElement)item;
						// A checked caption is added only once even if several rows share it, and
						// the result keeps row order.
						if (checkItem != null)
							if (checkItem.Value && !result.Contains(checkItem.Caption))
								result.Add(checkItem.Caption);
				}
					
				}
			}
			
			Intent intent = new Intent();
			intent.PutStringArrayListExtra("result", result);
			SetResult(Android.App.Result.Ok, intent);
			Finish();
		}
		
	}
}
