/*
 * Draws a fixed-layout section header or footer row for an Android.Dialog list: a grey band with
 * several bold strings, each placed at a fraction of the row width with its own alignment.
 * SectionHeaderFooter is the list element and only stores the strings, positions, alignments and
 * flags. GetView hands these to a private SectionHeaderFooterView, either a new one or a recycled
 * one. The view turns the alignments into one Paint per string. On each Draw it sizes the text
 * from the current height and places the first string, then the last string, then every middle
 * one.
 */
using Android.Content;
using Android.Dialog;
using Android.Views;
using AndroidGraphics = Android.Graphics;

namespace uk.co.RenbeFen
{
    public class SectionHeaderFooter : Android.Dialog.Element
    {
        public SectionHeaderFooter()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// Two-column form. When rightString is null or empty there is only one string, otherwise
        /// two. Positions 0 and 1 put the first string at the left edge of the drawing bounds and
        /// the second at the right edge, where its Right alignment makes it end.
        /// </summary>
        public SectionHeaderFooter(string leftString, string rightString, bool header)
            : base(string.Empty)
        {
            if (string.IsNullOrEmpty(rightString))
                _Text = new string[] { leftString };
            else
                _Text = new string[] { leftString, rightString };
            _TextPosition = new float[] { 0, 1 };
            _Header = header;
            _TextAlignment = new UITextAlignment[] { UITextAlignment.Left, UITextAlignment.Right };
        }

        /// <summary>
        /// Positions and alignments are matched to the strings by index. When textAlignment is
        /// omitted, the three-entry Left, Center, Right default is used, and the view's Initialize
        /// maps it onto any number of strings. useFullBounds drops the 15-pixel left and 30-pixel
        /// right insets that Draw otherwise applies.
        /// </summary>
        public SectionHeaderFooter(string[] text, float[] textPosition, bool header = true, UITextAlignment[] textAlignment = null, bool useFullBounds = false)
            : base(string.Empty)
        {
            _Text = text;
            _TextPosition = textPosition;
            _Header = header;
            if (textAlignment != null)
                _TextAlignment = textAlignment;
            else
                _TextAlignment = new UITextAlignment[] { UITextAlignment.Left, UITextAlignment.Center, UITextAlignment.Right };
            _UseFullBounds = useFullBounds;
        }

        /// <summary>
        /// Holds the same settings as the element. GetView pushes them in through the properties
        /// when a view is recycled for another element.
        /// </summary>
        private class SectionHeaderFooterView : Android.Views.View
        {
            public SectionHeaderFooterView(Android.Content.Context c, string[] text, float[] textPosition, bool header, UITextAlignment[] textAlignment = null, bool useFullBounds = false)
                : base(c)
            {
                _Text = text;
                _TextPosition = textPosition;
                _Header = header;
                _TextAlignment = textAlignment;
                _UseFullBounds = useFullBounds;
                // One painter per string, sized from the text passed at construction. Setting Text
                // alone does not resize this array; setting TextAlignment rebuilds it.
                textPainters = new Android.Graphics.Paint[_Text.Length];
                Initialize();
            }

