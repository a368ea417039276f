// Stand-in for the Android platform (Mono.Android): Android.Widget adapters and list views.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Views;

namespace Android.Widget
{
    public interface IListAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        bool IsEnabled(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual bool IsEnabled(int position)
        {
            return true;
        }

        /// <summary>The list asks the adapter for its rows each time it is shown, so there is nothing to reset.</summary>
        public void NotifyDataSetChanged()
        {
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public bool PerformItemClick(View view, int position, long id)
        {
            var handler = ItemClick;
            if (handler == null)
                return false;
            handler(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }
    }

    /// <summary>
    /// A vertical list: its header views, then one row per adapter position, made by the
    /// adapter's GetView each time the list is shown.
    /// </summary>
    public class ListView : AdapterView
    {
        readonly List<View> headers = new List<View>();
        readonly List<View> rows = new List<View>();

        public ListView(Context context) : base(context)
        {
        }

        public IListAdapter Adapter { get; set; }

        public void AddHeaderView(View v)
        {
            headers.Add(v);
            AddView(v);
        }

        internal IList<View> HeaderViews
        {
            get { return headers.AsReadOnly(); }
        }

        /// <summary>Asks the adapter for every row again and makes the rows the list's children.</summary>
        internal IList<View> RefreshRows()
        {
            foreach (var old in rows)
                if (old != null && old.ParentGroup == this)
                    RemoveView(old);
            rows.Clear();
            var adapter = Adapter;
            int count = adapter == null ? 0 : adapter.Count;
            for (int i = 0; i < count; i++)
            {
                var view = adapter.GetView(i, null, this);
                if (view != null)
                {
                    if (view.ParentGroup != null)
                        view.ParentGroup.RemoveView(view);
                    AddView(view);
                }
                rows.Add(view);
            }
            return rows.AsReadOnly();
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int y = 0;
            foreach (var child in Children)
            {
                int h = DeviceDisplay.MeasureHeight(child, r - l);
                child.Layout(0, y, r - l, y + h);
                y += h;
            }
        }
    }

    /// <summary>Only named by the app (in a using static); it filters nothing.</summary>
    public abstract class Filter : Java.Lang.Object
    {
    }
}
