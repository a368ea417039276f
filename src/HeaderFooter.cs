/*
 * Draws a grey bar with one caption at its left edge and a second caption right-aligned at its
 * right edge, both in bold white text sized from the view's height. Setting either caption
 * property stores the text and invalidates the view, so the next Draw shows the new text.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using InterfaceLayer;
using Canvas = Android.Graphics.Canvas;
using Color = Android.Graphics.Color;

namespace uk.co.RenbeFen
{
    public class HeaderFooter : View
    {
        private Paint backgroundPainter = null;
        private Paint textPainter = null;
        private string _Caption = string.Empty;
        private string _Caption2 = string.Empty;

        public HeaderFooter(Context context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            backgroundPainter = new Paint();
            backgroundPainter.Color = Color.Red;
            backgroundPainter.SetStyle(Paint.Style.FillAndStroke);
            backgroundPainter.Alpha = 1;

            textPainter = new Paint();
            textPainter.Color = Color.White;

            textPainter.SetStyle(Paint.Style.FillAndStroke);
            textPainter.AntiAlias = true;
            textPainter.FakeBoldText = true;

            SetBackgroundColor(Color.Gray);
        }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            // The text nearly fills the bar: with Height 40 the text size is 34.
            textPainter.TextSize = Height - 6;

            // Height / 4 is integer division, so the left inset is 10 for Height 40, and the
            // baseline sits at 80% of the height, 32.
            canvas.DrawText(this.Caption, Height / 4, Height * 0.8F, textPainter);
            // Right-aligns the second caption by subtracting its measured width from the right
            // inset: with Width 300, Height 40 and a 100-pixel caption it starts at x = 300 - 10 -
            // 100 = 190.
            canvas.DrawText(this.Caption2, Width - Height / 4 - (int)textPainter.MeasureText(Caption2), Height * 0.8F, textPainter);
        }

        public string Caption
        {
            get { return _Caption; }
            set
            {
                _Caption = value;
                Invalidate();
            }
        }

        public string Caption2
        {
            get { return _Caption2; }
            set
            {
                _Caption2 = value;
                Invalidate();
            }
        }

    }
}
