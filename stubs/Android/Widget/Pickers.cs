// Stand-in for the Android platform (Mono.Android): Android.Widget number picker, search view and toast.
using System;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Picks a whole number between MinValue and MaxValue. Setting Value keeps it in range
    /// (wrapping round when WrapSelectorWheel is on); ValueChanged is raised only for the
    /// user's changes.
    /// </summary>
    public class NumberPicker : LinearLayout
    {
        int minValue, maxValue, value;

        public NumberPicker(Context context) : base(context)
        {
            WrapSelectorWheel = true;
        }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        public bool WrapSelectorWheel { get; set; }

        public int MinValue
        {
            get { return minValue; }
            set
            {
                // A negative value is accepted here, unlike Android, whose setMinValue throws
                // IllegalArgumentException.
                minValue = value;
                if (maxValue < minValue)
                    maxValue = minValue;
                if (this.value < minValue)
                    this.value = minValue;
            }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set
            {
                // A negative value is accepted here too, while Android's setMaxValue throws
                // IllegalArgumentException for it.
                maxValue = value;
                if (minValue > maxValue)
                    minValue = maxValue;
                if (this.value > maxValue)
                    this.value = maxValue;
            }
        }

        public int Value
        {
            get { return value; }
            set { this.value = Adjust(value); }
        }

        int Adjust(int v)
        {
            int range = maxValue - minValue + 1;
            if (WrapSelectorWheel && range > 0)
            {
                if (v > maxValue)
                    return minValue + (v - minValue) % range;
                if (v < minValue)
                    return maxValue - (maxValue - v) % range;
                return v;
            }
            return Math.Max(minValue, Math.Min(maxValue, v));
        }

        /// <summary>The user turns the wheel to a value.</summary>
        internal void Pick(int v)
        {
            int old = value;
            value = Adjust(v);
            if (value != old)
                ValueChanged?.Invoke(this, new ValueChangeEventArgs());
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.DrawText("<" + value + ">", 0, 0, new Paint());
        }

        /// <summary>
        /// Carries no values here, unlike Mono.Android's ValueChangeEventArgs, which gives the
        /// Picker, OldVal and NewVal.
        /// </summary>
        public class ValueChangeEventArgs : EventArgs
        {
            internal ValueChangeEventArgs()
            {
            }
        }
    }

    /// <summary>
    /// A search box. Tapping it while iconified opens it (SearchClick); the user's typing raises
    /// QueryTextChange and the search key QueryTextSubmit.
    /// </summary>
    public class SearchView : LinearLayout
    {
        string query = string.Empty;
        string hint;
        bool iconifiedByDefault = true;
        bool expanded;

        public SearchView(Context context) : base(context)
        {
        }

        public event EventHandler SearchClick;
        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public void SetIconifiedByDefault(bool iconified)
        {
            iconifiedByDefault = iconified;
        }

        public void SetQueryHint(string hint)
        {
            this.hint = hint;
        }

        bool Iconified
        {
            get { return iconifiedByDefault && !expanded; }
        }

        internal override bool IsClickableByDefault
        {
            get { return true; }
        }

        public override bool PerformClick()
        {
            if (Iconified)
            {
                expanded = true;
                SearchClick?.Invoke(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>The user types a query and presses the search key.</summary>
        internal void Search(string text)
        {
            if (Iconified)
                PerformClick();
            query = text ?? string.Empty;
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(query));
            QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(query));
        }

        protected override void OnDraw(Canvas canvas)
        {
            string shown = Iconified ? "(search)" : (query.Length > 0 ? query : "(" + hint + ")");
            canvas.DrawText("[" + shown + "]", 0, 0, new Paint());
        }

        /// <summary>
        /// Has no Handled property here, unlike Mono.Android's, where Handled becomes the
        /// listener's return value.
        /// </summary>
        public class QueryTextChangeEventArgs : EventArgs
        {
            internal QueryTextChangeEventArgs(string newText)
            {
                NewText = newText;
            }

            public string NewText { get; private set; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            internal QueryTextSubmitEventArgs(string query)
            {
                Query = query;
            }

            public string Query { get; private set; }
        }
    }

    public enum ToastLength
    {
        /// <summary>
        /// Only Short is defined here, while Android also has Long.
        /// </summary>
        Short = 0,
    }

    /// <summary>A short message; the device prints it under the screen once it is shown.</summary>
    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            // The context and duration are ignored here, while Android uses the duration for how
            // long the toast stays up.
            return new Toast(text);
        }

        public void Show()
        {
            Device.Require().ShowToast(text);
        }
    }
}
