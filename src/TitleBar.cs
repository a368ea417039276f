/*
 * Draws a title bar with a title and optional left and right buttons. A button is created only
 * when a title or an action is given for it, and the action runs on Click. OnLayout sizes each
 * part from its measured text and shares out the full width.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace uk.co.RenbeFen
{
	public class TitleBar : ViewGroup
	{
		Button LeftButton;
		Button RightButton;
		TextView TitleView;

		public string Title
		{
			get { return TitleView.Text; }
			set { TitleView.Text = value; }
		}

		public TitleBar(Context c, string title = "", string leftButtonTitle = null, Action leftButtonAction = null, string rightButtonTitle = null, Action rightButtonAction = null) : base(c)
		{
			TitleView = new TextView(this.Context);
			TitleView.Text = title;
			AddView(TitleView);

			if ((leftButtonTitle != null) || (leftButtonAction != null))
			{
				LeftButton = new Button(this.Context);
				if (leftButtonTitle != null) LeftButton.Text = leftButtonTitle;
				if (leftButtonAction != null) LeftButton.Click += delegate { leftButtonAction(); };
				AddView(LeftButton);
			}

			if ((rightButtonTitle != null) || (rightButtonAction != null))
			{
				RightButton = new Button(this.Context);
				if (rightButtonTitle != null) RightButton.Text = rightButtonTitle;
				if (rightButtonAction != null) RightButton.Click += delegate { rightButtonAction(); };
				AddView(RightButton);
			}
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			var width = (r - l);
			var leftButtonWidth = 0;
			var rightButtonWidth = 0;
			var titleViewWidth = 0;
			// Each width is the measured text plus 6 pixels.
			if (LeftButton != null) leftButtonWidth = (int)LeftButton.Paint.MeasureText(LeftButton.Text) + 6;
			if (RightButton != null) rightButtonWidth = (int)RightButton.Paint.MeasureText(RightButton.Text) + 6;
			if (TitleView.Text != null) titleViewWidth = (int)TitleView.Paint.MeasureText(TitleView.Text) + 6;
			var requiredWidth = (leftButtonWidth + titleViewWidth + rightButtonWidth);
			// If everything fits, the title takes the spare room: width 300 with buttons 60 and 50
			// gives a 190 title. Otherwise all three shrink in proportion: 60, 200 and 40 in 200
			// become 40, 133 and 26.
			if (requiredWidth < width)
			{
				titleViewWidth = width - (leftButtonWidth + rightButtonWidth);
			}
			else
			{
				var totalWidth = titleViewWidth + leftButtonWidth + rightButtonWidth;
				rightButtonWidth = rightButtonWidth * width / totalWidth;
				leftButtonWidth = leftButtonWidth * width / totalWidth;
				titleViewWidth = titleViewWidth * width / totalWidth;
			}
			if (LeftButton != null) LeftButton.Layout(0, 0, leftButtonWidth, b - t);
			// The title spans the gap between the two buttons.
			if (TitleView.Text != null) TitleView.Layout(leftButtonWidth, 0, width - rightButtonWidth, b - t);
			if (RightButton != null) RightButton.Layout(width - rightButtonWidth, 0, width, b - t);
		}
	}
}
