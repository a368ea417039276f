// Stand-in for the KeyServer back-office server: the web methods the app calls, answered from the state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace KeyServerStandIn
{
    /// <summary>
    /// One handler per web method. Every reply is built from the state at the time of the call,
    /// in the text formats the app's parsers read.
    /// </summary>
    public partial class WebMethods
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly State state;
        private readonly Dictionary<string, Func<SoapCall, SoapReply>> handlers;

        public WebMethods(State state)
        {
            this.state = state;
            handlers = new Dictionary<string, Func<SoapCall, SoapReply>>(StringComparer.Ordinal)
            {
                // server and configuration
                { "IOSserver_valid1_3", ServerValid },
                { "GetClockOptions", GetClockOptions },
                { "getIOSvehicle", GetVehicleOptions },
                { "GetControl", GetControl },
                { "IOSTestDocServer", TestDocServer },
                { "GetImageConfig", GetImageConfig },
                { "GetDept", GetDept },
                { "IOSGetDefaultStageList", GetDefaultStageList },
                { "getUserslist", GetUsers },
                // jobs
                { "getIOSjoblistWS", GetJobList },
                { "GetIOSEstimateList", GetEstimateList },
                { "getIOSjob", GetJob },
                { "getIOSStages_1", GetStages },
                { "Getjobinfo4", GetStageText },
                { "getJobNotes_1", GetJobNotes },
                { "getIOSParts", GetParts },
                { "getBookingsIOS", GetBookings },
                { "ios_upd_frv", SetFinishedReadyValeted },
                { "upd_locn", SetLocation },
                { "IOSUpdateJobWks", SetWorkshop },
                { "updIOSjob", UpdateJob },
                { "updIOSvehicle", UpdateVehicle },
                { "updIOSJobHours", SetDepartmentHours },
                { "UploadEstimateDetails", UploadEstimateDetails },
                { "GetCCPDF", GetCourtesyCarPdf },
                { "UploadCCPDF", UploadCourtesyCarPdf },
                { "UpdateSheetsDetails", UpdateSheetsDetails },
                // images
                { "GetIOSImageList", c => GetImageList(c, true) },
                { "GetIOSImageListNT", c => GetImageList(c, false) },
                { "downloadImage", DownloadImage },
                { "UploadImageResult", UploadImage },
                { "IOSAddImageViewedComment", ImageViewed },
                { "GetIOSImgListUplCheck", ImageUploadCheck },
                // employees, clocking and timesheets (Clocking.cs)
                { "getIOSEmployeeslistExtraWS", GetEmployeeList },
                { "getIOSEmployeeDets", GetEmployeeByLogin },
                { "EmployeeDets_Highlight", GetEmployeeDetails },
                { "getallocated2_highlight", GetAllocated },
                { "can_clock", CanClock },
                { "nclock", NClock },
                { "GetTimesIOS", GetTimes },
                // supplementary requests
                { "GetSuppJob", GetSuppJob },
                { "GetSuppMan", GetSuppMan },
                { "supp_request", SuppRequest },
                // reminders
                { "getUserReminders", GetReminders },
                { "setNewReminder", NewReminder },
                { "setReminderDone", ReminderDone },
            };
        }

        public SoapReply Invoke(SoapCall call)
        {
            Func<SoapCall, SoapReply> handler;
            if (!handlers.TryGetValue(call.Method, out handler))
                throw new SoapFault("Unknown method " + call.Method);
            lock (state)
                return handler(call);
        }

        private static DateTime Now
        {
            get { return DateTime.Now; }
        }

        private Job RequireJob(string no)
        {
            var job = state.FindJob(no);
            if (job == null) throw new SoapFault("Job " + no + " does not exist");
            return job;
        }

        private Employee RequireEmployee(string id)
        {
            var emp = state.FindEmployee(id);
            if (emp == null) throw new SoapFault("Employee " + id + " does not exist");
            return emp;
        }

        private static string Quote(string field)
        {
            return "'" + (field ?? "").Replace("'", "") + "'";
        }

        private static string Hours(double value)
        {
            return value.ToString("0.00", Inv);
        }

        /// <summary>Hour and tenths of the hour, as 14.8 for 14:50.</summary>
        private static string DecimalTime(DateTime t)
        {
            return t.Hour.ToString(Inv) + "." + (t.Minute * 10 / 60).ToString(Inv);
        }

        private void AddNote(Job job, string user, string type, string text)
        {
            job.JobNotes.Add(new JobNote { User = user, When = Now, Type = type, Text = text });
        }

        #region Server and configuration

        private SoapReply ServerValid(SoapCall c)
        {
            var now = Now;
            var locations = new StringBuilder("<WkLcXML>");
            foreach (var l in state.Locations)
                locations.Append("<" + l.Category + "><id>" + l.Id.ToString(Inv) + "</id><desc>" + l.Description + "</desc><dead>" + (l.Dead ? "true" : "false") + "</dead></" + l.Category + ">");
            locations.Append("</WkLcXML>");

            return new SoapReply()
                .Add("can_run", true)
                .Add("Company", state.Company)
                .Add("msg", state.Message)
                .Add("load", state.LoadFlag)
                .Add("day", (ushort)now.Day).Add("month", (ushort)now.Month).Add("year", (ushort)now.Year)
                .Add("hours", (ushort)now.Hour).Add("mins", (ushort)now.Minute).Add("secs", (ushort)now.Second)
                .Add("clleft", state.ClockLeft).Add("cltop", state.ClockTop).Add("clwide", state.ClockWidth).Add("clhigh", state.ClockHeight)
                .Add("srvcol", state.ServerColour).Add("titlecol", state.TitleColour).Add("buttoncol", state.ButtonColour)
                .Add("highcol", state.HighlightColour).Add("textcol", state.TextColour).Add("backcol", state.BackColour)
                .Add("DocServerInst", state.DocServer)
                .Add("IsBusMngr", state.BusinessManager)
                .Add("ConfigSettings", state.ConfigSettings)
                .Add("MileageLimit", state.MileageLimit)
                .Add("MileageRate", state.MileageRate)
                .Add("WkLcXML", locations.ToString())
                .Add("RMCat", state.RepairMethodCategory)
                .Add("AACat", state.DefaultCategory)
                .Add("GI", state.GlobalImages)
                .Add("Distance", state.Distance);
        }

        private SoapReply GetClockOptions(SoapCall c)
        {
            return new SoapReply().Add("BreakTime", state.BreakTime).Add("LunchTime", state.LunchTime).Add("OnsiteTime", state.OnsiteTime);
        }

        private SoapReply GetVehicleOptions(SoapCall c)
        {
            var reply = new SoapReply();
            for (int i = 0; i < 16; i++)
                reply.Add("YN" + (i + 1).ToString("00", Inv), i < state.VehicleOptions.Count ? state.VehicleOptions[i] : "");
            return reply;
        }

        private SoapReply GetControl(SoapCall c)
        {
            return new SoapReply().Add("return", state.Control);
        }

        private SoapReply TestDocServer(SoapCall c)
        {
            string text = state.DocServer
                ? "Document server running, " + state.Jobs.Sum(j => j.Images.Count).ToString(Inv) + " documents held"
                : "Document server not installed";
            return new SoapReply().Add("return", text);
        }

        private SoapReply GetImageConfig(SoapCall c)
        {
            Func<bool, string, string> list = (estimate, wrapper) =>
            {
                var sb = new StringBuilder("<" + wrapper + ">");
                foreach (var cat in state.ImageCategories.Where(x => x.Estimate == estimate))
                    sb.Append("<ImageServerCategory><ID>" + cat.Id + "</ID><Description>" + cat.Description + "</Description><RecordView>" + (cat.RecordView ? "True" : "False") + "</RecordView></ImageServerCategory>");
                return sb.Append("</" + wrapper + ">").ToString();
            };
            return new SoapReply()
                .Add("JobCategoryList", list(false, "InsertSomeStupidNameHere_Jobs"))
                .Add("EstCategoryList", list(true, "InsertSomeStupidNameHere_Ests"))
                .Add("AutoName", state.AutoName)
                .Add("CCarCategory", state.CourtesyCarCategory);
        }

        private SoapReply GetDept(SoapCall c)
        {
            return new SoapReply().Add("deptlist", state.Departments.OrderBy(d => d.Id).Select(d => d.Name).ToArray());
        }

        private SoapReply GetDefaultStageList(SoapCall c)
        {
            return new SoapReply().Add("return", string.Join("\r\n", state.DefaultStages.Select(Quote)));
        }

        private SoapReply GetUsers(SoapCall c)
        {
            return new SoapReply().Add("return", string.Join("\n", state.Users.Select(u => Quote(u.Key) + "," + Quote(u.Value ? "Y" : "N"))));
        }

        #endregion

        #region Jobs

        /// <summary>The job record's fields, in the order the app's delimited parser reads them.</summary>
        private static readonly string[] JobFields =
        {
            "JobNumber", "RegNumber", "Make", "Model", "CustomerCompanyName", "DueOutDate", "Collection", "Delivery", "CourtesyCar", "Finished",
            "CourtesyCarRegNoCurrent", "CourtesyCarRegNoPrevious", "CourtesyCarRegNoFuture", "DueInDate", "CustomerTitle", "CustomerForename",
            "CustomerSurname", "CustomerPhoneHome", "CustomerPhoneWork", "CustomerPhoneMobile", "CustomerFax", "CustomerEmail", "CustomerAddr1",
            "CustomerAddr2", "CustomerAddr3", "CustomerAddr4", "CustomerPostCode", "BettermentVAT", "BettermentBetterment", "BettermentExcess",
            "VehicleKeyTag", "VehicleChassisNo", "JobNotes", "JobComments", "JobStatus", "CollDelv1Date", "CollDelv1Man", "CollDelv1Address",
            "CollDelv2Date", "CollDelv2Man", "CollDelv2Address", "OnSite", "Collected", "Ready", "Valeted", "ClockOnEarly", "IsInvoiced",
            "CarLogoFileName", "AwaitingStageName", "OverdueIndicator", "TimeRemaining", "LastInitials", "CurrentlyActive", "BookableOtherCharge",
            "CourtesyCarDeliveryValue", "CourtesyCarCollectionValue", "DueInTime", "DueOutTime", "VIPWarning", "CourtesyCarString", "PaymentMethod",
            "PaymentMethodDescription", "CourtesyCarDescriptionPrevious", "CourtesyCarDescription", "CourtesyCarDescriptionFuture", "Mileage",
            "WorkshopCompletionDate", "TaxExpiryDate", "Overdue", "Advisor", "EstimatorName", "PaintType", "ColourCode", "MOTDueDate", "Colour",
            "BodyStyle", "Moulding", "Transmission", "TrimCode", "EstimateMileage", "Engine",
            "YN01", "YN02", "YN03", "YN04", "YN05", "YN06", "YN07", "YN08", "YN09", "YN10", "YN11", "YN12", "YN13", "YN14", "YN15", "YN16",
            "Driveable", "FuelType", "FirstRegisteredDate", "Radio", "Year", "EstBooking", "Estimated", "EstimateNo", "VATYN", "ClaimNo", "PolicyNo",
            "TyreDepthRHF", "TyreDepthLHF", "TyreDepthRHR", "TyreDepthLHR", "TyreDepthRHRO", "TyreDepthLHRO", "TyreDepthSpare", "TyrePreAccCondition",
            "TyreCondition", "WorkshopId", "LocationId", "PartsLocation", "Times", "AllowMarketing", "PreferredContactMethod",
            "PreferredContactFrequency", "ContactAdditionalInfo", "AllowContactToAddress", "AllowContactToHomePhone", "AllowContactToWorkPhone",
            "AllowContactToFax", "AllowContactToMobile", "AllowContactToEmail",
        };

        private static readonly Dictionary<string, int> JobFieldIndex =
            JobFields.Select((name, i) => new { name, i }).ToDictionary(x => x.name, x => x.i);

        private List<Employee> ActiveOn(Job job)
        {
            return state.Clockings.Where(c => c.End == null && string.Equals(c.JobNo, job.No, StringComparison.OrdinalIgnoreCase))
                .Select(c => state.FindEmployee(c.EmployeeId)).Where(e => e != null).ToList();
        }

        private string JobStatus(Job job)
        {
            if (job.Finished) return "Finished";
            var active = ActiveOn(job);
            if (active.Count > 0)
                return "Working in " + string.Join(", ", active.Select(e => state.DepartmentName(e.DepartmentId)).Distinct());
            if (job.Stages.Any(s => WorkedHours(job, s) > 0)) return "Started Work";
            return "Not Started";
        }

        /// <summary>
        /// One record: quoted fields separated by '|', closed by "|EOR\n". The last field goes
        /// unquoted so that no quote is left on it once the client has split the record.
        /// </summary>
        private string JobRecord(Job job)
        {
            var f = Enumerable.Repeat("", JobFields.Length).ToArray();
            Action<string, string> set = (name, value) => f[JobFieldIndex[name]] = value ?? "";
            Func<bool, string> tf = b => b ? "True" : "False";
            Func<bool, string> yn = b => b ? "Y" : "N";
            Func<DateTime, string> date = d => d.ToString("dd/MM/yyyy", Inv);

            var remaining = job.Stages.Where(s => !s.Complete).Sum(s => Math.Max(0, s.Allowed - WorkedHours(job, s)));
            var awaiting = job.Stages.FirstOrDefault(s => !s.Complete);
            var last = job.Stages.Select(s => LastInitials(job, s)).LastOrDefault(i => i != "");
            bool active = ActiveOn(job).Count > 0;

            set("JobNumber", job.No);
            set("RegNumber", job.RegNo);
            set("Make", job.Make);
            set("Model", job.Model);
            set("CustomerCompanyName", job.Company != "" ? job.Company : job.Surname);
            set("DueOutDate", date(job.DueOut));
            set("Collection", tf(job.Collection));
            set("Delivery", tf(job.Delivery));
            set("CourtesyCar", tf(job.CourtesyCar));
            set("Finished", tf(job.Finished));
            set("DueInDate", date(job.DueIn));
            set("CustomerTitle", job.Title);
            set("CustomerForename", job.Forename);
            set("CustomerSurname", job.Surname);
            set("CustomerPhoneHome", job.PhoneHome);
            set("CustomerPhoneWork", job.PhoneWork);
            set("CustomerPhoneMobile", job.PhoneMobile);
            set("CustomerFax", job.Fax);
            set("CustomerEmail", job.Email);
            set("CustomerAddr1", job.Addr1);
            set("CustomerAddr2", job.Addr2);
            set("CustomerAddr3", job.Addr3);
            set("CustomerAddr4", job.Addr4);
            set("CustomerPostCode", job.PostCode);
            set("BettermentVAT", "0.0");
            set("BettermentBetterment", "0.0");
            set("BettermentExcess", "0");
            set("VehicleKeyTag", job.KeyTag);
            set("VehicleChassisNo", job.Vin);
            set("JobNotes", job.Notes);
            set("JobComments", job.Comments);
            set("JobStatus", JobStatus(job));
            set("OnSite", yn(job.OnSite));
            set("Collected", yn(job.Collected));
            set("Ready", yn(job.Ready));
            set("Valeted", yn(job.Valeted));
            set("ClockOnEarly", yn(job.ClockOnEarly));
            set("IsInvoiced", yn(job.Invoiced));
            set("AwaitingStageName", awaiting == null ? "" : awaiting.Name);
            set("TimeRemaining", remaining.ToString("0.0", Inv));
            set("LastInitials", last ?? "");
            set("CurrentlyActive", active ? "A" : "");
            set("BookableOtherCharge", "N");
            set("CourtesyCarDeliveryValue", "0");
            set("CourtesyCarCollectionValue", "0");
            set("CourtesyCarString", yn(job.CourtesyCar));
            set("DueInTime", job.DueIn.TimeOfDay.TotalHours.ToString("0.##", Inv));
            set("DueOutTime", job.DueOut.TimeOfDay.TotalHours.ToString("0.##", Inv));
            set("WorkshopCompletionDate", job.DueOut.ToString("dd/MM/yyyy HH:mm", Inv));
            set("TaxExpiryDate", "30/12/1899");
            set("Overdue", yn(!job.Finished && job.DueOut < Now));
            set("Advisor", job.Advisor);
            set("EstimatorName", job.Estimator);
            set("PaintType", job.PaintType);
            set("ColourCode", job.PaintCode);
            set("MOTDueDate", "30/12/1899");
            set("Colour", job.Colour);
            set("BodyStyle", job.BodyStyle);
            set("Moulding", job.Mouldings);
            set("Transmission", job.Transmission);
            set("TrimCode", job.TrimCode);
            set("EstimateMileage", job.EstMileage == "" ? "0" : job.EstMileage);
            set("Engine", job.Engine);
            for (int i = 0; i < 16; i++) set("YN" + (i + 1).ToString("00", Inv), job.Flags[i]);
            set("Driveable", job.Roadworthy == "" ? "Y" : job.Roadworthy);
            set("FuelType", job.FuelType);
            set("FirstRegisteredDate", job.DateRegistered);
            set("Radio", job.RadioCode);
            set("Year", job.Year);
            set("VATYN", "N");
            set("WorkshopId", job.WorkshopId.ToString(Inv));
            set("LocationId", job.LocationId.ToString(Inv));
            set("PartsLocation", job.PartsLocation);
            set("Times", "False");
            set("AllowMarketing", "N");
            for (int i = JobFieldIndex["AllowContactToAddress"]; i < JobFields.Length; i++) f[i] = "Y";

            var sb = new StringBuilder();
            for (int i = 0; i < f.Length - 1; i++)
                sb.Append(Quote(f[i])).Append('|');
            sb.Append(f[f.Length - 1].Replace("|", "")).Append("|EOR\n");
            return sb.ToString();
        }

        private SoapReply GetJobList(SoapCall c)
        {
            int workshop = c.Int("WorkShop");
            var jobs = state.Jobs.Where(j => !j.IsEstimate && !j.Collected && (workshop <= 0 || j.WorkshopId == workshop));
            return new SoapReply().Add("return", string.Concat(jobs.Select(JobRecord)));
        }

        private SoapReply GetEstimateList(SoapCall c)
        {
            return new SoapReply().Add("return", string.Concat(state.Jobs.Where(j => j.IsEstimate).Select(JobRecord)));
        }

        private SoapReply GetJob(SoapCall c)
        {
            return new SoapReply().Add("return", JobRecord(RequireJob(c.Str("job"))));
        }

        private SoapReply GetJobNotes(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            var lines = job.JobNotes.Select((n, i) => string.Join(",", new[]
            {
                Quote((i + 1).ToString(Inv)), Quote(n.User), Quote(n.When.ToString("dd/MM/yyyy", Inv)), Quote(DecimalTime(n.When)), Quote(n.Type), Quote(n.Text),
            }));
            return new SoapReply().Add("return", string.Join("\n", lines));
        }

        private SoapReply GetParts(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            var lines = job.Parts.Select(p => string.Join("|", p.LineType, p.Location, p.Description, p.PartNo, p.Qty.ToString(Inv)));
            return new SoapReply().Add("return", string.Join("\r", lines));
        }

        /// <summary>Everyone who has clocked on to the job: Active while on it, otherwise Booked.</summary>
        private SoapReply GetBookings(SoapCall c)
        {
            var job = RequireJob(c.Str("Job"));
            var sb = new StringBuilder();
            foreach (var id in state.Clockings.Where(k => string.Equals(k.JobNo, job.No, StringComparison.OrdinalIgnoreCase)).Select(k => k.EmployeeId).Distinct())
            {
                var emp = state.FindEmployee(id);
                if (emp == null) continue;
                bool active = state.OpenClocking(id) != null && string.Equals(state.OpenClocking(id).JobNo, job.No, StringComparison.OrdinalIgnoreCase);
                sb.Append("<font >" + (active ? "Active" : "Booked") + "&#09;&#09;" + emp.Name + "&#09;");
            }
            return new SoapReply().Add("return", sb.ToString());
        }

        private SoapReply SetFinishedReadyValeted(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            var man = c.Str("man");
            bool finished = c.Bool("finished"), ready = c.Bool("ready"), valeted = c.Bool("valeted");
            if (job.Invoiced) throw new SoapFault("Job " + job.No + " has been invoiced and cannot be changed");
            if (finished && !job.Finished && ActiveOn(job).Count > 0)
                throw new SoapFault("Cannot set job " + job.No + " as finished whilst a technician is active on it");

            var changes = new List<string>();
            if (finished != job.Finished) changes.Add(finished ? "Set as Finished" : "Set as Not Finished");
            if (ready != job.Ready) changes.Add(ready ? "Set as Ready" : "Set as Not Ready");
            if (valeted != job.Valeted) changes.Add(valeted ? "Set as Valeted" : "Set as Not Valeted");
            job.Finished = finished;
            job.Ready = ready;
            job.Valeted = valeted;
            if (finished)
                foreach (var s in job.Stages) s.Complete = true;
            foreach (var ch in changes) AddNote(job, man, "S", ch + " by " + man);
            return new SoapReply().Add("return", "Job " + job.No + " updated" + (changes.Count > 0 ? ": " + string.Join(", ", changes) : ""));
        }

        private SoapReply SetLocation(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            var loc = state.Locations.FirstOrDefault(l => l.Category == "LOCATION" && l.Id == c.Int("locn"));
            if (loc == null) return new SoapReply().Add("return", "Location " + c.Int("locn").ToString(Inv) + " does not exist");
            job.LocationId = loc.Id;
            var text = "Current location changed to " + loc.Description;
            AddNote(job, c.Str("man"), "S", text);
            return new SoapReply().Add("return", text);
        }

        private SoapReply SetWorkshop(SoapCall c)
        {
            var job = RequireJob(c.Str("JobID"));
            var ws = state.Locations.FirstOrDefault(l => l.Category == "WORKSHOP" && l.Id == c.Int("NewWks"));
            if (ws == null)
                return new SoapReply().Add("ErrorMsg", "Workshop " + c.Int("NewWks").ToString(Inv) + " does not exist").Add("return", false);
            if (!c.Bool("HrsChecked") && job.Stages.Any(s => !s.Complete && WorkedHours(job, s) > 0))
                return new SoapReply().Add("ErrorMsg", "Job " + job.No + " has hours worked; check the hours before moving it").Add("return", false);
            job.WorkshopId = ws.Id;
            AddNote(job, c.Str("Man"), "S", "Workshop changed to " + ws.Description);
            return new SoapReply().Add("ErrorMsg", "Job " + job.No + " moved to " + ws.Description).Add("return", true);
        }

        private SoapReply UpdateJob(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            job.Title = c.Str("CustomerTitle");
            job.Forename = c.Str("CustomerForename");
            job.Surname = c.Str("CustomerSurname");
            job.Company = c.Str("CompanyName");
            job.PhoneHome = c.Str("CustomerPhone");
            job.PhoneWork = c.Str("CustomerWork");
            job.Fax = c.Str("CustomerFax");
            job.PhoneMobile = c.Str("CustomerMobile");
            job.Email = c.Str("CustomerEMail");
            job.Addr1 = c.Str("CustomerAddr1");
            job.Addr2 = c.Str("CustomerAddr2");
            job.Addr3 = c.Str("CustomerAddr3");
            job.Addr4 = c.Str("CustomerAddr4");
            job.PostCode = c.Str("CustomerPostcode");
            job.KeyTag = c.Str("KeyTag");
            job.Model = c.Str("VehicleModel");
            job.RegNo = c.Str("VehicleRegNo");
            job.Vin = c.Str("VehicleVIN");
            AddNote(job, c.Str("user"), "C", "Customer and vehicle details updated");
            return new SoapReply().Add("return", "Job " + job.No + " updated");
        }

        private SoapReply UpdateVehicle(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            job.RegNo = c.Str("Reg");
            job.Model = c.Str("Model");
            job.Vin = c.Str("VIN");
            job.Roadworthy = c.Str("Roadworthy");
            job.EstMileage = c.Str("EstMileage");
            job.Year = c.Str("YearOfM");
            job.BodyStyle = c.Str("Bodystyle");
            job.Transmission = c.Str("Trans");
            job.Engine = c.Str("Engine");
            job.Colour = c.Str("Colour");
            job.PaintCode = c.Str("ColCode");
            job.PaintType = c.Str("Painttype");
            job.DateRegistered = c.Str("DateReg");
            job.Mouldings = c.Str("Mouldings");
            job.RadioCode = c.Str("RadioCode");
            job.TrimCode = c.Str("TrimCode");
            job.FuelType = c.Str("FuelType");
            for (int i = 0; i < 16; i++) job.Flags[i] = c.Str("YN" + (i + 1).ToString("00", Inv)) == "Y" ? "Y" : "N";
            AddNote(job, c.Str("user"), "C", "Vehicle details updated");
            return new SoapReply().Add("return", "Vehicle for job " + job.No + " updated");
        }

        /// <summary>
        /// Sets the allowed hours of one department on the job: the incomplete stages of that
        /// department take the new total less what the complete ones were allowed.
        /// </summary>
        private SoapReply SetDepartmentHours(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            int dept = c.Int("dept");
            double hours = c.Double("reqdhrs");
            var stages = job.Stages.Where(s => s.DepartmentId == dept).ToList();
            if (stages.Count == 0) return new SoapReply().Add("return", "Job " + job.No + " has no " + state.DepartmentName(dept) + " stages");
            var open = stages.Where(s => !s.Complete).ToList();
            if (open.Count == 0) return new SoapReply().Add("return", "All " + state.DepartmentName(dept) + " stages of job " + job.No + " are complete");
            double left = Math.Max(0, hours - stages.Where(s => s.Complete).Sum(s => s.Allowed));
            foreach (var s in open) s.Allowed = Math.Round(left / open.Count, 2);
            AddNote(job, c.Str("user"), "H", state.DepartmentName(dept) + " Time changed to " + Hours(hours));
            return new SoapReply().Add("return", state.DepartmentName(dept) + " hours for job " + job.No + " updated to " + Hours(hours));
        }

        private SoapReply UploadEstimateDetails(SoapCall c)
        {
            var job = RequireJob(c.Str("JobNumber"));
            AddNote(job, "", "E", "Estimate details received for estimate " + c.Str("EstNumber"));
            return new SoapReply().Add("return", "");
        }

        private SoapReply GetCourtesyCarPdf(SoapCall c)
        {
            var job = RequireJob(c.Str("JobNumber"));
            return new SoapReply()
                .Add("PDF", job.CourtesyCarPdf == null ? "" : Convert.ToBase64String(job.CourtesyCarPdf))
                .Add("XML", job.CourtesyCarEventXml);
        }

        private SoapReply UploadCourtesyCarPdf(SoapCall c)
        {
            var job = RequireJob(c.Str("JobNumber"));
            job.CourtesyCarPdf = Convert.FromBase64String(c.Str("PDF"));
            job.CourtesyCarEventXml = Encoding.UTF8.GetString(Convert.FromBase64String(c.Str("XML")));
            AddImage(job, c.Str("Category"), c.Str("Caption"), "", c.Str("FileName"), job.CourtesyCarPdf, "");
            return new SoapReply();
        }

        /// <summary>The server holds no report sheets of its own, so there is nothing to send back.</summary>
        private SoapReply UpdateSheetsDetails(SoapCall c)
        {
            return new SoapReply().Add("return", "");
        }

        #endregion

        #region Images

        private JobImage AddImage(Job job, string category, string caption, string notes, string fileName, byte[] data, string user)
        {
            var image = new JobImage
            {
                Id = "IMG" + (state.NextImageId++).ToString(Inv),
                Category = category,
                Caption = caption,
                Notes = notes,
                FileName = fileName,
                Data = data,
                UserName = user,
                Taken = Now,
                RecordView = state.ImageCategories.Any(x => x.Id == category && x.RecordView),
            };
            job.Images.Add(image);
            AddNote(job, user, "L", "New image added to Job Documents : " + fileName + " with caption : " + caption);
            return image;
        }

        private static string Md5(byte[] data)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("X2", Inv)));
        }

        /// <summary>
        /// The list in the form the app deserialises (root AndNowForSomethingCompletelyDifferent,
        /// one YAI element per image). The NT variant leaves the thumbnails out.
        /// </summary>
        private SoapReply GetImageList(SoapCall c, bool thumbnails)
        {
            var job = RequireJob(c.Str("job"));
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<AndNowForSomethingCompletelyDifferent>\n");
            foreach (var i in job.Images)
            {
                var cat = state.ImageCategories.FirstOrDefault(x => x.Id == i.Category && !x.Estimate);
                sb.Append("<YAI>");
                sb.Append("<PhotoDate>" + i.Taken.ToString("yyyy-MM-ddTHH:mm:ss", Inv) + "</PhotoDate>");
                if (thumbnails) sb.Append("<Thumbnail>" + Convert.ToBase64String(i.Data) + "</Thumbnail>");
                sb.Append("<UserName>" + Xml(i.UserName) + "</UserName>");
                sb.Append("<OrigFN>" + Xml(i.FileName) + "</OrigFN>");
                sb.Append("<ImageID>" + i.Id + "</ImageID>");
                sb.Append("<Notes>" + Xml(i.Notes) + "</Notes>");
                sb.Append("<CategoryID>" + Xml(i.Category) + "</CategoryID>");
                sb.Append("<CategoryName>" + Xml(cat == null ? i.Category : cat.Description) + "</CategoryName>");
                sb.Append("<Caption>" + Xml(i.Caption) + "</Caption>");
                sb.Append("<PageCount>1</PageCount>");
                sb.Append("<EstimateImage>" + (i.EstimateImage ? "true" : "false") + "</EstimateImage>");
                sb.Append("<RecordView>" + (i.RecordView ? "true" : "false") + "</RecordView>");
                sb.Append("<JobNo>" + job.No + "</JobNo>");
                sb.Append("<MD5>" + Md5(i.Data) + "</MD5>");
                sb.Append("</YAI>\n");
            }
            sb.Append("</AndNowForSomethingCompletelyDifferent>");
            return new SoapReply().Add("return", sb.ToString());
        }

        private static string Xml(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? "");
        }

        private JobImage FindImage(string id)
        {
            return state.Jobs.SelectMany(j => j.Images).FirstOrDefault(i => i.Id == id);
        }

        /// <summary>A stored document; as a "JobDoc" (what the app opens in a PDF viewer) a picture comes as a one-page PDF.</summary>
        private SoapReply DownloadImage(SoapCall c)
        {
            var image = FindImage(c.Str("job"));
            if (image == null) throw new SoapFault("Document " + c.Str("job") + " does not exist");
            bool isPdf = image.Data.Length > 4 && Encoding.ASCII.GetString(image.Data, 0, 4) == "%PDF";
            byte[] data = c.Str("kind") == "JobDoc" && !isPdf ? JpegAsPdf(image.Data) : image.Data;
            return new SoapReply().Add("return", Convert.ToBase64String(data));
        }

        /// <summary>A one-page PDF the size of the JPEG picture, showing it.</summary>
        private static byte[] JpegAsPdf(byte[] jpeg)
        {
            int width, height;
            using (var picture = System.Drawing.Image.FromStream(new System.IO.MemoryStream(jpeg)))
            {
                width = picture.Width;
                height = picture.Height;
            }
            string content = "q " + width + " 0 0 " + height + " 0 0 cm /Im0 Do Q";
            var pdf = new System.IO.MemoryStream();
            var offsets = new List<long>();
            Action<string> write = text => { byte[] b = Encoding.ASCII.GetBytes(text); pdf.Write(b, 0, b.Length); };
            Action<string> start = header => { offsets.Add(pdf.Position); write((offsets.Count) + " 0 obj\n" + header); };
            write("%PDF-1.4\n");
            start("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            start("<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n");
            start("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width + " " + height + "] /Resources << /XObject << /Im0 4 0 R >> >> /Contents 5 0 R >>\nendobj\n");
            start("<< /Type /XObject /Subtype /Image /Width " + width + " /Height " + height
                + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>\nstream\n");
            pdf.Write(jpeg, 0, jpeg.Length);
            write("\nendstream\nendobj\n");
            start("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream\nendobj\n");
            long xref = pdf.Position;
            write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                write(offset.ToString("D10", Inv) + " 00000 n \n");
            write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }

        /// <summary>
        /// Stores an upload against its job; "" means stored. A file that is not for a job (the
        /// device log) is accepted and not kept.
        /// </summary>
        private SoapReply UploadImage(SoapCall c)
        {
            byte[] data;
            try
            {
                data = Convert.FromBase64String(c.Str("Image"));
            }
            catch (FormatException)
            {
                return new SoapReply().Add("return", "Image data is not valid base64");
            }
            if (data.Length == 0) return new SoapReply().Add("return", "No image data received");

            var job = state.FindJob(c.Str("Job"));
            if (job == null)
            {
                if (c.Bool("IsAJob")) return new SoapReply().Add("return", "Job " + c.Str("Job") + " does not exist");
                return new SoapReply().Add("return", "");
            }
            AddImage(job, c.Str("Category"), c.Str("Name"), c.Str("Caption"), c.Str("FileName"), data, c.Str("user"));
            return new SoapReply().Add("return", "");
        }

        private SoapReply ImageViewed(SoapCall c)
        {
            var image = FindImage(c.Str("ID"));
            if (image == null) throw new SoapFault("Document " + c.Str("ID") + " does not exist");
            var job = state.Jobs.First(j => j.Images.Contains(image));
            var user = c.Str("USER");
            AddNote(job, user, "L", "Image " + c.Str("Name") + " viewed by " + user);
            return new SoapReply();
        }

        /// <summary>Each "J|job|file" line comes back with Y when the job holds that file, else N.</summary>
        private SoapReply ImageUploadCheck(SoapCall c)
        {
            var lines = c.Str("CheckList").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line =>
            {
                var parts = line.Split('|');
                var job = parts.Length > 2 ? state.FindJob(parts[1]) : null;
                bool held = job != null && job.Images.Any(i => string.Equals(i.FileName, parts[2], StringComparison.OrdinalIgnoreCase));
                return line + "|" + (held ? "Y" : "N");
            });
            return new SoapReply().Add("return", string.Join("\r\n", lines));
        }

        #endregion

        #region Supplementary requests

        private static string SuppTypeName(string type)
        {
            switch (type)
            {
                case "F": return "Parts";
                case "G": return "Labour";
                case "H": return "Other";
                default: return "Other";
            }
        }

        private const string SuppRowEnd = "<font size=\"8\"> &#09; ";

        private static string SuppRow(string first, SuppRequest r)
        {
            return first + " &#09; " + r.Raised.ToString("dd/MM/yy", Inv) + " <font size=\"7\"> &#09; " + SuppTypeName(r.Type) + " Request: " + r.Text + " </font>" + SuppRowEnd + r.Status + " <br>";
        }

        private SoapReply GetSuppJob(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            var sb = new StringBuilder("Requests for Job " + job.No + " : <br> <br><textformat tabstops='[80,120,440,500]'><font size=\"8\"><b>Employee &#09; Date &#09; Request &#09; Status</b> <br>");
            foreach (var r in job.Supps)
            {
                var emp = state.FindEmployee(r.EmployeeId);
                sb.Append(SuppRow(emp == null ? r.EmployeeId : emp.Name, r));
            }
            sb.Append("</font></textformat>");
            return new SoapReply().Add("return", sb.ToString());
        }

        private SoapReply GetSuppMan(SoapCall c)
        {
            var emp = RequireEmployee(c.Str("man"));
            var sb = new StringBuilder("Current Requests : <br> <br><textformat tabstops='[60,100,440,500]'><font size=\"8\"><b>Job &#09; Date &#09; Request &#09; Status</b> <br>");
            foreach (var job in state.Jobs)
                foreach (var r in job.Supps.Where(x => x.EmployeeId == emp.Id))
                    sb.Append(SuppRow("<a href='asfunction:_global.myFunctionSupp," + job.No + "'>" + job.No + "</a>", r));
            sb.Append("</font></textformat>");
            return new SoapReply().Add("return", sb.ToString());
        }

        /// <summary>One request is stored for each non-empty line of the request text.</summary>
        private SoapReply SuppRequest(SoapCall c)
        {
            var emp = RequireEmployee(c.Str("man"));
            var job = RequireJob(c.Str("job"));
            var type = c.Str("types");
            var lines = c.Str("request").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).Where(l => l != "").ToList();
            if (lines.Count == 0) throw new SoapFault("No request text received");
            foreach (var line in lines)
            {
                job.Supps.Add(new SuppRequest { EmployeeId = emp.Id, Raised = Now, Type = type, Text = line.Replace("<", "").Replace(">", "") });
                AddNote(job, emp.Login, "S", SuppTypeName(type) + " supplementary requested by " + emp.Name + " : " + line);
            }
            return new SoapReply().Add("return", lines.Count.ToString(Inv) + " supplementary request(s) added to job " + job.No);
        }

        #endregion

        #region Reminders

        private SoapReply GetReminders(SoapCall c)
        {
            var user = c.Str("user");
            var records = state.Reminders.Where(r => !r.Done && string.Equals(r.SentTo, user, StringComparison.OrdinalIgnoreCase) && r.ShowFrom <= Now)
                .Select(r => string.Join("|", Quote(r.No), Quote(r.SentTo), Quote(r.Content.Replace("|", "/")), Quote(r.Type), Quote(r.Identifier), Quote(r.SentBy), Quote(r.ShowFrom.ToString("dd/MM/yyyy HH:mm:ss", Inv))) + "¬");
            return new SoapReply().Add("return", string.Concat(records));
        }

        private SoapReply NewReminder(SoapCall c)
        {
            var to = c.Str("reminduser");
            if (!state.Users.Any(u => string.Equals(u.Key, to, StringComparison.OrdinalIgnoreCase)))
                return new SoapReply().Add("return", "User " + to + " does not exist");
            DateTime showFrom;
            if (!DateTime.TryParseExact(c.Str("showfrom"), "dd/MM/yyyy HH:mm:ss", Inv, DateTimeStyles.None, out showFrom)) showFrom = Now;
            var r = new Reminder
            {
                No = (state.NextReminderNo++).ToString(Inv),
                SentTo = to.ToUpperInvariant(),
                SentBy = c.Str("setbyuser"),
                Content = c.Str("note"),
                Type = c.Str("rtype"),
                Identifier = c.Str("ident"),
                ShowFrom = showFrom,
            };
            state.Reminders.Add(r);
            var job = r.Type == "J" ? state.FindJob(r.Identifier) : null;
            if (job != null) AddNote(job, r.SentBy, "R", "Set reminder #" + r.No + " for " + r.SentTo + " - " + r.Content);
            return new SoapReply().Add("return", "");
        }

        private SoapReply ReminderDone(SoapCall c)
        {
            var r = state.Reminders.FirstOrDefault(x => x.No == c.Str("reminder"));
            if (r == null) return new SoapReply().Add("return", "Reminder " + c.Str("reminder") + " does not exist");
            r.Done = true;
            var job = r.Type == "J" ? state.FindJob(r.Identifier) : null;
            if (job != null) AddNote(job, c.Str("user"), "R", "Reminder #" + r.No + " set as actioned by " + c.Str("user"));
            return new SoapReply().Add("return", "");
        }

        #endregion
    }
}
