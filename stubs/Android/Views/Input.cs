// Stand-in for the Android platform (Mono.Android): Android.Views input events.
using System;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    /// <summary>A one-finger touch; X/Y are in the receiving view's coordinates, RawX on screen.</summary>
    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        internal MotionEvent(MotionEventActions action, float rawX, float rawY)
        {
            Action = action;
            RawX = rawX;
            x = rawX;
            y = rawY;
        }

        public MotionEventActions Action { get; private set; }
        public float RawX { get; private set; }

        public int PointerCount
        {
            // PointerCount is always 1 in this stub, unlike Android, where it counts every finger
            // that is down.
            get { return 1; }
        }

        public float GetX()
        {
            return x;
        }

        public float GetY()
        {
            return y;
        }

        internal void OffsetLocation(float deltaX, float deltaY)
        {
            x += deltaX;
            y += deltaY;
        }
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    public enum Keycode
    {
        Enter = 66,
    }

    public class KeyEvent : Java.Lang.Object
    {
        internal KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; private set; }
        public Keycode KeyCode { get; private set; }
    }
}