            /// <summary>
            /// Builds one bold black Paint per slot in textPainters and picks its alignment. When
            /// there are as many alignments as strings, they pair by index. Otherwise the first
            /// string takes the first alignment and the last string the last one. A middle string
            /// takes its own index while that is below the last alignment's index, else the
            /// second-to-last. Example: five strings with Left, Center, Right give Left, Center,
            /// Center, Center, Right. An empty alignment array makes every string left-aligned.
            /// </summary>
            private void Initialize()
            {
                // Minimum height is a third of a job cell, so headers are shorter than the item
                // rows drawn with the full JobCellHeightInches.
                SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.JobCellHeightInches / 3));
                SetMinimumWidth(100);
                for (int i = 0; i < textPainters.Length; i++)
                {
                    AndroidGraphics.Paint textPainter = new AndroidGraphics.Paint();
                    textPainter.Color = AndroidGraphics.Color.Black;
                    textPainter.Dither = true;
                    textPainter.AntiAlias = true;
                    textPainter.SubpixelText = true;
                    textPainter.FilterBitmap = true;
                    textPainter.SetStyle(AndroidGraphics.Paint.Style.FillAndStroke);
                    textPainter.FakeBoldText = true;
                    UITextAlignment alignment;
                    if (_TextAlignment.Length == 0)
                    {
                        alignment = UITextAlignment.Left;
                    }
                    else
                    {
                        if (_TextAlignment.Length == _Text.Length)
                        {
                            alignment = _TextAlignment[i];
                        }
                        else
                        {
                            if (i == 0)
                                alignment = _TextAlignment[0];
                            else if (i == _Text.Length - 1)
                                alignment = _TextAlignment[_TextAlignment.Length - 1];
                            else if (i < _TextAlignment.Length - 1)
                                alignment = _TextAlignment[i];
                            else
                                alignment = _TextAlignment[_TextAlignment.Length - 2];
                        }
                    }
                    // Alignment is applied to the painters only here, at construction and when
                    // TextAlignment is set on a reused view.
                    switch (alignment)
                    {
                        case UITextAlignment.Left:
                            textPainter.TextAlign = AndroidGraphics.Paint.Align.Left;
                            break;

                        case UITextAlignment.Right:
                            textPainter.TextAlign = AndroidGraphics.Paint.Align.Right;
                            break;

                        case UITextAlignment.Center:
                            textPainter.TextAlign = AndroidGraphics.Paint.Align.Center;
                            break;
                    }
                    textPainters[i] = textPainter;
                }
            }

