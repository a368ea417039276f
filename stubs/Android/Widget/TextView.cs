// Stand-in for the Android platform (Mono.Android): Android.Widget text views, edit texts, buttons and check boxes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// A view showing text. Setting Text tells the watchers (before, on, after) and raises
    /// TextChanged, as Android's setText does; Draw writes the text on the canvas.
    /// </summary>
    public class TextView : View
    {
        string text = string.Empty;
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        readonly TextPaint paint = new TextPaint();

        public TextView(Context context) : base(context)
        {
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get { return text; }
            set { SetText(value ?? string.Empty); }
        }

        public string Hint { get; set; }
        public InputTypes InputType { get; set; }
        public ITransformationMethod TransformationMethod { get; set; }

        public TextPaint Paint
        {
            get { return paint; }
        }

        public void AddTextChangedListener(ITextWatcher watcher)
        {
            watchers.Add(watcher);
        }

        public void SetRawInputType(InputTypes type)
        {
            InputType = type;
        }

        /// <summary>
        /// Empty here, unlike Android, where setSingleLine keeps the text to one line.
        /// </summary>
        public void SetSingleLine()
        {
        }

        void SetText(string value)
        {
            string old = text;
            var current = watchers.ToArray();
            foreach (var w in current)
                w.BeforeTextChanged(new Editable(old), 0, old.Length, value.Length);
            text = value;
            var editable = new Editable(value);
            foreach (var w in current)
                w.OnTextChanged(editable, 0, old.Length, value.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
            foreach (var w in current)
                w.AfterTextChanged(editable);
        }

        /// <summary>What the screen shows: the text, dots for a password.</summary>
        internal virtual string DisplayText
        {
            get { return IsPassword ? new string('*', text.Length) : text; }
        }

        bool IsPassword
        {
            get
            {
                if (TransformationMethod is PasswordTransformationMethod)
                    return true;
                int variation = (int)InputType & 0xff0;
                return ((int)InputType & 0xf) == (int)InputTypes.ClassText
                    && (variation == (int)InputTypes.TextVariationPassword || variation == (int)InputTypes.TextVariationWebPassword);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            string shown = DisplayText;
            if (!string.IsNullOrEmpty(shown))
                canvas.DrawText(shown, 0, paint.TextSize, paint);
        }
    }

    /// <summary>An editable text field; an empty one shows its hint.</summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        internal override bool IsClickableByDefault
        {
            get { return true; }
        }

        internal override string DisplayText
        {
            get
            {
                string shown = base.DisplayText;
                return "[" + (shown.Length > 0 ? shown : (Hint == null ? "" : "(" + Hint + ")")) + "]";
            }
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        internal override bool IsClickableByDefault
        {
            get { return true; }
        }

        internal override string DisplayText
        {
            get { return "<" + base.DisplayText + ">"; }
        }
    }

    /// <summary>A button that toggles Checked when clicked.</summary>
    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }

        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }

        internal override string DisplayText
        {
            get { return (Checked ? "[x] " : "[ ] ") + Text; }
        }
    }

    /// <summary>The text as Android hands it to text watchers.</summary>
    internal sealed class Editable : Java.Lang.Object, IEditable
    {
        /// <summary>
        /// Holds a fixed copy of the string with no way to change it, while in Android the Editable
        /// given to afterTextChanged of an EditText is the view's own text, and editing it changes
        /// the view.
        /// </summary>
        readonly string value;

        public Editable(string value)
        {
            this.value = value;
        }

        public IEnumerator<char> GetEnumerator()
        {
            return value.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return value;
        }
    }
}
