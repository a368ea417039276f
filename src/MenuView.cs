/*
 * Shows the main menu as a MenuScrollView of icons above a HeaderFooter footer showing the app
 * version, over a bitmap background. Add, Remove, Clear and UpdateBadges pass straight to the
 * scroll view. Each attach to the window loads a fresh background bitmap and recycles the previous
 * one.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Android.Views;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
	public class MenuView : ViewGroup
	{
		//Local Objects
		MenuScrollView Menu;
		HeaderFooter footerView;
		ImageView BackgroundView;
		Bitmap background;

		//Adapter Items
		List<View> adapterList = new List<View>();
		List<int> ResourceList = new List<int>();
		List<Action> ActionList = new List<Action>();
		List<Action<MenuElementBadge>> BadgeUpdateActionList = new List<Action<MenuElementBadge>>();

		public MenuView(Context context) : base(context)
		{
			Initialize();
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			// The footer takes a fixed height converted from inches, and the menu fills the space
			// above it.
			if (changed || IsLayoutRequested)
			{
				var footerviewheight = InterfaceLayer.VisualElements.InchesToPixels(Constants.FooterSizeInches);

				Menu.Layout(l, t, r, b - footerviewheight);
				footerView.Layout(l, b - footerviewheight, r, b);
			}
		}

		void Initialize()
		{
			BackgroundView = new ImageView(this.Context);

			Menu = new MenuScrollView(this.Context);
			AddView(Menu);

			footerView = new HeaderFooter(this.Context);
			footerView.Caption = "RenbeFen Lite";
			footerView.Caption2 = InterfaceLayer.SystemUtils.AppVersion;
			AddView(footerView);
		}

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // The previous bitmap is recycled before it is replaced, freeing its pixels on each
            // attach.
            if (background != null) background.Recycle();

            background = InterfaceLayer.VisualElements.GetMainMenuBackground();
            BackgroundView.SetImageBitmap(background);
            SetBackgroundDrawable(BackgroundView.Drawable);
        }

        protected override void OnDraw(Canvas canvas)
        {
            Console.WriteLine(@"MenuView: OnDraw Begin");
            base.OnDraw(canvas);
            Console.WriteLine(@"MenuView: OnDraw End");
        }

        //Destructor
        ~MenuView()
        {
        }

		//Add Touchables
		public void UpdateBadges()
		{
			Menu.UpdateBadges();
		}

		public void Clear()
		{
			Menu.Clear();
		}

		public MenuElement Add(string name, int imageResource, Action tapAction, Action<MenuElementBadge> badgeAction = null)
		{
			return Menu.Add(name, imageResource, tapAction, badgeAction);
		}

        public void Remove(int imageResource)
        {
            Menu.Remove(imageResource);
        }

		public HeaderFooter FooterView
		{
			// Setting this changes the view that OnLayout and FooterString use; it does not add
			// that view as a child.
			get { return footerView; }
			set { footerView = value; }
		}

		public string FooterString
		{
			get { return footerView.Caption; }
			set { footerView.Caption = value; }
		}
	}
}
