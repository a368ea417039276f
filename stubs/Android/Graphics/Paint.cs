// Stand-in for the Android platform (Mono.Android): Android.Graphics.Paint (stored drawing settings, text measurement).
using System;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FakeBoldText = 32,
    }

    /// <summary>
    /// Holds the settings a drawing call uses. Text width is proportional to the length of the
    /// text and to TextSize (half of TextSize per character); TextSize starts at 12 and the
    /// colour at opaque black, as on Android.
    /// </summary>
    public class Paint : Java.Lang.Object
    {
        /// <summary>
        /// This field starts null and Style offers no Fill, whereas an Android Paint starts with
        /// Style.FILL.
        /// </summary>
        Style style;

        public Paint()
        {
            Color = Color.Black;
            TextSize = 12f;
            StrokeWidth = 0f;
            TextAlign = Align.Left;
        }

        public Paint(PaintFlags flags) : this()
        {
            AntiAlias = (flags & PaintFlags.AntiAlias) != 0;
            FakeBoldText = (flags & PaintFlags.FakeBoldText) != 0;
        }

        public Paint(Paint paint)
        {
            Color = paint.Color;
            TextSize = paint.TextSize;
            StrokeWidth = paint.StrokeWidth;
            TextAlign = paint.TextAlign;
            AntiAlias = paint.AntiAlias;
            Dither = paint.Dither;
            FakeBoldText = paint.FakeBoldText;
            FilterBitmap = paint.FilterBitmap;
            SubpixelText = paint.SubpixelText;
            style = paint.style;
        }

        public Color Color { get; set; }

        /// <summary>The alpha component of Color.</summary>
        public int Alpha
        {
            get { return Color.A; }
            set { var c = Color; c.A = (byte)value; Color = c; }
        }

        public float TextSize { get; set; }
        public float StrokeWidth { get; set; }
        public Align TextAlign { get; set; }
        public bool AntiAlias { get; set; }
        public bool Dither { get; set; }
        public bool FakeBoldText { get; set; }
        public bool FilterBitmap { get; set; }
        public bool SubpixelText { get; set; }

        public void SetStyle(Style style)
        {
            this.style = style;
        }

        public void SetARGB(int a, int r, int g, int b)
        {
            int argb = (a << 24) | (r << 16) | (g << 8) | b;
            Color = Color.Argb(Color.GetAlphaComponent(argb), Color.GetRedComponent(argb),
                Color.GetGreenComponent(argb), Color.GetBlueComponent(argb));
        }

        public float MeasureText(string text)
        {
            return text.Length * TextSize * 0.5f;
        }

        public sealed class Style : Java.Lang.Object
        {
            readonly string name;

            Style(string name)
            {
                this.name = name;
            }

            public static Style Stroke { get; } = new Style("STROKE");
            public static Style FillAndStroke { get; } = new Style("FILL_AND_STROKE");

            public override string ToString()
            {
                return name;
            }
        }

        public sealed class Align : Java.Lang.Object
        {
            readonly string name;

            Align(string name)
            {
                this.name = name;
            }

            public static Align Left { get; } = new Align("LEFT");
            public static Align Center { get; } = new Align("CENTER");
            public static Align Right { get; } = new Align("RIGHT");

            public override string ToString()
            {
                return name;
            }
        }
    }
}
