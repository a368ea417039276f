// Stand-in for the Android platform (Mono.Android): Android.Views.View — bounds, tree, attach, drawing and input dispatch.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
    public enum FocusSearchDirection
    {
        Down = 130,
    }

    /// <summary>
    /// A rectangle on screen. Layout sets its bounds (relative to its parent) and calls
    /// OnLayout; Draw draws it and its children on a canvas; touches arrive through
    /// DispatchTouchEvent, reaching an IOnTouchListener, the Touch handlers, then OnTouchEvent,
    /// which clicks a clickable view on Up.
    /// </summary>
    public class View : Java.Lang.Object
    {
        readonly Context context;
        IOnTouchListener touchListener;
        EventHandler click;
        bool enabled = true;
        bool pressed;

        internal ViewGroup ParentGroup;
        internal bool IsAttached;
        internal bool HasFocus;
        internal int MinimumHeight;
        internal int MinimumWidth;

        public View(Context context)
        {
            this.context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyle) : this(context)
        {
        }

        public Context Context
        {
            get { return context; }
        }

        public Resources Resources
        {
            get { return context.Resources; }
        }

        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public string ContentDescription { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool Selected { get; set; }
        public bool Activated { get; set; }
        public bool SoundEffectsEnabled { get; set; }
        public bool DrawingCacheEnabled { get; set; }
        public float Alpha { get; set; } = 1f;
        public float PivotX { get; set; }
        public float PivotY { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Rotation { get; set; }

        public float TranslationX { get; set; }
        public float TranslationY { get; set; }

        // ---- bounds ----

        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }

        public int Width
        {
            get { return Right - Left; }
        }

        public int Height
        {
            get { return Bottom - Top; }
        }

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            OnLayout(changed, l, t, r, b);
            IsLayoutRequested = false;
        }

        /// <summary>True from RequestLayout or ForceLayout until the next layout pass has run.</summary>
        public bool IsLayoutRequested { get; private set; }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        public void SetMinimumHeight(int minHeight)
        {
            MinimumHeight = minHeight;
        }

        public void SetMinimumWidth(int minWidth)
        {
            MinimumWidth = minWidth;
        }

        public void RequestLayout()
        {
            // Only this view's flag is set in this stub, unlike Android, which also passes the
            // request up through every parent.
            IsLayoutRequested = true;
        }

        public void ForceLayout()
        {
            IsLayoutRequested = true;
        }

        /// <summary>
        /// Invalidate does nothing in this stub, unlike Android, which schedules a redraw of the
        /// view.
        /// </summary>
        public void Invalidate()
        {
        }

        public void RefreshDrawableState()
        {
        }

        public void SetWillNotDraw(bool willNotDraw)
        {
        }

        // ---- drawing ----

        internal Color BackgroundColor;
        internal Drawable Background;

        public virtual void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        public void SetBackgroundDrawable(Drawable d)
        {
            Background = d;
        }

        /// <summary>Draws the view (OnDraw) and then its children.</summary>
        public virtual void Draw(Canvas canvas)
        {
            // No background is drawn here, although Background and BackgroundColor are stored.
            // Android's View.draw draws the background before onDraw.
            OnDraw(canvas);
            DispatchDraw(canvas);
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        internal virtual void DispatchDraw(Canvas canvas)
        {
        }

        // ---- window attachment ----

        internal virtual void DispatchAttachedToWindow()
        {
            if (IsAttached)
                return;
            IsAttached = true;
            OnAttachedToWindow();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            if (!IsAttached)
                return;
            IsAttached = false;
            OnDetachedFromWindow();
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        // ---- tree ----

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Find(v => v.Id == id);
        }

        public View FindViewWithTag(Java.Lang.Object tag)
        {
            return Find(v => v.Tag != null && v.Tag.Equals(tag));
        }

        internal virtual View Find(Predicate<View> match)
        {
            return match(this) ? this : null;
        }

        public IList<View> Touchables
        {
            get
            {
                var list = new List<View>();
                CollectTouchables(list);
                return list;
            }
        }

        internal virtual void CollectTouchables(List<View> list)
        {
            if (Clickable)
                list.Add(this);
        }

        // ---- focus ----

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public bool RequestFocus()
        {
            if (!enabled)
                return false;
            // Any enabled view takes focus here, even one that is not focusable. The view that
            // held focus before keeps it, unlike Android, where only one view in a window has
            // focus at a time.
            if (!HasFocus)
            {
                HasFocus = true;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public void ClearFocus()
        {
            if (HasFocus)
            {
                HasFocus = false;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
            }
        }

        public View FocusSearch(FocusSearchDirection direction)
        {
            // FocusSearch always returns null in this stub, unlike Android, which finds the next
            // focusable view in the given direction.
            return null;
        }

        // ---- touch and click ----

        public event EventHandler<TouchEventArgs> Touch;
        /// <summary>Hardware keys: the device has none (its commands type text), so this is never raised.</summary>
        public event EventHandler<KeyEventArgs> KeyPress
        {
            add { }
            remove { }
        }

        public event EventHandler Click
        {
            add { click += value; }
            remove { click -= value; }
        }

        internal bool Clickable
        {
            get { return click != null || IsClickableByDefault; }
        }

        internal virtual bool IsClickableByDefault
        {
            get { return false; }
        }

        internal bool HasTouchHandlers
        {
            get { return Touch != null || touchListener != null; }
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
            touchListener = l;
        }

        public virtual bool PerformClick()
        {
            var handler = click;
            if (handler == null)
                return false;
            handler(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Delivers a touch: listener, Touch handlers (handled unless they say otherwise), OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (enabled && touchListener != null && touchListener.OnTouch(this, e))
                return true;
            var touch = Touch;
            if (enabled && touch != null)
            {
                var args = new TouchEventArgs(true, e);
                touch(this, args);
                if (args.Handled)
                    return true;
            }
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (!Clickable)
                return false;
            if (!enabled)
                return true;
            switch (e.Action)
            {
                // Move is ignored, so a finger that slides off the view and then lifts still
                // clicks. Android drops the press once the touch leaves the view's bounds.
                case MotionEventActions.Down:
                    pressed = true;
                    break;
                case MotionEventActions.Up:
                    if (pressed)
                        PerformClick();
                    pressed = false;
                    break;
                case MotionEventActions.Cancel:
                    pressed = false;
                    break;
            }
            return true;
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; private set; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }
            public Keycode KeyCode { get; private set; }
            public KeyEvent Event { get; private set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; private set; }
        }
    }
}
