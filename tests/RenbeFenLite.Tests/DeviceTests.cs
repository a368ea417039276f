// Tests of the device as the app's screens meet it: results of a started activity, typed extras, work posted from a thread.
using System;
using System.Text.RegularExpressions;
using Android.Content;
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
        /// "Search/Update Jobs" asks JobSearch for the available jobs: the collected jobs 35941 and
        /// 35944 stay hidden in the list it opens, also when that list is refreshed from the server.
        /// </summary>
        [Fact]
        public void JobSearchFilterStaysAppliedWhenTheListIsRefreshed()
        {
            string employees = Tap(device.Boot(), "Productive Clock On");
            Tap(employees, "Alan Holloway");
            device.Type(1, "test");
            Tap(device.Button("negative"), "Search/Update Jobs");

            foreach (string jobs in new[] { device.Type(3, "3594"), device.Menu("Refresh") })
            {
                Assert.Contains("Job 35943", jobs);
                Assert.DoesNotContain("Job 35941", jobs);
                Assert.DoesNotContain("Job 35944", jobs);
            }
        }

        /// <summary>
        /// JobsListAllActiveJobs reads "filtertype" with GetStringExtra: put as a string it filters the
        /// list, put as an int it is not seen, as on Android.
        /// </summary>
        [Fact]
        public void AnExtraIsSeenOnlyByTheGetterOfItsType()
        {
            device.Boot();
            KeyServerInterface.GetJobsList(5000, "-1");

            Assert.DoesNotContain("Job 35941", OpenJobsList("1"));
            Assert.Contains("Job 35941", OpenJobsList(1));
        }

        string OpenJobsList(object filterType)
        {
            var intent = new Intent(device.CurrentActivity, typeof(JobsListAllActiveJobs));
            intent.PutExtra("jobslist", "LastJobsList");
            intent.PutExtra("employee", new EmployeeListEmployee { ID = "100" }.ToXML());
            if (filterType is string) intent.PutExtra("filtertype", (string)filterType);
            else intent.PutExtra("filtertype", (int)filterType);
            device.CurrentActivity.StartActivity(intent);
            string jobs = device.Show();
            device.Back();
            return jobs;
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
