// Stand-in for the KeyServer back-office server: employees, job stages, clocking and timesheets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace KeyServerStandIn
{
    public partial class WebMethods
    {
        private static readonly string[] Activities = { "BREAK", "LUNCH", "ONSITE" };

        #region Hours worked and booked, from the recorded clockings

        private static double Duration(Clocking c, DateTime from, DateTime to)
        {
            var start = c.Start > from ? c.Start : from;
            var end = c.End ?? Now;
            if (end > to) end = to;
            return end > start ? (end - start).TotalHours : 0;
        }

        private static double Duration(Clocking c)
        {
            return Duration(c, DateTime.MinValue, DateTime.MaxValue);
        }

        private IEnumerable<Clocking> ClockingsOn(Job job, JobStage stage)
        {
            return state.Clockings.Where(c => string.Equals(c.JobNo, job.No, StringComparison.OrdinalIgnoreCase) && c.Stages.Contains(stage.Number));
        }

        /// <summary>A clocking's time is shared equally between the stages it was on.</summary>
        private double WorkedHours(Job job, JobStage stage)
        {
            return stage.SeedWorked + ClockingsOn(job, stage).Sum(c => Duration(c) / c.Stages.Count);
        }

        /// <summary>
        /// Hours a clocking earns against the stages' allowed hours: the work counts as booked until
        /// the allowance is used up, earlier clockings first.
        /// </summary>
        private double BookedHours(Clocking clocking, DateTime from, DateTime to)
        {
            var job = state.FindJob(clocking.JobNo);
            if (job == null || job.IsNonRev) return 0;
            double booked = 0;
            foreach (var stage in job.Stages.Where(s => clocking.Stages.Contains(s.Number)))
            {
                double used = stage.SeedWorked;
                foreach (var c in ClockingsOn(job, stage).OrderBy(x => x.Start))
                {
                    double share = Duration(c) / c.Stages.Count;
                    double earned = Math.Max(0, Math.Min(share, stage.Allowed - used));
                    used += share;
                    if (c == clocking)
                    {
                        double total = Duration(c);
                        booked += total > 0 ? earned * Duration(c, from, to) / total : 0;
                        break;
                    }
                }
            }
            return booked;
        }

        private string StageStatus(Job job, JobStage stage)
        {
            if (stage.Complete) return "C";
            return ClockingsOn(job, stage).Any(c => c.End == null) ? "A" : "";
        }

        private string LastInitials(Job job, JobStage stage)
        {
            var last = ClockingsOn(job, stage).OrderBy(c => c.Start).LastOrDefault();
            var emp = last == null ? null : state.FindEmployee(last.EmployeeId);
            return emp == null ? stage.SeedLastInitials : emp.Initials;
        }

        private string ActiveInitials(Job job, JobStage stage)
        {
            return string.Join(" ", ClockingsOn(job, stage).Where(c => c.End == null)
                .Select(c => state.FindEmployee(c.EmployeeId)).Where(e => e != null).Select(e => e.Initials));
        }

        #endregion

        #region Employees

        private string CurrentJob(Employee emp)
        {
            var open = state.OpenClocking(emp.Id);
            return open == null ? "" : open.JobNo;
        }

        private string StageNames(Clocking open)
        {
            if (open == null) return "";
            switch (open.JobNo)
            {
                case "ONSITE": return "On Site";
                case "BREAK": return "Break";
                case "LUNCH": return "Lunch";
            }
            var job = state.FindJob(open.JobNo);
            if (job == null) return "";
            var names = job.Stages.Where(s => open.Stages.Contains(s.Number)).Select(s => s.Name).ToList();
            return string.Join("~", names);
        }

        private double RemainingOnClocking(Clocking open)
        {
            var job = open == null ? null : state.FindJob(open.JobNo);
            if (job == null) return 0;
            return job.Stages.Where(s => open.Stages.Contains(s.Number)).Sum(s => Math.Max(0, s.Allowed - WorkedHours(job, s)));
        }

        /// <summary>
        /// One line per employee: department id, department, id, name, efficiency, current job (or
        /// BREAK, LUNCH, ONSITE), other activity, start time, stage, hours remaining, worked today,
        /// booked today, login, departments assigned, workshop.
        /// </summary>
        private SoapReply GetEmployeeList(SoapCall c)
        {
            int ws;
            int.TryParse(c.Str("WS"), out ws);
            var today = Now.Date;
            var lines = new List<string>();
            foreach (var emp in state.Employees.Where(e => ws <= 0 || e.WorkshopId == ws))
            {
                var open = state.OpenClocking(emp.Id);
                var todays = state.Clockings.Where(k => k.EmployeeId == emp.Id && !Activities.Contains(k.JobNo) && (k.End ?? Now) > today).ToList();
                lines.Add(string.Join("|",
                    Quote(emp.DepartmentId.ToString(Inv)),
                    Quote(state.DepartmentName(emp.DepartmentId)),
                    Quote(emp.Id),
                    Quote(emp.Name),
                    Quote(emp.Efficiency.ToString("0.#", Inv)),
                    Quote(open == null ? "" : open.JobNo),
                    Quote(open == null ? emp.Absence : ""),
                    Quote(open == null ? "" : open.Start.ToString("dd/MM/yyyy HH:mm:ss", Inv)),
                    Quote(StageNames(open)),
                    Quote(open == null ? "" : Hours(RemainingOnClocking(open))),
                    Quote(Hours(todays.Sum(k => Duration(k, today, today.AddDays(1))))),
                    Quote(Hours(todays.Sum(k => BookedHours(k, today, today.AddDays(1))))),
                    Quote(emp.Login),
                    Quote(emp.Departments),
                    Quote(emp.WorkshopId.ToString(Inv))));
            }
            return new SoapReply().Add("return", string.Join("\r\n", lines));
        }

        /// <summary>"Dept|department id|name|id|flags"; the flags start with the finish right.</summary>
        private SoapReply GetEmployeeByLogin(SoapCall c)
        {
            var login = c.Str("LoginName");
            var emp = state.Employees.FirstOrDefault(e => string.Equals(e.Login, login, StringComparison.OrdinalIgnoreCase))
                ?? state.Employees.FirstOrDefault(e => string.Equals(e.Name, login, StringComparison.OrdinalIgnoreCase));
            if (emp == null) throw new SoapFault("Employee " + login + " does not exist");
            var flags = emp.CanFinish + emp.CanReady + emp.CanValet + emp.CanControl + emp.CanNonRev + emp.CanSupp;
            return new SoapReply().Add("return", string.Join("|", Quote("Dept"), Quote(emp.DepartmentId.ToString(Inv)), Quote(emp.Name), Quote(emp.Id), Quote(flags)));
        }

        /// <summary>The last five different jobs the employee clocked on to, most recent first.</summary>
        private List<Job> History(Employee emp)
        {
            var current = CurrentJob(emp);
            return state.Clockings.Where(c => c.EmployeeId == emp.Id && c.End != null)
                .OrderByDescending(c => c.Start)
                .Select(c => state.FindJob(c.JobNo)).Where(j => j != null && !j.IsNonRev && !string.Equals(j.No, current, StringComparison.OrdinalIgnoreCase))
                .Distinct().Take(5).ToList();
        }

        /// <summary>Work the employee could go back to: a stage of theirs that is not complete.</summary>
        private bool HasWorkFor(Employee emp, Job job)
        {
            return !job.Finished && job.Stages.Any(s => !s.Complete && emp.MayWork(s.DepartmentId));
        }

        private SoapReply GetEmployeeDetails(SoapCall c)
        {
            var emp = RequireEmployee(c.Str("man"));
            var open = state.OpenClocking(emp.Id);
            var job = open == null ? null : state.FindJob(open.JobNo);
            var history = History(emp);
            var next = emp.Allocated.Select(a => state.FindJob(a.JobNo)).FirstOrDefault(j => j != null && !j.Finished && (job == null || j != job));
            var nextStage = job == null ? null : job.Stages.FirstOrDefault(s => !s.Complete && !open.Stages.Contains(s.Number) && s.Number > open.Stages.DefaultIfEmpty(0).Max());

            var reply = new SoapReply()
                .Add("name", emp.Name)
                .Add("man", emp.Id)
                .Add("Department", state.DepartmentName(emp.DepartmentId))
                .Add("current_job", open == null ? "" : open.JobNo)
                .Add("Status", open == null ? emp.Absence : "")
                .Add("CanNonRev", emp.CanNonRev)
                .Add("effic", emp.Efficiency.ToString("0", Inv) + "%")
                .Add("current_stage", open == null ? "" : string.Join(",", open.Stages.Select(s => s.ToString(Inv))))
                .Add("next_stage", nextStage == null ? "" : nextStage.Number.ToString(Inv))
                .Add("next_job", next == null ? "" : next.No)
                .Add("non_prod", state.DepartmentName(emp.DepartmentId).ToLowerInvariant().Contains("non prod") ? "Y" : "N")
                .Add("time_started", open == null ? "" : open.Start.ToString("dd/MM/yyyy HH:mm:ss", Inv))
                .Add("time_remaining", open == null ? "" : RemainingOnClocking(open).ToString("0.0", Inv));
            for (int i = 0; i < 5; i++)
                reply.Add("prevJob" + (i + 1).ToString(Inv), i < history.Count ? history[i].No : "");
            for (int i = 0; i < 5; i++)
                reply.Add("jd" + (i + 1).ToString(Inv), i < history.Count ? history[i].Description : "");
            reply.Add("tsheetpwd", emp.TimesheetPassword)
                .Add("clockpwd", emp.ClockPassword)
                .Add("nstage", open == null ? "0" : open.Stages.Count.ToString(Inv))
                .Add("canwholejob", emp.CanWholeJob)
                .Add("canctrl", emp.CanControl)
                .Add("canfinish", emp.CanFinish)
                .Add("canready", emp.CanReady)
                .Add("canvalet", emp.CanValet)
                .Add("cansupp", emp.CanSupp);
            for (int i = 0; i < 5; i++)
                reply.Add("hp" + (i + 1).ToString(Inv), i < history.Count && HasWorkFor(emp, history[i]));
            return reply;
        }

        /// <summary>The employee's allocated jobs that are not yet finished, up to five.</summary>
        private SoapReply GetAllocated(SoapCall c)
        {
            var emp = RequireEmployee(c.Str("man"));
            var jobs = emp.Allocated.Select(a => new { a, job = state.FindJob(a.JobNo) })
                .Where(x => x.job != null && !x.job.Finished && !x.job.Collected).Take(5).ToList();
            var reply = new SoapReply();
            for (int i = 0; i < 5; i++) reply.Add("alloc" + (i + 1).ToString(Inv), i < jobs.Count ? jobs[i].job.No : "");
            reply.Add("man", emp.Id);
            for (int i = 0; i < 5; i++) reply.Add("desc" + (i + 1).ToString(Inv), i < jobs.Count ? jobs[i].job.Description : "");
            for (int i = 0; i < 5; i++) reply.Add("highl" + (i + 1).ToString(Inv), i < jobs.Count && jobs[i].a.Highlight);
            return reply;
        }

        #endregion

        #region Stages

        /// <summary>The job's stages as the app's IOSStageList XML.</summary>
        private SoapReply GetStages(SoapCall c)
        {
            var job = RequireJob(c.Str("job"));
            var sb = new StringBuilder("<IOSStageList><StageError></StageError>");
            foreach (var s in job.Stages)
            {
                var times = ClockingsOn(job, s).ToList();
                var start = times.Count > 0 ? times.Min(t => t.Start) : DateTime.MinValue;
                var end = times.Count > 0 && times.All(t => t.End != null) ? times.Max(t => t.End.Value) : DateTime.MinValue;
                double worked = WorkedHours(job, s);
                sb.Append("<IOSStage>")
                  .Append("<SequenceNumber>" + s.Number.ToString(Inv) + "</SequenceNumber>")
                  .Append("<OperativeInitials>" + ActiveInitials(job, s) + "</OperativeInitials>")
                  .Append("<Complete>" + (s.Complete ? "True" : "False") + "</Complete>")
                  .Append("<StartTime>" + start.ToString("yyyy-MM-ddTHH:mm:ss", Inv) + "</StartTime>")
                  .Append("<EndTime>" + end.ToString("yyyy-MM-ddTHH:mm:ss", Inv) + "</EndTime>")
                  .Append("<Department>" + s.DepartmentId.ToString(Inv) + "</Department>")
                  .Append("<AllowedHours>" + Hours(s.Allowed) + "</AllowedHours>")
                  .Append("<BookedHours>" + Hours(Math.Min(worked, s.Allowed)) + "</BookedHours>")
                  .Append("<WorkedHours>" + Hours(worked) + "</WorkedHours>")
                  .Append("<OriginalDepartment>" + s.DepartmentId.ToString(Inv) + "</OriginalDepartment>")
                  .Append("<StageName>" + Xml(s.Name) + "</StageName>")
                  .Append("<EstBase>" + (job.IsNonRev ? "O" : "L") + "</EstBase>")
                  .Append("<PercentOfBase>0</PercentOfBase>")
                  .Append("<Continue>False</Continue>")
                  .Append("<StageLocked>False</StageLocked>")
                  .Append("<StageType></StageType>")
                  .Append("<AllocatedTo>" + Xml(s.AllocatedTo) + "</AllocatedTo>")
                  .Append("<OriginalStage></OriginalStage>")
                  .Append("<Used>True</Used>")
                  .Append("<MinHours>0</MinHours>")
                  .Append("<MaxHours>0</MaxHours>")
                  .Append("<Warning></Warning>")
                  .Append("<Description>" + Xml(s.Name) + "</Description>")
                  .Append("<OtherCharge>0</OtherCharge>")
                  .Append("<ProductiveFinish>False</ProductiveFinish>")
                  .Append("<StageNumber>" + s.Number.ToString(Inv) + "</StageNumber>")
                  .Append("<Status>" + StageStatus(job, s) + "</Status>")
                  .Append("<LastOperatorInitials>" + LastInitials(job, s) + "</LastOperatorInitials>")
                  .Append("</IOSStage>");
            }
            return new SoapReply().Add("return", sb.Append("</IOSStageList>").ToString());
        }

        /// <summary>
        /// The stage sheet for one employee: a prompt line 'P'|'text', then one line per stage
        /// 'S'|'number'|'name'|'department id'|'allowed'|'worked'|'status'|'selectable Y/N'|'selected Y/N'|'last initials'.
        /// A stage is selectable when the employee may clock on to it (MaySelect); it is selected
        /// when the employee is on it now.
        /// </summary>
        private SoapReply GetStageText(SoapCall c)
        {
            var job = RequireJob(c.Str("injobno"));
            var emp = RequireEmployee(c.Str("man"));
            var open = state.OpenClocking(emp.Id);
            bool onThisJob = open != null && string.Equals(open.JobNo, job.No, StringComparison.OrdinalIgnoreCase);
            var lines = new List<string>
            {
                string.Join("|", Quote("P"), Quote(job.IsNonRev
                    ? "Select the department to book " + job.No + " time to"
                    : "Select the stages of job " + job.No + " to clock on to")),
            };
            foreach (var s in job.Stages)
                lines.Add(string.Join("|",
                    Quote("S"),
                    Quote(s.Number.ToString(Inv)),
                    Quote(s.Name),
                    Quote(s.DepartmentId.ToString(Inv)),
                    Quote(Hours(s.Allowed)),
                    Quote(Hours(WorkedHours(job, s))),
                    Quote(StageStatus(job, s)),
                    Quote(MaySelect(emp, job, s) ? "Y" : "N"),
                    Quote(onThisJob && open.Stages.Contains(s.Number) ? "Y" : "N"),
                    Quote(LastInitials(job, s))));
            return new SoapReply().Add("return", string.Join("\r\n", lines));
        }

        #endregion

        #region Clocking

        /// <summary>
        /// An employee may clock on to a stage that is not complete in a department they work; the
        /// departments of a non-revenue job are open to anyone allowed non-revenue time.
        /// </summary>
        private static bool MaySelect(Employee emp, Job job, JobStage stage)
        {
            if (stage.Complete) return false;
            return job.IsNonRev ? emp.CanNonRev == "Y" : emp.MayWork(stage.DepartmentId);
        }

        /// <summary>
        /// Whether the employee may clock on to the job: cangoon and cangooff are Y or N, line is
        /// the note shown under the stage list.
        /// </summary>
        private SoapReply CanClock(SoapCall c)
        {
            var emp = RequireEmployee(c.Str("man"));
            var job = state.FindJob(c.Str("jobon"));
            string on = "Y", line = "";
            if (job == null) { on = "N"; line = "Job " + c.Str("jobon") + " does not exist"; }
            else if (job.Collected) { on = "N"; line = "Job " + job.No + " has been collected"; }
            else if (job.Invoiced) { on = "N"; line = "Job " + job.No + " has been invoiced"; }
            else if (job.Finished) { on = "N"; line = "Job " + job.No + " is finished"; }
            else if (job.IsNonRev && emp.CanNonRev != "Y") { on = "N"; line = emp.Name + " may not book non-revenue time"; }
            else if (!job.IsNonRev && job.Stages.Where(s => !s.Complete).All(s => s.Allowed - WorkedHours(job, s) <= 0))
                line = "There is no time remaining on job " + job.No;
            else if (string.Equals(CurrentJob(emp), job.No, StringComparison.OrdinalIgnoreCase))
                line = emp.Name + " is on this job now";
            return new SoapReply().Add("cangoon", on).Add("cangooff", "Y").Add("line", line);
        }

        /// <summary>
        /// One round of the clocking dialogue. The stage flags s1..s24 follow the job's stage list
        /// (Y = clock on to that stage). The reply is the final message: Type M with
        /// "... now clocked ..." when done, Type E when refused; the sequence is -1 either way.
        /// </summary>
        private SoapReply NClock(SoapCall c)
        {
            var emp = RequireEmployee(c.Str("man"));
            var target = c.Str("ontojob").Trim();
            var flags = Enumerable.Range(1, 24).Select(i => c.Str("s" + i.ToString(Inv))).ToList();

            string error = null, done = null, note = "";
            var open = state.OpenClocking(emp.Id);
            var now = Now;

            if (target == "")
            {
                if (open == null) error = emp.Name + " is not clocked on";
                else
                {
                    open.End = now;
                    done = emp.Name + " is now clocked off " + Describe(open.JobNo);
                }
            }
            else if (Activities.Contains(target.ToUpperInvariant()))
            {
                var activity = target.ToUpperInvariant();
                if ((activity == "BREAK" && !state.BreakTime) || (activity == "LUNCH" && !state.LunchTime))
                    error = "Clocking on to " + Describe(activity) + " is not in use";
                else
                {
                    if (open != null) open.End = now;
                    state.Clockings.Add(new Clocking { EmployeeId = emp.Id, JobNo = activity, Start = now });
                    done = emp.Name + " is now clocked on to " + Describe(activity);
                }
            }
            else
            {
                var job = state.FindJob(target);
                if (job == null) error = "Job " + target + " does not exist";
                else if (job.Finished || job.Collected || job.Invoiced) error = "Job " + job.No + " is closed to clocking";
                else if (job.IsNonRev && emp.CanNonRev != "Y") error = emp.Name + " may not book non-revenue time";
                else
                {
                    var stages = job.Stages.Where((s, i) => i < flags.Count && flags[i] == "Y").ToList();
                    if (stages.Count == 0 && job.Stages.Count > 0) error = "No stage of job " + job.No + " was selected";
                    else if (stages.Any(s => !MaySelect(emp, job, s))) error = emp.Name + " may not work the selected stages";
                    else
                    {
                        if (open != null) open.End = now;
                        note = job.IsNonRev ? c.Str("warned") : "";
                        state.Clockings.Add(new Clocking { EmployeeId = emp.Id, JobNo = job.No, Stages = stages.Select(s => s.Number).ToList(), Start = now, Reason = note });
                        done = emp.Name + " is now clocked on to the job " + job.No
                            + (stages.Count > 0 ? " (" + string.Join(", ", stages.Select(s => s.Name)) + ")" : "");
                    }
                }
            }

            return new SoapReply()
                .Add("onresult", error ?? done)
                .Add("out_Man", emp.Id)
                .Add("out_job", target)
                .Add("out_Seq", "-1")
                .Add("out_Stage", "")
                .Add("out_msg", "")
                .Add("out_Typ", error == null ? "M" : "E")
                .Add("out_Sql", "")
                .Add("out_Note", note)
                .Add("out_OStages", "");
        }

        private string Describe(string jobNo)
        {
            switch (jobNo)
            {
                case "BREAK": return "Break";
                case "LUNCH": return "Lunch";
                case "ONSITE": return "On Site";
                default: return "job " + jobNo;
            }
        }

        #endregion

        #region Timesheets

        /// <summary>
        /// The timesheet report. Each day's rows are "&lt;br&gt;&lt;font size='10'&gt;" rows of
        /// tab-entity cells (date on the first row of the day, job, reg, vehicle, book, start, end,
        /// work, type) closed by the day's "Total (" row; the report totals and the closing html
        /// tag come after the last day.
        /// </summary>
        private SoapReply GetTimes(SoapCall c)
        {
            var emp = RequireEmployee(c.Str("Aman"));
            var from = new DateTime(c.Int("AstartYear"), c.Int("AstartMonth"), c.Int("AstartDay"));
            var to = new DateTime(c.Int("AendYear"), c.Int("AendMonth"), c.Int("AendDay"));
            if (to < from) { var t = from; from = to; to = t; }

            const string Row = "<br><font size='10'>";
            const string Tab = "&#09;";
            var sb = new StringBuilder("<html><b>Timesheet for " + emp.Name + " from " + from.ToString("dd/MM/yyyy", Inv) + " to " + to.ToString("dd/MM/yyyy", Inv) + "</b>");
            double book = 0, work = 0, revBook = 0, revWork = 0, authWork = 0, unauthWork = 0;
            bool any = false;

            for (var day = from.Date; day <= to.Date; day = day.AddDays(1))
            {
                var next = day.AddDays(1);
                var rows = state.Clockings.Where(k => k.EmployeeId == emp.Id && Duration(k, day, next) > 0).OrderBy(k => k.Start).ToList();
                if (rows.Count == 0) continue;
                any = true;
                double dayBook = 0, dayWork = 0;
                for (int i = 0; i < rows.Count; i++)
                {
                    var k = rows[i];
                    var job = state.FindJob(k.JobNo);
                    double w = Duration(k, day, next), b = BookedHours(k, day, next);
                    var start = k.Start < day ? day : k.Start;
                    var end = (k.End ?? Now) > next ? next : (k.End ?? Now);
                    string type = Activities.Contains(k.JobNo) ? k.JobNo : (job != null && !job.IsNonRev ? "Productive" : "Non-Rev");
                    sb.Append(Row)
                      .Append(i == 0 ? day.ToString("dd/MM/yy", Inv) : "").Append(Tab)
                      .Append(k.JobNo).Append(Tab)
                      .Append(job == null ? "" : job.RegNo).Append(Tab)
                      .Append(job == null ? "" : job.Description).Append(Tab)
                      .Append(Hours(b)).Append(Tab)
                      .Append(Hours((start - day).TotalHours)).Append(Tab)
                      .Append(Hours((end - day).TotalHours)).Append(Tab)
                      .Append(Hours(w)).Append(Tab)
                      .Append(type).Append("</font>");
                    dayBook += b;
                    if (type == "BREAK" || type == "LUNCH") authWork += w;
                    else
                    {
                        dayWork += w;
                        if (type == "Productive") { revBook += b; revWork += w; }
                        else unauthWork += w;
                    }
                }
                sb.Append(Row + "Total (" + day.ToString("dd/MM/yy", Inv) + ")" + Tab + Hours(dayBook) + Tab + Tab + Hours(dayWork) + "</font><br>");
                book += dayBook;
                work += dayWork;
            }
            if (!any) return new SoapReply().Add("return", "No timesheets in period");

            double percent = revWork > 0 ? revBook / revWork * 100 : 0;
            sb.Append(Tab + "Report Total" + Tab + Hours(book) + Tab + Tab + Hours(work) + Tab + "<br>")
              .Append(Tab + "Revenue Hours" + Tab + Hours(revBook) + Tab + Tab + Hours(revWork) + Tab + percent.ToString("0.##", Inv) + "%" + Tab + "<br>")
              .Append(Tab + "Authorised Non-Rev" + Tab + Hours(0) + Tab + Tab + Hours(authWork) + Tab + "<br>")
              .Append(Tab + "Unauthorised Non-Rev" + Tab + Hours(0) + Tab + Tab + Hours(unauthWork) + Tab + "<br></html>");
            return new SoapReply().Add("return", sb.ToString());
        }

        #endregion
    }
}
