using System;
using System.IO;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using uk.co.RenbeFen;
using Xunit;

namespace RenbeFenLite.Tests
{
    static class TestDevice
    {
        /// <summary>
        /// A device for the app. The app keeps its files in HOME (read once by Mono at start) and the
        /// tests confirm its "Delete Remote Data", which empties that folder, so a device is only made
        /// when HOME is test.sh's scratch .device folder.
        /// </summary>
        public static Device Create()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (home.IndexOf(Path.DirectorySeparatorChar + ".device" + Path.DirectorySeparatorChar, StringComparison.Ordinal) < 0)
                throw new InvalidOperationException("Run the tests through test.sh: HOME must be a scratch .device folder, not " + home);
            return new Device(typeof(SplashActivity).Assembly);
        }

        /// <summary>The number of the screen's row whose text starts with the label.</summary>
        public static int Row(string screen, string label)
        {
            var row = Regex.Match(screen, @"^ *(\d+)\. " + Regex.Escape(label), RegexOptions.Multiline);
            Assert.True(row.Success, "no row \"" + label + "\" on the screen:\n" + screen);
            return int.Parse(row.Groups[1].Value);
        }

        /// <summary>Taps the row of the screen whose text starts with the label.</summary>
        public static string Tap(this Device device, string screen, string label)
        {
            return device.Tap(Row(screen, label));
        }

        /// <summary>Opens an employee's View Productive screen from the main menu, with demo mode's clocking password.</summary>
        public static string OpenProductive(this Device device, string employee)
        {
            device.Tap(device.Tap(device.Boot(), "Productive Clock On"), employee);
            device.Type(1, "test");
            return device.Button("negative");
        }

        /// <summary>Starts the intent for a result from a new Caller, as the app's screens start one another; returns the screen.</summary>
        public static string StartForResult(this Device device, Func<Context, Intent> intent)
        {
            Caller.Next = intent;
            device.CurrentActivity.StartActivity(new Intent(device.CurrentActivity, typeof(Caller)));
            return device.Show();
        }
    }

    /// <summary>Starts Next for a result and keeps the answer in ResultCode and Data.</summary>
    [Activity(Label = "Caller")]
    public class Caller : Activity
    {
        public static Func<Context, Intent> Next;
        public static Result? ResultCode;
        public static Intent Data;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ResultCode = null;
            Data = null;
            StartActivityForResult(Next(this), 1);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            Data = data;
        }
    }
}
