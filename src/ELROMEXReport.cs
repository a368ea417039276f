/*
 * Loads a report layout from XML into a list of pages and fills its text fields from the current
 * job and event. FromXML walks the elements with XML.Parse and turns each page element into an
 * ELROMEXPage. It then asks every page to add its components to six shared lists: check sheet,
 * hedgehogs, two signature lists, terms and SQLs. GetValue resolves a field by first swapping
 * known job, event, date and page tokens through ReplaceKnownVariables, then letting each SQL
 * component substitute and evaluate, and it repeats the token swap whenever evaluation changes the
 * text. Job and SelectedEvent hold the state that substitution reads, so they must be set before
 * GetValue is used for job or event fields. ToXML writes back the element layout that FromXML
 * reads, and UploadCheckSheet sends the job's saved report file to the key server as base64.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// Each page of the report is an element of this list, kept in document order. FromXML never
    /// clears the list, so loading a second time appends further pages after the existing ones.
    /// </summary>
    public class ELROMEXReport : List<ELROMEXPage>
    {
        #region Private Properties

        /// <summary>
        /// These are set only through the Job and SelectedEvent properties. ReplaceKnownVariables
        /// reads them for the jb_ and cc_ fields, for ac_type and for every name that falls to its
        /// default branch.
        /// </summary>
        private KeyServerJob _Job;
        private Event _Event;

        public byte[] Value = null;

        //AttributeLists
        private string _JobNo = String.Empty;
        private string _EventName = String.Empty;
        private string _Title = String.Empty;
        private string _ReportName = String.Empty;
        private string _ReportFileName = String.Empty;
        /// <summary>
        /// Holds the text of each Attribute child. It is either replaced by the title element's
        /// parsed attribute list or cleared and refilled by SetAttributes, so whichever of the two
        /// comes later in the XML wins.
        /// </summary>
        private List<string> _Attributes = new List<string>();

        /// <summary>
        /// These six list objects are created once. PopulateCheckSheets only clears and refills
        /// them, so references handed out by the getters stay valid across reloads.
        /// </summary>
        private ELROMEXComponentList _Hedgehogs = new ELROMEXComponentList();
        private ELROMEXComponentList _UserSignatures = new ELROMEXComponentList();
        private ELROMEXComponentList _CustSignatures = new ELROMEXComponentList();
        private ELROMEXComponentList _CheckSheet = new ELROMEXComponentList();
        private ELROMEXComponentList _Terms = new ELROMEXComponentList();
        private ELROMEXComponentList _SQLs = new ELROMEXComponentList();

        /// <summary>
        /// The field initializer runs before either constructor body, so this stamp is taken before
        /// any XML is loaded.
        /// </summary>
        private DateTime RunDateTime = DateTime.Now;
        /// <summary>
        /// Both are formatted with "#0", which always prints at least one digit, so 0 becomes "0"
        /// rather than an empty string.
        /// </summary>
        private Int32 PageNumber = 0;
        private Int32 PageTotal = 0;

        #endregion Private Properties

        #region Constructor

        /// <summary>
        /// Builds a report straight from an XML string such as ToXML produces. No catalogue lookup
        /// is made, and Job and SelectedEvent stay unset until assigned.
        /// </summary>
        public ELROMEXReport(string data)
        {
            FromXML(data);
        }

        /// <summary>
        /// Looks the layout up by report name in the shared catalogue, then loads it. jobNo and
        /// eventName are stored first, but JobNo or EventName elements in the XML overwrite them.
        /// </summary>
        public ELROMEXReport(string reportName, string jobNo, string eventName)
        {
            _ReportName = reportName;
            _EventName = eventName;
            _JobNo = jobNo;

            // The catalogue is static, shared by all reports and built on first use, so later
            // reports reuse the same catalogue instance.
            if (ConfigMetaData.AllAvailableReports == null)
            {
                ConfigMetaData.AllAvailableReports = new ReportList(Constants.ReportFolder, -1, false);
            }
            string data = ConfigMetaData.AllAvailableReports.GetReportXML(_ReportName);

            // Whatever string the catalogue returns goes through FromXML, which treats null or
            // empty as no layout and leaves the report without pages.
            FromXML(data);

        }

        /// <summary>
        /// Parses one level of elements from data. Nested content (pdf, Attributes, or a wrapping
        /// ELROMEXReport) is handed to the matching reader as the element's inner text. Pages are
        /// appended, the attribute list is replaced, and scalar fields are overwritten.
        /// </summary>
        public void FromXML(string data)
        {
            if (!String.IsNullOrEmpty(data))
            {
                string Tag = String.Empty;
                string Value = String.Empty;
                List<string> Attributes = new List<string>();

                // XML.Parse returns the text after the element it consumed, so the loop ends once
                // two or fewer characters remain, such as leftover whitespace.
                while (data.Length > 2)
                {
                    data = XML.Parse(data, out Tag, out Value, out Attributes);
                    switch (Tag)
                    {
                        case "JobNo":
                            _JobNo = Value;
                            break;

                        case "EventName":
                            _EventName = Value;
                            break;

                        case "ReportName":
                            _ReportName = Value;
                            break;

                        case "ReportFileName":
                            _ReportFileName = Value;
                            break;

                        case "Attributes":
                            SetAttributes(Value);
                            break;

                        case "ELROMEXReport":
                            // A wrapping ELROMEXReport element is parsed recursively. Its inner call
                            // also rebuilds the component lists, and this call rebuilds them again
                            // at the end.
                            FromXML(Value);
                            break;

                        case "pdf":
                            // The pdf element carries the title, attributes and pages, and
                            // ELROMEXStandardReport reads its children.
                            ELROMEXStandardReport(Value);
                            break;

                        // Unrecognised tags are logged with their value and skipped, so the rest
                        // of the document still loads.
                        default:
                            Debug.Output("EMACSPDFOutput: " + Constants.UnknownXML + Tag, Value);
                            break;
                    }
                }
            }
            // This runs even for null or empty data, so the component lists are always rebuilt
            // from the pages currently held.
            PopulateCheckSheets();
        }

        /// <summary>
        /// Resolves one field from the layout. For example, "JB_REGNO" matches the jb_regno case
        /// and gives the job's registration, and that text is then passed through the SQL
        /// components. StringDelimiter only decides whether the SQL passes run; it is not forwarded
        /// to ReplaceKnownVariables, which is called with its empty default.
        /// </summary>
        public string GetValue(string ParameterName, string StringDelimiter = "")
        {
            // The incoming name is converted from HTML to plain text before any token matching, so
            // the token cases compare against the converted text.
            string s = InterfaceLayer.Parse.HTMLToString(ParameterName);
            s = ReplaceKnownVariables(s);
            // When the caller passes this marker character, the SQL passes are skipped and only
            // known variables are replaced.
            if (StringDelimiter != "ﾘ") //from PDFViewer
            {
                // All property-name swaps run before any evaluation, so every Evaluate call sees
                // the names from all SQL components already replaced. ReplaceKnownVariables is
                // passed in as a callback for the components to use.
                foreach (ELROMEXComponent sql in _SQLs)
                {
                    s = ((EMACSSQL)sql).ReplacePropertyNames(s, ReplaceKnownVariables);
                }
                foreach (ELROMEXComponent sql in _SQLs)
                {
                    // The text before evaluation is kept so a change can be detected. The
                    // comparison ignores case, so an evaluation that only alters letter case does
                    // not trigger another token pass.
                    string before = s;
                    s = ((EMACSSQL)sql).Evaluate(s, ReplaceKnownVariables, false);
                    // Evaluation output may itself contain known tokens, so changed text goes
                    // through ReplaceKnownVariables again before the next component sees it.
                    if (before.ToLower() != s.ToLower())
                        s = ReplaceKnownVariables(s);
                }
            }
            return s;
        }

        /// <summary>
        /// Maps a token name to text. If the whole name matches a token, case-insensitively, that
        /// single field is returned wrapped in StringDelimiter. Anything else goes to the default
        /// branch, which replaces every known token found inside the text, so a name with no tokens
        /// comes back unchanged apart from the final clean-up. ParameterName must be non-null
        /// because it is lowered first.
        /// </summary>
        private string ReplaceKnownVariables(string ParameterName, string StringDelimiter = "")
        {
            // j and e are used without null checks. Job must be set for every jb_ case and for the
            // default branch, and SelectedEvent for cc_fuellevel, cc_mileage, ac_type and the
            // default branch; otherwise member access throws a NullReferenceException.
            KeyServerJob j = _Job;
            Event e = _Event;
            string result = null;
            int MaxLength = 0;

            // Lowering the name makes the match case-insensitive, so "JB_JobNo" and "jb_jobno"
            // reach the same case.
            switch (ParameterName.ToLower())
            {
                case "company_name":
                    // With StringDelimiter "'" this gives the company name in single quotes. With
                    // the default empty delimiter it gives the bare name.
                    result = StringDelimiter + ConfigMetaData.CompanyName + StringDelimiter;
                    break;
                case "run_date":
                    // RunDateTime is the time the report was made; the default branch uses
                    // DateTime.Now instead.
                    result = RunDateTime.ToString("dd/MM/yyyy");
                    break;
                case "run_time":
                    result = RunDateTime.ToString("HH:mm");
                    break;
                case "page_number":
                    result = PageNumber.ToString("#0");
                    break;
                case "page_total":
                    result = PageTotal.ToString("#0");
                    break;
                case "jb_jobno":
                    result = StringDelimiter + j.JobNo + StringDelimiter;
                    MaxLength = 10;
                    break;
                case "jb_regno":
                    result = StringDelimiter + j.VehicleRegNo + StringDelimiter;
                    MaxLength = 17;
                    break;
                case "jb_model":
                    result = StringDelimiter + j.VehicleModel + StringDelimiter;
                    MaxLength = 30;
                    break;
                case "jb_onsite":
                    // Boolean fields become the given words, so an on-site job shows "Yes" and any
                    // other job shows "No".
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.OnSite, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_collected":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.Collected, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_company":
                    result = StringDelimiter + j.CustomerCompanyName + StringDelimiter;
                    MaxLength = 50;
                    break;
                case "jb_dueoutdate":
                    result = StringDelimiter + InterfaceLayer.Parse.FromDate(j.DueOutDate, "") + StringDelimiter;
                    break;
                case "jb_col_del":
                    // Here true gives "Collection" and false gives "Delivery" instead of Yes/No.
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.Collection, "Collection", "Delivery") + StringDelimiter;
                    break;
                case "jb_courtesycar":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.CourtesyCar, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_completed":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.JobComplete, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_dueindate":
                    result = StringDelimiter + InterfaceLayer.Parse.FromDate(j.DueInDate, "") + StringDelimiter;
                    break;
                case "jb_title":
                    result = StringDelimiter + j.CustomerTitle + StringDelimiter;
                    MaxLength = 6;
                    break;
                case "jb_forename":
                    result = StringDelimiter + j.CustomerForename + StringDelimiter;
                    MaxLength = 15;
                    break;
                case "jb_surname":
                    result = StringDelimiter + j.CustomerSurname + StringDelimiter;
                    MaxLength = 35;
                    break;
                case "jb_valeted":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.Valeted, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_ready":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.Ready, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_invoiced":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.IsInvoiced, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_phone":
                    result = StringDelimiter + j.CustomerPhoneHome + StringDelimiter;
                    MaxLength = 15;
                    break;
                case "jb_telwork":
                    result = StringDelimiter + j.CustomerPhoneWork + StringDelimiter;
                    MaxLength = 15;
                    break;
                case "jb_telmobile":
                    result = StringDelimiter + j.CustomerPhoneMobile + StringDelimiter;
                    MaxLength = 15;
                    break;
                case "jb_telfax":
                    result = StringDelimiter + j.CustomerFax + StringDelimiter;
                    MaxLength = 15;
                    break;
                case "jb_email":
                    result = StringDelimiter + j.CustomerEmail + StringDelimiter;
                    MaxLength = 60;
                    break;
                case "jb_addr1":
                    result = StringDelimiter + j.CustomerAddress1 + StringDelimiter;
                    MaxLength = 50;
                    break;
                case "jb_addr2":
                    result = StringDelimiter + j.CustomerAddress2 + StringDelimiter;
                    MaxLength = 50;
                    break;
                case "jb_addr3":
                    result = StringDelimiter + j.CustomerAddress3 + StringDelimiter;
                    MaxLength = 50;
                    break;
                case "jb_addr4":
                    result = StringDelimiter + j.CustomerAddress4 + StringDelimiter;
                    MaxLength = 50;
                    break;
                case "jb_postcode":
                    result = StringDelimiter + j.CustomerPostCode + StringDelimiter;
                    MaxLength = 8;
                    break;
                case "jb_vat":
                    result = StringDelimiter + j.VATYNString + StringDelimiter;
                    break;
                case "jb_useearly":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.ClockOnEarly, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_labourval":
                    // These four value tokens yield only the two delimiters, with no job data
                    // between them.
                    result = StringDelimiter + StringDelimiter;
                    break;
                case "jb_paintval":
                    result = StringDelimiter + StringDelimiter;
                    break;
                case "jb_partsval":
                    result = StringDelimiter + StringDelimiter;
                    break;
                case "jb_otherval":
                    result = StringDelimiter + StringDelimiter;
                    break;
                case "jb_excess":
                    result = StringDelimiter + j.PaymentExcess.ToString("") + StringDelimiter;
                    break;
                case "jb_keytag":
                    result = StringDelimiter + j.KeyTag + StringDelimiter;
                    MaxLength = 5;
                    break;
                case "jb_chassis":
                    result = StringDelimiter + j.VehicleVIN + StringDelimiter;
                    MaxLength = 17;
                    break;
                case "jb_notes":
                    result = StringDelimiter + j.Notes + StringDelimiter;
                    MaxLength = 30;
                    break;
                case "jb_comments":
                    result = StringDelimiter + j.SpecialNotes + StringDelimiter;
                    MaxLength = 30;
                    break;
                case "mf_description":
                    result = StringDelimiter + j.VehicleMake + StringDelimiter;
                    MaxLength = 23;
                    break;
                case "jb_overdue":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.Overdue, "Yes", "No") + StringDelimiter;
                    break;
                case "jb_dueouttime":
                    result = StringDelimiter + InterfaceLayer.Parse.FromTime(j.DueOutDate, "") + StringDelimiter;
                    break;
                case "jc_status":
                    result = StringDelimiter + j.Status + StringDelimiter;
                    MaxLength = 14;
                    break;
                case "jb_dueintime":
                    result = StringDelimiter + InterfaceLayer.Parse.FromTime(j.DueInDate, "") + StringDelimiter;
                    break;
                case "jb_vipwarn":
                    result = StringDelimiter + j.VIPWarning + StringDelimiter;
                    break;
                case "jb_paymeth":
                    result = StringDelimiter + j.PaymentMethod + StringDelimiter;
                    break;
                case "pm_description":
                    result = StringDelimiter + j.PaymentMethodDescription + StringDelimiter;
                    break;
                case "jb_finishdate":
                    result = StringDelimiter + InterfaceLayer.Parse.FromDate(j.WorkshopCompletionDate, "") + StringDelimiter;
                    break;
                case "jb_taxexpires":
                    result = StringDelimiter + InterfaceLayer.Parse.FromDate(j.TaxExpiryDate, "") + StringDelimiter;
                    break;
                case "es_name":
                    result = StringDelimiter + j.EstimatorName + StringDelimiter;
                    break;
                case "qu_painttype":
                    result = StringDelimiter + j.PaintType + StringDelimiter;
                    break;
                case "jb_advisor":
                    result = StringDelimiter + j.Advisor + StringDelimiter;
                    break;
                case "qu_colcode":
                    result = StringDelimiter + j.ColourCode + StringDelimiter;
                    break;
                case "ax_data":
                    // ax_data resolves to the company name, the same text as company_name, also
                    // wrapped in the delimiter.
                    result = StringDelimiter + ConfigMetaData.CompanyName + StringDelimiter;
                    break;
                case "ac_type":
                    // GetACType chooses "c", "d" or an empty string from the event and job, and
                    // the event takes precedence.
                    result = StringDelimiter + GetACType(j, e) + StringDelimiter;
                    break;
                case "jb_claim":
                    result = StringDelimiter + j.ClaimNo + StringDelimiter;
                    break;
                case "jb_policy":
                    result = StringDelimiter + j.PolicyNo + StringDelimiter;
                    break;
                case "b_reg":
                    result = StringDelimiter + j.CourtesyCarRegNoCurrent + StringDelimiter;
                    break;
                case "f_reg":
                    result = StringDelimiter + j.CourtesyCarRegNoFuture + StringDelimiter;
                    break;
                case "p_reg":
                    result = StringDelimiter + j.CourtesyCarRegNoPrevious + StringDelimiter;
                    break;
                case "cc_desccurrent":
                    result = StringDelimiter + j.CourtesyCarDescription + StringDelimiter;
                    break;
                case "cc_descfuture":
                    result = StringDelimiter + j.CourtesyCarDescriptionFuture + StringDelimiter;
                    break;
                case "cc_descprevious":
                    result = StringDelimiter + j.CourtesyCarDescriptionPrevious + StringDelimiter;
                    break;
                case "cc_deliveryvalue":
                    result = StringDelimiter + j.CourtesyCarDeliveryValue.ToString() + StringDelimiter;
                    break;
                case "cc_collectionvalue":
                    result = StringDelimiter + j.CourtesyCarCollectionValue.ToString() + StringDelimiter;
                    break;
                case "cc_string":
                    result = StringDelimiter + j.CourtesyCarString + StringDelimiter;
                    break;

                case "jb_paymethod":
                    result = StringDelimiter + j.PaymentMethod + StringDelimiter;
                    break;
                case "jb_paymethoddescription":
                    result = StringDelimiter + j.PaymentMethodDescription + StringDelimiter;
                    break;
                case "jb_estimatorname":
                    result = StringDelimiter + j.EstimatorName + StringDelimiter;
                    break;
                case "jb_painttype":
                    result = StringDelimiter + j.PaintType + StringDelimiter;
                    break;
                case "jb_colourcode":
                    result = StringDelimiter + j.ColourCode + StringDelimiter;
                    break;
                case "jb_colour":
                    result = StringDelimiter + j.Colour + StringDelimiter;
                    break;
                case "jb_bodystyle":
                    result = StringDelimiter + j.BodyStyle + StringDelimiter;
                    break;
                case "jb_moulding":
                    result = StringDelimiter + j.Moulding + StringDelimiter;
                    break;
                case "jb_transmission":
                    result = StringDelimiter + j.Transmission + StringDelimiter;
                    break;
                case "jb_trimcode":
                    result = StringDelimiter + j.TrimCode + StringDelimiter;
                    break;
                case "jb_engine":
                    result = StringDelimiter + j.Engine + StringDelimiter;
                    break;

                case "cc_fuellevel":
                    // This and cc_mileage read from the selected event rather than the job.
                    result = StringDelimiter + e.FuelLevel.ToString() + StringDelimiter;
                    break;
                case "cc_mileage":
                    result = StringDelimiter + e.Mileage.ToString() + StringDelimiter;
                    break;
                case "cc_required":
                    result = StringDelimiter + InterfaceLayer.Parse.FromBool(j.CourtesyCar, "Yes", "No") + StringDelimiter;
                    break;
                    //ARC-Lites Awaiting Stage
                case "jb_awaitingstagename":
                    result = StringDelimiter + j.AwaitingStageName + StringDelimiter;
                    break;
                default:
                    // Fallback for text that is not a single token. Each known token is searched
                    // for anywhere in the text, case-insensitively, and replaced in turn. Each
                    // later call scans the whole current string, including values inserted by
                    // earlier calls, so the order of the calls matters.
                    result = ParameterName;

                    // In this branch the company name is inserted without StringDelimiter around
                    // it.
                    result = StringReplace(result, "company_name", ConfigMetaData.CompanyName);
                    result = StringReplace(result, "jb_jobno", StringDelimiter + j.JobNo + StringDelimiter);
                    result = StringReplace(result, "jb_regno", StringDelimiter + j.VehicleRegNo + StringDelimiter);
                    result = StringReplace(result, "jb_model", StringDelimiter + j.VehicleModel + StringDelimiter);
                    result = StringReplace(result, "jb_onsite", StringDelimiter + InterfaceLayer.Parse.FromBool(j.OnSite, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_collected", StringDelimiter + InterfaceLayer.Parse.FromBool(j.Collected, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_company", StringDelimiter + j.CustomerCompanyName + StringDelimiter);
                    result = StringReplace(result, "jb_dueoutdate", StringDelimiter + InterfaceLayer.Parse.FromDate(j.DueOutDate, "") + StringDelimiter);
                    result = StringReplace(result, "jb_col_del", StringDelimiter + InterfaceLayer.Parse.FromBool(j.Collection, "Collection", "Delivery") + StringDelimiter);
                    result = StringReplace(result, "jb_courtesycar", StringDelimiter + InterfaceLayer.Parse.FromBool(j.CourtesyCar, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_completed", StringDelimiter + InterfaceLayer.Parse.FromBool(j.JobComplete, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_dueindate", StringDelimiter + InterfaceLayer.Parse.FromDate(j.DueInDate, "") + StringDelimiter);
                    result = StringReplace(result, "jb_title", StringDelimiter + j.CustomerTitle + StringDelimiter);
                    result = StringReplace(result, "jb_forename", StringDelimiter + j.CustomerForename + StringDelimiter);
                    result = StringReplace(result, "jb_surname", StringDelimiter + j.CustomerSurname + StringDelimiter);
                    result = StringReplace(result, "jb_valeted", StringDelimiter + InterfaceLayer.Parse.FromBool(j.Valeted, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_ready", StringDelimiter + InterfaceLayer.Parse.FromBool(j.Ready, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_invoiced", StringDelimiter + InterfaceLayer.Parse.FromBool(j.IsInvoiced, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_phone", StringDelimiter + j.CustomerPhoneHome + StringDelimiter);
                    result = StringReplace(result, "jb_telwork", StringDelimiter + j.CustomerPhoneWork + StringDelimiter);
                    result = StringReplace(result, "jb_telmobile", StringDelimiter + j.CustomerPhoneMobile + StringDelimiter);
                    result = StringReplace(result, "jb_telfax", StringDelimiter + j.CustomerFax + StringDelimiter);
                    result = StringReplace(result, "jb_email", StringDelimiter + j.CustomerEmail + StringDelimiter);
                    result = StringReplace(result, "jb_addr1", StringDelimiter + j.CustomerAddress1 + StringDelimiter);
                    result = StringReplace(result, "jb_addr2", StringDelimiter + j.CustomerAddress2 + StringDelimiter);
                    result = StringReplace(result, "jb_addr3", StringDelimiter + j.CustomerAddress3 + StringDelimiter);
                    result = StringReplace(result, "jb_addr4", StringDelimiter + j.CustomerAddress4 + StringDelimiter);
                    result = StringReplace(result, "jb_postcode", StringDelimiter + j.CustomerPostCode + StringDelimiter);
                    result = StringReplace(result, "jb_vat", StringDelimiter + j.VATYNString + StringDelimiter);
                    result = StringReplace(result, "jb_useearly", StringDelimiter + InterfaceLayer.Parse.FromBool(j.ClockOnEarly, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_labourval", StringDelimiter + StringDelimiter);
                    result = StringReplace(result, "jb_paintval", StringDelimiter + StringDelimiter);
                    result = StringReplace(result, "jb_partsval", StringDelimiter + StringDelimiter);
                    result = StringReplace(result, "jb_otherval", StringDelimiter + StringDelimiter);
                    result = StringReplace(result, "jb_excess", StringDelimiter + j.PaymentExcess.ToString() + StringDelimiter);
                    result = StringReplace(result, "jb_keytag", StringDelimiter + j.KeyTag + StringDelimiter);
                    result = StringReplace(result, "jb_chassis", StringDelimiter + j.VehicleVIN + StringDelimiter);
                    result = StringReplace(result, "jb_notes", StringDelimiter + j.Notes + StringDelimiter);
                    result = StringReplace(result, "jb_comments", StringDelimiter + j.SpecialNotes + StringDelimiter);
                    result = StringReplace(result, "mf_description", StringDelimiter + j.VehicleMake + StringDelimiter);
                    result = StringReplace(result, "jb_overdue", StringDelimiter + InterfaceLayer.Parse.FromBool(j.Overdue, "Yes", "No") + StringDelimiter);
                    result = StringReplace(result, "jb_dueouttime", StringDelimiter + InterfaceLayer.Parse.FromTime(j.DueOutDate, "") + StringDelimiter);
                    result = StringReplace(result, "jc_status", StringDelimiter + j.Status + StringDelimiter);
                    result = StringReplace(result, "jb_dueintime", StringDelimiter + InterfaceLayer.Parse.FromTime(j.DueInDate, "") + StringDelimiter);
                    result = StringReplace(result, "jb_vipwarn", StringDelimiter + j.VIPWarning + StringDelimiter);
                    result = StringReplace(result, "jb_paymeth", StringDelimiter + j.PaymentMethod + StringDelimiter);
                    result = StringReplace(result, "pm_description", StringDelimiter + j.PaymentMethodDescription + StringDelimiter);
                    result = StringReplace(result, "jb_finishdate", StringDelimiter + InterfaceLayer.Parse.FromDate(j.WorkshopCompletionDate, "") + StringDelimiter);
                    result = StringReplace(result, "jb_taxexpires", StringDelimiter + InterfaceLayer.Parse.FromDate(j.TaxExpiryDate, "") + StringDelimiter);
                    result = StringReplace(result, "es_name", StringDelimiter + j.EstimatorName + StringDelimiter);
                    result = StringReplace(result, "qu_painttype", StringDelimiter + j.PaintType + StringDelimiter);
                    result = StringReplace(result, "jb_advisor", StringDelimiter + j.Advisor + StringDelimiter);
                    result = StringReplace(result, "qu_colcode", StringDelimiter + j.ColourCode + StringDelimiter);
                    result = StringReplace(result, "ac_type", StringDelimiter + GetACType(j, e) + StringDelimiter);
                    result = StringReplace(result, "run_date", DateTime.Now.ToString("dd/MM/yyyy"));
                    result = StringReplace(result, "run_time", DateTime.Now.ToString("HH:mm"));
                    result = StringReplace(result, "page_number", PageNumber.ToString("#0"));
                    result = StringReplace(result, "page_total", PageTotal.ToString("#0"));
                    result = StringReplace(result, "jb_claim", StringDelimiter + j.ClaimNo + StringDelimiter);
                    result = StringReplace(result, "jb_policy", StringDelimiter + j.PolicyNo + StringDelimiter);
                    // b_reg also occurs inside jb_regno. Because jb_regno was replaced earlier,
                    // only standalone b_reg text is left to match here.
                    result = StringReplace(result, "b_reg", StringDelimiter + j.CourtesyCarRegNoCurrent + StringDelimiter);
                    result = StringReplace(result, "f_reg", StringDelimiter + j.CourtesyCarRegNoFuture + StringDelimiter);
                    result = StringReplace(result, "p_reg", StringDelimiter + j.CourtesyCarRegNoPrevious + StringDelimiter);
                    result = StringReplace(result, "cc_desccurrent", StringDelimiter + j.CourtesyCarDescription + StringDelimiter);
                    result = StringReplace(result, "cc_descfuture", StringDelimiter + j.CourtesyCarDescriptionFuture + StringDelimiter);
                    result = StringReplace(result, "cc_descprevious", StringDelimiter + j.CourtesyCarDescriptionPrevious + StringDelimiter);
                    result = StringReplace(result, "cc_deliveryvalue", StringDelimiter + j.CourtesyCarDeliveryValue.ToString() + StringDelimiter);
                    result = StringReplace(result, "cc_collectionvalue", StringDelimiter + j.CourtesyCarCollectionValue.ToString() + StringDelimiter);
                    result = StringReplace(result, "cc_diarystring", StringDelimiter + j.CourtesyCarString + StringDelimiter);

                    result = StringReplace(result, "jb_paymentmethod", StringDelimiter + j.PaymentMethod + StringDelimiter);
                    result = StringReplace(result, "jb_paymentdescription", StringDelimiter + j.PaymentMethodDescription + StringDelimiter);
                    result = StringReplace(result, "jb_advisor", StringDelimiter + j.Advisor + StringDelimiter);
                    result = StringReplace(result, "jb_estimateorname", StringDelimiter + j.EstimatorName + StringDelimiter);
                    result = StringReplace(result, "jb_painttype", StringDelimiter + j.PaintType + StringDelimiter);
                    // jb_colourcode must be replaced before jb_colour. In the other order,
                    // "jb_colourcode" would become the colour followed by the word "code".
                    result = StringReplace(result, "jb_colourcode", StringDelimiter + j.ColourCode + StringDelimiter);
                    result = StringReplace(result, "jb_colour", StringDelimiter + j.Colour + StringDelimiter);
                    result = StringReplace(result, "jb_bodystyle", StringDelimiter + j.BodyStyle + StringDelimiter);
                    result = StringReplace(result, "jb_moulding", StringDelimiter + j.Moulding + StringDelimiter);
                    result = StringReplace(result, "jb_transmission", StringDelimiter + j.Transmission + StringDelimiter);
                    result = StringReplace(result, "jb_trimcode", StringDelimiter + j.TrimCode + StringDelimiter);
                    result = StringReplace(result, "jb_engine", StringDelimiter + j.Engine + StringDelimiter);
                    // Here the fuel level is formatted with "N2", two decimal places in the
                    // current culture, so 0.5 gives "0.50" where the decimal mark is a dot.
                    result = StringReplace(result, "cc_fuellevel", StringDelimiter + e.FuelLevel.ToString("N2") + StringDelimiter);
                    result = StringReplace(result, "cc_mileage", StringDelimiter + e.Mileage.ToString() + StringDelimiter);
                    result = StringReplace(result, "cc_required", StringDelimiter + InterfaceLayer.Parse.FromBool(j.CourtesyCar, "Yes", "No") + StringDelimiter);
                    //ARC-Lites Awaiting Stage
                    if (j.AwaitingStageName != null)
                    {
                        result = StringReplace(result, "jb_awaitingstagename", StringDelimiter + j.AwaitingStageName + StringDelimiter);
                    }

                    break;
            }

            // Every branch assigns result, so it is never null here. A two-character result whose
            // second character is ')' loses its parentheses, so "()" becomes empty and "x)"
            // becomes "x".
            if (result != "")
                if (result.Substring(1) == ")")
                    result = result.Replace("(", "").Replace(")", "");
            // Strips the marker character that GetValue checks for from both ends, so a value
            // wrapped in that marker comes back bare.
            result = result.Trim('ﾘ');

            return result;
        }

        /// <summary>
        /// This replaces text without regard to case while keeping the rest of the source's casing.
        /// SubstringToReplace must be non-empty. The search goes on after each inserted ReplaceWith,
        /// so ReplaceWith may contain it. A null source is returned as null.
        /// </summary>
        public string StringReplace(string SourceString, string SubstringToReplace, string ReplaceWith)
        {
            string s = SourceString;
            if (SourceString != null)
            {
                // The search runs on a lowered copy while the edits go to s. An index found in SS
                // is used on s, so the two must stay the same length, and SS is rebuilt from s
                // after each replacement to keep them aligned.
                string SS = SourceString.ToLower();
                if (SS.Contains(SubstringToReplace.ToLower()))
                {
                    int SI = SS.IndexOf(SubstringToReplace.ToLower());
                    while (SI > -1)
                    {
                        int SL = SubstringToReplace.Length;
                        // Example: s is "Hi JB_JOBNO!", the token is "jb_jobno" and ReplaceWith is
                        // "42". SI is 3 and SL is 8, so s becomes "Hi " + "42" + "!" = "Hi 42!",
                        // and the next search starts at 3 + 2 = 5.
                        s = s.Substring(0, SI) + ReplaceWith + s.Substring(SI + SL, s.Length - (SI + SL));
                        SS = s.ToLower();
                        SI = SS.IndexOf(SubstringToReplace.ToLower(), SI + ReplaceWith.Length);
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Returns "c" when the event is a collection, otherwise "d" when the job is a delivery,
        /// otherwise an empty string. Both arguments are dereferenced, so neither may be null.
        /// </summary>
        private string GetACType(KeyServerJob j, Event e)
        {
            string s = string.Empty;
            if (e.Collection) // e is the current event to print
                s = "c";
            else if (j.Delivery) // j is the current job
                s = "d";

            return s;
        }

        #endregion Constructor

        /// <summary>
        /// Reads the pdf element. Each page element becomes one ELROMEXPage, in document order.
        /// </summary>
        private void ELROMEXStandardReport(string data)
        {
            string Tag = String.Empty;
            string Value = String.Empty;
            List<string> Attributes = new List<string>();

            while (data.Length > 2)
            {
                // Works like FromXML: each XML.Parse call consumes one child element and returns
                // the rest, until two or fewer characters remain.
                data = XML.Parse(data, out Tag, out Value, out Attributes);
                switch (Tag)
                {
                    case "title":
                        _Title = Value;
                        // The title element's own attribute list replaces _Attributes by
                        // reference. A later Attributes element then clears and refills that same
                        // list object.
                        _Attributes = Attributes;
                        break;
                    case "Attributes":
                        SetAttributes(Value);
                        break;

                    case "page":
                        // Each page parses its own inner XML. Pages from an earlier load stay
                        // ahead of these because the list only grows.
                        this.Add(new ELROMEXPage(Value));
                        break;
                    default:
                        Debug.Output("ELROMEXStandardReport: " + Constants.UnknownXML + Tag);
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces the attribute list with the text of each Attribute child, in order. Other child
        /// tags are ignored without logging, unlike in FromXML. Data of two or fewer characters
        /// leaves the list empty.
        /// </summary>
        private void SetAttributes(String data)
        {
            string Tag = String.Empty;
            string Value = String.Empty;
            List<string> Attributes = new List<string>();

            _Attributes.Clear();

            while (data.Length > 2)
            {
                data = XML.Parse(data, out Tag, out Value, out Attributes);
                switch (Tag)
                {
                    case "Attribute":
                        _Attributes.Add(Value);
                        break;
                }
            }
        }

        #region Public Methods & Properties

        public ELROMEXComponentList CheckSheet { get { return _CheckSheet; } }
        public ELROMEXComponentList Hedgehogs { get { return _Hedgehogs; } }
        public ELROMEXComponentList UserSignatures { get { return _UserSignatures; } }
        public ELROMEXComponentList CustSignatures { get { return _CustSignatures; } }

        public ELROMEXComponentList Terms { get { return _Terms; } }
        public ELROMEXComponentList SQLs { get { return _SQLs; } }

        /// <summary>
        /// Setting ReportName changes only the stored name that ToXML writes; the loaded layout is
        /// not reloaded.
        /// </summary>
        public string ReportName { get { return _ReportName; } set { _ReportName = value; } }
        public string ReportFileName { get { return _ReportFileName; } }

        /// <summary>
        /// Writes the report in the element layout FromXML reads, with every line prefixed by
        /// Offset and each nested level adding a tab. With Offset "\t", the report opens with
        /// "\t&lt;ELROMEXReport&gt;" and the job number line starts with two tabs. Because of the
        /// outer ELROMEXReport element, reloading this text goes through FromXML's recursive case.
        /// </summary>
        public string ToXML(string Offset, bool PerformConversion = false)
        {
            string data = string.Empty;

            data += Offset + "<ELROMEXReport>\n";
            data += Offset + "\t<JobNo>" + _JobNo + "</JobNo>\n";
            data += Offset + "\t<EventName>" + _EventName + "</EventName>\n";
            data += Offset + "\t<ReportName>" + _ReportName + "</ReportName>\n";
            data += Offset + "\t<ReportFileName>" + _ReportFileName + "</ReportFileName>\n";
            // The Attributes block is written only when at least one attribute exists. On reload,
            // a missing block leaves the list as the title element or an earlier load left it.
            if (_Attributes.Count > 0)
            {
                data += Offset + "\t<Attributes>\n";
                foreach (string s in _Attributes)
                    data += Offset + "\t\t<Attribute>" + s + "</Attribute>\n";
                data += Offset + "\t</Attributes>\n";
            }
            data += Offset + "\t<pdf>\n";
            data += Offset + "\t\t<title>" + _Title + "</title>\n";
            if (this.Count > 0)
                foreach (ELROMEXPage epg in this)
                {
                    // Each page writes itself two tabs deeper than Offset, inside the pdf element.
                    data += epg.ToXML(Offset + "\t\t");
                }
            data += Offset + "\t</pdf>\n";

            
            data += Offset + "</ELROMEXReport>\n";
            return data;
        }

        /// <summary>
        /// Clears all six lists first so components from an earlier build do not remain, then lets
        /// each page append its components in page order.
        /// </summary>
        private void PopulateCheckSheets()
        {
            _Hedgehogs.Clear();
            _UserSignatures.Clear();
            _CustSignatures.Clear();
            _Terms.Clear();
            _CheckSheet.Clear();
            _SQLs.Clear();
            foreach (ELROMEXPage page in this)
            {
                page.PopulateCheckSheets(_CheckSheet, _Hedgehogs, _UserSignatures, _CustSignatures, _Terms, _SQLs);
            }
        }


        /// <summary>
        /// Looks for the report file under the documents folder, using the job's number and this
        /// report's file name. If no file exists it returns an empty string without contacting the
        /// server. Otherwise it reads the whole file into memory, base64-encodes it and returns the
        /// key server's reply. job must be non-null because its JobNo is read first.
        /// </summary>
        public string UploadCheckSheet(KeyServerJob job, Event e)
        {
            string result = string.Empty;
            string fullPath = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, job.JobNo, _ReportFileName }, 0);
            if (File.Exists(fullPath))
            {
                string data = string.Empty;
                data = Convert.ToBase64String(System.IO.File.ReadAllBytes(fullPath));
                result = KeyServerInterface.UploadReportPDF(job, e, data);
            }
            return result;
        }

        #endregion Public Methods & Properties

        #region Job & Event
        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing the job, and ToXML does not write it either,
        /// so a report rebuilt from XML has no job until this is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public KeyServerJob Job
        {
            get { return _Job; }
            set { _Job = value; }
        }

        /// <summary>
        /// Like Job, the event is not written by either serializer and must be assigned again after
        /// loading before event fields can be resolved.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Event SelectedEvent
        {
            get { return _Event; }
            set { _Event = value; }
        }
        #endregion Job & Event
    }
}
