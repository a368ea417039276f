// Stand-in for the Android platform (Mono.Android): Android.Runtime (the Xamarin runtime helpers the app uses).
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        internal RaiseThrowableEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised when an exception escapes a callback on the UI thread.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>The device calls this with an exception that escaped a UI-thread callback.</summary>
        internal static void RaiseUnhandledException(Exception exception)
        {
            var handler = UnhandledExceptionRaiser;
            if (handler != null)
                handler(null, new RaiseThrowableEventArgs(exception));
        }
    }

    public static class Extensions
    {
        /// <summary>The same object seen as TResult; throws when it is not one.</summary>
        public static TResult JavaCast<TResult>(this Java.Lang.Object instance) where TResult : class
        {
            if (instance == null)
                return null;
            var result = instance as TResult;
            if (result == null)
                throw new InvalidCastException("Unable to convert instance of type '" + instance.GetType().FullName
                    + "' to type '" + typeof(TResult).FullName + "'.");
            return result;
        }
    }
}
