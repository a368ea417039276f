// Tests of the device as the app's screens meet it: results of a started activity, typed extras, work posted from a thread.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Android.Host;
using uk.co.RenbeFen;
using Xunit;

namespace RenbeFenLite.Tests
{
    public class DeviceTests : IDisposable
    {
        readonly string home = Path.Combine(Path.GetTempPath(), "renbefen-device-" + Guid.NewGuid().ToString("N"));
        readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
        readonly Device device;

        public DeviceTests()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            device = new Device(typeof(SplashActivity).Assembly);
        }

        public void Dispose()
        {
            device.Dispose();
            Environment.SetEnvironmentVariable("HOME", oldHome);
            Directory.Delete(home, true);
        }

        /// <summary>Settings asks YesNoAlert (started for a result) before deleting remote data: No keeps it open, Yes saves and closes it.</summary>
        [Fact]
        public void YesNoAlertAnswersOkOnItsPositiveButtonAndCanceledOnItsNegativeOne()
        {
            string settings = Tap(device.Boot(), "Settings");
            Assert.Contains("Delete Remote Data  [x]", Tap(settings, "Delete Remote Data"));
            Assert.Contains("message: Delete Remote Data?", device.Menu("Save"));

            Assert.StartsWith("== Settings ==", device.Button("negative"));

            device.Menu("Save");
            Assert.StartsWith("== RenbeFen Lite ==  [MainMenuIcon]", device.Button("positive"));
        }

        /// <summary>
        /// "Search/Update Jobs" hands JobSearch its filter as an int extra, read back with
        /// GetIntExtra: the available-jobs filter then hides the collected jobs 35941 and 35944.
        /// </summary>
        [Fact]
        public void AnIntExtraReachesTheActivityItStartsAsAnInt()
        {
            string employees = Tap(device.Boot(), "Productive Clock On");
            Tap(employees, "Alan Holloway");
            device.Type(1, "test");
            Tap(device.Button("negative"), "Search/Update Jobs");

            string jobs = device.Type(3, "3594");

            Assert.Contains("Job 35943", jobs);
            Assert.DoesNotContain("Job 35941", jobs);
            Assert.DoesNotContain("Job 35944", jobs);
        }

        /// <summary>ConnectionTest's Start runs the test on a background thread: the screen after the tap shows its results once the app has settled.</summary>
        [Fact]
        public void ConnectionTestShowsTheResultsOfItsBackgroundThread()
        {
            device.Boot();

            string results = Tap(device.Start("ConnectionTest"), "Start");

            Assert.Contains("SUCCESS: Connection to server established", results);
            Assert.Contains("SUCCESS: Document Server Status Match", results);
        }

        /// <summary>Taps the row of the screen whose text starts with the label.</summary>
        string Tap(string screen, string label)
        {
            var row = Regex.Match(screen, @"^ *(\d+)\. " + Regex.Escape(label), RegexOptions.Multiline);
            Assert.True(row.Success, "no row \"" + label + "\" on the screen:\n" + screen);
            return device.Tap(int.Parse(row.Groups[1].Value));
        }
    }
}
