// Stand-in for the Android platform (Mono.Android): the device's screen — size, density and how tall a view is laid out.
using System;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    /// <summary>A 720x1280 portrait screen at 320 dpi (density 2).</summary>
    internal static class DeviceDisplay
    {
        public const int Width = 720;
        public const int Height = 1280;
        public const float Density = 2f;
        public const int DensityDpi = 320;

        /// <summary>The window below the status bar (24dp) and the action bar (56dp).</summary>
        public const int ContentHeight = Height - (int)((24 + 56) * Density);

        /// <summary>A list row's standard height, 48dp.</summary>
        const int RowHeight = (int)(48 * Density);

        public static void Fill(Android.Util.DisplayMetrics metrics)
        {
            metrics.Density = Density;
            metrics.DensityDpi = DensityDpi;
        }

        /// <summary>
        /// The height a view takes at a width: a vertical stack is as tall as its children
        /// together, a horizontal one as its tallest child; any other view its minimum height or
        /// a standard row.
        /// </summary>
        public static int MeasureHeight(View view, int width)
        {
            if (view.LayoutParameters != null && view.LayoutParameters.Height > 0)
                return view.LayoutParameters.Height;
            int height = 0;
            var linear = view as LinearLayout;
            if (view is ScrollView || view is ListView || (linear != null && linear.Orientation == Orientation.Vertical && !(view is NumberPicker) && !(view is SearchView)))
            {
                foreach (var child in ((ViewGroup)view).Children)
                    height += MeasureHeight(child, width);
            }
            else if (linear != null && !(view is NumberPicker) && !(view is SearchView))
            {
                var children = linear.Children;
                foreach (var child in children)
                    height = Math.Max(height, MeasureHeight(child, children.Count == 0 ? width : width / children.Count));
            }
            else
                height = RowHeight;
            return Math.Max(height, view.MinimumHeight);
        }
    }
}
