// Stand-in for the Android platform (Mono.Android): Android.Util (Base64, DisplayMetrics, IAttributeSet).
using System;
using System.Text;

namespace Android.Util
{
    [Flags]
    public enum Base64Flags
    {
        NoWrap = 2,
    }

    /// <summary>
    /// Standard Base64 with padding. Without NoWrap the output is cut into lines of at most 76
    /// characters, each ended by '\n', as Android's default.
    /// </summary>
    public static class Base64
    {
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            string encoded = Convert.ToBase64String(input);
            if ((flags & Base64Flags.NoWrap) != 0)
                return encoded;
            var wrapped = new StringBuilder();
            for (int i = 0; i < encoded.Length; i += 76)
                wrapped.Append(encoded, i, Math.Min(76, encoded.Length - i)).Append('\n');
            return wrapped.ToString();
        }
    }

    /// <summary>Display size and density, filled in by Display.GetMetrics.</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public int DensityDpi { get; set; }
    }

    public interface IAttributeSet
    {
    }
}
