// Stand-in for the MonoDroid.Dialog library: a group of elements with an optional header and footer.
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Dialog
{
	public class Section : Element, IEnumerable<Element>
	{
		public List<Element> Elements = new List<Element>();

		private readonly object header;
		private readonly object footer;

		public Section() : base(null)
		{
		}

		public Section(string caption) : base(caption)
		{
			header = caption;
		}

		public Section(string caption, string footer) : base(caption)
		{
			header = caption;
			this.footer = footer;
		}

		/// <summary>Header and footer given as text, as an element, or as a view.</summary>
		public Section(object header, object footer) : base(header as string)
		{
			this.header = header;
			this.footer = footer;
		}

		public int Count
		{
			get { return Elements.Count; }
		}

		public void Add(Element element)
		{
			if (element == null)
				return;
			element.Parent = this;
			Elements.Add(element);
		}

		public void Remove(Element element)
		{
			if (Elements.Remove(element))
				element.Parent = null;
		}

		public void Clear()
		{
			foreach (Element e in Elements)
				e.Parent = null;
			Elements.Clear();
		}

		public IEnumerator<Element> GetEnumerator()
		{
			return Elements.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal bool HasHeader
		{
			get { return Shows(header); }
		}

		internal bool HasFooter
		{
			get { return Shows(footer); }
		}

		/// <summary>The section shows as its header row.</summary>
		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			return HeaderFooterView(header, context, convertView, parent);
		}

		internal View GetFooterView(Context context, View convertView, ViewGroup parent)
		{
			return HeaderFooterView(footer, context, convertView, parent);
		}

		private static bool Shows(object part)
		{
			return part != null && !(part is string && ((string)part).Length == 0);
		}

		private static View HeaderFooterView(object part, Context context, View convertView, ViewGroup parent)
		{
			if (part is Element)
				return ((Element)part).GetView(context, convertView, parent);
			if (part is View)
				return (View)part;
			if (part == null)
				return null;
			return new TextView(context ?? parent.Context) { Text = part.ToString() };
		}
	}
}
