/*
 * Parses supplementary request rows out of an HTML fragment from the key server and wraps the key
 * server calls that fetch or submit them. HTMLToJobSupp cuts off a bold heading, splits rows on
 * <br> and fields on the &#09; tab entity. FromKeyServerData puts a placeholder row in place of an
 * empty result. The other static methods pass straight through to KeyServerInterface.
 */
using System.Collections.Generic;
using System;

namespace uk.co.RenbeFen
{
    public class JobSupp
    {
        private string _Job = string.Empty;
        private DateTime _SuppDate = DateTime.MinValue;
        private string _Request = string.Empty;
        private string _Status = string.Empty;
        private string _Reason = string.Empty;
        public JobSupp()
        {
        }

        public JobSupp(string job, DateTime suppDate, string request, string status)
        {
            _Job = job;
            _SuppDate = suppDate;
            _Request = request;
            _Status = status;
        }

        public static List<JobSupp> HTMLToJobSupp(string input, bool TrueEmployeeFalseJob)
        {
            List<JobSupp> Result = new List<JobSupp>();
            // Everything up to the first </b>, and then up to the next <br>, is treated as a
            // heading and discarded.
            if (input.Contains("</b>"))
            {
                input = input.Substring(input.IndexOf("</b>")+4);
                if (input.Contains("<br>"))
                    input = input.Substring(input.IndexOf("<br>") + 4);
            }
            // A <br> followed by two tab entities marks a wrapped row, so it is folded into the
            // previous row as one more field separator. Text without both <br> and a tab entity
            // yields an empty list.
            input = input.Replace("<br> &#09; &#09;", "&#09;");
            if (input.Contains("<br>") && input.Contains("&#09;"))
            {
                string[] lines = input.Split(new string[] { "<br>" },StringSplitOptions.None);
                foreach (string line in lines)
                {
                    string[] Fragment = line.Split(new string[] { "&#09;" }, StringSplitOptions.RemoveEmptyEntries);
                    // Needs at least four non-empty fields (job, date, request, status) with an
                    // optional fifth reason; shorter rows are skipped.
                    if (Fragment.Length> 3)
                    {
                        JobSupp Supp = new JobSupp();
                        Supp._Job = Fragment[0].Trim();
                        // An anchored job keeps only the text between the first > and the next <,
                        // so <a ...>J123</a> becomes J123.
                        if (Supp._Job.Contains("</a>"))
                        {
                            Supp._Job = Supp._Job.Substring(Supp._Job.IndexOf(">") + 1);
                            Supp._Job = Supp._Job.Substring(0, Supp._Job.IndexOf("<")).Trim();
                         }
                        DateTime SuppDate=DateTime.MinValue;
                        // The date must match dd/MM/yy exactly once any trailing HTML is cut;
                        // otherwise SuppDate stays DateTime.MinValue.
                        if (DateTime.TryParseExact(RemoveHTMLTail(Fragment[1]).Trim(), "dd/MM/yy", null,System.Globalization.DateTimeStyles.AssumeLocal,out SuppDate))
                            Supp._SuppDate = SuppDate;
                        Supp._Request = RemoveHTMLTail(Fragment[2]).Trim();
                        Supp._Status = Fragment[3].Trim();
                        if (Fragment.Length > 4)
                            Supp._Reason = Fragment[4].Trim();
                        Result.Add(Supp);
                    }
                        
                }
            }
            else
            {
                input = "";
            }
            
            
            
            return Result;
        }

        /// <summary>
        /// Cuts at the first &lt;, so Brakes &lt;i&gt;urgent&lt;/i&gt; becomes Brakes.
        /// </summary>
        private static string RemoveHTMLTail(string input)
        {
            string Result = input;
            if (Result.Contains("<"))
            {
                Result = Result.Substring(0, Result.IndexOf("<"));
            }
            return Result.Trim();
        }

        public static List<JobSupp> FromKeyServerData(string input, bool SuppJob)
        {
            List<JobSupp> Result = HTMLToJobSupp(input, SuppJob);
            // An empty parse still returns one row whose Request is Constants.NoSuppliments, so
            // the result is never empty.
            if (Result.Count == 0)
            {
                JobSupp SpoofResult = new JobSupp();
                SpoofResult.Request = RenbeFen.Constants.NoSuppliments;
                Result.Add(SpoofResult);
            }
             return Result; 
        }

        public static List<JobSupp> GetSuppJob(KeyServerJob job)
        {
            List<JobSupp> result = KeyServerInterface.GetSuppJob(job);
            return result;
        }

        public static List<JobSupp> GetSuppMan(EmployeeListEmployee emp)
        {
            List<JobSupp> result = KeyServerInterface.GetSuppMan(emp);
            return result;
        }

        public static string JobSuppRequest(KeyServerJob Job, EmployeeListEmployee Man, List<string> SuppText, string SuppType)
        {
            return KeyServerInterface.JobSuppRequest(Job, Man, SuppText, SuppType);
        }

        public string Job
        {
            get { return _Job; }
            set { _Job = value; }
        }

        public DateTime SuppDate
        {
            get { return _SuppDate; }
            set { _SuppDate = value; }
        }

        public string Request
        {
            get { return _Request; }
            set { _Request = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }
    }
}
