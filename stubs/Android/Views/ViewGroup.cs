// Stand-in for the Android platform (Mono.Android): Android.Views.ViewGroup — children, attach and touch routing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// A view holding children. Children added while the group is attached are attached at
    /// once; a touch goes to the child under the point first (the one that took the Down gets
    /// the rest of the gesture), and to the group itself when no child handles it.
    /// </summary>
    public abstract class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        View touchTarget;

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        internal IList<View> Children
        {
            get { return children.AsReadOnly(); }
        }

        public virtual void AddView(View child)
        {
            if (child.ParentGroup != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.ParentGroup = this;
            children.Add(child);
            if (IsAttached)
                child.DispatchAttachedToWindow();
        }

        public virtual void RemoveView(View child)
        {
            if (!children.Remove(child))
                return;
            child.ParentGroup = null;
            if (touchTarget == child)
                touchTarget = null;
            child.DispatchDetachedFromWindow();
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in children.ToArray())
                RemoveView(child);
        }

        protected abstract override void OnLayout(bool changed, int l, int t, int r, int b);

        internal override void DispatchDraw(Canvas canvas)
        {
            // Each child draws on the same canvas without being moved to its Left and Top, unlike
            // Android, which translates and clips the canvas for each child.
            foreach (var child in children.ToArray())
                child.Draw(canvas);
        }

        internal override void DispatchAttachedToWindow()
        {
            if (IsAttached)
                return;
            base.DispatchAttachedToWindow();
            foreach (var child in children.ToArray())
                if (child.ParentGroup == this)
                    child.DispatchAttachedToWindow();
        }

        internal override void DispatchDetachedFromWindow()
        {
            if (!IsAttached)
                return;
            foreach (var child in children.ToArray())
                child.DispatchDetachedFromWindow();
            base.DispatchDetachedFromWindow();
        }

        internal override View Find(Predicate<View> match)
        {
            if (match(this))
                return this;
            foreach (var child in children.ToArray())
            {
                var found = child.Find(match);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal override void CollectTouchables(List<View> list)
        {
            base.CollectTouchables(list);
            foreach (var child in children)
                child.CollectTouchables(list);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // No interception step runs before the children in this stub, unlike Android, where
            // onInterceptTouchEvent lets the group take the gesture from them.
            if (e.Action == MotionEventActions.Down)
            {
                touchTarget = null;
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    var child = children[i];
                    if (child.Width <= 0 || child.Height <= 0)
                        continue;
                    // The hit test uses only the layout bounds and ignores translation, scale and
                    // rotation. Android's hit test takes these into account.
                    if (e.GetX() < child.Left || e.GetX() >= child.Right || e.GetY() < child.Top || e.GetY() >= child.Bottom)
                        continue;
                    if (DispatchToChild(child, e))
                    {
                        touchTarget = child;
                        return true;
                    }
                }
                return base.DispatchTouchEvent(e);
            }
            if (touchTarget != null)
            {
                var target = touchTarget;
                if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
                    touchTarget = null;
                return DispatchToChild(target, e);
            }
            return base.DispatchTouchEvent(e);
        }

        static bool DispatchToChild(View child, MotionEvent e)
        {
            e.OffsetLocation(-child.Left, -child.Top);
            try
            {
                return child.DispatchTouchEvent(e);
            }
            finally
            {
                e.OffsetLocation(child.Left, child.Top);
            }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }
}
