// Stand-in for the Android platform (Mono.Android): Android.Views window, display and window manager.
using System;
using Android.Host;

namespace Android.Views
{
    public enum WindowFeatures
    {
        NoTitle = 1,
        ActionModeOverlay = 10,
    }

    [Flags]
    public enum SoftInput
    {
        AdjustResize = 16,
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The device's one screen (portrait, see <see cref="DeviceDisplay"/>).</summary>
    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        /// <summary>Surface.ROTATION_0: the device is held upright.</summary>
        public int Orientation
        {
            get { return 0; }
        }

        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            DeviceDisplay.Fill(outMetrics);
        }

        public void GetSize(Android.Graphics.Point outSize)
        {
            outSize.X = DeviceDisplay.Width;
            outSize.Y = DeviceDisplay.Height;
        }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        readonly Display display = new Display();

        public Display DefaultDisplay
        {
            get { return display; }
        }
    }
}
