// Stand-in for the Android platform (Mono.Android): Android.Graphics.Color, an ARGB colour packed into an int.

namespace Android.Graphics
{
    /// <summary>
    /// A colour as Android packs it: alpha in bits 24-31, red 16-23, green 8-15, blue 0-7.
    /// Component constructors take (r, g, b[, a]).
    /// </summary>
    public struct Color
    {
        int argb;

        Color(uint argb)
        {
            this.argb = unchecked((int)argb);
        }

        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255)
        {
        }

        Color(byte r, byte g, byte b, byte a)
        {
            argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
            : this((byte)r, (byte)g, (byte)b, (byte)a)
        {
        }

        public byte A
        {
            get { return (byte)(argb >> 24); }
            set { argb = (argb & 0x00FFFFFF) | (value << 24); }
        }

        public byte R
        {
            get { return (byte)(argb >> 16); }
            set { argb = (int)(argb & 0xFF00FFFF) | (value << 16); }
        }

        public byte G
        {
            get { return (byte)(argb >> 8); }
            set { argb = (int)(argb & 0xFFFF00FF) | (value << 8); }
        }

        public byte B
        {
            get { return (byte)argb; }
            set { argb = (int)(argb & 0xFFFFFF00) | value; }
        }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(red, green, blue, alpha);
        }

        public static int GetAlphaComponent(int color)
        {
            return (color >> 24) & 0xFF;
        }

        public static int GetRedComponent(int color)
        {
            return (color >> 16) & 0xFF;
        }

        public static int GetGreenComponent(int color)
        {
            return (color >> 8) & 0xFF;
        }

        public static int GetBlueComponent(int color)
        {
            return color & 0xFF;
        }

        public static implicit operator int(Color color)
        {
            return color.argb;
        }

        public static bool operator ==(Color left, Color right)
        {
            return left.argb == right.argb;
        }

        public static bool operator !=(Color left, Color right)
        {
            return left.argb != right.argb;
        }

        public override bool Equals(object obj)
        {
            return obj is Color && ((Color)obj).argb == argb;
        }

        public override int GetHashCode()
        {
            return argb;
        }

        public static Color Transparent { get { return new Color(0x00000000u); } }
        public static Color Black { get { return new Color(0xFF000000u); } }
        public static Color White { get { return new Color(0xFFFFFFFFu); } }
        public static Color Gray { get { return new Color(0xFF888888u); } }
        public static Color DimGray { get { return new Color(0xFF696969u); } }
        public static Color LightGray { get { return new Color(0xFFCCCCCCu); } }
        public static Color Red { get { return new Color(0xFFFF0000u); } }
        public static Color Green { get { return new Color(0xFF00FF00u); } }
        public static Color Blue { get { return new Color(0xFF0000FFu); } }
        public static Color Yellow { get { return new Color(0xFFFFFF00u); } }
        public static Color Cyan { get { return new Color(0xFF00FFFFu); } }
    }
}
