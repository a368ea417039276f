/*
 * Shows a captioned row with a tick box on the right that flips on each completed tap. The element
 * owns Value and hands it to a private view. On touch release the view toggles its own copy and
 * calls back through UpdateAction, which writes the new state to the element and then fires
 * TappedCallBack. When the list passes back a view of the right type, GetView reuses it and
 * refreshes its caption, value and callback instead of building a new one.
 */
using Android.Dialog;
using Android.Graphics;
using Android.Media;
using Android.Widget;
using System;
using System.Drawing;
using static Android.Views.ViewGroup;
using Music = Android.Media;
using Object = Java.Lang.Object;
using Timer = System.Timers.Timer;

namespace uk.co.RenbeFen
{
	public class CheckRightElement : Element
	{
		public bool Value { get; set; }
		public Action<CheckRightElement> TappedCallBack;

		public CheckRightElement(string caption, bool value, Action<CheckRightElement> tappedCallBack = null) : base(caption)
		{
			Value = value;
			TappedCallBack = tappedCallBack;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		protected override void JavaFinalize()
		{
			Click = null;
			base.JavaFinalize();
		}

		public override Android.Views.View GetView(Android.Content.Context context, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			// A recycled view of any other type is ignored, and a fresh CheckRightView is created
			// instead.
			CheckRightView c = null;

			if (convertView != null)
			{
				if (convertView is CheckRightView)
					c = (CheckRightView)convertView;
			}

			if (c == null)
				c = new CheckRightView(((Android.Views.View)parent).Context, Caption, Value, new Action<bool>(UpdateAction));
			else
			{
				c.Caption = Caption;
				c.Value = Value;
				// The callback is reassigned on reuse so that taps on a recycled view update this
				// element rather than the element it last showed.
				c.UpdateAction = new Action<bool>(UpdateAction);
			}
			c.SoundEffectsEnabled = true;
			return c;
		}

		private void UpdateAction(bool inputValue)
		{
			Value = inputValue;
			TappedCallBack?.Invoke(this);
		}


		private class CheckRightView : Android.Views.View
		{
			public bool Value { get; set; }
			public string Caption { get; set; }
			public Action<bool> UpdateAction { get; set; }
			public Android.Graphics.Color NormalBackgroundColor = Android.Graphics.Color.White, SelectedBackgroundColor = Android.Graphics.Color.Cyan;
			/// <summary>
			/// Mirrors the colour last applied through the overridden SetBackgroundColor, so touch
			/// handling can skip background changes that would not change anything.
			/// </summary>
			Android.Graphics.Color lastColorState = Android.Graphics.Color.White;
			Android.Graphics.Paint textPainter;
			Android.Graphics.Paint linePainter;

			public CheckRightView(Android.Content.Context c, string caption, bool value, Action<bool> updateAction) : base(c)
			{
				Caption = caption;
				ContentDescription = caption;
				Value = value;
				UpdateAction = updateAction;
				Initialize();
			}

			void Initialize()
			{
				SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.StandardCellHeightInches));
				SetMinimumWidth(100);
				textPainter = new Android.Graphics.Paint();
				textPainter.Color = Android.Graphics.Color.Black;
				textPainter.SubpixelText = true;
				textPainter.FilterBitmap = true;
				textPainter.Dither = true;
				textPainter.AntiAlias = true;

				linePainter = new Android.Graphics.Paint();
				linePainter.Color = Android.Graphics.Color.Gray;
				linePainter.AntiAlias = true;

				NormalBackgroundColor = Android.Graphics.Color.Transparent;
				SetBackgroundColor(NormalBackgroundColor);

				Touch += TouchedStub;
			}


			protected override void Dispose(bool disposing)
			{
				Touch -= TouchedStub;
				UpdateAction = null;
				Caption = null;
				textPainter = null;
				linePainter = null;
				base.Dispose(disposing);
			}


			protected override void JavaFinalize()
			{
				base.JavaFinalize();
			}


			/// <summary>
			/// Down highlights the row. Up flips the value, notifies the element, restores the
			/// normal colour and redraws. Cancel only restores the colour, and other actions such
			/// as Move leave the colour unchanged.
			/// </summary>
			private void TouchedStub(object o, TouchEventArgs e)
			{
				var color = lastColorState;
				switch (e.Event.Action)
				{
					case Android.Views.MotionEventActions.Down:
						color = SelectedBackgroundColor;
						break;

					case Android.Views.MotionEventActions.Up:
						Value = !Value;
						UpdateAction?.Invoke(Value);
						color = NormalBackgroundColor;
						Invalidate();
						break;

					case Android.Views.MotionEventActions.Cancel:
						color = NormalBackgroundColor;
						break;
				}
				if (color != lastColorState)
					SetBackgroundColor(color);
			}


			public override void SetBackgroundColor(Android.Graphics.Color color)
			{
				lastColorState = color;
				base.SetBackgroundColor(color);
			}

			public override void Draw(Canvas canvas)
			{
				base.Draw(canvas);

				// Text size scales with row height, and the baseline centres the text vertically:
				// at a height of 120 the size is 50 and the baseline sits at 120 - 70/2 = 85.
				textPainter.TextSize = Height / 2.4f;
				canvas.DrawText(Caption, Height * 0.2F, Height - (Height - textPainter.TextSize) / 2, textPainter);

				Android.Graphics.Bitmap src;
				if (Value)
					src = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.IconSmallTickSquare);
				else
					src = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.IconSmallEmptySquare);
				// The tick box is a square 0.8 heights wide, inset 0.3 heights from the right edge
				// and 0.1 heights from the top and bottom.
				RectF dst = new RectF(Width - Height * 1.1F, Height * 0.1F, Width - Height * 0.3F, Height * 0.9F);
				Rect srcRect = new Rect(0, 0, src.Width, src.Height);
				canvas.DrawBitmap(src, srcRect, dst, textPainter);
				// A one-pixel grey separator runs along the bottom row of pixels.
				canvas.DrawLine(0, Height - 1, Width, Height - 1, linePainter);
			}
		}
	}
}
