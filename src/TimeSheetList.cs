/*
 * Parses a timesheet report, returned by the server as marked-up text, into a TimeSheetList of
 * per-day TimeSheets, each holding TimeSheetItems. TimeSheetList.FromKeyServerData splits the text
 * on "Total (" markers and passes each piece to TimeSheet.FromKeyServerData. That method splits
 * the piece into font-tagged lines, takes a date from lines that start with one, and turns each
 * line into a TimeSheetItem by splitting on tab entities. Totals are produced two ways: summed
 * from the parsed items, and read from the labelled report-total text after the last marker. The
 * static GetTimeSheet chooses demo data or a server fetch depending on ConfigMetaData.DemoMode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace uk.co.RenbeFen
{
    public class TimeSheetList
    {
        private List<TimeSheet> _TimeSheets = new List<TimeSheet>();

        public TimeSheetList()
        {
        }

        /// <summary>
        /// Exact DateTime match, including the time part. When several sheets match, the last one
        /// wins. A sheet created here takes the requested date.
        /// </summary>
        public TimeSheet GetTimeSheet(DateTime TimeSheetDate, bool CreateIfNotFound = false)
        {
            TimeSheet Retval = null;
            foreach (TimeSheet i in this._TimeSheets)
            {
                if (i.TimesheetDate == TimeSheetDate) Retval = i;
            }
            // A created sheet is stored in this list, so a later lookup with the same DateTime
            // returns it instead of creating another.
            if (Retval == null & CreateIfNotFound)
            {
                Retval = new TimeSheet() { TimesheetDate = TimeSheetDate };
                this._TimeSheets.Add(Retval);
            }
            return Retval;
        }

        public static TimeSheetList GetTimeSheet(EmployeeDetails Employee, DateTime StartDate, DateTime EndDate)
        {
            // In demo mode the result comes straight from DemoInterface. Otherwise, null is
            // returned when the server sends nothing or reports that there are no timesheets in
            // the period.
            TimeSheetList Retval = null;
            if (ConfigMetaData.DemoMode)
            {
                Retval = DemoInterface.GetTimes(Employee, StartDate, EndDate);
            }
            else
            {
                string RawData = KeyServerInterface.GetTimes(Employee, StartDate, EndDate);
                if (!string.IsNullOrEmpty(RawData))
                {
                    Retval = TimeSheetList.FromKeyServerData(RawData);
                }
            }
            return Retval;
        }

        public static TimeSheetList FromKeyServerData(string data)
        {
            TimeSheetList retVal = null;
            // This is a case-insensitive check for the empty-period message. When the message is
            // present, it is stored in KeyServerInterface.LastError and null is returned.
            if (data.ToLower() != "no timesheets in period")
            {
                retVal = new TimeSheetList();
                // Each "Total (" marker closes one day's block. The last piece is the trailing
                // text that CalculateTotals reads the report totals from. When that piece contains
                // the closing html tag, TimeSheet.FromKeyServerData returns null for it, so it
                // adds no sheet.
                string[] splitvar = data.Split(new string[] { "Total (" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string i in splitvar)
                {
                    TimeSheet ts = TimeSheet.FromKeyServerData(i);
                    // Pieces that produce null are skipped rather than stored.
                    if (ts != null) retVal._TimeSheets.Add(ts);
                }
                //now calculate the totals
                retVal.CalculateTotals(splitvar[splitvar.Length - 1]);
            }
            else KeyServerInterface.LastError = data;
            return retVal;
        }

        public List<TimeSheet> TimeSheets
        {
            get { return _TimeSheets; } 
            set { _TimeSheets = value; }
        }

        /// <summary>
        /// Calculates the totals form the timesheets returned
        /// </summary>
        public void CalculateTotals(string data)
        {
            // The calculated totals are reset and re-summed on every call, so repeated calls do
            // not double-count. The report totals below are only overwritten when their labels are
            // found.
            TotalBookCalculated = 0.0;
            TotalWorkCalculated = 0.0;
            foreach (TimeSheet i in _TimeSheets)
            {
                TotalBookCalculated += i.TotalBook;
                TotalWorkCalculated += i.TotalWork;
            }
            // The text scan is skipped when the trailing block carries the empty-period message.
            if (!data.ToLower().Contains("no timesheets in period"))
            {
                //extract the totals from the text after the last timesheet
                data = data.Substring(data.IndexOf("</font>"));
                Int32 loop = 0;
                // Cells are separated by the HTML tab entity. StringSplitOptions.None keeps empty
                // cells, so the fixed offsets below line up with the report layout.
                string[] splitvar = data.Split(new string[] { "&#09;" }, StringSplitOptions.None);
                while (loop < splitvar.Length)
                {
                    // After this label the cells run: label, book, one skipped cell, work. For
                    // example, cells [Report Total, 8.5, x, 7.25] give TotalBook 8.5 and TotalWork
                    // 7.25. Values are parsed with the invariant culture, so a '.' decimal point
                    // is expected.
                    if (splitvar[loop].Trim() == "Report Total")
                    {
                        loop++;
                        this.TotalBook = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                        loop = loop + 2;
                        this.TotalWork = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                    }
                    // The Revenue Hours row has one more cell after work. Its text up to the first
                    // '%' is the percentage, so "85.5%" gives 85.5.
                    if (splitvar[loop].Trim() == "Revenue Hours")
                    {
                        loop++;
                        this.RevenueHoursBook = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                        loop = loop + 2;
                        this.RevenueHoursWork = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                        loop++;
                        this.RevenueHoursPercent = Convert.ToDouble(splitvar[loop].Substring(0,splitvar[loop].IndexOf("%")), CultureInfo.InvariantCulture);
                    }
                    // This row uses the same book, skipped cell, work layout as Report Total.
                    if (splitvar[loop].Trim() == "Authorised Non-Rev")
                    {
                        loop++;
                        AuthorizedNonRevHoursBook = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                        loop = loop + 2;
                        AuthorizedNonRevHoursWork = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                    }
                    // This row also uses the book, skipped cell, work layout.
                    if (splitvar[loop].Trim() == "Unauthorised Non-Rev")
                    {
                        loop++;
                        UnauthorizedNonRevHoursBook = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                        loop = loop + 2;
                        UnauthorizedNonRevHoursWork = Convert.ToDouble(splitvar[loop], CultureInfo.InvariantCulture);
                    }
                    // This moves past the last cell consumed by a matched row, or past an
                    // unmatched cell.
                    loop++;
                }
         
            }
        }

        /// <summary>
        /// This is the sum of the per-sheet TotalBook values, as opposed to TotalBook below, which
        /// is read from the report text.
        /// </summary>
        public double TotalBookCalculated { get; set; }

        public double TotalWorkCalculated { get; set; }

        public double TotalBook { get; set; }
        public double TotalWork { get; set; }

        public double RevenueHoursBook { get; set; }
        public double RevenueHoursWork { get; set; }
        public double RevenueHoursPercent { get; set; }

        public double AuthorizedNonRevHoursBook { get; set; }
        public double AuthorizedNonRevHoursWork { get; set; }

        public double UnauthorizedNonRevHoursBook { get; set; }
        public double UnauthorizedNonRevHoursWork { get; set; }
    }

    public class TimeSheet
    {
        private DateTime _TimesheetDate = DateTime.MinValue;
        private List<TimeSheetItem> _TimeSheetItems = new List<TimeSheetItem>();

        public TimeSheet()
        {
            
        }

        public static TimeSheet FromKeyServerData(string data)
        {
            TimeSheet retval = new TimeSheet();
            // A piece containing the closing html tag is treated as the report trailer rather than
            // a day, and yields null.
            if (data.Contains("</html>")) return null;
            else
            {
                // Each item line starts after this font-tag marker.
                string[] splitvar = data.Split(new string[] { "<br><font size='10'>" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string i in splitvar)
                {
                    // Only pieces that end in "</font>" after trimming are read as item lines.
                    // Other pieces are ignored.
                    if (i.Trim().Substring(i.Trim().Length - 7) == "</font>")
                    {
                        // A piece with '/' at positions 2 and 5 is taken to start with a dd/MM/yy
                        // date. When several lines carry dates, the sheet keeps the last one that
                        // parses.
                        if (i.Substring(2, 1) == "/" && i.Substring(5, 1) == "/")
                        {
                            DateTime TestDate = DateTime.MinValue;
                            // Three attempts are made in order. The first is an exact dd/MM/yy
                            // parse with the invariant culture. The second swaps day and month and
                            // uses the current culture's general parser. The third is an exact
                            // dd/MM/yy parse with the current culture. The first two also reject a
                            // year of 1900 or earlier.
                            if (DateTime.TryParseExact(i.Substring(0, 2) + "/" + i.Substring(3, 2) + "/" + i.Substring(6, 2), "dd/MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out TestDate)
                                && TestDate.Year > 1900) retval._TimesheetDate = TestDate;
                            else if (DateTime.TryParse(i.Substring(3, 2) + "/" + i.Substring(0, 2) + "/" + i.Substring(6, 2), out TestDate)
                                && TestDate.Year > 1900) retval._TimesheetDate = TestDate;
                            else if (DateTime.TryParseExact(i.Substring(0, 8), "dd/MM/yy", null, DateTimeStyles.AssumeLocal, out TestDate))
                                retval._TimesheetDate = TestDate;
                        }
                        // Every accepted line becomes an item, whether or not it carried a date.
                        retval._TimeSheetItems.Add(TimeSheetItem.FromKeyServerData(i));
                    }
                }
                // Totals are computed once, here. Items added later through TimeSheetItems do not
                // update them.
                retval.CalculateTotals();
                return retval;
            }
        }

        public DateTime TimesheetDate
        {
            get { return _TimesheetDate; }
            set { _TimesheetDate = value; }
        }

        public List<TimeSheetItem> TimeSheetItems
        {
            get { return _TimeSheetItems; } 
            set { _TimeSheetItems = value; }
        }

        /// <summary>
        /// BREAK and LUNCH items, matched case-sensitively, add their work time to TotalNonRevAuth
        /// instead of TotalWork. Book time from every item goes to TotalBook. TotalNonRevNonAuth is
        /// not set here.
        /// </summary>
        private void CalculateTotals()
        {
            TotalBook = 0.0;
            TotalWork = 0.0;
            TotalNonRevAuth = 0.0;
            foreach (TimeSheetItem i in this._TimeSheetItems)
            {
                TotalBook += i.Book;
                if (i.Type == "BREAK" || i.Type == "LUNCH")
                    TotalNonRevAuth += i.Work;
                else TotalWork += i.Work;
            }
        }

        public double TotalBook { get; set;  }
        public double TotalWork { get; set; }
        public double TotalNonRevAuth { get; set; }
        public double TotalNonRevNonAuth { get; set; }
    }

    public class TimeSheetItem
    {
        private string _Job = "";
        private string _Reg = "";
        private string _Make = "";
        private double _Book = 0.0;
        private double _Start = 0.0;
        private double _End = 0.0;
        private double _Work = 0.0;
        private string _Type = "";

        public TimeSheetItem() { }

        public static TimeSheetItem FromKeyServerData(string data)
        {
            TimeSheetItem retval = null;
            // A total line returns null. Otherwise the line is split on the tab entity with empty
            // cells kept, so positions stay fixed.
            if (!data.Contains("Total ("))
            {
                string[] splitvar = data.Split(new string[] { "&#09;" }, StringSplitOptions.None);
                retval = new TimeSheetItem();
                // Cell 0 is skipped, and Job, Reg and Make come from cells 1 to 3. The four
                // numbers and the type are counted from the end, so extra cells in the middle do
                // not shift them.
                retval._Job = splitvar[1].Trim();
                retval._Reg = splitvar[2].Trim();
                retval._Make = splitvar[3].Trim();
                retval._Book = Convert.ToDouble(splitvar[splitvar.Length - 5].Trim(), CultureInfo.InvariantCulture);
                retval._Start = Convert.ToDouble(splitvar[splitvar.Length - 4].Trim(), CultureInfo.InvariantCulture);
                retval._End = Convert.ToDouble(splitvar[splitvar.Length - 3].Trim(), CultureInfo.InvariantCulture);
                retval._Work = Convert.ToDouble(splitvar[splitvar.Length - 2].Trim(), CultureInfo.InvariantCulture);
                // The type is the last cell with its closing font tag removed. For example,
                // "BREAK</font>" becomes "BREAK".
                retval._Type = splitvar[splitvar.Length - 1].Trim().Replace("</font>", "");
            }
            return retval;
        }

        public string Job
        {
            get { return _Job; }
            set { _Job = value; }
        }

        public string Reg
        {
            get { return _Reg; }
            set { _Reg = value; }
        }

        public string Make
        {
            get { return _Make; }
            set { _Make = value; }
        }

        public double Book
        {
            get { return _Book; }
            set { _Book = value; }
        }

        public double Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        public double End
        {
            get { return _End; }
            set { _End = value; }
        }

        public double Work
        {
            get { return _Work; }
            set { _Work = value; }
        }

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
    }
}
