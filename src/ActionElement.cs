/*
 * Renders a tappable dialog row. ActionElement supplies an ActionView for each position, reusing a
 * recycled view only when it is already an ActionView, and copies its caption, tap handler,
 * accessory and colors into it. ActionView paints the background, a gray bottom rule, the caption
 * and, when a handler is set, an accessory image. Touches drive a pressed color: Down shows
 * SelectedBackgroundColor, Up runs the handler and restores BackgroundColor, and Cancel restores
 * it. The SetBackgroundColor override keeps lastColorState, so a repeated state causes no repaint.
 */
using System;
using Android.Graphics;
using Android.Util;
using Android.Content;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Android.Text;
using InterfaceLayer;
using Color = Android.Graphics.Color;

namespace uk.co.RenbeFen
{
    public class ActionElement : Android.Dialog.Element
    {
        /// <summary>
        /// Alpha is the last argument and is 0, so the default row background is fully transparent
        /// white.
        /// </summary>
        public Color BackgroundColor = new Android.Graphics.Color(255, 255, 255, 0);
        public Color CaptionColor = Android.Graphics.Color.Black;

        public ActionElement(string caption, EventHandler tapped = null) : base(caption)
        {
            this.Tapped = tapped;
        }

        /// <summary>
        /// Drops the tap handler so the element no longer references its target once base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Tapped = null;
            base.Dispose(disposing);
        }



        public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			ActionView v = null;
			
			if (convertView != null)
			{
				
				// A recycled view of any other type is ignored, and a fresh ActionView is built
				// instead.
				if (convertView is ActionElement.ActionView)
					v = (ActionView)convertView;
			}
			
			if (v == null)
			{
				// The new view takes its context from parent rather than from the context
				// argument.
				v = new ActionView(((View)parent).Context, Caption, Tapped);
			}
			else
			{
				// A reused view gets this element's caption and tap handler.
				v.Caption = Caption;
				v.TappedAction = Tapped;
				
			}
			// Accessory and colors are copied on both paths, so a reused view never keeps the
			// previous element's styling.
			v.Accessory = Accessory;
			v.BackgroundColor = BackgroundColor;
			v.CaptionColor = CaptionColor;
			v.SoundEffectsEnabled = true;
			return (v);
		}

        public class ActionView : View
        {
            public Color BackgroundColor = Android.Graphics.Color.Transparent;
            public Color CaptionColor = Android.Graphics.Color.Black;
            public Color SelectedBackgroundColor = Android.Graphics.Color.Cyan;
            private Android.Graphics.Paint textPainter = null;
            private Android.Graphics.Paint linePainter;
			public EventHandler TappedAction;
			public string Caption = string.Empty;
			public Android.Dialog.UITableViewCellAccessory Accessory = Android.Dialog.UITableViewCellAccessory.None;
            private Color lastColorState = Android.Graphics.Color.White;

            public ActionView(Context context, string caption, EventHandler tappedAction) : base(context)
            {
                Caption = caption;
                TappedAction = tappedAction;
                Initialize();
            }

            private void Initialize()
            {
                // Minimum height is a standard cell height given in inches and converted to
                // pixels; width is at least 100 pixels.
                SetMinimumHeight(Constants.StandardCellHeightInches.InchesToPixels());
                SetMinimumWidth(100);


                textPainter = new Paint();
                textPainter.Color = Android.Graphics.Color.Black;
                textPainter.SubpixelText = true;
                textPainter.FilterBitmap = true;
                textPainter.Dither = true;
                textPainter.SetStyle(Android.Graphics.Paint.Style.FillAndStroke);
                textPainter.AntiAlias = true;

                linePainter = new Paint();
                linePainter.Color = Android.Graphics.Color.Gray;
                linePainter.AntiAlias = true;

                SoundEffectsEnabled = true;


                // Attach the onTouch event after an Action has been built so the colors are retained correctly
                this.Touch += TouchedStub;
            }

            /// <summary>
            /// When the Java peer is finalized, references are cleared and the touch handler is
            /// unsubscribed.
            /// </summary>
            protected override void JavaFinalize()
            {
                Caption = null;
				textPainter = null;
                linePainter = null;
                this.Touch -= TouchedStub;
                base.JavaFinalize();
            }

            /// <summary>
            /// Actions other than Down, Up and Cancel, such as Move, leave oldcolor at
            /// lastColorState, so no repaint follows. With no handler, the row never changes color.
            /// </summary>
            private void TouchedStub(object o, Android.Views.View.TouchEventArgs e)
            {

                // Simply don't execute the action if there is no action attached.
                if (TappedAction != null)
                {
                    Color oldcolor = lastColorState;

                    switch (e.Event.Action)
                    {
                        case Android.Views.MotionEventActions.Down: oldcolor = SelectedBackgroundColor; break;
                        case Android.Views.MotionEventActions.Up: if (TappedAction != null) TappedAction(this, new EventArgs()); oldcolor = BackgroundColor; break;
                        case Android.Views.MotionEventActions.Cancel: oldcolor = BackgroundColor; break;
                    }

                    // Skips the call when the target color is already the one last applied.
                    if (oldcolor != lastColorState)
                    {
                        SetBackgroundColor(oldcolor);
                    }
                }
            }

            public override void SetBackgroundColor(Color color)
            {
                // Recording the color here lets TouchedStub compare against what is currently
                // shown.
                lastColorState = color;
                base.SetBackgroundColor(color);
            }

            public override void Draw(Canvas canvas)
            {
                // Calls the base method directly, so BackgroundColor is applied without updating
                // lastColorState.
                base.SetBackgroundColor(BackgroundColor);

                base.Draw(canvas);

                canvas.DrawLine(Left, (Height - 1), Right, (Height - 1), linePainter);

                // Layout scales with height. For Height 100 the margin is 20, the text size is
                // about 33.3, the baseline is at y 70, and the caption is limited to Width - 50
                // pixels.
                int leftmargin = (int)(((float)Height) * 0.2f);

                textPainter.TextSize = (((float)(Height)) / 3);
                if (Caption != null) canvas.DrawText(Caption.ToLimitedString(textPainter, Width - (Height * 0.5f)), leftmargin, Height * 0.7f, textPainter);

                if (TappedAction != null) InterfaceLayer.BuiltInImage.DrawAccessory(this, canvas, null);
            }
        }
    }
}
