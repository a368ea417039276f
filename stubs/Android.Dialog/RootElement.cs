// Stand-in for the MonoDroid.Dialog library: the root of a dialog tree, and its radio groups.
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Dialog
{
	public class Group
	{
		public Group(string key)
		{
			Key = key;
		}

		internal string Key { get; }
	}

	public class RadioGroup : Group
	{
		public RadioGroup(int selected) : this(null, selected)
		{
		}

		public RadioGroup(string key, int selected) : base(key)
		{
			Selected = selected;
		}

		public int Selected { get; set; }
	}

	public class RootElement : Element, IEnumerable<Section>
	{
		private readonly List<Section> sections = new List<Section>();
		private readonly Group group;
		private TextView valueView;

		public RootElement(string caption) : base(caption)
		{
		}

		public RootElement(string caption, Group group) : base(caption)
		{
			this.group = group;
		}

		/// <summary>Index, over the radio elements of this root, of the chosen one; -1 when none is.</summary>
		public int RadioSelected
		{
			get { return group is RadioGroup ? ((RadioGroup)group).Selected : -1; }
			set
			{
				if (!(group is RadioGroup))
					return;
				((RadioGroup)group).Selected = value;
				if (valueView != null)
					valueView.Text = SelectedCaption();
			}
		}

		public void Add(Section section)
		{
			if (section == null)
				return;
			section.Parent = this;
			sections.Add(section);
		}

		public void Clear()
		{
			foreach (Section s in sections)
				s.Parent = null;
			sections.Clear();
		}

		public IEnumerator<Section> GetEnumerator()
		{
			return sections.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>As a row inside another section: the caption and the chosen radio item.</summary>
		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			return CreateRow(context, parent, group is RadioGroup ? SelectedCaption() : null, out valueView);
		}

		/// <summary>A tap chooses the next radio item, wrapping round after the last.</summary>
		public override void Selected()
		{
			List<RadioElement> radios = Radios();
			if (group is RadioGroup && radios.Count > 0)
				radios[(RadioSelected + 1 + radios.Count) % radios.Count].Selected();
			else
				base.Selected();
		}

		internal List<RadioElement> Radios()
		{
			var radios = new List<RadioElement>();
			foreach (Section s in sections)
				foreach (Element e in s.Elements)
					if (e is RadioElement && InGroup((RadioElement)e))
						radios.Add((RadioElement)e);
			return radios;
		}

		private bool InGroup(RadioElement radio)
		{
			return radio.GroupKey == null || group == null || group.Key == null || radio.GroupKey == group.Key;
		}

		private string SelectedCaption()
		{
			List<RadioElement> radios = Radios();
			int selected = RadioSelected;
			return selected >= 0 && selected < radios.Count ? radios[selected].Caption : "";
		}
	}
}
