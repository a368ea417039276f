// Stand-in for the MonoDroid.Dialog library: a list screen that shows a dialog tree.
using Android.App;
using Android.Widget;

namespace Android.Dialog
{
	public class DialogActivity : ListActivity
	{
		private RootElement root;
		private bool itemClickWired;

		/// <summary>Setting it shows the tree in the screen's list.</summary>
		public RootElement Root
		{
			get { return root; }
			set
			{
				root = value;
				if (!itemClickWired)
				{
					ListView.ItemClick += ItemClicked;
					itemClickWired = true;
				}
				ListAdapter = value == null ? null : new DialogAdapter(this, value, ListView);
			}
		}

		/// <summary>Shows the tree again after it changed; may be called from any thread.</summary>
		public void ReloadData()
		{
			RunOnUiThread(() =>
			{
				var adapter = ListView.Adapter as BaseAdapter;
				if (adapter != null)
					adapter.NotifyDataSetChanged();
			});
		}

		/// <summary>A list row that did not handle the tap itself selects its element.</summary>
		private void ItemClicked(object sender, AdapterView.ItemClickEventArgs e)
		{
			var adapter = ListView.Adapter as DialogAdapter;
			Element element = adapter == null ? null : adapter.ElementAt((int)e.Id);
			if (element != null)
				element.Selected();
		}
	}
}
