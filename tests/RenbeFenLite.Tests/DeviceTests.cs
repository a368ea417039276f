// Tests of the device as the app's screens meet it: results of a started activity, work posted from a thread.
using System;
using Android.Host;
using uk.co.RenbeFen;
using Xunit;

namespace RenbeFenLite.Tests
{
    public class DeviceTests : IDisposable
    {
        readonly Device device = TestDevice.Create();

        public void Dispose()
        {
            device.Dispose();
        }

        /// <summary>Settings asks YesNoAlert (started for a result) before deleting remote data: No or the back key keeps it open, Yes saves and closes it.</summary>
        [Fact]
        public void YesNoAlertAnswersOkOnItsPositiveButtonAndCanceledOnItsNegativeOne()
        {
            string settings = device.Tap(device.Boot(), "Settings");
            Assert.Contains("Delete Remote Data  [x]", device.Tap(settings, "Delete Remote Data"));
            Assert.Contains("message: Delete Remote Data?", device.Menu("Save"));

            Assert.StartsWith("== Settings ==", device.Button("negative"));
            device.Menu("Save");
            Assert.StartsWith("== Settings ==", device.Back());

            device.Menu("Save");
            Assert.StartsWith("== RenbeFen Lite ==  [MainMenuIcon]", device.Button("positive"));
        }

        /// <summary>
        /// "Search/Update Jobs" asks JobSearch for the available jobs: the collected jobs 35941 and
        /// 35944 stay hidden in the list it opens, also when that list is refreshed from the server.
        /// </summary>
        [Fact]
        public void JobSearchFilterStaysAppliedWhenTheListIsRefreshed()
        {
            device.Tap(device.OpenProductive("Alan Holloway"), "Search/Update Jobs");

            foreach (string jobs in new[] { device.Type(3, "3594"), device.Menu("Refresh") })
            {
                Assert.Contains("Job 35943", jobs);
                Assert.DoesNotContain("Job 35941", jobs);
                Assert.DoesNotContain("Job 35944", jobs);
            }
        }

        /// <summary>ConnectionTest's Start runs the test on a background thread: the screen after the tap shows its results once the app has settled.</summary>
        [Fact]
        public void ConnectionTestShowsTheResultsOfItsBackgroundThread()
        {
            device.Boot();

            string results = device.Tap(device.Start("ConnectionTest"), "Start");

            Assert.Contains("SUCCESS: Connection to server established", results);
            Assert.Contains("SUCCESS: Document Server Status Match", results);
        }
    }
}
