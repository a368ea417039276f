// Stand-in for the Android platform (Mono.Android): Android.Views options menu.
using System;
using System.Collections.Generic;

namespace Android.Views
{
    [Flags]
    public enum ShowAsAction
    {
        IfRoom = 1,
        Always = 2,
        WithText = 4,
    }

    public interface IMenu
    {
        IMenuItem Add(string title);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
        void SetShowAsAction(ShowAsAction actionEnum);
    }

    /// <summary>The action bar's items, in the order the activity added them.</summary>
    internal sealed class OptionsMenu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem Add(string title)
        {
            var item = new MenuItem(0, title);
            Items.Add(item);
            return item;
        }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        /// <summary>The id of the action bar's home/up button (android.R.id.home).</summary>
        internal const int HomeId = 16908332;

        internal MenuItem(int id, string title)
        {
            ItemId = id;
            Title = title;
            Enabled = true;
        }

        public int ItemId { get; private set; }
        internal string Title { get; private set; }
        internal bool Enabled { get; private set; }

        public IMenuItem SetEnabled(bool enabled)
        {
            Enabled = enabled;
            return this;
        }

        public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum)
        {
            // The flags are ignored in this stub, as is the argument of SetShowAsAction. On
            // Android they decide whether the item shows on the action bar or in the overflow
            // menu.
            return this;
        }

        public void SetShowAsAction(ShowAsAction actionEnum)
        {
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
