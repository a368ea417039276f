// Stand-in for the Android platform (Mono.Android): Android.App.Application, the process-wide context.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    /// <summary>The app's process object; the device creates it before any activity.</summary>
    public class Application : ContextWrapper
    {
        public Application()
        {
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>The running application's context, set by the device when it starts the app.</summary>
        public static Context Context { get; internal set; }

        public override Context ApplicationContext
        {
            get { return this; }
        }

        public virtual void OnCreate()
        {
        }
    }
}
