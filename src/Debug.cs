/*
 * Writes labelled values to the console. Every overload formats its value as "Title: value", with
 * multi-part values separated by commas, and passes the text to Output(string), which calls
 * Console.WriteLine.
 */
using System;
using Android.Graphics;
using Drw = System.Drawing;

namespace uk.co.RenbeFen
{
    public class Debug
    {
        public static void Output(string input)
        {
            Console.WriteLine(input);
        }

        public static void Output(string Title, string Value)
        {
            Output(Title + ": " + Value);
        }

        public static void Output(string Title, float Value)
        {
            Output(Title + ": " + Value.ToString());
        }

        /// <summary>
        /// Rectangles print as X, Y, Width, Height; numbers use plain ToString, so their formatting
        /// follows the current culture.
        /// </summary>
        public static void Output(string Title, Drw.RectangleF Value)
        {
            Output(Title + ": " + Value.X.ToString() + ", " + Value.Y.ToString() + ", " + Value.Width.ToString() + ", " + Value.Height.ToString());
        }

        public static void Output(string Title, Drw.Rectangle Value)
        {
            Output(Title + ": " + Value.X.ToString() + ", " + Value.Y.ToString() + ", " + Value.Width.ToString() + ", " + Value.Height.ToString());
        }

        /// <summary>
        /// The Android RectF overload reads Left and Top and calls the Width() and Height()
        /// methods, so its output has the same layout as the System.Drawing rectangles.
        /// </summary>
        public static void Output(string Title, RectF Value)
        {
            Output(Title + ": " + Value.Left.ToString() + ", " + Value.Top.ToString() + ", " + Value.Width().ToString() + ", " + Value.Height().ToString());
        }

        public static void Output(string Title, Drw.SizeF Value)
        {
            Output(Title + ": " + Value.Width.ToString() + ", " + Value.Height.ToString());
        }

        public static void Output(string Title, Drw.Size Value)
        {
            Output(Title + ": " + Value.Width.ToString() + ", " + Value.Height.ToString());
        }

        public static void Output(string Title, Drw.PointF Value)
        {
            Output(Title + ": " + Value.X.ToString() + ", " + Value.Y.ToString());
        }

        public static void Output(string Title, Drw.Point Value)
        {
            Output(Title + ": " + Value.X.ToString() + ", " + Value.Y.ToString());
        }

        public static void Output(string Title, IntPtr Value)
        {
            Output(Title + ": ", Value.ToString());
        }
    }
}
