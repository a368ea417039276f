// Stand-in for the Android platform (Mono.Android): Android.Widget layouts and images.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    /// <summary>Stacks its children: one under the other (vertical) or side by side in equal widths.</summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int width = r - l;
            var children = Children;
            if (Orientation == Orientation.Vertical)
            {
                int y = 0;
                foreach (var child in children)
                {
                    int h = DeviceDisplay.MeasureHeight(child, width);
                    child.Layout(0, y, width, y + h);
                    y += h;
                }
            }
            else if (children.Count > 0)
            {
                int w = width / children.Count;
                for (int i = 0; i < children.Count; i++)
                    children[i].Layout(i * w, 0, (i + 1) * w, b - t);
            }
        }
    }

    /// <summary>Holds one child as tall as it needs to be; the screen scrolls it.</summary>
    public class ScrollView : ViewGroup
    {
        public ScrollView(Context context) : base(context)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in Children)
                child.Layout(0, 0, r - l, Math.Max(b - t, DeviceDisplay.MeasureHeight(child, r - l)));
        }
    }

    /// <summary>Shows a bitmap, given directly or as a drawable resource of the app.</summary>
    public class ImageView : View
    {
        Bitmap bitmap;

        public ImageView(Context context) : base(context)
        {
        }

        public Drawable Drawable
        {
            get { return bitmap == null ? null : new BitmapDrawable(bitmap); }
        }

        public void SetImageBitmap(Bitmap bm)
        {
            bitmap = bm;
        }

        public void SetImageResource(int resId)
        {
            bitmap = BitmapFactory.DecodeResource(Context.Resources, resId);
        }

        public void SetScaleType(ScaleType scaleType)
        {
        }

        /// <summary>The image as a drawable, to be used as another view's background.</summary>
        sealed class BitmapDrawable : Drawable
        {
            public BitmapDrawable(Bitmap bitmap)
            {
                Bitmap = bitmap;
            }

            public Bitmap Bitmap { get; private set; }
        }

        public sealed class ScaleType : Java.Lang.Object
        {
            static readonly ScaleType fitXy = new ScaleType();

            ScaleType()
            {
            }

            public static ScaleType FitXy
            {
                get { return fitXy; }
            }
        }
    }
}
