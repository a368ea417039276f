/*
 * Holds one workshop employee's clocking state and permission flags, and turns them into display
 * text, icons and decisions about which clocking buttons to show. A record can be built three
 * ways: from one pipe-separated line of key-server data (EmployeeFromKeyServerData, looped over
 * many lines by FromKeyServerData); from the tag-per-field markup that ToXML writes and the string
 * constructor reads back; or from an EmployeeDetails object, whose Y/N permission strings
 * AddEmployeeDetails can later lay over the record. The activity text and icon properties rank
 * ClockedOntoJobNumber above OtherActivity and StageName, then apply the ONSITE, BREAK and LUNCH
 * checks last so that those win. Lookups such as allocated jobs or the clocking check hand this
 * employee's ID to KeyServerInterface.
 */
using Android.Graphics;
using InterfaceLayer;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// A mutable record: public get/set properties over private fields. Each field keeps its
    /// initial value (empty string, zero, false, DateTime.MinValue or -1) whenever a source leaves
    /// it out, and the display properties treat an empty string as nothing set.
    /// </summary>
    public class EmployeeListEmployee
    {
        private string _Name = String.Empty;
        private string _ID = String.Empty;
        private string _UserLogin = String.Empty;
        /// <summary>
        /// A percentage. ActivityIcon scales TimeRemaining by Efficiency/100 and skips the scaling
        /// at 0 and at 100. EmployeeFromKeyServerData stores -1 when the value cannot be parsed.
        /// </summary>
        private float _Efficiency = 0;
        private string _DepartmentID = String.Empty;
        private string _DepartmentDescription = String.Empty;
        /// <summary>
        /// Empty means not on a job. Besides job numbers it can hold ONSITE, BREAK or LUNCH, which
        /// the display properties test for. ClockedOntoNonRevJob treats a leading letter as a
        /// non-revenue job.
        /// </summary>
        private string _ClockedOntoJobNumber = String.Empty;
        /// <summary>
        /// CurrentActivity, CurrentActivityShort and ActivityIcon map a single letter A to H to an
        /// activity name or icon. The two text properties show any other value as it is.
        /// </summary>
        private string _OtherActivity = String.Empty;
        /// <summary>
        /// Stays MinValue when no start time was supplied or the key-server text did not match the
        /// expected pattern.
        /// </summary>
        private DateTime _StartTime = DateTime.MinValue;
        /// <summary>
        /// May hold several stage names separated by '~' (see CurrentActivity), or the markers 'On
        /// Site' and 'LATE' that the display and button properties test for.
        /// </summary>
        private string _StageName = String.Empty;
        private float _TimeRemaining = 0;
        private float _TimeWorked = 0;
        private float _TimeBooked = 0;
        private bool _CanValet = false;
        private bool _CanReady = false;
        private bool _CanFinish = false;
        private bool _CanControl = false;
        private bool _CanNonRev = false;
        /// <summary>
        /// CanWorkDepartment searches this as a substring. When the key-server field is empty, it
        /// falls back to the employee's own DepartmentID.
        /// </summary>
        private string _AllDepartmentsAssigned = String.Empty;
        /// <summary>
        /// Stays -1 when no workshop id was supplied or the key-server value was not an integer.
        /// </summary>
        private int _WorkshopId = -1;

        /// <summary>
        /// Leaves every field at its default. EmployeeFromKeyServerData then fills the instance
        /// through the property setters.
        /// </summary>
        public EmployeeListEmployee()
        {
        }

        /// <summary>
        /// Copies name, ID, department, current job, status and stage from the details object. Of
        /// the permission flags, only CanNonRev is set here, and only an exact 'Y' makes it true.
        /// The other four flags stay false until AddEmployeeDetails is called with the same kind of
        /// object.
        /// </summary>
        public EmployeeListEmployee(EmployeeDetails input)
        {
            _Name = input.EmployeeName;
            _ID = input.EmployeeID;
            _DepartmentID = input.Department;
            _ClockedOntoJobNumber = input.CurrentJob;
            // The status value is stored in OtherActivity, so it is what the A-to-H activity codes
            // are read from.
            _OtherActivity = input.Status;
            _StageName = input.CurrentStage;
            if (input.CanNonRev == "Y")
                _CanNonRev = true;
            else
                _CanNonRev = false;
        }

        /// <summary>
        /// Parses the markup that ToXML produces. XML.Parse takes one element off the front of the
        /// string and returns the rest, so the loop consumes the input tag by tag and stops once
        /// two characters or fewer remain. Tags may come in any order, and a repeated tag
        /// overwrites the earlier value.
        /// </summary>
        public EmployeeListEmployee(string data)
        {
            while (data.Length > 2)
            {
                string Tag;
                string Value;
                data = XML.Parse(data, out Tag, out Value);

                switch (Tag)
                {
                    // ToXML wraps all fields in an outer EmployeeListEmployee element, so full
                    // ToXML output starts with this tag. Its inner text is parsed by a recursive
                    // call and the result copied into this instance, which lets that output be
                    // passed straight in.
                    case "EmployeeListEmployee":
                        FromEmployeeListEmployee(new EmployeeListEmployee(Value));
                        break;
                    case "Name":
                        _Name = Value;
                        break;
                    case "ID":
                        _ID = Value;
                        break;
                    case "UserLogin":
                        _UserLogin = Value;
                        break;
                    case "Efficiency":
                        _Efficiency = (float)Convert.ToDouble(Value);
                        break;
                    case "DepartmentID":
                        _DepartmentID = Value;
                        break;
                    case "DepartmentDescription":
                        _DepartmentDescription = Value;
                        break;
                    case "ClockedOntoJobNumber":
                        _ClockedOntoJobNumber = Value;
                        break;
                    case "OtherActivity":
                        _OtherActivity = Value;
                        break;
                    case "StartTime":
                        _StartTime = SystemUtils.StringToDateTime(Value);
                        break;
                    case "StageName":
                        _StageName = Value;
                        break;
                    case "TimeRemaining":
                        _TimeRemaining = (float)Convert.ToDouble(Value);
                        break;
                    case "TimeWorked":
                        _TimeWorked = (float)Convert.ToDouble(Value);
                        break;
                    case "TimeBooked":
                        _TimeBooked = (float)Convert.ToDouble(Value);
                        break;
                    case "CanValet":
                        // Convert.ToBoolean accepts 'True' and 'False' in any case, which is what
                        // bool.ToString writes in ToXML. Any other text throws FormatException.
                        _CanValet = Convert.ToBoolean(Value);
                        break;
                    case "CanReady":
                        _CanReady = Convert.ToBoolean(Value);
                        break;
                    case "CanControl":
                        _CanControl = Convert.ToBoolean(Value);
                        break;
                    case "CanFinish":
                        _CanFinish = Convert.ToBoolean(Value);
                        break;
                    case "CanNonRev":
                        _CanNonRev = Convert.ToBoolean(Value);
                        break;
                    case "AllDepartmentsAssigned":
                        _AllDepartmentsAssigned = Value;
                        break;
                    case "WorkshopId":
                        _WorkshopId = InterfaceLayer.Parse.ToInteger(Value);
                        break;
                    default:
                        // An unknown tag is only logged, so unexpected elements are skipped rather
                        // than stopping the parse.
                        Debug.Output("EmployeeListEmployee: " + Constants.UnknownXML + Tag);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes every field as a child element of an EmployeeListEmployee element, one per line.
        /// Offset is put before each line and the children get one extra tab, so the block can be
        /// nested inside a larger document; with Offset set to one tab, each child line starts with
        /// two tabs. Values are written as their ToString text so the string constructor can read
        /// them back, and the order of the elements does not matter to that reader.
        /// </summary>
        public string ToXML(string Offset = "")
        {
            string Result = String.Empty;

            Result += Offset + "<EmployeeListEmployee>\n";
            Result += Offset + "\t<Name>" + _Name.ToString() + "</Name>\n";
            Result += Offset + "\t<ID>" + _ID.ToString() + "</ID>\n";
            Result += Offset + "\t<UserLogin>" + _UserLogin.ToString() + "</UserLogin>\n";
            Result += Offset + "\t<Efficiency>" + _Efficiency.ToString() + "</Efficiency>\n";
            Result += Offset + "\t<DepartmentID>" + _DepartmentID.ToString() + "</DepartmentID>\n";
            Result += Offset + "\t<DepartmentDescription>" + _DepartmentDescription.ToString() + "</DepartmentDescription>\n";
            Result += Offset + "\t<ClockedOntoJobNumber>" + _ClockedOntoJobNumber.ToString() + "</ClockedOntoJobNumber>\n";
            Result += Offset + "\t<OtherActivity>" + _OtherActivity.ToString() + "</OtherActivity>\n";
            Result += Offset + "\t<StartTime>" + SystemUtils.DateTimeToString(_StartTime) + "</StartTime>\n";
            Result += Offset + "\t<StageName>" + _StageName.ToString() + "</StageName>\n";
            Result += Offset + "\t<TimeRemaining>" + _TimeRemaining.ToString() + "</TimeRemaining>\n";
            Result += Offset + "\t<TimeWorked>" + _TimeWorked.ToString() + "</TimeWorked>\n";
            Result += Offset + "\t<TimeBooked>" + _TimeBooked.ToString() + "</TimeBooked>\n";
            Result += Offset + "\t<CanValet>" + _CanValet.ToString() + "</CanValet>\n";
            Result += Offset + "\t<CanReady>" + _CanReady.ToString() + "</CanReady>\n";
            Result += Offset + "\t<CanControl>" + _CanControl.ToString() + "</CanControl>\n";
            Result += Offset + "\t<CanFinish>" + _CanFinish.ToString() + "</CanFinish>\n";
            Result += Offset + "\t<CanNonRev>" + _CanNonRev.ToString() + "</CanNonRev>\n";
            Result += Offset + "\t<WorkshopId>" + _WorkshopId.ToString() + "</WorkshopId>\n";
            Result += Offset + "\t<AllDepartmentsAssigned>" + _AllDepartmentsAssigned.ToString() + "</AllDepartmentsAssigned>\n";
            Result += Offset + "</EmployeeListEmployee>\n";
            return Result;
        }

        /// <summary>
        /// Copies all twenty stored values from input through the property setters, overwriting
        /// this instance. The string constructor uses it to take over the parsed result of a nested
        /// element. Computed properties such as ActivityIcon need no copying because they derive
        /// from these values.
        /// </summary>
        public void FromEmployeeListEmployee(EmployeeListEmployee input)
        {
            Name = input.Name;
            ID = input.ID;
            UserLogin = input.UserLogin;
            Efficiency = input.Efficiency;
            DepartmentID = input.DepartmentID;
            DepartmentDescription = input.DepartmentDescription;
            ClockedOntoJobNumber = input.ClockedOntoJobNumber;
            OtherActivity = input.OtherActivity;
            StartTime = input.StartTime;
            StageName = input.StageName;
            TimeRemaining = input.TimeRemaining;
            TimeWorked = input.TimeWorked;
            TimeBooked = input.TimeBooked;
            CanValet = input.CanValet;
            CanReady = input.CanReady;
            CanControl = input.CanControl;
            CanFinish = input.CanFinish;
            CanNonRev = input.CanNonRev;
            AllDepartmentsAssigned = input.AllDepartmentsAssigned;
            WorkshopId = input.WorkshopId;
        }

        /// <summary>
        /// Maps initials back to a full name by comparing employeeInitials1 with GetInitials of
        /// each name in the list. The comparison is case-sensitive and the loop does not stop at a
        /// match, so the last match wins: for the list 'John Smith', 'Jane Stone' and initials
        /// 'JS', the result is 'Jane Stone'. Null, empty or unmatched initials come back unchanged.
        /// </summary>
        public static string GetNameFromInitials(List<string> employeeNames, string employeeInitials1)
        {
            string returnValue = employeeInitials1;
            if (!String.IsNullOrEmpty(returnValue))
            {
                foreach (string Name in employeeNames)
                {
                    if (GetInitials(Name) == employeeInitials1)
                    {
                        returnValue = Name;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Takes the first character, then the first character after each space. Each pass drops
        /// everything before the next space and trims, so a run of spaces counts once: 'Mary Ann
        /// Lee' gives 'M', then 'MA', then 'MAL'. An empty string gives an empty result.
        /// </summary>
        private static string GetInitials(string input)
        {
            string Result = String.Empty;

            if (input.Length > 0)
            {
                Result = input.Substring(0, 1);
                while (input.Contains(" "))
                {
                    input = input.Substring(input.IndexOf(' ')).Trim();
                    Result += input.Substring(0, 1);
                }
            }
            return Result;
        }

        /// <summary>
        /// Splits the key-server text into lines and parses each one with
        /// EmployeeFromKeyServerData, keeping only the lines that yield a record, in input order.
        /// The split is on each character of Environment.NewLine. Where a line ending is two
        /// characters long, the empty entries between them have one field and are dropped, as is
        /// any line with fewer than fourteen fields.
        /// </summary>
        public static List<EmployeeListEmployee> FromKeyServerData(string input)
        {
            List<EmployeeListEmployee> Result = new List<EmployeeListEmployee>();

            string[] Employees = input.Split(Environment.NewLine.ToCharArray());
            foreach (string Employee in Employees)
            {
                EmployeeListEmployee Temp = EmployeeFromKeyServerData(Employee);
                if (Temp != null)
                {
                    Result.Add(Temp);
                }
            }
            return Result;
        }

        /// <summary>
        /// Lays the five permission flags from an EmployeeDetails object over this record. Each
        /// flag is true only for an exact 'Y' and false for anything else, including null. Unlike
        /// the string overload, this one can clear a flag as well as set it.
        /// </summary>
        public void AddEmployeeDetails(EmployeeDetails input)
        {
            if (input.CanValet == "Y")
                _CanValet = true;
            else
                _CanValet = false;

            if (input.CanFinish == "Y")
                _CanFinish = true;
            else
                _CanFinish = false;

            if (input.CanNonRev == "Y")
                _CanNonRev = true;
            else
                _CanNonRev = false;

            if (input.CanReady == "Y")
                _CanReady = true;
            else
                _CanReady = false;

            if (input.CanCtrl == "Y")
                _CanControl = true;
            else
                _CanControl = false;
        }

        /// <summary>
        /// Acts only on a line with exactly five pipe-separated fields. Indexes 1 and 2 give
        /// department and name, with single quotes stripped; indexes 0 and 3 are not read. Flags
        /// are read only when index 4 is longer than four characters (quotes counted), are tested
        /// against its first character after the quotes are removed, and are only ever switched on
        /// here, never off.
        /// </summary>
        public void AddEmployeeDetails(string input)
        {
            // Dept | dept | input.EmployeeName | input.EmployeeID | 
            string[] Data = input.Split('|');
            if (Data.Length == 5)
            {
                _DepartmentID = Data[1].Replace("'", "");
                _Name = Data[2].Replace("'", "");

                if (Data[4].Length > 4)
                {
                    if (Data[4].Replace("'", "").Substring(0, 1) == "Y")
                        _CanValet = true;
                    if (Data[4].Replace("'", "").Substring(0, 1) == "Y")
                        _CanReady = true;
                    if (Data[4].Replace("'", "").Substring(0, 1) == "Y")
                        _CanFinish = true;
                    if (Data[4].Replace("'", "").Substring(0, 1) == "Y")
                        _CanValet = true;
                }
            }
        }

        /// <summary>
        /// Parses one pipe-separated key-server line and returns null unless it has at least
        /// fourteen fields. Each value arrives in single quotes, which are removed, and a bare ''
        /// stands for an empty value. Indexes 0 to 12 hold department id, department description,
        /// ID, name, efficiency, job number, other activity, start time, stage, time remaining,
        /// time worked, time booked and user login. Indexes 13 and 14 hold assigned departments and
        /// workshop id. Numeric values that fail to parse get a fallback value and a line in
        /// Errors.
        /// </summary>
        public static EmployeeListEmployee EmployeeFromKeyServerData(string input)
        {
            EmployeeListEmployee Result = null;

            string[] Data = input.Split('|');
            string Errors = String.Empty;

            // Fewer than fourteen fields, a blank line included, leave Result null, so
            // FromKeyServerData skips the line.
            if (Data.Length > 13)
            {
                Result = new EmployeeListEmployee();
                Result.DepartmentID = Data[0].Replace("'", "");
                Result.DepartmentDescription = Data[1].Replace("'", "");
                Result.ID = Data[2].Replace("'", "");
                Result.Name = Data[3].Replace("'", "");
                // doubleValue is reused for every numeric field. TryParse reads the text with the
                // current culture's separators.
                double doubleValue = -1;
                if (double.TryParse(Data[4].Replace("'", ""), out doubleValue))
                    Result.Efficiency = (float)doubleValue;
                else
                {   
                    Errors += "ERROR: " + "ID: " + Result.ID + ", Name: " + Result.Name + ": Invalid Value For Efficiency: " + Data[4] + "\n";
                    // Example: an efficiency of 'abc' stores -1 and adds an error line naming the
                    // employee's ID and name, while '95' stores 95.
                    Result.Efficiency = -1;
                }
                Result.ClockedOntoJobNumber = Data[5].Replace("'", "");
                Result.OtherActivity = Data[6].Replace("'", "");
                // The comparison is against the raw quoted text, so '' means no start time and
                // StartTime keeps DateTime.MinValue. A value that does not match the exact
                // day/month/year, 24-hour pattern also leaves StartTime unchanged, and adds no
                // error line.
                if (Data[7] != "''")
                {
                    try
                    {
                        DateTime StartTime = DateTime.MinValue;
                        if (DateTime.TryParseExact(Data[7].Replace("'", ""), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AllowInnerWhite, out StartTime))
                            Result.StartTime = StartTime;
                    }
                    catch (Exception ex)
                    {
                        // Any exception here is passed to KeyServerInterface.ParseException with
                        // this method's name, and parsing of the line continues.
                        KeyServerInterface.ParseException(ex, "EmployeeFromKeyServerData");
                    }
                }
                Result.StageName = Data[8].Replace("'", "");
                // An empty time field leaves the value at 0 with no error line. Only non-empty
                // text that fails to parse is reported. The same holds for time worked and time
                // booked below.
                if (Data[9] != "''")
                {
                    if (double.TryParse(Data[9].Replace("'", ""), out doubleValue))
                        Result.TimeRemaining = (float)doubleValue;
                    else
                    {                        
                        Errors += "ERROR: " + "ID: " + Result.ID + ", Name: " + Result.Name + ": Invalid Value For Time Remaining: " + Data[9] + "\n";
                        Result.TimeRemaining = 0; 
                    }
                }
                if (Data[10] != "''")
                {
                    if (double.TryParse(Data[10].Replace("'", ""), out doubleValue))
                        Result.TimeWorked = (float)doubleValue;
                    else
                    {                       
                        Errors += "ERROR: " + "ID: " + Result.ID + ", Name: " + Result.Name + ": Invalid Value For Time Worked: " + Data[10] + "\n";
                        Result.TimeWorked = 0; }
                    }
                if (Data[11] != "''")
                {
                    if (double.TryParse(Data[11].Replace("'", ""), out doubleValue))
                        Result.TimeBooked = (float)doubleValue;
                    else
                    {                       
                        Errors += "ERROR: " + "ID: " + Result.ID + ", Name: " + Result.Name + ": Invalid Value For Time Booked: " + Data[11] + "\n";
                        Result.TimeBooked = 0; }
                }
                // An empty login leaves UserLogin as an empty string.
                if (Data[12] != "''")
                    Result.UserLogin = Data[12].Replace("'", "");
                // Both trailing fields are read only when at least fifteen fields are present.
                // With exactly fourteen, AllDepartmentsAssigned stays empty and WorkshopId stays
                // -1.
                if (Data.Length > 14)
                {
                    // An empty assignment list falls back to the employee's own department, so
                    // CanWorkDepartment still accepts that department.
                    if (Data[13] != "''")
                        Result.AllDepartmentsAssigned = Data[13].Replace("'", "");
                    else
                        Result.AllDepartmentsAssigned = Result.DepartmentID;
                }
                if (Data.Length > 14)
                {
                    int WorkshopId = -1;
                    // A workshop id that is not an integer is ignored without an error line, and
                    // -1 is kept.
                    if (int.TryParse(Data[14].Replace("'", ""), out WorkshopId))
                        Result.WorkshopId = WorkshopId;
                }

                // The errors from every field of this line go out together as one warning on the
                // last upload status.
                if (Errors != String.Empty)
                {
                    ConfigMetaData.LastUploadStatus.AddMessage("EmployeeListEmployee: FromKeyServerData: Some errors were encountered: \n" + Errors, "",MyMessageType.Warning);                   
                }
            }
            return Result;
        }

        /// <summary>
        /// This and GetEmployeeList are pass-throughs to KeyServerInterface and return its result
        /// unchanged.
        /// </summary>
        public static EmployeeListEmployee GetEmployeeObject(string EmployeeName)
        {
            EmployeeListEmployee RetVal = KeyServerInterface.GetEmployeeObject(EmployeeName);
            return RetVal;
        }

        /// <summary>
        /// SortDepartments is passed on together with a fixed second argument of "0".
        /// </summary>
        public static List<EmployeeListEmployee> GetEmployeeList(bool SortDepartments)
        {
            List<EmployeeListEmployee> RetVal = KeyServerInterface.GetEmployeeList(SortDepartments, "0");
            return RetVal;
        }

        /// <summary>
        /// GetEmployeeDetails, GetAllocated and every CanClock overload identify the employee to
        /// the key server by _ID alone, so ID must be filled before they are called.
        /// </summary>
        public EmployeeDetails GetEmployeeDetails()
        {
            EmployeeDetails RetVal = KeyServerInterface.GetEmployeeDetails(_ID);
            return RetVal;
        }

        public List<ProductiveListJob> GetAllocated()
        {
            List<ProductiveListJob> RetVal = KeyServerInterface.GetAllocated(_ID);
            return RetVal;
        }

        /// <summary>
        /// Passes the whole instance to JobSupp.GetSuppMan rather than just its ID.
        /// </summary>
        public List<JobSupp> GetSupp()
        {
            List<JobSupp> RetVal = JobSupp.GetSuppMan(this);
            return RetVal;
        }

        /// <summary>
        /// The core clocking check. Every other CanClock overload reduces its KeyServerJob
        /// arguments to their JobNo and ends up here. The return value and both out values come
        /// straight from KeyServerInterface.CanClock for this employee's ID.
        /// </summary>
        public string CanClock(string ClockOffJob, string ClockOnJob, out string CanClockOff, out string FooterNote)
        {
            string RetVal = KeyServerInterface.CanClock(_ID, ClockOffJob, ClockOnJob, out CanClockOff, out FooterNote);
            return RetVal;
        }

        /// <summary>
        /// These overloads let callers mix job objects and job-number strings for the off and on
        /// jobs. Each KeyServerJob argument is dereferenced for JobNo, so it must not be null.
        /// </summary>
        public string CanClock(KeyServerJob ClockOffJob, KeyServerJob ClockOnJob, out string CanClockOff, out string FooterNote)
        {
            return CanClock(ClockOffJob.JobNo, ClockOnJob.JobNo, out CanClockOff, out FooterNote);
        }

        public string CanClock(string ClockOffJob, KeyServerJob ClockOnJob, out string CanClockOff, out string FooterNote)
        {
            return CanClock(ClockOffJob, ClockOnJob.JobNo, out CanClockOff, out FooterNote);
        }

        public string CanClock(KeyServerJob ClockOffJob, string ClockOnJob, out string CanClockOff, out string FooterNote)
        {
            return CanClock(ClockOffJob.JobNo, ClockOnJob, out CanClockOff, out FooterNote);
        }

        /// <summary>
        /// True when DepartmentNumber appears anywhere inside AllDepartmentsAssigned, or equals
        /// 'all' in any case. The test is a substring search, not a list lookup: with
        /// AllDepartmentsAssigned set to '10,12', both '10' and '1' return true, and an empty
        /// DepartmentNumber always does.
        /// </summary>
        public bool CanWorkDepartment(String DepartmentNumber)
        {
           bool RetVal = _AllDepartmentsAssigned.Contains(DepartmentNumber) || DepartmentNumber.ToLower() == "all";
           return RetVal;
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string UserLogin
        {
            get { return _UserLogin; }
            set { _UserLogin = value; }
        }
        public float Efficiency
        {
            get { return _Efficiency; }
            set { _Efficiency = value; }
        }
        public string DepartmentID
        {
            get { return _DepartmentID; }
            set { _DepartmentID = value; }
        }
        public string DepartmentDescription
        {
            get { return _DepartmentDescription; }
            set { _DepartmentDescription = value; }
        }
        public string ClockedOntoJobNumber
        {
            get { return _ClockedOntoJobNumber; }
            set { _ClockedOntoJobNumber = value; }
        }

        /// <summary>
        /// True when the job number starts with a letter rather than a digit, so codes such as
        /// 'BREAK', 'LUNCH' and 'ONSITE' also count. An empty job number gives false.
        /// </summary>
        public bool ClockedOntoNonRevJob
        {
            get
            {
                bool RetVal = false;
                if (!String.IsNullOrEmpty(_ClockedOntoJobNumber))
                {
                    char[] chars = _ClockedOntoJobNumber.ToCharArray(0, 1);
                    RetVal = Char.IsLetter(chars[0]); 
                }
                return RetVal;
            }
        }

        public string OtherActivity
        {
            get { return _OtherActivity; }
            set { _OtherActivity = value; }
        }
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        public string StageName
        {
            get { return _StageName; }
            set { _StageName = value; }
        }
        public float TimeRemaining
        {
            get { return _TimeRemaining; }
            set { _TimeRemaining = value; }
        }
        public float TimeWorked
        {
            get { return _TimeWorked; }
            set { _TimeWorked = value; }
        }
        public float TimeBooked
        {
            get { return _TimeBooked; }
            set { _TimeBooked = value; }
        }
        public string AllDepartmentsAssigned
        {
            get { return _AllDepartmentsAssigned; }
            set { _AllDepartmentsAssigned = value; }
        }

        public int WorkshopId
        {
            get { return _WorkshopId; }
            set { _WorkshopId = value; }
        }

        /// <summary>
        /// Looks up the colour by department id through Stage.GetStageColor; that method decides
        /// the layout of the array.
        /// </summary>
        public float[] DepartmentColor
        {
            get
            {
                float[] RetVal = Stage.GetStageColor(_DepartmentID);
                return RetVal;
            }
        }

        /// <summary>
        /// A one-line activity label. An active job comes first and shows as 'On Job' plus its
        /// number. With no job, an activity code A to H becomes its name and any other code is
        /// shown as it is; with neither, the stage name is used. ONSITE (any case) or stage 'On
        /// Site', then BREAK, then LUNCH replace the text with a 'since' time, and LUNCH, checked
        /// last, wins. Several ShouldShow properties search this text, so rewording it changes
        /// their results.
        /// </summary>
        public string CurrentActivityShort
        {
            get
            {
                string RetVal = String.Empty;
                if (ClockedOntoJobNumber != "")
                {
                    RetVal = "On Job " + ClockedOntoJobNumber;
                }
                else
                {
                    if(OtherActivity != "")
                    {
                        switch (OtherActivity)
                        {
                            // C and D both read Sick, and F and G both read Absent. The same table
                            // appears in CurrentActivity and, as icons, in ActivityIcon, so the
                            // three should change together.
                            case "A":
                                RetVal += "Annual Holiday";
                                break;
                            case "B":
                                RetVal += "Statutory Holiday";
                                break;
                            case "C":
                                RetVal += "Sick";
                                break;
                            case "D":
                                RetVal += "Sick";
                                break;
                            case "E":
                                RetVal += "Training Course";
                                break;
                            case "F":
                                RetVal += "Absent";
                                break;
                            case "G":
                                RetVal += "Absent";
                                break;
                            case "H":
                                RetVal += "Work Offsite";
                                break;
                            default:
                                RetVal += OtherActivity;
                                break;
                        }
                    }
                    else
                    {
                        if (StageName != "")
                        {
                            RetVal = StageName;
                        }
                    }
                 }
                // ONSITE is compared without case, but BREAK and LUNCH must arrive in upper case
                // to match. This text uses a lower-case 'since', while CurrentActivity writes
                // 'Since' for on-site.
                if (_ClockedOntoJobNumber.ToUpper() == "ONSITE" || _StageName == "On Site")
                {
                    RetVal = "Onsite since " + Time.TimeToDecimalTime(StartTime);
                }
                if (_ClockedOntoJobNumber == "BREAK")
                {
                    RetVal = "On Break Since " + Time.TimeToDecimalTime(StartTime);
                }
                if (_ClockedOntoJobNumber == "LUNCH")
                {
                    RetVal = "On Lunch Since " + Time.TimeToDecimalTime(StartTime);
                }
                return RetVal;
            }
        }

        /// <summary>
        /// Formats StartTime as hours plus tenths of an hour, using whole-number division of the
        /// minutes. 14:45 gives 45*10/60 = 7, so '14.7'. 09:05 gives 50/60 = 0, so '9.0'. Minutes
        /// never exceed 59, so the tenths digit stays between 0 and 9.
        /// </summary>
        public string StartTimeDecimal
        {
            get
            {
                string Result = StartTime.ToString("H.");
                int Extra = 0;
                if (Int32.TryParse(StartTime.ToString("mm"), out Extra))
                {
                    Extra = ((Extra * 10) / 60);
                    if (Extra > 10)
                        Extra = 9;
                    Result += Extra.ToString("0");
                }

                return Result;
            }
        }

        /// <summary>
        /// The long form of CurrentActivityShort. On a job, it names the stage or stages, the job
        /// number and the start time. Otherwise it follows the same activity-code and stage
        /// fallbacks and the same ONSITE, BREAK and LUNCH overrides. ShouldShowEndShift reads this
        /// text.
        /// </summary>
        public string CurrentActivity
        {
            get
            {
                string RetVal = String.Empty;
                if (ClockedOntoJobNumber != "")
                {
                    // "~" separates multiple stages. For example "Paint~Prep~Fit~" becomes "On
                    // Paint, Prep and Fit Stages", and a single "Paint~" becomes "On Paint Stage".
                    if (StageName.TrimEnd('~').Contains("~"))
                    {
                        // Each '~' becomes '&' so LastIndexOf can find the final separator. The
                        // trailing '&' left by a closing '~' is cut off, the last remaining '&'
                        // becomes ' and ', and every earlier one becomes ', '. Without a closing
                        // '~', 'Paint~Prep' gives 'On Paint and Prep Stages'.
                        RetVal = "On " + StageName.Replace("~", "&");
                        if (RetVal.Trim().Substring(RetVal.Length - 1) == "&")
                        {
                            RetVal = RetVal.Trim().Substring(0, RetVal.Length - 1); //Remove final &
                        }
                        RetVal = RetVal.Substring(0, (RetVal.LastIndexOf("&"))) + " and " + RetVal.Substring(RetVal.LastIndexOf("&") + 1);
                        RetVal = RetVal.Replace("&", ", ");

                        RetVal += " Stages";
                    }
                    else
                    {
                        RetVal = "On " + StageName.TrimEnd('~') + " Stage";
                    }
                    // Example: stage 'Fit~' on job 123 gives 'On Fit Stage of Job 123 since ',
                    // followed by the start time from Time.TimeToDecimalTime.
                    RetVal = RetVal + " of Job " + ClockedOntoJobNumber;
                    RetVal = RetVal + " since " + Time.TimeToDecimalTime(StartTime);
                }
                else
                {
                    if (OtherActivity != "")
                    {
                        switch (OtherActivity)
                        {
                            case "A":
                                RetVal += "Annual Holiday";
                                break;
                            case "B":
                                RetVal += "Statutory Holiday";
                                break;
                            case "C":
                                RetVal += "Sick";
                                break;
                            case "D":
                                RetVal += "Sick";
                                break;
                            case "E":
                                RetVal += "Training Course";
                                break;
                            case "F":
                                RetVal += "Absent";
                                break;
                            case "G":
                                RetVal += "Absent";
                                break;
                            case "H":
                                RetVal += "Work Offsite";
                                break;
                            default:
                                RetVal += OtherActivity;
                                break;
                        }
                    }
                    else
                    {
                        if (StageName != "")
                        {
                            RetVal = StageName;
                        }
                    }
                }

                if (_ClockedOntoJobNumber.ToUpper() == "ONSITE" || _StageName == "On Site")
                {
                    RetVal = "Onsite Since " + Time.TimeToDecimalTime(StartTime);
                }
                if (_ClockedOntoJobNumber == "BREAK")
                {
                    RetVal = "On Break Since " + Time.TimeToDecimalTime(StartTime);
                }
                if (_ClockedOntoJobNumber == "LUNCH")
                {
                    RetVal = "On Lunch Since " + Time.TimeToDecimalTime(StartTime);
                }
                return RetVal;
            }
        }


        /// <summary>
        /// Picks an icon from the same fields. On a job whose number starts with a non-digit, the
        /// pink spanner is used; for a numeric job, the colour reflects the time left, which is
        /// TimeRemaining scaled by Efficiency/100 unless Efficiency is 0 or 100. Off a job, stage
        /// 'On Site' or ONSITE gives the on-site icon; otherwise the activity code picks holiday,
        /// sickness, training, absence or courtesy car. An unknown or empty code returns null.
        /// </summary>
        public BuiltInImage ActivityIcon
        {
            get
            {
                BuiltInImage imageToShow = null;
                if (ClockedOntoJobNumber != "")
                {
                    int dump = 0;
                    // Only the first character is tested, so 'BREAK', 'LUNCH' and 'ONSITE' get the
                    // pink spanner here before the overrides below replace it.
                    if (!int.TryParse(_ClockedOntoJobNumber.Substring(0, 1), out dump))
                    {
                        imageToShow = ImageStore.SpannerIconPink;
                    }
                    else
                    {
                        double timeremaining = _TimeRemaining;
                        if (_Efficiency != 0 && _Efficiency != 100)
                        {
                            // Example: 2 remaining at efficiency 20 gives 2*20/100 = 0.4, which is
                            // amber. At efficiency 100 nothing is scaled, and 2 stays above 0.5
                            // for the plain spanner.
                            timeremaining = (timeremaining * _Efficiency) / 100;
                        }
                        // Exactly 0.5 is not above the threshold and shows amber. Anything below
                        // 0.01, negative values included, shows red.
                        if (timeremaining > 0.5)
                        {
                            imageToShow = ImageStore.SpannerIcon;
                        }
                        else
                        {
                            if (timeremaining < 0.01)
                            {
                                imageToShow = ImageStore.SpannerIconRed;
                            }
                            else
                            {
                                imageToShow = ImageStore.SpannerIconAmber;
                            }
                        }
                    }
                    if (_ClockedOntoJobNumber == "LUNCH") imageToShow = ImageStore.LunchIcon;
                    if (_ClockedOntoJobNumber == "BREAK") imageToShow = ImageStore.BreakIcon;
                }
                else
                {
                    if (StageName == "On Site" || _ClockedOntoJobNumber == "ONSITE")
                    {
                        imageToShow = ImageStore.OnSiteIcon;
                    }
                    else
                    {
                        switch (OtherActivity)
                        {
                            case "A":
                                imageToShow = ImageStore.HolidayIcon;
                                break;
                            case "B":
                                imageToShow = ImageStore.HolidayIcon;
                                break;
                            case "C":
                                imageToShow = ImageStore.SicknessIcon;
                                break;
                            case "D":
                                imageToShow = ImageStore.SicknessIcon;
                                break;
                            case "E":
                                imageToShow = ImageStore.TrainingIcon;
                                break;
                            case "F":
                                imageToShow = ImageStore.AbsenceIcon;
                                break;
                            case "G":
                                imageToShow = ImageStore.AbsenceIcon;
                                break;
                            case "H":
                                imageToShow = ImageStore.CourtesyCarIcon;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // These repeat the earlier checks so the on-site, lunch and break icons win
                // whichever branch ran, with BREAK applied last. An ONSITE job number reaches the
                // on-site icon only through this line, and here it must be upper case, unlike in
                // the text properties.
                if (StageName == "On Site" || _ClockedOntoJobNumber == "ONSITE") imageToShow = ImageStore.OnSiteIcon;
                if (_ClockedOntoJobNumber == "LUNCH") imageToShow = ImageStore.LunchIcon;
                if (_ClockedOntoJobNumber == "BREAK") imageToShow = ImageStore.BreakIcon;

                return imageToShow;
            }
        }
        /// <summary>
        /// Department id and name joined with no separator, so a string sort on it compares the
        /// department id characters first, then the name.
        /// </summary>
        public string SortOrder
        {
            get
            {
                return _DepartmentID + _Name;
            }
        }

        public bool CanValet
        {
            get { return _CanValet; }
            set { _CanValet = value; }
        }

        public bool CanReady
        {
            get { return _CanReady; }
            set { _CanReady = value; }
        }

        public bool CanFinish
        {
            get { return _CanFinish; }
            set { _CanFinish = value; }
        }

        public bool CanControl
        {
            get { return _CanControl; }
            set { _CanControl = value; }
        }

        public bool CanNonRev
        {
            get { return _CanNonRev; }
            set { _CanNonRev = value; }
        }

        /// <summary>
        /// Case-insensitive test for 'non prod' anywhere in the department description. An empty
        /// description gives false.
        /// </summary>
        public bool IsNonProd
        {
            get
            {
                bool RetVal = (DepartmentDescription.ToLower().Contains("non prod"));
                return RetVal;
            }
        }

        /// <summary>
        /// True for an active job number shown in CurrentActivityShort, unless an on-site, BREAK or
        /// LUNCH override replaced the text.
        /// </summary>
        public bool ShouldShowRevJob
        {
            get
            {
                bool RetVal = CurrentActivityShort.Contains("On Job");
                return RetVal;
            }
        }

        /// <summary>
        /// True for a stage of exactly 'LATE' when the current session lacks the late clock-on
        /// permission or nobody is logged in. The permission check reads ConfigMetaData, not this
        /// employee.
        /// </summary>
        public bool ShouldShowClockOnLate
        {
            get
            {
                bool RetVal = (_StageName == "LATE") && (!ConfigMetaData.Security.Contains(Constants.Permissions.CanClockLateOn) || !ConfigMetaData.LoggedIn);
                return RetVal;
            }
        }

        /// <summary>
        /// True when CurrentActivityShort contains 'Onsite'. The on-site override writes that for
        /// an ONSITE job number in any case, or for stage 'On Site', unless BREAK or LUNCH then
        /// replaced the text.
        /// </summary>
        public bool ShouldShowClockOnJob
        {
            get
            {
                bool RetVal = CurrentActivityShort.Contains("Onsite");
                return RetVal;
            }
        }

        /// <summary>
        /// Offered to production staff who are not on any job, when the configuration allows
        /// on-site clocking.
        /// </summary>
        public bool ShouldShowProductiveClockOnSite
        {
            get
            {
                bool RetVal = (!IsNonProd && _ClockedOntoJobNumber == "" && ConfigMetaData.CanClockOnsite);
                return RetVal;
            }
        }

        /// <summary>
        /// Offered to non-production staff not already shown as on site. No configuration setting
        /// is checked.
        /// </summary>
        public bool ShouldShowNonProductiveClockOnSite
        {
            get
            {
                bool RetVal = (IsNonProd && !CurrentActivityShort.Contains("Onsite"));
                return RetVal;
            }
        }

        /// <summary>
        /// Offered when the employee is on a job or on site (stage compared without case), is not
        /// already on BREAK or LUNCH, and the configuration allows break clocking.
        /// ShouldShowClockOnLunch applies the same test with the lunch setting.
        /// </summary>
        public bool ShouldShowClockOnBreak
        {
            get
            {
                bool RetVal = ((_ClockedOntoJobNumber != "" || _StageName.ToLower() == "on site") && _ClockedOntoJobNumber != "LUNCH" && _ClockedOntoJobNumber != "BREAK" && ConfigMetaData.CanClockBreak);
                return RetVal;
            }
        }

        public bool ShouldShowClockOnLunch
        {
            get
            {
                bool RetVal = ((_ClockedOntoJobNumber != "" || _StageName.ToLower() == "on site") && _ClockedOntoJobNumber != "LUNCH" && _ClockedOntoJobNumber != "BREAK" && ConfigMetaData.CanClockLunch);
                return RetVal;
            }
        }

        public bool ShouldShowEndShift
        {
            get
            {                
                // The activity test is a substring search in 'ABCDEFGH', so an empty
                // OtherActivity, or a run such as 'BC', also passes. The other two tests read the
                // full CurrentActivity text, which contains 'Onsite' after the on-site override.
                bool RetVal = ((!String.IsNullOrEmpty(ClockedOntoJobNumber) && "ABCDEFGH".Contains(OtherActivity)) || CurrentActivity == "On Site" || CurrentActivity.Contains("Onsite"));
                return RetVal;
            }
        }

        /// <summary>
        /// Reads the permissions of the logged-in session in ConfigMetaData and ignores every field
        /// of this instance, so every employee gives the same answer at any one moment.
        /// </summary>
        public bool IsWorkshopController
        {
            get
            {
                bool RetVal = ConfigMetaData.Security.Contains(Constants.Permissions.CanUseWorkshop);
                return RetVal;
            }
        }
    }
}
