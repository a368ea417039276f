/*
 * Holds one job's number, description and highlight flag, and looks up the job's key tag in the
 * shared cached job list.
 */
namespace uk.co.RenbeFen {
    public class ProductiveListJob
    {
        private string _JobNo;
        private string _JobDescription;
        private bool _Highlight;

        public ProductiveListJob(string jobNo, string jobDescription, bool highlight = false)
        {
            _JobNo = jobNo;
            _JobDescription = jobDescription;
            _Highlight = highlight;
        }

        public string JobNo
        {
            get { return _JobNo; }
            set { _JobNo = value; }
        }

        public string JobDescription
        {
            get { return _JobDescription; }
            set { _JobDescription = value; }
        }

        public bool Highlight
        {
            get { return _Highlight; }
            set { _Highlight = value; }
        }

        /// <summary>
        /// Returns the cached job's KeyTag, or an empty string when no job list is cached, the job
        /// number is not in it, or the tag is empty.
        /// </summary>
        public string GetTagNoString()
        {
            string Output = string.Empty;

            if (KeyServerJobList.LastAvailableJobsList != null)
            {
                KeyServerJob kj = KeyServerJobList.LastAvailableJobsList.FindByJobNo(_JobNo);
                if (kj != null)
                {
                    if (!string.IsNullOrEmpty(kj.KeyTag)) Output = kj.KeyTag;
                }
            }

            return Output;
        }
    }
}
