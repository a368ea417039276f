/*
 * Lays out MenuElements in a grid of fixed-size icons. Add creates elements into touchableList,
 * but they become child views only in OnAttachedToWindow, which replaces all children with the
 * list. OnLayout places each element by its index through CoordsFromIndex. Remove finds an element
 * by image resource, and UpdateBadges refreshes every badge.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace uk.co.RenbeFen
{
	public class MenuScrollView : ViewGroup
	{
		List<MenuElement> touchableList;
		public MenuScrollView(Context c) : base(c)
		{
			Initialize();

		}

        protected override void OnAttachedToWindow()
        {
            RemoveAllViews();
            foreach (MenuElement m in touchableList) this.AddView(m);
            base.OnAttachedToWindow();
        }

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			for (var i = 0; i < touchableList.Count; i++)
			{
				var coords = CoordsFromIndex(i);
				// The rect's Right and Bottom hold width and height rather than edges, so they are
				// added to Left and Top.
				touchableList[i].Layout(coords.Left, coords.Top, coords.Left + coords.Right, coords.Top + coords.Bottom);
			}
		}

		Rect CoordsFromIndex(int index)
		{
			var columns = InterfaceLayer.VisualElements.GetIconColumnCount;
            var size = InterfaceLayer.VisualElements.GetIconPixelsSize + InterfaceLayer.VisualElements.GetIconSpacingSize;

			// With 3 columns, 100-pixel icons and 20-pixel spacing, size is 120; index 4 is column
			// 1, row 1, placed at left 140, top 140, 100 by 100.
			var x = index % columns;
			var y = index / columns;

			var rect = new Rect(x * size + InterfaceLayer.VisualElements.GetIconSpacingSize, y * size + InterfaceLayer.VisualElements.GetIconSpacingSize, InterfaceLayer.VisualElements.GetIconPixelsSize, InterfaceLayer.VisualElements.GetIconPixelsSize);

			return rect;
		}

		void Initialize()
		{
			touchableList = new List<MenuElement>();
		}

		/// <summary>
		/// Only the list is emptied; current children stay until the next attach.
		/// </summary>
		public void Clear()
		{
			touchableList.Clear();
		}

		public MenuElement Add(string name, int imageResource, Action tapAction, Action<MenuElementBadge> badgeAction)
		{
			var touch = new MenuElement(this.Context, imageResource, tapAction, badgeAction);
			touch.ContentDescription = name;
			touchableList.Add(touch);

            return touch;
		}

        public MenuElement Remove(int imageResource)
        {
            MenuElement m = null;
            foreach (var touchable in touchableList)
            {
                if (touchable.ImageResource == imageResource)
                {
                    m = touchable;
                    // Breaking right after removal is needed, since continuing a foreach over a
                    // changed list would throw; only the first match goes, and null is returned if
                    // none matched.
                    touchableList.Remove(touchable);
                    break;
                }
            }
            return m;
        }

		public void UpdateBadges ()
		{
			foreach (var touchable in touchableList) touchable.UpdateBadge();
		}
	}
}
