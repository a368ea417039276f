/*
 * Builds job records in the server's pipe-separated text, feeds them to KeyServerJobList and
 * checks the parsed fields, the defaults a short record leaves and the jobs each JobListFilter
 * keeps. Record makes one record's fields, and Quoted or Plain turns it into text ending with EOR.
 */
using System;
using System.Linq;
using uk.co.RenbeFen;
using Xunit;

namespace RenbeFenLite.Tests
{
    // The job-record parser and FilterBy, through KeyServerJobList as GetJobsList feeds it server text.
    public class KeyServerJobListTests
    {
        // Column positions of the server's job record (KeyServerJob.JobRecord).
        const int JobNumber = 0, RegNumber = 1, Make = 2, DueOutDate = 5, Finished = 9, DueInDate = 13,
                  JobStatus = 34, Collected = 42, ClockOnEarly = 45, EstimatorName = 70, ColourCode = 72, MOTDueDate = 73;

        /// <summary>
        /// Record returns the given number of columns, all blank except the named ones. Tests pass
        /// 131 for a full record, or MOTDueDate (73) for a record that stops at index 72.
        /// </summary>
        static string[] Record(int columns, string jobNo, string dueIn = "01/01/2020")
        {
            var f = Enumerable.Repeat("", columns).ToArray();
            f[JobNumber] = jobNo; f[RegNumber] = "AB12 CDE"; f[Make] = "FORD";
            f[DueOutDate] = "02/03/2020"; f[Finished] = "False"; f[DueInDate] = dueIn; f[JobStatus] = "Awaiting Parts";
            f[Collected] = "N"; f[ClockOnEarly] = "N";
            return f;
        }

        /// <summary>
        /// Quoted puts each field in single quotes and ends with LF, while Plain has no quotes and
        /// ends with CRLF, so the parser meets both forms and both line endings.
        /// </summary>
        static string Quoted(string[] f) => "'" + string.Join("'|'", f) + "'|EOR\n";
        static string Plain(string[] f) => string.Join("|", f) + "|EOR\r\n";

        [Fact]
        public void ParsesQuotedAndUnquotedRecords()
        {
            var list = new KeyServerJobList(Quoted(Record(131, "35937")) + Plain(Record(131, "35938")), false);

            Assert.Equal(new[] { "35937", "35938" }, list.Select(j => j.JobNo));
            Assert.All(list, j =>
            {
                Assert.Equal("AB12 CDE", j.VehicleRegNo);
                Assert.Equal("FORD", j.VehicleMake);
                Assert.Equal(new DateTime(2020, 1, 1), j.DueInDate);
                Assert.False(j.JobComplete);
            });
        }

        [Fact]
        public void ShortRecordLoadsAndLeavesMissingColumnsAtTheirDefaults()
        {
            // Ends with the paint and colour code columns, just before the MOT due date.
            var f = Record(MOTDueDate, "35940");
            f[EstimatorName] = "SAM"; f[ColourCode] = "LY7W";

            // The record has indices 0 to 72 only, so the MOTDueDate column (73) is missing and
            // that field keeps DateTime.MinValue.
            var job = new KeyServerJobList(Plain(f), false).Single();

            Assert.Equal("SAM", job.EstimatorName);
            Assert.Equal("LY7W", job.ColourCode);
            Assert.Equal(DateTime.MinValue, job.MOTDueDate);
        }

        [Fact]
        public void FilterByAppliesTheJobListFilters()
        {
            var collected = Record(131, "35941"); collected[Collected] = "Y";
            var list = new KeyServerJobList(Plain(Record(131, "35939")) + Plain(Record(131, "NONREV"))
                + Plain(Record(131, "35942", DateTime.Today.AddDays(3).ToString("dd/MM/yyyy"))) + Plain(collected), false);
            var employee = new EmployeeListEmployee { CanNonRev = false };

            string[] Filter(JobListFilter filter) => list.FilterBy((int)filter, null, null, employee).Select(j => j.JobNo).ToArray();

            // Assert.Equal compares the arrays in order, so FilterBy must keep the list's order as
            // well as the right jobs.
            Assert.Equal(new[] { "35939", "NONREV", "35942", "35941" }, Filter(JobListFilter.AllJobs));
            Assert.Equal(new[] { "35939" }, Filter(JobListFilter.AvailableJobs));
            Assert.Equal(new[] { "35939", "35942", "35941" }, Filter(JobListFilter.JobsOwnWork));
        }
    }
}