            /// <summary>
            /// Releases the painter references before the base View is disposed.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                textPainters = null;
                base.Dispose(disposing);
            }

            protected override void JavaFinalize()
            {
                base.JavaFinalize();
            }

            /// <summary>
            /// Paints the grey background, then the strings. Each x is the bounds' left plus the
            /// row width times that string's position. The baseline is three quarters of the height
            /// using integer division, and the text size is 0.75 of the height. Example: height 40
            /// gives baseline (40/4)*3 = 30 and text size 30.
            /// </summary>
            public override void Draw(AndroidGraphics.Canvas canvas)
            {
                // Logs the view's edges, relative to its parent, on every draw.
                Debug.Output("Current position: " + Left.ToString() + ", " + Top.ToString() + ", " + Right.ToString() + ", " + Bottom.ToString());

                Android.Graphics.Paint backPaint = new Android.Graphics.Paint();
                backPaint.Color = _BackgroundColor.Value;
                canvas.DrawRect(0, 0, Width, Height, backPaint);

                AndroidGraphics.Rect paintBounds;
                if (_UseFullBounds)
                    paintBounds = new AndroidGraphics.Rect(Left, Height, Right, Bottom - 3);
                else
                    paintBounds = new AndroidGraphics.Rect(Left + 15, Height, Right - 30, Bottom - 3);
                AndroidGraphics.Rect newBounds = new AndroidGraphics.Rect(paintBounds.Left, (paintBounds.Top / 4) * 3, paintBounds.Right, paintBounds.Bottom);

                // Text size is reset on every draw, so a height change after layout is picked up.
                textPainters[0].TextSize = Height * 0.75f;
                canvas.DrawText(_Text[0], newBounds.Left + (int)(newBounds.Width() * _TextPosition[0]), newBounds.Top, textPainters[0]);
                // The last string is drawn only when it is non-empty, so a trailing empty string,
                // as in the tablet footer, leaves its column blank.
                if (_Text.Length > 1)
                {
                    if (!string.IsNullOrEmpty(_Text[_Text.Length - 1]))
                    {
                        textPainters[textPainters.Length - 1].TextSize = Height * 0.75f;
                        canvas.DrawText(_Text[_Text.Length - 1], (int)(newBounds.Left + newBounds.Width() * _TextPosition[_TextPosition.Length - 1]), newBounds.Top, textPainters[textPainters.Length - 1]);
                    }
                    if (_Text.Length > 2)
                    {
                        // Middle strings are drawn last, each at its own position. Only the left
                        // and top of textBounds are used, as the point where the text is drawn.
                        for (int i = 1; i < _Text.Length - 1; i++)
                        {
                            if (!string.IsNullOrEmpty(_Text[i]))
                            {
                                AndroidGraphics.Rect textBounds = new AndroidGraphics.Rect((int)(paintBounds.Left + paintBounds.Width() * _TextPosition[i]), (paintBounds.Top / 4) * 3, paintBounds.Width() / _Text.Length, paintBounds.Bottom);
                                AndroidGraphics.Rect textRect = new AndroidGraphics.Rect((int)textBounds.Left, textBounds.Top, textBounds.Right, textBounds.Bottom);
                                AndroidGraphics.Paint painter;
                                // If Text is set to more strings without setting TextAlignment,
                                // there are fewer painters than strings. Extra middle strings then
                                // share painter 1, or painter 0 if there is only one.
                                if (textPainters.Length < i + 1)
                                {
                                    if (textPainters.Length == 1)
                                        painter = textPainters[0];
                                    else
                                        painter = textPainters[1];
                                }
                                else
                                    painter = textPainters[i];
                                painter.TextSize = Height * 0.75f;
                                canvas.DrawText(_Text[i], textRect.Left, textRect.Top, painter);
                            }
                        }
                    }
                }
            }

            public bool Header
            {
                get { return _Header; }
                set { _Header = value; }
            }
            public string[] Text
            {
                get { return _Text; }
                set { _Text = value; }
            }
            public float[] TextPosition
            {
                get { return _TextPosition; }
                set { _TextPosition = value; }
            }
            public UITextAlignment[] TextAlignment
            {
                get { return _TextAlignment; }
                set { _TextAlignment = value; textPainters = new Android.Graphics.Paint[_Text.Length]; Initialize(); }
            }
            public bool UseFullBounds
            {
                get { return _UseFullBounds; }
                set { _UseFullBounds = value; }
            }
            private string[] _Text;
            private float[] _TextPosition;
            private AndroidGraphics.Paint[] textPainters;

            private bool _Header = true;
            private UITextAlignment[] _TextAlignment = new UITextAlignment[] { UITextAlignment.Left, UITextAlignment.Center, UITextAlignment.Right };

            private InterfaceLayer.Color[] _TextColors = new InterfaceLayer.Color[] { new InterfaceLayer.Color((int)AndroidGraphics.Color.Black) };
            private bool _UseFullBounds = false;
            private InterfaceLayer.Color _BackgroundColor = new InterfaceLayer.Color((int)AndroidGraphics.Color.Argb(255, 160, 160, 160));
        }


        public bool _Header = true;
        private string[] _Text;
        private float[] _TextPosition;
        /// <summary>
        /// Empty by default, which makes Initialize left-align every string. The two-string
        /// constructor and the array constructor replace it.
        /// </summary>
        private UITextAlignment[] _TextAlignment = new UITextAlignment[] { };
        private bool _UseFullBounds = false;


        /// <summary>
        /// Reuses convertView only when it is already a SectionHeaderFooterView and pushes every
        /// setting into it. Any other recycled view is ignored and a new view is built.
        /// </summary>
        public override View GetView(Context context, View convertView, ViewGroup parent)
        {
            SectionHeaderFooterView view = null;
            if (convertView != null)
            {
                if (convertView is SectionHeaderFooterView)
                    view = (SectionHeaderFooterView)convertView;
            }
            if (view == null)
                view = new SectionHeaderFooterView(context, _Text, _TextPosition, _Header, _TextAlignment, _UseFullBounds);
            else
            {
                view.Text = _Text;
                view.TextPosition = _TextPosition;
                view.Header = _Header;
                // Set after Text on purpose: this setter sizes the painter array from the string
                // count just assigned. Swapping these two lines would leave the painters sized for
                // the old strings.
                view.TextAlignment = _TextAlignment;
                view.UseFullBounds = _UseFullBounds;
            }
            view.SoundEffectsEnabled = true;
            return view;
        }



    }
}
