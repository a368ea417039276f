// Stand-in for the Android platform (Mono.Android): Android.Graphics.Canvas, a recording canvas without pixels.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Android.Graphics
{
    /// <summary>
    /// A canvas of a given size that keeps, in order, the strings passed to DrawText. Other
    /// drawing calls draw nothing.
    /// </summary>
    public class Canvas : Java.Lang.Object
    {
        readonly int width;
        readonly int height;
        readonly List<string> drawnText = new List<string>();

        /// <summary>Host constructor: a recording canvas of width × height.</summary>
        public Canvas(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        /// <summary>Host member: the text of every DrawText call, in order.</summary>
        public IList<string> DrawnText
        {
            get { return new ReadOnlyCollection<string>(drawnText); }
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
            drawnText.Add(text);
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawRect(Rect r, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }
    }
}
