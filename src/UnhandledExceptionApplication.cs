/*
 * Application subclass that catches unhandled exceptions from both the Android runtime and the
 * .NET AppDomain. It writes each one to ConfigMetaData.LastUploadStatus as an error message and
 * uploads that log at once. It also keeps a CurrentActivity reference, which OnActivityCreated
 * fills in when it is called.
 */
using System;

using Android.App;
using Android.Runtime;

namespace uk.co.RenbeFen
{
    [Application]
    class UnhandledExceptionApplication : Application
    {
        private Activity _CurrentActivity = null;

        /// <summary>
        /// The runtime needs this constructor signature to create the managed Application around
        /// its Java peer.
        /// </summary>
        public UnhandledExceptionApplication(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Unsubscribing first means a repeated OnCreate still leaves exactly one handler on
            // each event instead of two.
            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser -= UnhandledExceptionRaiser;
            System.AppDomain.CurrentDomain.UnhandledException -= UnhandledException;

            Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += UnhandledExceptionRaiser;
            System.AppDomain.CurrentDomain.UnhandledException += UnhandledException;
        }

        public Activity CurrentActivity
        {
            get { return _CurrentActivity; }
            set { _CurrentActivity = value; }

        }

        void UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            // The message holds the full ToString of the outer exception, followed by the Message
            // of each inner exception down the chain, one per line.
            string message = e.Exception.ToString();

            if (e.Exception.InnerException != null)
            {
                message += "\n" + "InnerExceptions:";
                for (Exception ex = e.Exception.InnerException; ex != null; ex = ex.InnerException)
                {
                    message += ("\n" + ex.Message);
                }
            }
            ConfigMetaData.LastUploadStatus.AddMessage("UnhandledExceptionRaiser: " + message, "", MyMessageType.Error);
            // Uploading right after adding the message sends the log before the process may end.
            ConfigMetaData.LastUploadStatus.UploadLogToKeyserver();
        }

        /// <summary>
        /// For AppDomain exceptions the args are usually UnhandledExceptionEventArgs, whose exception
        /// object is logged before the log built so far is uploaded.
        /// </summary>
        void UnhandledException(object sender, EventArgs ea)
        {
            // Accepts either args type; a RaiseThrowableEventArgs gets the same text that
            // UnhandledExceptionRaiser builds.
            if (ea is RaiseThrowableEventArgs)
            {
                RaiseThrowableEventArgs e = (RaiseThrowableEventArgs)ea;
                string message = e.Exception.ToString();
                if (e.Exception.InnerException != null)
                {
                    message += "\n" + "InnerExceptions:";
                    for (Exception ex = e.Exception.InnerException; ex != null; ex = ex.InnerException)
                    {
                        message += ("\n" + ex.Message);
                    }
                }

                ConfigMetaData.LastUploadStatus.AddMessage("UnhandledExceptionRaiser: " + message, "", MyMessageType.Error);
            }
            else if (ea is UnhandledExceptionEventArgs)
            {
                ConfigMetaData.LastUploadStatus.AddMessage("UnhandledExceptionRaiser: " + ((UnhandledExceptionEventArgs)ea).ExceptionObject, "", MyMessageType.Error);
            }
            // The upload runs for any args type, even when neither branch logged a message.
            ConfigMetaData.LastUploadStatus.UploadLogToKeyserver();
        }

        /// <summary>
        /// Only creation is tracked; the other lifecycle methods keep no state.
        /// </summary>
        public void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState)
        {
            _CurrentActivity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {
            // Nothing to do
        }

        public void OnActivityPaused(Activity activity)
        {
            // Nothing to do
        }

        public void OnActivityResumed(Activity activity)
        {
            // Nothing to do
        }

        public void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState)
        {
            // Nothing to do
        }
    }
}
