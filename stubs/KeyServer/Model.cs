// Stand-in for the KeyServer back-office server: its state (workshop records) and the seed file it starts from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace KeyServerStandIn
{
    public class Department
    {
        public int Id;
        public string Name;
    }

    public class WorkshopLocation
    {
        public string Category;   // WORKSHOP or LOCATION
        public int Id;
        public string Description;
        public bool Dead;
    }

    public class ImageCategory
    {
        public string Id;
        public string Description;
        public bool RecordView;
        public bool Estimate;
    }

    public class Allocation
    {
        public string JobNo;
        public bool Highlight;
    }

    public class Employee
    {
        public string Id;
        public string Name;
        public string Login;
        public int DepartmentId;
        public double Efficiency;
        public string ClockPassword = "";
        public string TimesheetPassword = "";
        public string CanNonRev = "N";
        public string CanWholeJob = "N";
        public string CanControl = "N";
        public string CanFinish = "N";
        public string CanReady = "N";
        public string CanValet = "N";
        public string CanSupp = "N";
        public string Departments = "";   // every department the employee may work, e.g. "1,3"
        public int WorkshopId;
        public string Absence = "";       // other-activity code (A holiday, C sick, E training ...)
        public List<Allocation> Allocated = new List<Allocation>();

        public string Initials
        {
            get { return string.Concat(Name.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w.Substring(0, 1))).ToUpper(); }
        }

        public bool MayWork(int departmentId)
        {
            return departmentId == DepartmentId
                || Departments.Split(',').Select(d => d.Trim()).Contains(departmentId.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class JobStage
    {
        public int Number;
        public string Name;
        public int DepartmentId;
        public double Allowed;
        public double SeedWorked;         // hours worked before the recorded clockings
        public bool Complete;
        public string AllocatedTo = "";
        public string SeedLastInitials = "";
    }

    public class JobPart
    {
        public string LineType;
        public string Location;
        public string Description;
        public string PartNo;
        public int Qty;
    }

    public class JobNote
    {
        public string User;
        public DateTime When;
        public string Type;
        public string Text;
    }

    public class JobImage
    {
        public string Id;
        public string Category;
        public string Caption;
        public string Notes = "";
        public string FileName;
        public byte[] Data;
        public string UserName = "";
        public DateTime Taken;
        public bool RecordView;
        public bool EstimateImage;
    }

    public class SuppRequest
    {
        public string EmployeeId;
        public DateTime Raised;
        public string Type;               // F parts, G labour, H other
        public string Text;
        public string Status = "Unread";
    }

    public class Job
    {
        public string No;
        public bool IsEstimate;
        public string RegNo = "", Make = "", Model = "", Company = "";
        public string Title = "", Forename = "", Surname = "";
        public string PhoneHome = "", PhoneWork = "", PhoneMobile = "", Fax = "", Email = "";
        public string Addr1 = "", Addr2 = "", Addr3 = "", Addr4 = "", PostCode = "";
        public string KeyTag = "", Vin = "", Notes = "", Comments = "";
        public string PaintCode = "", Colour = "", Advisor = "", Estimator = "", PartsLocation = "";
        public string BodyStyle = "", Engine = "", Transmission = "", FuelType = "", RadioCode = "", TrimCode = "", Mouldings = "";
        public string PaintType = "", Roadworthy = "", Year = "", EstMileage = "", DateRegistered = "";
        public string[] Flags = Enumerable.Repeat("N", 16).ToArray();
        public DateTime DueIn, DueOut;
        public bool Collection, Delivery, CourtesyCar;
        public bool Finished, Ready, Valeted, Collected, Invoiced, OnSite, ClockOnEarly;
        public int WorkshopId, LocationId;
        public List<JobStage> Stages = new List<JobStage>();
        public List<JobPart> Parts = new List<JobPart>();
        public List<JobNote> JobNotes = new List<JobNote>();
        public List<JobImage> Images = new List<JobImage>();
        public List<SuppRequest> Supps = new List<SuppRequest>();
        public string CourtesyCarEventXml = "";
        public byte[] CourtesyCarPdf;

        public bool IsNonRev
        {
            get { return No.Length > 0 && !char.IsDigit(No[0]); }
        }

        public string Description
        {
            get { return (Make + " " + Model).Trim(); }
        }
    }

    public class Clocking
    {
        public string EmployeeId;
        public string JobNo;              // a job number, or BREAK, LUNCH, ONSITE
        public List<int> Stages = new List<int>();
        public DateTime Start;
        public DateTime? End;
        public string Reason = "";
    }

    public class Reminder
    {
        public string No;
        public string SentTo, SentBy, Content, Type, Identifier;
        public DateTime ShowFrom;
        public bool Done;
    }

    /// <summary>
    /// Everything the server knows. Web methods read and change it under the server's lock.
    /// </summary>
    public class State
    {
        public string Company = "", Message = "", Control = "";
        public bool LoadFlag, DocServer, BusinessManager;
        public string ConfigSettings = "";
        public float MileageLimit, MileageRate;
        public string RepairMethodCategory = "", DefaultCategory = "", GlobalImages = "", Distance = "";
        public int BackColour, TextColour, HighlightColour, ButtonColour, TitleColour, ServerColour;
        public int ClockLeft, ClockTop, ClockWidth, ClockHeight;
        public bool BreakTime, LunchTime, OnsiteTime;
        public bool AutoName;
        public string CourtesyCarCategory = "";
        public List<string> VehicleOptions = new List<string>();
        public List<Department> Departments = new List<Department>();
        public List<WorkshopLocation> Locations = new List<WorkshopLocation>();
        public List<ImageCategory> ImageCategories = new List<ImageCategory>();
        public List<string> DefaultStages = new List<string>();
        public List<KeyValuePair<string, bool>> Users = new List<KeyValuePair<string, bool>>();
        public List<Employee> Employees = new List<Employee>();
        public List<Job> Jobs = new List<Job>();
        public List<Clocking> Clockings = new List<Clocking>();
        public List<Reminder> Reminders = new List<Reminder>();
        public int NextImageId = 1;
        public int NextReminderNo = 1;

        public Employee FindEmployee(string id)
        {
            return Employees.FirstOrDefault(e => string.Equals(e.Id, (id ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public Job FindJob(string no)
        {
            return Jobs.FirstOrDefault(j => string.Equals(j.No, (no ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public string DepartmentName(int id)
        {
            var d = Departments.FirstOrDefault(x => x.Id == id);
            return d == null ? "" : d.Name;
        }

        public Clocking OpenClocking(string employeeId)
        {
            return Clockings.LastOrDefault(c => c.EmployeeId == employeeId && c.End == null);
        }

        /// <summary>
        /// Loads the seed file. Dates in it are relative to the moment of loading (days and hours
        /// from now), so a fresh server always has today's work in progress; an employee clocked
        /// on at start-up was clocked on today (at midnight at the earliest).
        /// </summary>
        public static State Load(string seedPath)
        {
            var now = DateTime.Now;
            var root = XDocument.Load(seedPath).Root;
            var s = new State();

            var srv = root.Element("Server");
            s.Company = Str(srv, "company");
            s.Message = Str(srv, "message");
            s.Control = Str(srv, "control");
            s.LoadFlag = Bool(srv, "load");
            s.DocServer = Bool(srv, "docServer");
            s.BusinessManager = Bool(srv, "businessManager");
            s.ConfigSettings = Str(srv, "configSettings");
            s.MileageLimit = (float)Dbl(srv, "mileageLimit");
            s.MileageRate = (float)Dbl(srv, "mileageRate");
            s.RepairMethodCategory = Str(srv, "repairMethodCategory");
            s.DefaultCategory = Str(srv, "defaultCategory");
            s.GlobalImages = Str(srv, "globalImages");
            s.Distance = Str(srv, "distance");
            s.BreakTime = Bool(srv, "breakTime");
            s.LunchTime = Bool(srv, "lunchTime");
            s.OnsiteTime = Bool(srv, "onsiteTime");
            s.AutoName = Bool(srv, "autoName");
            s.CourtesyCarCategory = Str(srv, "courtesyCarCategory");

            var col = root.Element("Colours");
            s.BackColour = Int(col, "back");
            s.TextColour = Int(col, "text");
            s.HighlightColour = Int(col, "highlight");
            s.ButtonColour = Int(col, "button");
            s.TitleColour = Int(col, "title");
            s.ServerColour = Int(col, "server");
            s.ClockLeft = Int(col, "clockLeft");
            s.ClockTop = Int(col, "clockTop");
            s.ClockWidth = Int(col, "clockWidth");
            s.ClockHeight = Int(col, "clockHeight");

            s.VehicleOptions = root.Element("VehicleOptions").Elements("Option").Select(e => e.Value).ToList();
            s.Departments = root.Element("Departments").Elements("Department")
                .Select(e => new Department { Id = Int(e, "id"), Name = Str(e, "name") }).ToList();
            s.Locations = root.Element("Locations").Elements()
                .Select(e => new WorkshopLocation { Category = e.Name.LocalName.ToUpperInvariant(), Id = Int(e, "id"), Description = Str(e, "desc"), Dead = Bool(e, "dead") }).ToList();
            s.ImageCategories = root.Element("ImageCategories").Elements()
                .Select(e => new ImageCategory { Id = Str(e, "id"), Description = Str(e, "desc"), RecordView = Bool(e, "recordView"), Estimate = e.Name.LocalName == "Estimate" }).ToList();
            s.DefaultStages = root.Element("DefaultStages").Elements("Stage").Select(e => Str(e, "name")).ToList();
            s.Users = root.Element("Users").Elements("User")
                .Select(e => new KeyValuePair<string, bool>(Str(e, "name"), Bool(e, "group"))).ToList();

            foreach (var e in root.Element("Employees").Elements("Employee"))
            {
                var emp = new Employee
                {
                    Id = Str(e, "id"),
                    Name = Str(e, "name"),
                    Login = Str(e, "login"),
                    DepartmentId = Int(e, "dept"),
                    Efficiency = Dbl(e, "efficiency"),
                    ClockPassword = Str(e, "clockPwd"),
                    TimesheetPassword = Str(e, "tsheetPwd"),
                    CanNonRev = YN(e, "canNonRev"),
                    CanWholeJob = YN(e, "canWholeJob"),
                    CanControl = YN(e, "canCtrl"),
                    CanFinish = YN(e, "canFinish"),
                    CanReady = YN(e, "canReady"),
                    CanValet = YN(e, "canValet"),
                    CanSupp = YN(e, "canSupp"),
                    Departments = Str(e, "departments"),
                    WorkshopId = Int(e, "workshop"),
                    Absence = Str(e, "absence"),
                };
                emp.Allocated = e.Elements("Allocated").Select(a => new Allocation { JobNo = Str(a, "job"), Highlight = Bool(a, "highlight") }).ToList();
                var on = e.Element("On");
                if (on != null)
                    s.Clockings.Add(new Clocking
                    {
                        EmployeeId = emp.Id,
                        JobNo = Str(on, "job"),
                        Stages = IntList(Str(on, "stages")),
                        Start = Later(now.AddHours(-Dbl(on, "sinceHours")), now.Date),
                    });
                s.Employees.Add(emp);
            }

            foreach (var e in root.Element("Jobs").Elements("Job"))
                s.Jobs.Add(LoadJob(e, now, s));

            foreach (var e in root.Element("Clockings").Elements("Clocking"))
            {
                var day = now.Date.AddDays(Dbl(e, "day"));
                s.Clockings.Add(new Clocking
                {
                    EmployeeId = Str(e, "emp"),
                    JobNo = Str(e, "job"),
                    Stages = IntList(Str(e, "stages")),
                    Start = day.AddHours(Dbl(e, "start")),
                    End = day.AddHours(Dbl(e, "end")),
                    Reason = Str(e, "reason"),
                });
            }
            s.Clockings.Sort((a, b) => a.Start.CompareTo(b.Start));

            foreach (var e in root.Element("Reminders").Elements("Reminder"))
                s.Reminders.Add(new Reminder
                {
                    No = Str(e, "no"),
                    SentTo = Str(e, "to"),
                    SentBy = Str(e, "by"),
                    Content = Str(e, "content"),
                    Type = Str(e, "type"),
                    Identifier = Str(e, "ident"),
                    ShowFrom = now.Date.AddDays(Dbl(e, "day")).AddHours(Dbl(e, "time")),
                });
            s.NextReminderNo = s.Reminders.Select(r => int.Parse(r.No, CultureInfo.InvariantCulture)).DefaultIfEmpty(1000).Max() + 1;
            return s;
        }

        private static Job LoadJob(XElement e, DateTime now, State s)
        {
            var j = new Job
            {
                No = Str(e, "no"),
                IsEstimate = Bool(e, "estimate"),
                RegNo = Str(e, "reg"),
                Make = Str(e, "make"),
                Model = Str(e, "model"),
                Company = Str(e, "company"),
                Title = Str(e, "title"),
                Forename = Str(e, "forename"),
                Surname = Str(e, "surname"),
                PhoneHome = Str(e, "phone"),
                PhoneMobile = Str(e, "mobile"),
                Email = Str(e, "email"),
                Addr1 = Str(e, "addr1"),
                Addr2 = Str(e, "addr2"),
                Addr3 = Str(e, "addr3"),
                PostCode = Str(e, "postcode"),
                KeyTag = Str(e, "keyTag"),
                Vin = Str(e, "vin"),
                Notes = Str(e, "notes"),
                Comments = Str(e, "comments"),
                PaintCode = Str(e, "paintCode"),
                Colour = Str(e, "colour"),
                Advisor = Str(e, "advisor"),
                Estimator = Str(e, "estimator"),
                PartsLocation = Str(e, "partsLocation"),
                DueIn = now.Date.AddDays(Dbl(e, "dueIn")).AddHours(9),
                DueOut = now.Date.AddDays(Dbl(e, "dueOut")).AddHours(17),
                Collection = Bool(e, "collection"),
                Delivery = Bool(e, "delivery"),
                CourtesyCar = Bool(e, "courtesyCar"),
                Finished = Bool(e, "finished"),
                Ready = Bool(e, "ready"),
                Valeted = Bool(e, "valeted"),
                Collected = Bool(e, "collected"),
                Invoiced = Bool(e, "invoiced"),
                OnSite = Bool(e, "onSite"),
                ClockOnEarly = Bool(e, "clockOnEarly"),
                WorkshopId = Int(e, "workshop"),
                LocationId = Int(e, "location"),
            };
            foreach (var st in e.Elements("Stage"))
                j.Stages.Add(new JobStage
                {
                    Number = Int(st, "no"),
                    Name = Str(st, "name"),
                    DepartmentId = Int(st, "dept"),
                    Allowed = Dbl(st, "allowed"),
                    SeedWorked = Dbl(st, "worked"),
                    Complete = Bool(st, "complete"),
                    AllocatedTo = Str(st, "allocatedTo"),
                    SeedLastInitials = Str(st, "last"),
                });
            foreach (var p in e.Elements("Part"))
                j.Parts.Add(new JobPart { LineType = Str(p, "type"), Location = Str(p, "location"), Description = Str(p, "description"), PartNo = Str(p, "part"), Qty = Int(p, "qty") });
            foreach (var n in e.Elements("Note"))
                j.JobNotes.Add(new JobNote { User = Str(n, "user"), When = now.Date.AddDays(Dbl(n, "day")).AddHours(Dbl(n, "time")), Type = Str(n, "type"), Text = Str(n, "text") });
            foreach (var i in e.Elements("Image"))
                j.Images.Add(new JobImage
                {
                    Id = "IMG" + (s.NextImageId++).ToString(CultureInfo.InvariantCulture),
                    Category = Str(i, "category"),
                    Caption = Str(i, "caption"),
                    Notes = Str(i, "notes"),
                    FileName = Str(i, "file"),
                    UserName = Str(i, "user"),
                    RecordView = Bool(i, "recordView"),
                    Taken = now.Date.AddDays(Dbl(i, "day")),
                    Data = Convert.FromBase64String(i.Value.Trim()),
                });
            foreach (var r in e.Elements("Supp"))
                j.Supps.Add(new SuppRequest { EmployeeId = Str(r, "emp"), Raised = now.Date.AddDays(Dbl(r, "day")), Type = Str(r, "type"), Text = Str(r, "text"), Status = Str(r, "status") });
            return j;
        }

        private static DateTime Later(DateTime a, DateTime b)
        {
            return a > b ? a : b;
        }

        private static string Str(XElement e, string name)
        {
            var a = e.Attribute(name);
            return a == null ? "" : a.Value;
        }

        private static string YN(XElement e, string name)
        {
            return Str(e, name) == "Y" ? "Y" : "N";
        }

        private static bool Bool(XElement e, string name)
        {
            return Str(e, name).Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        private static int Int(XElement e, string name)
        {
            var v = Str(e, name);
            return v == "" ? 0 : int.Parse(v, CultureInfo.InvariantCulture);
        }

        private static double Dbl(XElement e, string name)
        {
            var v = Str(e, name);
            return v == "" ? 0 : double.Parse(v, CultureInfo.InvariantCulture);
        }

        private static List<int> IntList(string v)
        {
            return v.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToList();
        }
    }
}
