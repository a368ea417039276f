/*
 * Provides a tappable menu icon that can carry a numeric badge in one corner. The icon is an
 * ImageView child sized as a square of the element's width. The badge is laid out by
 * LayoutSubViews from its Position and drawn by this element's own Draw onto the same canvas.
 * Pressing dims the element until the touch action is no longer Down, and Click runs Tapped. Badge
 * numbers change through SetBadgeValue, or through UpdateBadge, which runs the badge's update
 * action.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace uk.co.RenbeFen
{
	public class MenuElement : ViewGroup
	{
		//Properties
		public Action Tapped { get; set; }
		public bool Selected = false;

		private int _ImageResource;
		private ImageView IconImage;
		private MenuElementBadge _Badge;

		public int ImageResource
		{
			get { return _ImageResource; }
			// Creates the icon if needed, otherwise detaches it, then sets the image and re-adds
			// it, so the icon is a child only once.
			set
			{
				if (IconImage == null) IconImage = new ImageView(this.Context);
				else RemoveView(IconImage);
				_ImageResource = value;
				IconImage.SetImageResource(value);
				this.AddView(IconImage);
			}
		}

		public Action<MenuElementBadge> Badge
		{
			// A null value is ignored and keeps any existing badge; a non-null value replaces it
			// with a new TopRight badge whose value starts at 0.
			set
			{
				if (value != null)
				{
					if (_Badge != null)
					{
						RemoveView(_Badge);
						this.Touchables.Remove(_Badge);
					}
					_Badge = new MenuElementBadge(this.Context);
					_Badge.UpdateAction = value;
					_Badge.Position = MenuElementBadge.PositionOnParent.TopRight;
					var h = this.Height;

					Invalidate();
					RequestLayout();
					_Badge.RequestLayout();
					_Badge.Invalidate();
				}
			}
		}

		//Constructor
		public MenuElement(Context context, int imageResource, Action tapAction, Action<MenuElementBadge> badgeAction) : base(context)
		{
			// Creating the icon first makes the ImageResource setter take its detach-and-re-add
			// path.
			IconImage = new ImageView(this.Context);
			ImageResource = imageResource;
			Tapped = tapAction;
			if (badgeAction != null) Badge = badgeAction;
			Initialize();
		}

		//Android Base Constructors

		public MenuElement(Context context) : base(context)
		{
			Initialize();
		}

		public MenuElement(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public MenuElement(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) 
		{
			Initialize();
		}

		public void SetBadgeValue(int value)
		{

			if (_Badge != null)
			{
				_Badge.Value = value;
				_Badge.RefreshDrawableState();
				_Badge.Invalidate();
				Invalidate();
				_Badge.ForceLayout();
			}
		}

		void Initialize()
		{
			this.Click += MenuElementTapped;
            SetWillNotDraw(false);
		}

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Only a Down action selects; Up, Move or Cancel all clear the dimming.
            Selected = (e.Action == MotionEventActions.Down);
            Invalidate();
            return base.OnTouchEvent(e);
        }

		void MenuElementTapped(object o, EventArgs e)
		{
			if (Tapped != null) Tapped();
		}

		public void UpdateBadge()
		{
			if (_Badge != null)
			{
				_Badge.Update();
			}
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			LayoutSubViews(left, top, right, bottom);
		}

		void LayoutSubViews(int left, int top, int right, int bottom)
		{
			if (IconImage != null)
			{
				// The icon is a square of the element's width, anchored top-left.
				IconImage.Layout(0, 0, right - left, right - left);
			}

			// The badge is a square of the element's height; in a 120-wide, 100-tall element at
			// TopRight, size is 100, x is 20, and the badge spans 20 to 120.
			int size = (bottom - top);
			int x = 0;
			int y = 0;

			if (_Badge != null)
			{
				switch (_Badge.Position)
				{
					case MenuElementBadge.PositionOnParent.TopLeft:
						x = 0;
						y = 0;
						break;
					case MenuElementBadge.PositionOnParent.TopRight:
						x = this.Width - size;
						y = 0;
						break;
					case MenuElementBadge.PositionOnParent.BottomLeft:
						x = 0;
						y = this.Height - size;
						break;
					case MenuElementBadge.PositionOnParent.BottomRight:
						x = this.Width - size;
						y = this.Height - size;
						break;
				}
				_Badge.Layout(x, y, x + size, y + size);
				_Badge.Invalidate();
			}
			this.Invalidate();
		}

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);
            if (Selected) Alpha = 0.7f;
            else Alpha = 1.0f;
            // The badge is painted after the element, so it sits above the icon.
            if (_Badge != null) _Badge.Draw(canvas);
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (Selected) Alpha = 0.7f;
            else Alpha = 1.0f;
            if (_Badge != null)
            {
                if ((_Badge.Value != 0) || (_Badge.ShowOnZero))
                {
                    _Badge.Invalidate();

                    Paint action_bar_text_paint = new Paint(PaintFlags.AntiAlias);
                    action_bar_text_paint.Color = new Color(255, 0, 0, 1);
                    action_bar_text_paint.SetStyle(Paint.Style.FillAndStroke);
                }
            }
        }
	}
}
