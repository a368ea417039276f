// Stand-in for the MonoDroid.Dialog library: the base of every row in a dialog tree.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Dialog
{
	public abstract class Element : Java.Lang.Object
	{
		protected Element(string caption)
		{
			Caption = caption;
		}

		protected Element(string caption, int layoutId)
		{
			Caption = caption;
			LayoutId = layoutId;
		}

		public string Caption { get; set; }

		public int LayoutId { get; set; }

		public object Tag { get; set; }

		/// <summary>Runs when the row is selected; a property so subclasses can invoke it.</summary>
		public EventHandler Tapped { get; set; }

		public UITableViewCellAccessory Accessory { get; set; }

		public Action Click { get; set; }

		/// <summary>The section (or, for a section, the root) that holds this element.</summary>
		internal Element Parent { get; set; }

		/// <summary>The caption on its own, as a text row.</summary>
		public virtual View GetView(Context context, View convertView, ViewGroup parent)
		{
			TextView value;
			return CreateRow(context, parent, null, out value);
		}

		public virtual void Selected()
		{
			Tapped?.Invoke(this, EventArgs.Empty);
		}

		public virtual bool Matches(string text)
		{
			return Caption != null && text != null && Caption.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		/// <summary>
		/// Builds the row the library elements show: the caption, then the value as text. Tapping
		/// the row selects the element; inside a list the list's item click does that instead.
		/// </summary>
		internal LinearLayout CreateRow(Context context, ViewGroup parent, string value, out TextView valueView)
		{
			context = context ?? parent.Context;
			var row = new LinearLayout(context);
			if (!string.IsNullOrEmpty(Caption))
				row.AddView(new TextView(context) { Text = Caption });
			valueView = null;
			if (value != null)
			{
				valueView = new TextView(context) { Text = value };
				row.AddView(valueView);
			}
			if (!(parent is ListView))
				row.Click += (sender, e) => Selected();
			return row;
		}
	}
}
