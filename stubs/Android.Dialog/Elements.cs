// Stand-in for the MonoDroid.Dialog library: the library's own elements (text, entry, switch, radio, date).
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Dialog
{
	public class StringElement : Element
	{
		private string value;
		private TextView valueView;

		public StringElement(string caption) : base(caption)
		{
		}

		public StringElement(string caption, int layoutId) : base(caption, layoutId)
		{
		}

		public StringElement(string caption, EventHandler tapped) : base(caption)
		{
			Tapped = tapped;
		}

		public StringElement(string caption, string value, EventHandler tapped = null) : base(caption)
		{
			this.value = value;
			Tapped = tapped;
		}

		public StringElement(string caption, string value, int layoutId) : base(caption, layoutId)
		{
			this.value = value;
		}

		public string Value
		{
			get { return value; }
			set
			{
				this.value = value;
				if (valueView != null)
					valueView.Text = value ?? "";
			}
		}

		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			return CreateRow(context, parent, value ?? "", out valueView);
		}
	}

	public class StyledMultilineElement : StringElement
	{
		public StyledMultilineElement(string caption) : base(caption)
		{
		}

		public StyledMultilineElement(string caption, string value) : base(caption, value)
		{
		}

		public Android.Graphics.Color TextColor { get; set; }
	}

	public class EntryElement : Element
	{
		protected EditText _entry;
		private string value;

		public EntryElement(string caption, string value) : base(caption)
		{
			this.value = value;
		}

		public EntryElement(string caption, string hint, string value) : base(caption)
		{
			Hint = hint;
			this.value = value;
		}

		/// <summary>The row is inflated from layoutId and its EditText takes the entry.</summary>
		public EntryElement(string caption, string value, int layoutId) : base(caption, layoutId)
		{
			this.value = value;
		}

		/// <summary>Follows the text typed into the entry; setting it rewrites the entry.</summary>
		public string Value
		{
			get { return value; }
			set
			{
				this.value = value;
				if (_entry != null && _entry.Text != (value ?? ""))
					_entry.Text = value ?? "";
			}
		}

		public string Hint { get; set; }

		public bool Caps { get; set; }

		public UIKeyboardType KeyboardType { get; set; }

		public UIReturnKeyType ReturnKeyType { get; set; }

		/// <summary>Runs when the entry loses focus.</summary>
		public EventHandler FinishedEditing { get; set; }

		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			context = context ?? parent.Context;
			View view;
			EditText entry;
			if (LayoutId > 0)
			{
				view = LayoutInflater.From(context).Inflate(LayoutId, parent, false);
				entry = FindEntry(view);
			}
			else
			{
				TextView none;
				LinearLayout row = CreateRow(context, parent, null, out none);
				entry = new EditText(context);
				row.AddView(entry);
				view = row;
			}

			_entry = entry;
			if (entry != null)
			{
				entry.Text = value ?? "";
				entry.Hint = Hint;
				entry.TextChanged += (sender, e) => value = entry.Text;
				entry.FocusChange += (sender, e) =>
				{
					if (!e.HasFocus)
						FinishedEditing?.Invoke(this, EventArgs.Empty);
				};
			}
			return view;
		}

		/// <summary>The first EditText of an inflated row (an EditText is always touchable).</summary>
		private static EditText FindEntry(View view)
		{
			foreach (View v in view.Touchables)
				if (v is EditText)
					return (EditText)v;
			return null;
		}
	}

	public abstract class BoolElement : Element
	{
		private bool value;
		private CheckBox box;

		protected BoolElement(string caption, bool value) : base(caption)
		{
			this.value = value;
		}

		public bool Value
		{
			get { return value; }
			set
			{
				this.value = value;
				if (box != null)
					box.Checked = value;
			}
		}

		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			context = context ?? parent.Context;
			TextView none;
			LinearLayout row = CreateRow(context, parent, null, out none);
			var shown = new CheckBox(context) { Checked = value };
			// Clicking the box itself flips it; the value follows.
			shown.Click += (sender, e) => this.value = shown.Checked;
			box = shown;
			row.AddView(shown);
			return row;
		}

		/// <summary>A tap flips the value.</summary>
		public override void Selected()
		{
			Value = !Value;
		}
	}

	public class BooleanElement : BoolElement
	{
		public BooleanElement(string caption, bool value) : base(caption, value)
		{
		}
	}

	public class RadioElement : Element
	{
		public RadioElement(string caption) : base(caption)
		{
		}

		public RadioElement(string caption, string group) : base(caption)
		{
			GroupKey = group;
		}

		internal string GroupKey { get; }

		private RootElement Root
		{
			get { return Parent == null ? null : Parent.Parent as RootElement; }
		}

		/// <summary>Choosing the item makes it the root's selected radio.</summary>
		public override void Selected()
		{
			RootElement root = Root;
			if (root != null)
				root.RadioSelected = root.Radios().IndexOf(this);
		}
	}

	public class DateTimeElement : StringElement
	{
		private DateTime? dateValue;
		private Context context;

		public DateTimeElement(string caption, DateTime date) : base(caption)
		{
			DateValue = date;
		}

		public DateTime? DateValue
		{
			get { return dateValue; }
			set
			{
				dateValue = value;
				Value = value.HasValue ? value.Value.ToString(Format, CultureInfo.InvariantCulture) : "";
			}
		}

		internal virtual string Format
		{
			get { return "yyyy-MM-dd HH:mm"; }
		}

		/// <summary>The new value when the user enters one: the whole date and time here.</summary>
		internal virtual DateTime Merge(DateTime old, DateTime entered)
		{
			return entered;
		}

		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			this.context = context ?? parent.Context;
			return base.GetView(context, convertView, parent);
		}

		/// <summary>
		/// A tap opens a dialog whose field holds the value in the element's format; Set stores
		/// what was typed there when it parses.
		/// </summary>
		public override void Selected()
		{
			if (context == null)
				return;
			var field = new EditText(context) { Text = Value };
			new AlertDialog.Builder(context)
				.SetTitle(Caption)
				.SetView(field)
				.SetPositiveButton("Set", (sender, e) =>
				{
					DateTime entered;
					if (DateTime.TryParseExact(field.Text, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out entered))
						DateValue = Merge(dateValue ?? DateTime.Today, entered);
				})
				.SetNegativeButton("Cancel", (sender, e) => { })
				.Create()
				.Show();
		}
	}

	public class DateElement : DateTimeElement
	{
		public DateElement(string caption, DateTime date) : base(caption, date)
		{
		}

		internal override string Format
		{
			get { return "yyyy-MM-dd"; }
		}

		internal override DateTime Merge(DateTime old, DateTime entered)
		{
			return entered.Date + old.TimeOfDay;
		}
	}

	public class TimeElement : DateTimeElement
	{
		public TimeElement(string caption, DateTime date) : base(caption, date)
		{
		}

		internal override string Format
		{
			get { return "HH:mm"; }
		}

		internal override DateTime Merge(DateTime old, DateTime entered)
		{
			return old.Date + entered.TimeOfDay;
		}
	}

	public class FloatElement : Element
	{
		public FloatElement(string caption) : base(caption)
		{
		}
	}
}
