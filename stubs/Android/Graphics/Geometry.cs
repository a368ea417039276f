// Stand-in for the Android platform (Mono.Android): Android.Graphics geometry (Rect, RectF, Point, Path, Matrix).
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
    public class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Width()
        {
            return Right - Left;
        }

        public int Height()
        {
            return Bottom - Top;
        }
    }

    public class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Width()
        {
            return Right - Left;
        }

        public float Height()
        {
            return Bottom - Top;
        }
    }

    public class Point : Java.Lang.Object
    {
        public int X;
        public int Y;

        public Point()
        {
        }
    }

    /// <summary>A sequence of contours, kept as the points they were built from.</summary>
    public class Path : Java.Lang.Object
    {
        internal readonly List<List<System.Drawing.PointF>> Contours = new List<List<System.Drawing.PointF>>();

        public void MoveTo(float x, float y)
        {
            Contours.Add(new List<System.Drawing.PointF> { new System.Drawing.PointF(x, y) });
        }

        public void LineTo(float x, float y)
        {
            if (Contours.Count == 0)
                MoveTo(0, 0);
            Contours[Contours.Count - 1].Add(new System.Drawing.PointF(x, y));
        }
    }

    /// <summary>
    /// A 2D affine transform in Android's convention: x' = A·x + B·y + Tx, y' = C·x + D·y + Ty.
    /// Positive rotation turns clockwise on screen (y grows downwards).
    /// </summary>
    public class Matrix : Java.Lang.Object
    {
        /// <summary>
        /// Only the six affine terms are kept, with no perspective row, whereas Android's Matrix is
        /// a full 3×3 matrix.
        /// </summary>
        internal double A = 1, B, C, D = 1, Tx, Ty;

        public bool PostRotate(float degrees)
        {
            double cos, sin;
            double d = ((degrees % 360) + 360) % 360;
            if (d == 0) { cos = 1; sin = 0; }
            else if (d == 90) { cos = 0; sin = 1; }
            else if (d == 180) { cos = -1; sin = 0; }
            else if (d == 270) { cos = 0; sin = -1; }
            else
            {
                double radians = d * Math.PI / 180;
                cos = Math.Cos(radians);
                sin = Math.Sin(radians);
            }
            double a = cos * A - sin * C, b = cos * B - sin * D, tx = cos * Tx - sin * Ty;
            double c = sin * A + cos * C, dd = sin * B + cos * D, ty = sin * Tx + cos * Ty;
            A = a; B = b; C = c; D = dd; Tx = tx; Ty = ty;
            return true;
        }

        internal bool IsIdentity
        {
            get { return A == 1 && B == 0 && C == 0 && D == 1 && Tx == 0 && Ty == 0; }
        }
    }
}
