/*
 * Supplies a display-only list cell with a bold caption line over a value line, and makes it
 * respond to touches when a Tapped handler is set. The element holds the data and colours, and
 * GetView copies them onto a new or recycled TextView on every call. The view paints its
 * background from the colour last set, then draws a bottom divider, both text lines and, when
 * tappable, an accessory. Press and release swap the background between a highlight and the normal
 * colour, and release calls the handler.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using System;
using Android.Dialog;
using InterfaceLayer;
using Canvas = Android.Graphics.Canvas;
using Color = Android.Graphics.Color;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// Class for a display-only cell, with an optional Caption/Label and Value display.
    /// </summary>
    public class TextElement : Android.Dialog.Element
    {
        /// <summary>
        /// The default background is white with zero alpha, so it draws as fully transparent.
        /// </summary>
        private Color _BackgroundColor = new Color(255, 255, 255, 0);
        public Color BackgroundColor { get { return _BackgroundColor; } set { _BackgroundColor = value; } }
        public Color CaptionColor = Color.Black;
        public Color ValueColor = Color.Gray;
        public string Value { get; set; }

        public TextElement(string caption, string value = null, System.EventHandler tapped = null, int layoutId = -1)
            : base(caption, layoutId)
        {
            Value = value;
            this.Tapped = tapped;
            this.Value = value;
        }

        public TextElement(string caption, string value, Color backgroundColor, System.EventHandler tapped = null, int layoutId = -1)
            : base(caption, layoutId)
        {
            Value = value;
            this.Tapped = tapped;
            this.Value = value;
            this.BackgroundColor = backgroundColor;
        }

        ~TextElement()
        {

        }

        public override View GetView(Context context, View convertView, ViewGroup parent)
        {
            TextView view = null;

            if (null != convertView)
            {
                // Only recycled views of this nested TextView type are reused; anything else is
                // replaced.
                if (convertView is TextView)
                    view = (TextView)convertView;
            }

            if (null == view)
                view = new TextView(parent.Context, Caption, Value, Tapped);
            else
            {
                // A reused view keeps the old row's text and handler, so each is overwritten here;
                // a new view gets the same fields through its constructor.
                view.Caption = Caption;
                view.ContentDescription = Caption;
                view.Value = Value;
                view.TappedAction = Tapped;
            }

            view.Accessory = this.Accessory;
            // SetBackgroundColor also records the colour as the last touch state, so a recycled
            // view that was left highlighted goes back to the normal colour.
            view.SetBackgroundColor(BackgroundColor);
            view.BackgroundColor = BackgroundColor;
            view.CaptionColor = CaptionColor;
            view.SoundEffectsEnabled = true;
            // Value is set again on both paths, so the view always shows the element's current
            // value.
            view.Value = Value;
            view.ValueColor = ValueColor;
            view.Invalidate();

            return view;
        }

        /// <summary>
        /// This class is the visual element itself.
        /// </summary>
        public class TextView : View
        {
            private Paint captionPainter = null;
            private Paint valuePainter = null;
            private Paint linePainter = null;
            public System.EventHandler TappedAction = null;
            private Paint backgroundPainter = null;

            public Color BackgroundColor = Color.Transparent;
            public Color CaptionColor = Color.Black;
            public Color ValueColor = Color.Gray;
            public Color SelectedBackgroundColor = Color.Cyan;

            public string Caption = string.Empty;
            public string Value = string.Empty;

            public UITableViewCellAccessory Accessory = UITableViewCellAccessory.None;

            private Color lastColorState = Color.White;

            public TextView(Context context, string caption, string value, System.EventHandler tappedAction) : base(context)
            {
                Caption = caption;
                Value = value;
                TappedAction = tappedAction;

                Initialize();
            }

            private void Initialize()
            {
                this.SetMinimumHeight(VisualElements.InchesToPixels(Constants.TextElementHeightInches));
                this.SetMinimumWidth(100);

                captionPainter = new Paint();
                captionPainter.Color = CaptionColor;
                captionPainter.SubpixelText = true;
                captionPainter.FilterBitmap = true;
                captionPainter.Dither = true;
                captionPainter.FakeBoldText = true;

                captionPainter.SetStyle(Paint.Style.FillAndStroke);
                captionPainter.AntiAlias = true;

                valuePainter = new Paint();
                valuePainter.Color = ValueColor;
                valuePainter.SubpixelText = true;
                valuePainter.FilterBitmap = true;
                valuePainter.Dither = true;

                valuePainter.SetStyle(Paint.Style.FillAndStroke);
                valuePainter.AntiAlias = true;

                linePainter = new Paint();
                linePainter.Color = Color.Gray;
                linePainter.AntiAlias = true;

                backgroundPainter = new Paint();
                backgroundPainter.Color = Color.Yellow;

                this.Touch += TouchedStub;
            }

            /// <summary>
            /// When the Java peer is finalized, this drops the paints and strings and unhooks the
            /// touch handler before the base finalizer runs.
            /// </summary>
            protected override void JavaFinalize()
            {
                captionPainter = null;
                linePainter = null;
                valuePainter = null;

                Caption = null;
                Value = null;

                this.Touch -= TouchedStub;

                base.JavaFinalize();
            }

            private void TouchedStub(object o, Android.Views.View.TouchEventArgs e)
            {
                // Without a tapped handler the cell ignores touches entirely and never highlights.
                if (null != TappedAction)
                {
                    Color colorState = lastColorState;

                    // Down shows the highlight colour, Up calls the handler and restores the
                    // normal colour, and Cancel only restores it. Other actions, such as Move,
                    // keep the current colour.
                    switch (e.Event.Action)
                    {
                        case MotionEventActions.Down:
                            colorState = SelectedBackgroundColor;
                            break;
                        case MotionEventActions.Up:
                            if (null != TappedAction)
                                TappedAction(this, new System.EventArgs());

                            colorState = BackgroundColor;
                            break;
                        case MotionEventActions.Cancel:
                            colorState = BackgroundColor;
                            break;
                        default:
                            break;
                    }

                    if (colorState != lastColorState)
                        SetBackgroundColor(colorState);
                }
            }

            /// <summary>
            /// Besides setting the base colour, this records the state and syncs the background
            /// paint, then invalidates the view so Draw repaints with the new colour.
            /// </summary>
            public override void SetBackgroundColor(Color color)
            {
                lastColorState = color;
                base.SetBackgroundColor(color);
                backgroundPainter.Color = color;
                Invalidate();
            }

            public override void Draw(Canvas canvas)
            {
                valuePainter.Color = ValueColor;

                // BackgroundColor is drawn first and then covered by a rectangle in the last touch
                // colour, so the highlight shows while the cell is pressed.
                canvas.DrawColor(BackgroundColor);

                backgroundPainter.Color = lastColorState;
                canvas.DrawRect(0, 0, Width, Height, backgroundPainter);

                // The divider sits one pixel above the bottom edge, so it is drawn inside the
                // view.
                canvas.DrawLine(Left, Height - 1, Right, Height - 1, linePainter);

                // The layout scales with height: with Height 100 the text starts 16 pixels in, the
                // caption is about 28.6 pixels high with its baseline at 35, and the value is
                // about 33.3 pixels high with its baseline at 75.
                int leftX = (int)(Height * 0.16f);

                captionPainter.TextSize = Height / 3.5f;
                valuePainter.TextSize = Height / 3f;

                // Both lines pass through ToLimitedString with a limit of Width - Height * 0.5,
                // which is 350 for Width 400 and Height 100.
                canvas.DrawText(Caption.ToLimitedString(captionPainter, Width - Height * 0.5f), leftX, Height * 0.35f, captionPainter);
                canvas.DrawText(Value.ToLimitedString(valuePainter, Width - Height * 0.5f), leftX, Height * 0.75f, valuePainter);
                // Only tappable cells get the accessory drawing.
                if (null != TappedAction)
                    BuiltInImage.DrawAccessory(this, canvas);
            }
        }
    }
}
