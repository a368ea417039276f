using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.Host;
using KeyServerStandIn;
using uk.co.RenbeFen;
using Xunit;

namespace RenbeFenLite.Tests
{
    /// <summary>
    /// Boots the app on the stand-in device once (a first run, so demo mode), which gives
    /// ConfigMetaData its preferences and the app its resources.
    /// </summary>
    public sealed class BootedApp : IDisposable
    {
        /// <summary>
        /// Made when the fixture is made; xUnit makes one BootedApp for the test class and disposes
        /// it after the class's last test.
        /// </summary>
        public readonly Device Device = TestDevice.Create();

        public BootedApp()
        {
            // The boot is the first run under the test HOME, so the app starts in demo mode.
            Device.Boot();
            // The main menu's start-up thread reads the server details and clock options; wait
            // until it has, so it cannot overlap a test.
            for (int i = 0; i < 100 && ConfigMetaData.LastClockOptionsCheck == DateTime.MinValue; i++)
                Thread.Sleep(50);
            // A further fixed pause after polling, taken whether or not the clock options check
            // was seen; the poll itself gives up silently after 100 × 50 ms, about five seconds.
            Thread.Sleep(200);
        }

        public void Dispose()
        {
            // Stops the device, which is process-wide, before the next test class boots its own.
            Device.Dispose();
        }
    }

    // KeyServerInterface by group of calls, in demo mode (DemoInterface data) and in server mode
    // against the stand-in KeyServer started here on a free port.
    public class KeyServerInterfaceTests : IClassFixture<BootedApp>
    {
        /// <summary>
        /// The parameter is unused; asking xUnit for it is what makes the boot happen before the
        /// first test.
        /// </summary>
        public KeyServerInterfaceTests(BootedApp app)
        {
        }

        static void DemoMode()
        {
            // A static setting that stays set for later tests, which is why each server test
            // resets it through ServerSettings.
            ConfigMetaData.DemoMode = true;
        }

