/*
 * Holds KeyServerJob objects built from key server XML or pipe-delimited text, filters them, and
 * caches the list as an encrypted XML file in the preferences folder. The last jobs and estimate
 * lists and their refresh times live in KeyServerInterface. The static properties here read and
 * write those fields, and Load and DeleteCache update them too. Save and Load build the same
 * XmlSerializer overrides, which leave out each job's Events, so a saved file reads back.
 * GetJobsList, GetEstimateList and the thread-backed GetJobsListAsync settle default arguments and
 * then call KeyServerInterface.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;



namespace uk.co.RenbeFen
{
    /// <summary>
    /// The filterType values of KeyServerJobList.FilterBy
    /// </summary>
    public enum JobListFilter
    {
        AllJobs = 0,
        AvailableJobs = 1,
        JobsOwnWork = 2
    }

    /// <summary>
    /// Disposing the list disposes every job it holds, including jobs shared with lists returned by
    /// FilterBy.
    /// </summary>
    public class KeyServerJobList : List<KeyServerJob>, IDisposable
    {
        #region properties
        public string Caption { get; set; }
        public bool AlternateView { get; set; }
        /// <summary>
        /// Construction time until replaced by an UpdatedDate tag in XML or, after Load, by the
        /// file's last write time.
        /// </summary>
        private DateTime _UpdatedDate=DateTime.Now;
        private bool disposed = false;
        #endregion properties

        #region Constructors
        public KeyServerJobList():base()
        {
        }
        /// <summary>
        /// XML.Parse consumes one element per pass and returns the unread rest, and the loop stops
        /// once two or fewer characters remain. JobsListJob and KeyServerJob both add a job, a
        /// nested list is flattened into this one, and unknown tags are only logged.
        /// </summary>
        public KeyServerJobList(string data, bool IsXML,bool isEstimate=false,bool SkipPhotos=false) : base()
        {
            if (IsXML)
            {
                while (data.Length > 2)
                {
                    string Label = string.Empty;
                    string Data = string.Empty;
                    data = XML.Parse(data, out Label, out Data);
                    switch (Label)
                    {
                        case "JobsListJob"://legacy messages
                            this.Add(new KeyServerJob(Data, true,isEstimate,SkipPhotos));
                            break;
                        case "UpdatedDate":
                            _UpdatedDate = InterfaceLayer.SystemUtils.StringToDateTime(Data);
                            break;
                        case "Caption":
                            Caption = Data;
                            break;
                        case "KeyServerJob":
                            this.Add(new KeyServerJob(Data, true,isEstimate,SkipPhotos));
                            break;
                        case "KeyServerJobList":
                            this.AddRange(new KeyServerJobList(Data, true,isEstimate,SkipPhotos));
                            break;
                        default:
                            Debug.Output("KeyServerJobList: " + Constants.UnknownXML + Label);
                            break;
                    }
                }
            }
            else
            {
                //Field separator is 'ﾙ' rather than 'ﾘ' - so ' symbols can form part of the real content
                data=data.Replace("|EOR\r\n", "ﾘ");
                // The CRLF form was replaced just before these, so a CRLF record end yields one
                // separator, not one plus a stray carriage return.
                data = data.Replace("|EOR\n", "ﾘ");
                data = data.Replace("|EOR\r", "ﾘ");
                // Longest quote-bar forms go first so a quote beside a bar is swallowed with it:
                // 'A'|'B' ending in |EOR becomes one record with fields 'A and B', leaving only
                // the outermost quotes.
                data = data.Replace("'|'", "ﾙ");
                data = data.Replace("'|", "ﾙ");
                data = data.Replace("|'", "ﾙ");
                data = data.Replace("|", "ﾙ");
                string[] Lines=data.Split('ﾘ');
                foreach (string line in Lines)
                {
                    if (line != "")
                    {
                        KeyServerJob Job = new KeyServerJob(line, false,isEstimate,false);
                        if (Job != null) this.Add(Job);
                    }
                }
                Lines = null;
            }
        }
        #endregion Constructors

        #region Disposable support
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposes and removes jobs from the front until the list is empty; the disposed flag
        /// makes a repeat call do nothing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing && !disposed)
            {
                while (this.Count > 0)
                {
                    this[0].Dispose();
                    this.Remove(this[0]);
                }
            }
            disposed = true;
        }
        #endregion Disposable support

        #region Accesors

        /// <summary>
        /// Exact, case-sensitive JobNo match; the first hit or null.
        /// </summary>
        public KeyServerJob FindByJobNo(string jobNo)
        {
            foreach (KeyServerJob Job in this)
            {
                if (Job.JobNo == jobNo) return Job;
            }
            return null;
        }

        /// <summary>
        /// Applies the filterType rule, then, if filterField is KeyTag, RegNo or JobNo, a
        /// case-insensitive substring test against filterValue, which must then be non-null.
        /// Unknown types or fields leave a job in. The result holds the same job objects as this
        /// list, not copies.
        /// </summary>
        public KeyServerJobList FilterBy(int filterType, string filterField, string filterValue, EmployeeListEmployee employee=null)
        {
            KeyServerJobList Result = new KeyServerJobList();
            foreach (KeyServerJob oJob in this)
            {
                bool Proceed = true;
                switch (filterType)
                {
                    case ((int)JobListFilter.AllJobs):
                        Proceed = true;
                        break;
                    // Logged in, a job starts shown; otherwise it is hidden with no employee, or
                    // if non-rev for an employee without CanNonRev. The checks below then hide
                    // jobs due after today without ClockOnEarly, and collected jobs, even when
                    // logged in.
                    case ((int)JobListFilter.AvailableJobs):
                        if (ConfigMetaData.LoggedIn)
                        {
                            Proceed = true;
                        }
                        else
                        {
                            if (employee == null)
                                Proceed = false; //Jobs are hidden until an employee has logged in
                            else
                            {
                                if (employee != null && !employee.CanNonRev)
                                {
                                    if (oJob.IsNonRev)
                                    {
                                        Proceed = false;
                                    }
                                }
                            }
                        }
                        if (ConfigMetaData.LoggedIn)
                        {
                            Proceed = true;
                        }
                        if (oJob.DueInDate.Date > DateTime.Today && !oJob.ClockOnEarly)
                        {
                            Proceed = false;
                        }
                        if (oJob.Collected)
                        {
                            Proceed = false;
                        }
                        break;
                    case ((int)JobListFilter.JobsOwnWork):
                        if (oJob.IsNonRev)
                        {
                            Proceed = false;
                        }
                        break;
                }

                if (Proceed && !string.IsNullOrEmpty(filterField))
                {
                    switch (filterField)
                    {
                        case "KeyTag":
                            Proceed = oJob.KeyTag.ToUpper().Contains(filterValue.ToUpper());
                            break;
                        case "RegNo":
                            Proceed = oJob.VehicleRegNo.ToUpper().Contains(filterValue.ToUpper());
                            break;
                        case "JobNo":
                            Proceed = oJob.JobNo.ToUpper().Contains(filterValue.ToUpper());
                            break;
                    }
                }

                if (Proceed)
                {
                    KeyServerJob Job = new KeyServerJob(oJob);
                    Result.Add(oJob);
                }
            }
            return Result;
        }

        /// <summary>
        /// An empty list gives an empty string; otherwise jobs are written one tab deeper than
        /// Offset, after UpdatedDate and, if set, Caption.
        /// </summary>
        public string ToXML(string Offset = "", bool StripKnownContent = false)
        {
            string Result = string.Empty;
            if (this.Count>0)
            {
                Result = Result + Offset + "<KeyServerJobList>\n";
                Result = Result + Offset + "\t<UpdatedDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_UpdatedDate) + "</UpdatedDate>\n";
                if(Caption!=null)Result = Result + Offset + "\t<Caption>" + Caption.ToString() + "</Caption>\n";
                foreach (KeyServerJob Job in this)
                {
                    Result += Job.ToXML(Offset + "\t", StripKnownContent,false,false);
                }
                Result = Result + Offset + "</KeyServerJobList>\n";
            }
            return Result;
        }

        /// <summary>
        /// Replaces FileName in the preferences folder with the list serialized to XML and
        /// encrypted with AES under Certificates.GetAESKey(). Returns true only if both steps
        /// finish; an exception is reported through KeyServerInterface.ParseException and gives
        /// false.
        /// </summary>
        public bool Save(string FileName)
        {
            bool result = false;
            try
            {
                string Directory = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, FileName });
                if (File.Exists(Directory)) File.Delete(Directory);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    //key server real time changes to any of the below volatile child properties could break the byte for byte check
                    XmlAttributes attributes = new XmlAttributes { XmlIgnore = true };
                    XmlAttributeOverrides xmlOverrides = new XmlAttributeOverrides();
                    xmlOverrides.Add(typeof(KeyServerJob), "Events", attributes);
                    XmlSerializer serializer = new XmlSerializer(typeof(KeyServerJobList), xmlOverrides);
                    serializer.Serialize(memoryStream, this);
                    // Rewinds so encryption reads the serialized bytes from the start.
                    memoryStream.Position = 0;
                    using (FileStream fileStream = new FileStream(Directory, FileMode.Create))
                    {
                        Encryption.AES.Encrypt(memoryStream, fileStream, Certificates.GetAESKey());
                        fileStream.Close();
                    }
                    serializer = null;
                    memoryStream.Close();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                KeyServerInterface.ParseException(ex, "KeyServerJobList: Save");
                Debug.Output("KeyServerJobList: Load: Error: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Null if the file is missing or fails to decrypt or deserialize; on success the list also
        /// becomes KeyServerInterface.LastJobsList, with its refresh time, for any FileName.
        /// </summary>
        public static KeyServerJobList Load(string FileName)
        {
            KeyServerJobList Result = null;
            string Directory = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, FileName });
            if (File.Exists(Directory))
            {
                try
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (FileStream fileStream = new FileStream(Directory, FileMode.Open, FileAccess.Read))
                        {
                            Encryption.AES.Decrypt(fileStream, memoryStream,Certificates.GetAESKey());
                            memoryStream.Position = 0;
                            XmlAttributes attributes = new XmlAttributes { XmlIgnore = true };
                            XmlAttributeOverrides xmlOverrides = new XmlAttributeOverrides();
                            xmlOverrides.Add(typeof(KeyServerJob), "Events", attributes);
                            XmlSerializer serializer = new XmlSerializer(typeof(KeyServerJobList), xmlOverrides);
                            Result = (KeyServerJobList)serializer.Deserialize(memoryStream);
                            xmlOverrides = null;
                            // XmlSerializer writes only a collection's items, so UpdatedDate is
                            // not in the file and is set from the file's last write time.
                            FileInfo Info = new FileInfo(Directory);
                            Result.UpdatedDate = Info.LastWriteTime;
                            KeyServerInterface.LastJobsListRefresh = Result.UpdatedDate;
                            KeyServerInterface.LastJobsList = Result;
                        }
                    }
                }
                catch (Exception ex)
                {
                    KeyServerInterface.ParseException(ex, "KeyServerJobList: Load");
                    Debug.Output("KeyServerJobList: Load: Error: " + ex.Message);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// For the jobs file, also clears the in-memory list and time and calls
        /// KeyServerInterface.GetJobsList for the current workshop, discarding its result here; the
        /// estimate file only clears its in-memory list and time.
        /// </summary>
        public static void DeleteCache(string FileName)
        {
            string Directory = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, FileName });
            if (File.Exists(Directory)) File.Delete(Directory);
            if(FileName== Constants.KeyServerJobListFileName)
            {
                LastAvailableJobsList = null;
                LastJobsListRefresh = DateTime.MinValue;
                KeyServerInterface.GetJobsList(Constants.NetworkTimeOut, ConfigMetaData.CurrentWorkshopId);
            }
            if (FileName == Constants.KeyServerEstimateListFileName)
            {
                LastAvailableEstimateList = null;
                LastEstimateListRefresh = DateTime.MinValue;
            }
        }

        public static KeyServerJobList LastAvailableJobsList
        {
            get { return KeyServerInterface.LastJobsList; }
            set { KeyServerInterface.LastJobsList = value; }
        }

        public static DateTime LastJobsListRefresh
        {
            get { return KeyServerInterface.LastJobsListRefresh; }
            set { KeyServerInterface.LastJobsListRefresh = value; }
        }

        public static KeyServerJobList LastAvailableEstimateList
        {
            get { return KeyServerInterface.LastEstimateList; }
            set { KeyServerInterface.LastEstimateList = value; }
        }

        public static DateTime LastEstimateListRefresh
        {
            get { return KeyServerInterface.LastEstimateListRefresh; }
            set { KeyServerInterface.LastEstimateListRefresh = value; }
        }
        #endregion Accesors


        /// <summary>
        /// -2 means the current workshop and 0 becomes -1, in that order, so a current workshop of
        /// 0 also ends as -1. The default timeout 31415927 is sent as 314159; other values pass
        /// through.
        /// </summary>
        public static KeyServerJobList GetJobsList(int timeout=31415927, string WorkshopId = "-2")
        {
            if (WorkshopId == "-2") WorkshopId = ConfigMetaData.CurrentWorkshopId;
            if (WorkshopId == "0") WorkshopId = "-1";
                KeyServerJobList Result = null;
            if (timeout == 31415927) Result = KeyServerInterface.GetJobsList(314159, WorkshopId);
            else Result = KeyServerInterface.GetJobsList(timeout, WorkshopId);
            return Result;
        }

        //Artificial Async
        public static Task<KeyServerJobList> GetJobsListAsync(int timeout=31415927)
        {
            TaskCompletionSource<KeyServerJobList> loadSavedJobsTask = null;
            if (loadSavedJobsTask == null)
            {
                // RunContinuationsAsynchronously keeps awaiting code off the worker thread inside
                // SetResult; a background thread does not keep the process alive.
                loadSavedJobsTask = new TaskCompletionSource<KeyServerJobList>(TaskCreationOptions.RunContinuationsAsynchronously);
                ParameterizedThreadStart pts = new ParameterizedThreadStart(GetJobsListAsyncGetter);
                Thread thread = new Thread(pts);
                thread.IsBackground = true;
                thread.Start(Tuple.Create(loadSavedJobsTask, timeout));
            }
            return loadSavedJobsTask.Task;
        }

        /// <summary>
        /// Unpacks the completion source and timeout, fetches for the current workshop via
        /// GetJobsList and completes the task with the result.
        /// </summary>
        private static void GetJobsListAsyncGetter(object loadSavedJobsTask)
        {
            Tuple<TaskCompletionSource<KeyServerJobList>, int> args = (Tuple<TaskCompletionSource<KeyServerJobList>, int>)loadSavedJobsTask;
            KeyServerJobList result = GetJobsList(args.Item2);
            args.Item1.SetResult(result);
        }

        /// <summary>
        /// Same timeout substitution as GetJobsList, with no workshop argument.
        /// </summary>
        public static KeyServerJobList GetEstimateList(int timeout=31415927)
        {
            KeyServerJobList Result = null;
            if (timeout == 31415927) Result = KeyServerInterface.GetEstimateList(314159);
            else Result = KeyServerInterface.GetEstimateList(timeout);
            return Result;
        }


        public DateTime UpdatedDate
        {
            get { return _UpdatedDate; }
            set { _UpdatedDate = value; }
        }
    }
}
