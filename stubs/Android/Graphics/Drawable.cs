// Stand-in for the Android platform (Mono.Android): Android.Graphics.Drawables.Drawable.
namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
    }
}