        static int FreePort()
        {
            // Port 0 lets the operating system pick an unused loopback port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The settings the Settings screen stores for a server on this machine.</summary>
        static void ServerSettings(int port)
        {
            ConfigMetaData.ServerIPAddress = "127.0.0.1";
            ConfigMetaData.ServerPort = port.ToString();
            ConfigMetaData.ServerRequiresEncryption = false;
            ConfigMetaData.DemoMode = false;
        }

        /// <summary>Runs the test against a fresh stand-in server loaded from its seed.</summary>
        internal static void WithServer(Action test)
        {
            // Wraps the test so the connection settings point at the server's port before the test
            // body runs.
            WithServer(port =>
            {
                ServerSettings(port);
                test();
            });
        }

        /// <summary>Runs the test with a fresh stand-in server on the port it is handed, leaving the settings to the test.</summary>
        internal static void WithServer(Action<int> test)
        {
            // A new server loaded from the seed on every call, so a change one test makes on the
            // server is never seen by another test.
            var server = new Server(KeyServerStandIn.Program.DefaultSeedPath);
            int port = FreePort();
            server.Start(port);
            try
            {
                test(port);
            }
            finally
            {
                // In a finally block, so a failed assertion still stops the server and frees its
                // port.
                server.Stop();
            }
        }

        internal static EmployeeListEmployee Employee(string id)
        {
            // Single throws when no employee, or more than one, has this ID, so a seed change
            // fails here and not later.
            return EmployeeListEmployee.GetEmployeeList(true).Single(e => e.ID == id);
        }

        // ---- jobs list and job ----

        [Fact]
        public void Jobs_Demo()
        {
            DemoMode();
            var list = KeyServerJobList.GetJobsList(31415927, "-2");

            Assert.Contains(list, j => j.JobNo == "35937");
            // Assert.Same requires that exact list object to be kept as the last available list,
            // not a copy of it.
            Assert.Same(list, KeyServerJobList.LastAvailableJobsList);
            Assert.Equal("X104GXH", KeyServerJob.GetKeyServerJob("35941").VehicleRegNo);
        }

        [Fact]
        public void Jobs_Server()
        {
            WithServer(() =>
            {
                var list = KeyServerJobList.GetJobsList(31415927, "-2");
                // The seed's jobs in the order the server returns them; Select keeps that order,
                // and the assertion depends on it.
                Assert.Equal(new[] { "35001", "35002", "35003", "35004", "35005", "CLEAN" }, list.Select(j => j.JobNo));
                Assert.Same(list, KeyServerJobList.LastAvailableJobsList);

                var active = KeyServerJob.GetKeyServerJob("35001");
                Assert.Equal("AB12CDE", active.VehicleRegNo);
                Assert.True(active.CurrentlyActive);

                // A job handed to another screen as XML keeps all sixteen flags and its contact
                // frequency; a one-word status reads as it is.
                active.Flags[15] = "Y";
                active.PreferredContactFrequency = "Weekly";
                // Round-trips the job through its XML form, as when it is handed to another
                // screen, with the flag and frequency changed just above.
                var handed = new KeyServerJob(active.ToXML(""), true);
                Assert.Equal(active.Flags, handed.Flags);
                Assert.Equal("Weekly", handed.PreferredContactFrequency);
                Assert.Equal("Parts", new KeyServerJob { Status = "Parts" }.Status);

                // Ready is set on a finished job and shows when the job is read again.
                var finished = KeyServerJob.GetKeyServerJob("35004");
                finished.Ready = true;
                Assert.NotNull(finished.SetFRV(Employee("101")));
                // Read back from the server, so this passes only if SetFRV sent Ready and not just
                // changed the local object.
                Assert.True(KeyServerJob.GetKeyServerJob("35004").Ready);
            });
        }

        // ---- employees, details and allocated jobs ----

        [Fact]
        public void Employees_Demo()
        {
            DemoMode();
            var chris = Employee("101");

            Assert.Equal("35892", chris.ClockedOntoJobNumber);
            Assert.Equal("Paint", chris.GetEmployeeDetails().Department);
            Assert.Equal(new[] { "34712", "34930", "35931", "36014", "36254" }, chris.GetAllocated().Select(j => j.JobNo));
        }

        [Fact]
        public void Employees_Server()
        {
            WithServer(() =>
            {
                var chris = Employee("101");
                Assert.Equal("35001", chris.ClockedOntoJobNumber);
                Assert.Equal("Panel", chris.StageName);
                // A trailing '~' is added to the stage name, yet the next assertion still expects
                // plain "Panel" in CurrentActivity.
                chris.StageName = "Panel~";
                Assert.StartsWith("On Panel Stage of Job 35001 since", chris.CurrentActivity);

                var details = chris.GetEmployeeDetails();
                Assert.Equal("1234", details.TSheetPwd);
                Assert.Equal(new[] { "35004", "35002" }, details.GetHistory().Select(j => j.JobNo));

                var allocated = chris.GetAllocated();
                Assert.Equal(new[] { "35002", "35003" }, allocated.Select(j => j.JobNo));
                Assert.True(allocated[0].Highlight);
            });
        }

        // ---- clocking ----

        [Fact]
        public void Clocking_Demo()
        {
            DemoMode();
            string off, note;
            Assert.Equal("Y", Employee("100").CanClock("", "35937", out off, out note));

            var record = KeyServerInterface.NClock(new NClockRecord { EmployeeID = "100", OnJobNumber = "35937", SequenceNumber = "0" });
            Assert.Contains("now clocked on to the job 35937", record.Output);
        }

        [Fact]
        public void Clocking_Server()
        {
            WithServer(() =>
            {
                var alan = Employee("102");
                string off, note;
                // For employee 102 the server answers "N" for job 35004 and "Y" for job 35003.
                Assert.Equal("N", alan.CanClock("", "35004", out off, out note));
                Assert.Equal("Y", alan.CanClock("", "35003", out off, out note));

                var record = new NClockRecord { EmployeeID = "102", OnJobNumber = "35003", SequenceNumber = "0" };
                // Marks the first stage before clocking on.
                record.Stages[0] = "Y";
                record = KeyServerInterface.NClock(record);
                Assert.Equal("M", record.Type);
                // The server's reply replaces the record: the type becomes "M" and the sequence
                // number "-1".
                Assert.Equal("-1", record.SequenceNumber);
                Assert.Contains("now clocked on to the job 35003", record.Output);

                // A fresh employee list from the server now shows the clock-on.
                Assert.Equal("35003", Employee("102").ClockedOntoJobNumber);
            });
        }

        // ---- stages ----

        [Fact]
        public void Stages_Demo()
        {
            DemoMode();
            var job = KeyServerJob.GetKeyServerJob("35937");

            // The demo job 35937 has four stages.
            Assert.Equal(4, job.GetIOSJobStages().Stages.Count);
            Assert.NotNull(job.GetJobStages(Employee("101")));
        }

        [Fact]
        public void Stages_Server()
        {
            WithServer(() =>
            {
                var job = KeyServerJob.GetKeyServerJob("35001");
                var stages = job.GetIOSJobStages();
                Assert.Equal(new[] { "MET Strip", "Panel", "Paint", "MET Fit", "Valet" }, stages.Stages.Select(s => s.StageName));
                Assert.True(stages.Stages[0].Complete);
                Assert.Equal("A", stages.Stages[1].Status);

                var sheet = job.GetJobStages(Employee("101"));
                // The employee's stage sheet is merged into the stage list, and this sets the
                // prompt and which stages can be selected.
                stages.MergeStageData(sheet);
                Assert.False(string.IsNullOrEmpty(stages.Prompt));
                // Of the five stages, only Panel and MET Fit can be selected, and only Panel is
                // selected.
                Assert.Equal(new[] { false, true, false, true, false }, stages.Stages.Select(s => s.Selectable));
                Assert.Equal(new[] { false, true, false, false, false }, stages.Stages.Select(s => s.Selected));
            });
        }

        // ---- images and upload ----

        [Fact]
        public void Images_Demo()
        {
            DemoMode();
            var photos = KeyServerJob.GetKeyServerJob("35937").GetImages();

            Assert.Equal(new[] { "Image01", "Image02", "Image03", "Image04" }, photos.Select(p => p.Notes));
        }

        [Fact]
        public void Images_Server()
        {
            WithServer(() =>
            {
                var job = KeyServerJob.GetKeyServerJob("35001");
                var photos = job.GetImages();
                Assert.Equal(new[] { "Front Damage", "Bumper Repair Method" }, photos.Select(p => p.Caption));
                // A non-null Value means the picture data itself came back, not only its caption.
                Assert.NotNull(photos[0].Image.Value);

                // An empty string means the view was recorded, which the job's notes then show.
                Assert.Equal("", photos[1].ImageViewed("CHRIS"));
                Assert.Contains(job.GetJobNotes(), n => n.NoteText.Contains("viewed by CHRIS"));

                // A picture taken on the device goes up and is then known to the server by its MD5.
                var photo = new Photo(Convert.FromBase64String(SmallJpeg), 1) { JobNo = "35002", Caption = "Rear" };
                Assert.Equal("", photo.UploadImage());
                var held = KeyServerJob.GetKeyServerJob("35002").GetImages(true);
                // The photo is found on the server by its file name and MD5, in the list fetched
                // with GetImages(true).
                Assert.True(held.Exists(photo.PhotoFileName, photo.MD5, true));
            });
        }

        // ---- supplementary requests ----

        [Fact]
        public void Supplementaries_Demo()
        {
            DemoMode();
            var requests = JobSupp.GetSuppMan(Employee("101"));

            // The demo data gives twelve supplementary requests, every one of them for job 35925.
            Assert.Equal(12, requests.Count);
            Assert.All(requests, r => Assert.Equal("35925", r.Job));
        }

        [Fact]
        public void Supplementaries_Server()
        {
            WithServer(() =>
            {
                var job = KeyServerJob.GetKeyServerJob("35002");
                var chris = Employee("101");
                Assert.NotNull(JobSupp.JobSuppRequest(job, chris, new List<string> { "Door seal", "Trim clips" }, "F"));

                // Each part asked for becomes its own request, titled "Parts Request: " plus the
                // part's name, in the order given.
                Assert.Equal(new[] { "Parts Request: Door seal", "Parts Request: Trim clips" }, JobSupp.GetSuppJob(job).Select(r => r.Request));
                Assert.Contains(JobSupp.GetSuppMan(chris), r => r.Job == "35002" && r.Status == "Unread");
            });
        }

        // ---- timesheets ----

        [Fact]
        public void Timesheets_Server()
        {
            WithServer(() =>
            {
                var details = Employee("101").GetEmployeeDetails();
                var yesterday = DateTime.Today.AddDays(-1);
                // From and to are the same day, so exactly one sheet is expected, which Single
                // checks.
                var sheets = TimeSheetList.GetTimeSheet(details, yesterday, yesterday);

                Assert.Equal(new[] { "35004", "LUNCH", "35001" }, sheets.TimeSheets.Single().TimeSheetItems.Select(i => i.Job));
                // The third argument is the precision in decimal places, so 4.0 must match to two
                // places.
                Assert.Equal(4.0, sheets.RevenueHoursWork, 2);
                Assert.Equal(0.5, sheets.AuthorizedNonRevHoursWork, 2);
                // Employee 102 has no timesheet for yesterday, and the result is null, not an
                // empty list.
                Assert.Null(TimeSheetList.GetTimeSheet(Employee("102").GetEmployeeDetails(), yesterday, yesterday));

                // A device that writes decimal commas reads the server's decimal points alike.
                var culture = Thread.CurrentThread.CurrentCulture;
                // German culture writes numbers with a decimal comma, so a parse that followed the
                // current culture would misread the server's hours.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    var german = TimeSheetList.GetTimeSheet(details, yesterday, yesterday);
                    Assert.Equal(sheets.TimeSheets.Single().TimeSheetItems.Select(i => i.Work), german.TimeSheets.Single().TimeSheetItems.Select(i => i.Work));
                    Assert.Equal(4.0, german.RevenueHoursWork, 2);
                }
                finally
                {
                    // Restored in finally, because the culture stays on the test thread and would
                    // affect later tests.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                // A day asked for again is the sheet made for it the first time.
                Assert.Same(sheets.GetTimeSheet(DateTime.Today, true), sheets.GetTimeSheet(DateTime.Today, true));
            });
        }

        // ---- server descriptor and configuration ----

        [Fact]
        public void ServerConfig_Demo()
        {
            DemoMode();

            Assert.True(ServerDescriptor.ServerValid().PhotoFunctions);
            Assert.Equal(4, KeyServerInterface.GetImageServerConfig(314159, false).JobCategories.Items.Count);
        }

        [Fact]
        public void ServerConfig_Server()
        {
            WithServer(() =>
            {
                Assert.True(KeyServerInterface.CheckServerResponse());
                var server = ServerDescriptor.ServerValid();
                Assert.True(server.SeparateValetAndQC);
                // The seed has two locations in the workshop category.
                Assert.Equal(2, server.Locations.CountInCategory(Constants.WorkshopCategory));

                // The call returns nothing; what it fetched is checked through the ConfigMetaData
                // setting it updates.
                KeyServerInterface.GetClockOptions();
                Assert.True(ConfigMetaData.CanClockLunch);
                // Entry 15 of the vehicle list holds the parking permit label.
                Assert.Equal("Parking Permit", KeyServerInterface.GetIOSVehicle()[15]);
                Assert.Contains(KeyServerInterface.GetImageServerConfig(314159, false).JobCategories.Items, c => c.ID == "RM" && c.RecordView);
            });
        }

        // ---- failure ----

        [Fact]
        public void ServerNotReachable()
        {
            // A free port with no server started on it, so the connection is refused; demo mode is
            // off here as well.
            ServerSettings(FreePort());

            // A refused connection gives a null list rather than an exception, and leaves the
            // connection error in the system settings.
            Assert.Null(KeyServerJobList.GetJobsList(5000, "-1"));
            Assert.Equal(Constants.ConnectionError, InterfaceLayer.SystemSettings.NetworkError);
        }

        /// <summary>A 16 x 12 JPEG.</summary>
        internal const string SmallJpeg =
            "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAgGBgcGBQgHBwcJCQgKDBQNDAsLDBkSEw8UHRofHh0aHBwgJC4nICIsIxwcKDcpLDAxNDQ0Hyc5PTgyPC4zNDL/"
            + "2wBDAQkJCQwLDBgNDRgyIRwhMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjL/wAARCAAMABADASIAAhEBAxEB/8QA"
            + "HwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkK"
            + "FhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXG"
            + "x8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAEC"
            + "AxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOE"
            + "hYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwDl6KKK8c/R"
            + "z//Z";
    }
}
