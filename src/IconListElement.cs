/*
 * Provides a list cell that shows a caption with an icon on its right and steps through a list of
 * icons on each tap, with the chosen index held as the element's Value. GetView builds or reuses
 * an IconListView and hands it a callback. The view keeps its own copy of the index, advances it
 * when a touch is released and reports it back through that callback, which updates the element
 * and raises its Tapped event. Press and release also swap the view's background between a
 * highlight colour and its normal colour.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using System;
using Bitmap = Android.Graphics.Bitmap;
using InterfaceLayer;
using Canvas = Android.Graphics.Canvas;
using Color = Android.Graphics.Color;
using Rect = Android.Graphics.Rect;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// An element in a DroidGUI list that uses icons as a toggle or selector..
    /// </summary>
    public class IconListElement : Android.Dialog.Element
    {
        public int Value { get; set; }
        public BuiltInImage[] Images { get; set; }
        public bool ReadOnly = false;

        public IconListElement(string caption, int initialValue = 1)
            : base(caption)
        {
            this.Caption = caption;
            this.Value = initialValue;
            // With the default pair, index 0 is the CheckYes icon and index 1 the blank icon, so
            // the default initial value of 1 starts on the blank icon.
            this.Images = new BuiltInImage[] { ImageStore.CheckYes, ImageStore.BlankIcon };
        }

        public IconListElement(string caption, int initialValue, BuiltInImage[] images)
            : base(caption)
        {
            this.Caption = caption;
            this.Value = initialValue;
            this.Images = images;
        }

        public override View GetView(Context context, View convertView, ViewGroup parent)
        {
            IconListView view = null;

            // A recycled row is reused only when it is an IconListView; any other view is ignored
            // and a new one is made.
            if (null != convertView)
            {
                if (convertView is IconListView)
                    view = (IconListView)convertView;
            }

            if (null == view)
                view = new IconListView(parent.Context, base.Caption, Value, Images, ValueUpdated, ReadOnly);
            else
            {
                // A reused view still holds the previous row's data, so every field, including the
                // callback, is overwritten to point at this element.
                view.Caption = base.Caption;
                view.Value = this.Value;
                view.Images = this.Images;
                view.ValueUpdatedAction = ValueUpdated;
                view.ReadOnly = ReadOnly;
            }

            view.SoundEffectsEnabled = true;

            return view;
        }

        /// <summary>
        /// The view calls this after a tap with the new index; it keeps the element in step with
        /// the view, then raises Tapped with this element as sender if a handler is set.
        /// </summary>
        private void ValueUpdated(int value)
        {
            Value = value;

            if (null != base.Tapped)
                base.Tapped(this, new EventArgs());
        }

        /// <summary>
        /// Class representing the physical Android component.
        /// </summary>
        private class IconListView : View
        {
            public string Caption = string.Empty;
            public Color BackgroundColor = Color.Transparent;
            public Color CaptionColor = Color.Black;
            public int Value = 0; // Value to be displayed
            public BuiltInImage[] Images = null;
            public bool ReadOnly { get; set; }
            public Color SelectedBackgroundColor = Color.Cyan;

            public Action<int> ValueUpdatedAction = null;

            private Paint textPainter = null;
            private Paint linePainter = null;

            /// <summary>
            /// Holds the colour last applied through SetBackgroundColor, so the touch handler can
            /// skip calls that would not change anything.
            /// </summary>
            private Color lastColorState = Color.White;

            public IconListView(Context c, string caption, int value, BuiltInImage[] images, Action<int> valueUpdatedAction, bool readOnly)
                : base(c)
            {
                Caption = caption;
                this.ContentDescription = caption;
                Value = value;
                Images = images;
                ValueUpdatedAction = valueUpdatedAction;
                ReadOnly = readOnly;

                Initialize();
            }

            private void Initialize()
            {
                SetMinimumHeight(VisualElements.InchesToPixels(Constants.StandardCellHeightInches));
                SetMinimumWidth(100);

                textPainter = new Paint();
                textPainter.Color = Color.Black;
                textPainter.SubpixelText = true;
                textPainter.FilterBitmap = true;
                textPainter.Dither = true;
                textPainter.FakeBoldText = true;

                textPainter.SetStyle(Paint.Style.FillAndStroke);
                textPainter.AntiAlias = true;

                linePainter = new Paint();
                linePainter.Color = Color.Gray;
                linePainter.AntiAlias = true;

                this.Touch += TouchedStub;
            }

            private void TouchedStub(object o, Android.Views.View.TouchEventArgs e)
            {
                Color colorState = lastColorState;

                // Down highlights the cell. Up advances the icon index, wrapping past the last
                // image back to 0 (with three images: 0, 1, 2, 0), reports it and restores the
                // normal colour. Cancel only restores the colour, and other actions such as Move
                // leave it as it is.
                switch (e.Event.Action)
                {
                    case MotionEventActions.Down:
                        colorState = SelectedBackgroundColor;
                        break;
                    case MotionEventActions.Up:
                        Value++;
                        if (Value >= Images.Length)
                            Value = 0;

                        if (null != ValueUpdatedAction)
                            ValueUpdatedAction(Value);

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

            /// <summary>
            /// Overridden so that every background change, including one made by other callers,
            /// updates lastColorState.
            /// </summary>
            public override void SetBackgroundColor(Color color)
            {
                lastColorState = color;
                base.SetBackgroundColor(color);
            }

            public override void Draw(Canvas canvas)
            {
                base.Draw(canvas);
                base.Draw(canvas);

                // Text size and position scale with the row height: with Height 100 the text size
                // is about 34.5, and the caption baseline is at 60, 17 pixels from the left.
                textPainter.TextSize = Height / 2.9f;

                canvas.DrawText(Caption, Height * 0.17f, Height * 0.6f, textPainter);

                canvas.DrawLine(0, Height, Width, Height, linePainter);

                // Value indexes Images directly; the touch handler keeps it within 0 to
                // Images.Length - 1.
                Bitmap bitmap = Images[Value].Value;

                // The icon goes into a square box of side 0.8 × Height near the right edge: with
                // Width 400 and Height 100 it spans x 290 to 370 and y 10 to 90.
                RectF rectangle = new RectF(Width - Height * 1.1f, Height * 0.1f, Width - Height * 0.3f, Height * 0.9f);

                canvas.DrawBitmap(bitmap, null, rectangle, textPainter);
            }
        }
    }
}
