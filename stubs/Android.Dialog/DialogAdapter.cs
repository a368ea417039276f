// Stand-in for the MonoDroid.Dialog library: the list adapter that shows a dialog tree row by row.
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Dialog
{
	/// <summary>
	/// One row per section header (when the section has one), then one per element, then one for
	/// the footer (when it has one). The rows are read from the tree on every call, so changes to
	/// the tree show at once.
	/// </summary>
	public class DialogAdapter : BaseAdapter
	{
		private readonly Context context;
		private readonly RootElement root;

		public DialogAdapter(Context context, RootElement root) : this(context, root, null)
		{
		}

		/// <summary>Item clicks of the list are wired by the DialogActivity that shows it.</summary>
		public DialogAdapter(Context context, RootElement root, ListView listView)
		{
			this.context = context;
			this.root = root;
		}

		public override int Count
		{
			get { return Rows().Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return ElementAt(position);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			List<Row> rows = Rows();
			if (position < 0 || position >= rows.Count)
				return null;
			Row row = rows[position];
			if (row.Element != null)
				return row.Element.GetView(context, convertView, parent);
			if (row.Footer)
				return row.Section.GetFooterView(context, convertView, parent);
			return row.Section.GetView(context, convertView, parent);
		}

		/// <summary>Header and footer rows cannot be selected.</summary>
		public override bool IsEnabled(int position)
		{
			return ElementAt(position) != null;
		}

		/// <summary>The element shown at a position, or null for a header or footer row.</summary>
		internal Element ElementAt(int position)
		{
			List<Row> rows = Rows();
			return position >= 0 && position < rows.Count ? rows[position].Element : null;
		}

		private List<Row> Rows()
		{
			var rows = new List<Row>();
			if (root == null)
				return rows;
			foreach (Section section in new List<Section>(root))
			{
				if (section.HasHeader)
					rows.Add(new Row { Section = section });
				foreach (Element element in section.Elements.ToArray())
					rows.Add(new Row { Section = section, Element = element });
				if (section.HasFooter)
					rows.Add(new Row { Section = section, Footer = true });
			}
			return rows;
		}

		private struct Row
		{
			public Section Section;
			public Element Element;
			public bool Footer;
		}
	}
}
