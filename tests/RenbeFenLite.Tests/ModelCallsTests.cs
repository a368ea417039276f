using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using uk.co.RenbeFen;
using Xunit;
using static RenbeFenLite.Tests.KeyServerInterfaceTests;

namespace RenbeFenLite.Tests
{
    // The model calls that no screen reaches, through the model classes as the app calls them, in
    // server mode against the stand-in KeyServer.
    public class ModelCallsTests : IClassFixture<BootedApp>
    {
        public ModelCallsTests(BootedApp app)
        {
        }

        /// <summary>A new reminder lists newest first with its set time; one marked done leaves the list.</summary>
        [Fact]
        public void Reminders_ListCreateAndDone()
        {
            WithServer(() =>
            {
                var set = DateTime.Today.AddHours(-1);
                var created = new ReminderListReminder { SentTo = "IAN", SentBy = "KAREN", Content = "Book the tracking", Type = "J", Identifier = "35002", DateTimeSet = set };
                Assert.Equal("", created.CreateReminder());

                var list = ReminderList.GetReminders("IAN");
                Assert.Equal(new[] { "Book the tracking", "Please order the headlamp" }, list.Select(r => r.Content));
                Assert.Equal(new[] { "KAREN", "TRACEY" }, list.Select(r => r.SentBy));
                Assert.Equal(set, list[0].DateTimeSet);

                Assert.Equal("", list[1].SetAsActioned());
                Assert.Equal(new[] { "Book the tracking" }, ReminderList.GetReminders("IAN").Select(r => r.Content));
            });
        }

        /// <summary>A job moved to another location and workshop shows both when read again; a refused move changes nothing.</summary>
        [Fact]
        public void Job_LocationAndWorkshop()
        {
            WithServer(() =>
            {
                var job = KeyServerJob.GetKeyServerJob("35002");
                Assert.Equal("Current location changed to Paint Booth", job.UpdateLocation(3, "KAREN"));
                Assert.Equal(3, job.LocationId);

                // Hours are worked on the job, so the move waits until they have been checked.
                string message;
                Assert.Equal(0, job.UpdateWorkshopLocation(2, false, out message, Employee("101")));
                Assert.Equal(1, job.WorkshopId);
                Assert.Equal(1, job.UpdateWorkshopLocation(2, true, out message, Employee("101")));
                Assert.Equal("Job 35002 moved to Unit 2", message);
                Assert.Equal(2, job.WorkshopId);

                var reread = KeyServerJob.GetKeyServerJob("35002");
                Assert.Equal(new[] { 3, 2 }, new[] { reread.LocationId, reread.WorkshopId });
            });
        }

        /// <summary>The estimates list holds the estimates only, marked as such, and is kept as the last one.</summary>
        [Fact]
        public void Estimates_List()
        {
            WithServer(() =>
            {
                var list = KeyServerJobList.GetEstimateList();

                Assert.Equal(new[] { "36001" }, list.Select(j => j.JobNo));
                Assert.Equal(new[] { "NP21QRS" }, list.Select(j => j.VehicleRegNo));
                Assert.All(list, j => Assert.True(j.IsEstimate));
                Assert.Same(list, KeyServerJobList.LastAvailableEstimateList);
            });
        }

        /// <summary>A delivery agreement sent with its event comes back as the previous event of the collection, PDF and all.</summary>
        [Fact]
        public void CourtesyCarPdf_SentAndReadBack()
        {
            WithServer(() =>
            {
                var job = KeyServerJob.GetKeyServerJob("35001");
                var delivery = new Event { EventName = "Courtesy Car Delivery", VehicleRegNo = "CC11AAA", Collection = false, EventDate = new DateTime(2024, 5, 1, 9, 30, 0) };
                byte[] pdf = Encoding.ASCII.GetBytes("%PDF-1.4 signed delivery agreement");
                Assert.Equal("", new FileHandler(pdf, delivery.ToXML(), job.JobNo, "agreement.pdf", Constants.FilesFolder).Upload());

                var collection = Event.GetCCEvent(job, DateTime.Today, "CHRIS", "<b>To Customer</b>|br|James Granger|br|<b>Courtesy:</b>CC11AAA Ford Fiesta");

                Assert.Equal("Courtesy Car Collection", collection.EventName);
                Assert.Equal("CC11AAA", collection.PreviousEvent.VehicleRegNo);
                Assert.Equal("CC11AAA_202405010930d.pdf", collection.PreviousEvent.ThisEventDoc.EventFileName);
                Assert.Equal(pdf, collection.PreviousEvent.ThisEventDoc.Value);
            });
        }

        /// <summary>A filled-in report's PDF arrives among the job's documents, named and captioned after its event.</summary>
        [Fact]
        public void ReportPdf_Sent()
        {
            WithServer(() =>
            {
                var job = KeyServerJob.GetKeyServerJob("35003");
                var report = new ELROMEXReport("<ReportFileName>check.pdf</ReportFileName>");
                Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), report.GetValue("run_date"));
                byte[] pdf = Encoding.ASCII.GetBytes("%PDF-1.4 vehicle check sheet");
                File.WriteAllBytes(Constants.GetFullPath(new[] { Constants.DocumentsFolder, job.JobNo, report.ReportFileName }, 1), pdf);

                Assert.Equal("", report.UploadCheckSheet(job, new Event { EventName = "Vehicle Check" }));

                var sent = job.GetImages(true).Single(p => p.Caption == "Vehicle Check");
                Assert.Equal("35003Vehicle Check.pdf", sent.PhotoFileName);
                using (var md5 = MD5.Create())
                    Assert.Equal(BitConverter.ToString(md5.ComputeHash(pdf)).Replace("-", ""), sent.MD5);
            });
        }
    }
}
