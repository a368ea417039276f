using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace uk.co.RenbeFen
{

    /// <summary>
    /// An Event is a single event such as drop-off or pick-up of a vehicle
    /// </summary>
    public class Event
    {

        InterfaceLayer.Image _CustomerSignatureImage;

        InterfaceLayer.Image _UserSignatureImage;

        double _FuelLevel;

        double _Mileage;

        bool _MilesTrueKilometersFalse;

        KeyServerJob _Parent;

        /// <summary>
        /// The retail value of the vehicle that was due in on a courtesy car
        /// </summary>
        double _RetailValue;

        double _CustomerInsuranceExcessAmount;

        DateTime _VehicleDueInDate;

        /// <summary>
        /// If the file came from the server as an actual PDF report, we can store it here.
        /// </summary>
        FileHandler _ThisEventDoc;

        /// <summary>
        /// If this is a courtesy car return, we can have a link to the old event that went out with the customer.
        /// </summary>
        Event _PreviousEvent;

        /// <summary>
        /// Relates to courtesy cars only
        /// </summary>
        bool _DigitalBasedEvent;

        ELROMEXReport _Report;

        private CustomCheck _IntHedgeHog;
        private CustomCheck _ExtHedgeHog;


        /// <summary>
        /// A general text based name for the event such as "Vehicle Collection"
        /// </summary>
        string _EventName = String.Empty;
        /// <summary>
        /// The date of the event
        /// </summary>
        DateTime _EventDate = DateTime.MinValue;
        /// <summary>
        /// The name of the employee who created the event
        /// </summary>
        string _EmployeeName = string.Empty;
        /// <summary>
        /// The status of the record:
        /// 0 Empty
        /// 10 Has some sort of data about the customer entered
        /// 20 Has some sort of data about the vehicle entered
        /// 30 Has the hedgehog data entered (vehicle only, courtesy cars don't have hedgehogs)
        /// 40 A user signature has been completed
        /// 50 Customer signature
        /// 60 Data has been uploaded as an XML document
        /// 70 Email drafted
        /// </summary>
        int _Status = 0;

        /// <summary>
        /// True if the car is being Collected, false if being delivered
        /// </summary>
        bool _Collection = true;

        /*
         * Personal data
         */

        /// <summary>
        /// The name of the customer taken from the range of sources available in the system
        /// </summary>
        string _CustomerName = String.Empty;
        string _CustomerAddress1 = String.Empty;
        string _CustomerAddress2 = String.Empty;
        string _CustomerAddress3 = String.Empty;
        string _CustomerAddress4 = String.Empty;
        string _CustomerPostCode = String.Empty;
        string _CustomerPhoneHome = String.Empty;
        string _CustomerPhoneMobile = String.Empty;
        string _CustomerPhoneWork = String.Empty;
        string _CustomerEmail = String.Empty;
        string _JobKeyTag = String.Empty;
        string _PaymentMethod = String.Empty;

        /// <summary>
        /// Not all of the data in an event is relevant to all events
        /// This flag is used to indicate if this is a courtesy car or not.
        /// Could just be calculated from the event name but is the sort of useful piece of data that gets passed around a lot
        /// </summary>
        bool _CourtesyCar = false;

        string _Notes = String.Empty;
        //Could have whole sets of notes in the future
        string _SpecialNotes = string.Empty;

        /// <summary>
        /// has the file been transferred to the server?
        /// </summary>
        bool _TransferredToServer = false;

        string _EventType = string.Empty;

        VertexStructure _Hedgehog = new VertexStructure();

        VertexStructure _CustomerSignature = new VertexStructure();

        VertexStructure _UserSignature = new VertexStructure();

        List<NotesListNote> _EventNotes = new List<NotesListNote>();

        PhotoList _Photos = new PhotoList();

        List<CollectionNoteQA> _CustomerSurvey = new List<CollectionNoteQA>();

        InterfaceLayer.Image _HedgehogBackground = null;

        string _TermsAndConditions = String.Empty;

        string _Documentation = String.Empty;

        bool _AcceptedDocumentation = false;

        string _CustomerDriverLicenceNo = string.Empty;

        DateTime _CustomerDriverLicenceExpiryDate = DateTime.MinValue;

        DateTime _CustomerDateOfBirth = DateTime.MinValue;

        string _CustomerInsuranceCompany = string.Empty;

        string _CustomerInsurancePolicyNumber = string.Empty;

        string _CustomerInsuranceCoverNoteNo = string.Empty;

        string _CustomerInsuranceContactName = string.Empty;

        string _CustomerInsuranceContactNumber = string.Empty;

        double _VehicleAllowableDailyMileage = ConfigMetaData.AllowableDailyMileage;

        double _VehicleExcessMileageCharge = ConfigMetaData.ExcessMileageCharge;

        string _VehicleMakeAndModel = string.Empty;

        string _VehicleRegNo = string.Empty;

        bool _PickUp;

        CustomCheckList _EventCheckList = new CustomCheckList();

        /// <summary>
        /// Not all event types use this, only used if there are other/secondary contact numbers that need to be recorded.
        /// </summary>
        CustomerContactList _EventCustomerContacts = new CustomerContactList();

        string _VehicleConditionNotes = string.Empty;

        /// <summary>
        /// This event has customer details on it
        /// </summary>
        bool _CustomerDetailsEntered = false;

        /// <summary>
        /// This event has vehicle details on it
        /// </summary>
        bool _VehicleDetailsEntered = false;

        /// <summary>
        /// Keeps track of how many images have been added relating to this event
        /// </summary>
        int _NumberOfImagesAdded = 0;

        string _ReportName = String.Empty;

        /*
         * Estimate data
         */

        List<string> _EstimateDetails = new List<string>();

        /// <summary>
        /// Relates to ConfigData.CustomReports.
        /// -1 ciurrently means not initalised.  Could have a default "Arc" or flag if its not a hardcoded report.
        /// </summary>
        int _EventReportType = -1;

        public Event()
        {
            // A new event has status 0, so both flags start false. The same pair of lines ends
            // every constructor, so that the flags always match the status thresholds 10 and 20.
            _CustomerDetailsEntered = (_Status > 9);
            _VehicleDetailsEntered = (_Status > 19);
        }

        /// <summary>
        /// Loads an Event from the result of downloading a diary page.  
        /// </summary>
        /// <param name="eventDate"></param>
        /// <param name="employeeName"></param>
        /// <param name="inputData"></param>
        /// <param name="j"></param>
        public Event(DateTime eventDate, string employeeName, string inputData, KeyServerJob j)
        {
            //A lot of page the data remains the same no matter what screen the data is entered on
            _EventDate = eventDate;
            _EmployeeName = employeeName;
            //Is CourtesyCar - NO
            //If its a courtesy car, it really can't be digital
            _DigitalBasedEvent = true;
            _CourtesyCar = false;

            //Totally raw data to be parsed with varying degrees of success
            SetEventDetailsFromDiaryHTML(inputData, j);

            _CustomerDetailsEntered = (_Status > 9);
            _VehicleDetailsEntered = (_Status > 19);
        }

        /// <summary>
        /// Takes the HTML setup from the download from the diary job, and splits it into the various constituent fields overwriting any existing values.
        /// </summary>
        /// <param name="diaryHTML"></param>
        public void SetEventDetailsFromDiaryHTML(string diaryHTML, KeyServerJob j)
        {

            string dH = diaryHTML;

            bool homeIn = false;
            bool workIn = false;
            bool mobileIn = false;


            try
            {
                //The &frasl; is a unicode lookalike used to replace forward slashes to keep them away from url character conversions
                string[] splitData = dH.Split(new string[] { "|br|" }, StringSplitOptions.None);
                List<string> data1 = StringArrayToStringList(splitData);

                /*
                 * HTML should be for all events
                 *0 [Event Type] For:
                 *      [Customer Name]
                 *      [Customer Address Line 1]
                 *      [Customer Address Line 2]
                 *      [Customer Address Line 3]
                 *      [Customer Address Line 4]
                 *      [Customer Postcode]
                 *      <b>Telephone[space]</b>[Home No][space][Work No][space][Mobile No]
                 *      <b>Key Tag[space]</b>[Key Tag Reference]
                 *      <b>Payment Method[space]</b>[Payment Method]
                 *      [Notes]
                 *      (Sometimes there is more than one line of notes, 
                 *      but it can be easily assumed that the last line is the 'special notes' field)
                 *      [Special Notes].  
                 *      
                 *      Note that the [Customer Address line 1] is also used for the number plate if this is a courtesy car.
                 *      
                 *      [Where Corrupt HTML For Times]
                 *      <b>0:00am - 0:00pm</b>
                 *      
                 *      [Where Courtesy Car]
                 *      <b>Courtesy:</b>Car|or|KeyID &frasl; [Number Plate] [Make] [Model] [Colour], no engine???x6
                 *      <b>No Courtesy Requirement Needed</b>
                 *      
                 *      (Courtesy car can also have up to 10 lines of info, but the above are the only ones I have seen)
                 */


                if (data1[0].Substring(0, 5) == "<b>To")
                {
                    // Events are typed by the opening bold text of the first line. "<b>To" marks a
                    // delivery and "<b>From" a collection. Substring throws on a first line
                    // shorter than the prefix; the catch at the end logs this and rethrows.
                    _Collection = false; ;
                    _EventName = "Vehicle Delivery";
                    _EventReportType = 6; //BAD HARDCODE - IMPROVE!
                }

                if (data1[0].Substring(0, 7) == "<b>From")
                {
                    _Collection = true;
                    _EventName = "Vehicle Collection";
                    _EventReportType = 5;//BAD HARDCODE - IMPROVE!
                }

                // Estimates start with "At :". The first line is then re-split on CRLF after the
                // 5-character "At : " prefix. That replaces data1, but the estimate branch further
                // down reads diaryHTML again instead of data1.
                if (data1[0].Substring(0, 4) == "At :")//Hack for estimates, not entirely confident that no notes starting "At :" are not estimates
                {
                    _EventName = "Estimate";
                    _EventReportType = 7; //E STIM ATE //BAD HARDCODE - IMPROVE!
                    string[] data = data1[0].Substring(5).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    data1 = StringArrayToStringList(data);
                }

                // Any other first line takes the text between the first "<b>" and "</b>", with
                // colons removed and trimmed, as the event name. For example, "<b>Service:
                // </b>..." gives "Service". Without bold tags the name falls back to "Event".
                if (_EventName == "")
                {
                    //Only try to get it from the diary information if the event isn't an estimate, that presumable gets built from the pdf itself
                    if (data1[0].Contains("<b>") && data1[0].Contains("</b>"))
                    {
                        _EventName = data1[0].Substring(data1[0].IndexOf("<b>") + 3);
                        _EventName = _EventName.Substring(0, _EventName.IndexOf("</b>"));
                        _EventName = _EventName.Replace(":", "").Trim();
                    }
                    else
                    {
                        _EventName = "Event";
                    }
                }


                if (_EventName != "Estimate")
                {
                    // This needs at least two "|br|"-separated entries; fewer throws an index
                    // error, which is logged and rethrown below.
                    _CustomerName = data1[1];

                    //If this is a "special notes" only job then none of these things will exist
                    if (splitData.Length > 9)
                    {
                        
                        _CustomerAddress1 = data1[2];
                        _CustomerAddress2 = data1[3];
                        _CustomerAddress3 = data1[4];
                        _CustomerAddress4 = data1[5];
                        _CustomerPostCode = data1[6];

                        // When the postcode slot holds a bold label, the address had fewer lines
                        // and that slot is really the telephone line, so it is cleared. It is then
                        // refilled from the last non-empty address line.
                        if (_CustomerPostCode.Contains("<b>"))
                            _CustomerPostCode = string.Empty;

                        //Some customer do not give addresses, but put giberish into the address system that 
                        //exceeds the buffer.  Ths hack could be replaced into the XML converter.  Which tuns missing post codes blank into "<b>" which 
                        //wouldn't strictly be an empty.  Some addresses have four lines, so we have to be most careful here.
                        if (string.IsNullOrEmpty(_CustomerPostCode))
                        {
                            //_CostomerPostCode is in fact _CustomerAddress4
                            _CustomerPostCode = _CustomerAddress4;
                            // The postcode is taken from the nearest non-empty address line above
                            // it, and that line is cleared. For example, with Address3 "Town",
                            // Address4 "" and the postcode cleared: Address4 is empty, so the
                            // postcode becomes "Town" and Address3 is cleared. Address1 is never
                            // used as the postcode.
                            _CustomerAddress4 = string.Empty;

                            //And _CostomerPostCode is in fact _CustomerAddress3
                            if (string.IsNullOrEmpty(_CustomerPostCode))
                            {
                                _CustomerPostCode = _CustomerAddress3;
                                _CustomerAddress3 = string.Empty;

                                //And _CostomerPostCode is in fact _CustomerAddress2
                                if (string.IsNullOrEmpty(_CustomerPostCode))
                                {
                                    _CustomerPostCode = _CustomerAddress2;
                                    _CustomerAddress2 = "";
                                }
                            }
                        }
                    }

                    // GetParameter returns the text after "</b>" on the last line containing the
                    // label, or null when no line contains it.
                    string eventTelephone = GetParameter(data1, "<b>Telephone");

                    if (eventTelephone != null)//Mandatory field - should exist.
                    {
                        if (eventTelephone != "")//Should always have something as it pulls the data from KS so should have atleast mobile when blank on the job
                        {
                            //Remove any spaces TFS 9195
                            string et = eventTelephone.Replace(" ", "");
                            //Sometimes it grabs customer details from the customer not this specific job.  Any options where it can overlap on telephone numbers
                            //has to be taken out.  TFS 9195

                            if (!string.IsNullOrEmpty(j.CustomerPhoneHome.Trim()))
                            {
                                // Known job numbers are matched with all spaces removed and cut
                                // out of the combined string. What is left over is the unknown
                                // number. For example, the combined string
                                // "0123456789007700900000" with home "01234 567890" leaves
                                // "07700900000".
                                if (et.Contains(j.CustomerPhoneHome.Replace(" ", "")))
                                {
                                    _CustomerPhoneHome = j.CustomerPhoneHome;
                                    et = et.Replace(j.CustomerPhoneHome.Replace(" ", ""), "");
                                    homeIn = true;
                                }
                            }
                            if (!string.IsNullOrEmpty(j.CustomerPhoneWork.Trim()))
                            {
                                // Work is taken only when it differs from home, and mobile only
                                // when it differs from both. This keeps one number from being
                                // claimed twice and cut out twice.
                                if (et.Contains(j.CustomerPhoneWork.Replace(" ", "")) && j.CustomerPhoneHome != j.CustomerPhoneWork)
                                {
                                    _CustomerPhoneWork = j.CustomerPhoneWork;
                                    et = et.Replace(j.CustomerPhoneWork.Replace(" ", ""), "");
                                    workIn = true;
                                }
                            }
                            if (!string.IsNullOrEmpty(j.CustomerPhoneMobile.Trim()))
                            {
                                if (et.Contains(j.CustomerPhoneMobile.Replace(" ", "")) && j.CustomerPhoneMobile != j.CustomerPhoneHome && j.CustomerPhoneMobile != j.CustomerPhoneWork)
                                {
                                    _CustomerPhoneMobile = j.CustomerPhoneMobile;
                                    et = et.Replace(j.CustomerPhoneMobile.Replace(" ", ""), "");
                                    mobileIn = true;
                                }
                            }
                           

                            // Leftover characters are a number the job record does not hold. Where
                            // they go depends on which slots were already filled from the job.
                            if (et.Length != 0)
                            {

                                if (homeIn || workIn || mobileIn)
                                {

                                    //What seems like odd ordering, is because it actually works off of the start working backwards so it can get more certainty on the phone type based off of a number starting with 07.
                                    //The above can never really be guarenteed, but its a process as it pulls values directly from KS based on any conditions on the discrete CustomerPhonenumber.  Testing TFS 9849
                                    if (et.Length > 1 && et.Substring(0, 2) == "07" && !mobileIn)
                                    {
                                        // A leftover number starting with 07 is taken as the
                                        // mobile, unless the job's mobile was already matched.
                                        _CustomerPhoneMobile = et;
                                    }
                                    else
                                    {
                                        if (!homeIn)
                                            _CustomerPhoneHome = et;
                                        else
                                        {
                                            if (!workIn)
                                                _CustomerPhoneWork = et;
                                            else
                                            {

                                                //Only should happen now if someone changes the number of the Key Server Job to directly not relfect those that are set in the customer record.
                                                if (!mobileIn)
                                                {
                                                    _CustomerPhoneMobile = et;
                                                }
                                                else
                                                {
                                                    // With all three slots already matched, the leftover
                                                    // is appended to the home number after a space.
                                                    if (homeIn)
                                                        _CustomerPhoneHome = _CustomerPhoneHome + " " + et;
                                                    else
                                                        _CustomerPhoneHome = et;
                                                }
                                            }
                                        }

                                    }

                                }
                                else
                                {
                                    /*
                                     * Vista HTML - Telephone No.s appear in "<b>Telephone</b>" at the end of the HTML string (spaces are converted to "+"s in encoding on KS)
                                     * Standard HTML - Telephone No.s appear on the second line of the output string delimited by spaces
                                     * 
                                     * So "if there's and underscore in the HTML, we've probably grabbed the Vista HTML
                                     */

                                    string[] numbers = eventTelephone.Split(' ');
                                    // When no job number matched, the raw text is split on spaces,
                                    // and pieces shorter than 10 characters are joined to the next
                                    // piece. For example, "01234 567890 07700900000" gives
                                    // "01234567890" and "07700900000". Joined pieces are checked
                                    // again because i is stepped back.
                                    List<string> tempNumbers = StringArrayToStringList(numbers);

                                    //Telephone numbers from Vista HTML can also be broken into 2 or 3 strings by spaces retrieved from KS, TFS #8120
                                    for (int i = 0; i < tempNumbers.Count; i++)
                                    {
                                        if (tempNumbers[i] == "")
                                        {
                                            tempNumbers.Remove("");
                                            i--;
                                        }
                                        if (tempNumbers[i].ToString().Length < 10)//standard length of UK telephone numbers
                                        {
                                            if ((i < tempNumbers.Count - 1))//do we have another piece to check?
                                            {
                                                tempNumbers[i] = tempNumbers[i] + tempNumbers[i + 1];
                                                tempNumbers.Remove(tempNumbers[i + 1]);
                                                i--;//It'll iterate through now joined tempNumbers[i]
                                            }
                                        }
                                    }

                                    // The numbers are taken by position: the first is home, the
                                    // second work and the third mobile.
                                    if (tempNumbers.Count > 0)
                                    {
                                        _CustomerPhoneHome = tempNumbers[0];
                                    }
                                    if (tempNumbers.Count > 1)
                                    {
                                        _CustomerPhoneWork = tempNumbers[1];
                                    }
                                    if (tempNumbers.Count > 2)
                                    {
                                        _CustomerPhoneMobile = tempNumbers[2];
                                    }

                                    // When no mobile was found, a home or work number starting
                                    // with 07 is moved to the mobile slot. Home is checked first,
                                    // so at most one number moves.
                                    if (_CustomerPhoneHome.Length > 2 && string.IsNullOrEmpty(_CustomerPhoneMobile))
                                    {
                                        if (_CustomerPhoneHome.Substring(0, 2) == "07")
                                        {
                                            _CustomerPhoneMobile = _CustomerPhoneHome;
                                            _CustomerPhoneHome = string.Empty;
                                        }
                                    }
                                    if (_CustomerPhoneWork.Length > 2 && string.IsNullOrEmpty(_CustomerPhoneMobile))
                                    {
                                        if (_CustomerPhoneWork.Substring(0, 2) == "07")
                                        {
                                            _CustomerPhoneMobile = _CustomerPhoneWork;
                                            _CustomerPhoneWork = string.Empty;
                                        }
                                    }

                                }

                            }
                        }
                    }
                    _JobKeyTag = GetParameter(data1, "<b>Key Tag");

                    _PaymentMethod = GetParameter(data1, "<b>Payment");

                    // Four spaces are added to the last two lines so Substring(0, 3) cannot throw
                    // on short or empty lines. The Trim calls below remove the padding again. This
                    // still needs at least two lines.
                    data1[data1.Count - 1] += "    ";
                    data1[data1.Count - 2] += "    ";
                    // When the last line is not a bold field, it is the special notes and the line
                    // before it is the normal notes. When the line before is a bold field, the
                    // last line alone becomes the notes.
                    if ((data1[data1.Count - 1]).Substring(0, 3) != "<b>")
                    {
                        if ((data1[data1.Count - 2]).Substring(0, 3) != "<b>")
                        {
                            _Notes = data1[data1.Count - 2].Trim();// 'normal' notes
                            _SpecialNotes = XML.RemoveHTML(data1[data1.Count - 1].Trim());// 'special' notes
                        }
                        else
                        {
                            //Last note is blank
                            _Notes = XML.RemoveHTML(data1[data1.Count - 1].Trim());
                        }
                    }

                }
                else
                {
                    // Estimates are re-read from the raw text split on CRLF, keeping empty lines,
                    // because blank address lines carry meaning here.
                    string[] data = diaryHTML.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    List<string> data2 = StringArrayToStringList(data);
                    if (data2[0].Substring(0, 4) == "At :")
                    {
                        
                        //This bit's specific to Estimates.

                        //Many of these report blank address fields, but there is no set number of empty lines.

                        //The location is the first line, so always over 3 chars

                        //Work out what lines have content to store in the right locations.
                        int i = 1;
                        // The scan goes forward to the first line starting with "customer"
                        // (case-insensitive). Lines are padded to 8 characters so short lines
                        // compare safely. If there is no such line, the index runs off the end and
                        // the error is logged and rethrown.
                        while ((data2[i] + "        ").Substring(0, 8).ToLower() != "customer")
                            i++;
                        // i is the number of lines before the "customer" line. Address lines are
                        // filled only as far as that count allows, and the postcode is always the
                        // last line before it.
                        if (i > 1)
                        {
                            // The location line minus its 4-character "At :" prefix becomes
                            // address line 1.
                            _CustomerAddress1 = data2[0].Substring(4).Trim();//Set it to the PDF replacement of the location
                            //Clean the rest of the address.
                            _CustomerAddress2 = "";
                            _CustomerAddress3 = "";
                            _CustomerAddress4 = "";
                            _CustomerPostCode = "";

                            if (i > 2)
                                _CustomerAddress2 = data2[1];
                            if (i > 3)
                                _CustomerAddress3 = data2[2];
                            //The above two are stored even if they are empty, this is popssible due to the most important data being the last line or two (customer postcode and telephone number)
                            if (i > 4)
                                _CustomerAddress4 = data2[3];
                            //Sometimes people put postcodes in the early lines I think, but not been able to replicate that yet so not sure that it actually happens like I think
                            if (i > 5 && !string.IsNullOrEmpty(data2[4]))
                                _CustomerAddress4 = _CustomerAddress4 + ", " + data2[4];

                            _CustomerPostCode = data2[i - 1];//Customer postcode is always _at the end of the read out given by keyserver/anywhere estimate js.

                        }

                        string[] c_temp;

                        #region Not Updated TFS 9849

                        foreach (string s in data2)
                        {
                            //Iterate through the data2 array in attempt to retrieve location and telephone numbers from HTML summary
                            if (s.Length > 8)//atleast large enough for telephone number
                            {
                                if (s.Substring(0, 9).ToLower() == "telephone")
                                {
                                    //Remove any spaces and replace to make sure there's no overlap between the numbers
                                    string es = s.Substring(10).Replace(" ", "");
                                    if (!string.IsNullOrEmpty(j.CustomerPhoneHome.Trim()))
                                    {
                                        if (es.Contains(j.CustomerPhoneHome.Replace(" ", "")))
                                        {
                                            _CustomerPhoneHome = j.CustomerPhoneHome;
                                            es = es.Replace(j.CustomerPhoneHome.Replace(" ", ""), "");
                                            homeIn = true;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(j.CustomerPhoneWork.Trim()))
                                    {
                                        if (es.Contains(j.CustomerPhoneWork.Replace(" ", "")) && j.CustomerPhoneHome != j.CustomerPhoneWork)
                                        {
                                            _CustomerPhoneWork = j.CustomerPhoneWork;
                                            es = es.Replace(j.CustomerPhoneWork.Replace(" ", ""), "");
                                            workIn = true;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(j.CustomerPhoneMobile.Trim()))
                                    {
                                        if (es.Contains(j.CustomerPhoneMobile.Replace(" ", "")) && j.CustomerPhoneMobile != j.CustomerPhoneHome && j.CustomerPhoneMobile != j.CustomerPhoneWork)
                                        {
                                            _CustomerPhoneMobile = j.CustomerPhoneMobile;
                                            es = es.Replace(j.CustomerPhoneMobile.Replace(" ", ""), "");
                                            mobileIn = true;
                                        }
                                    }

                                    if (es.Length != 0)
                                    {

                                        if (homeIn || workIn || mobileIn)
                                        {
                                            // Unlike the diary branch, there is no length check
                                            // before Substring(0, 2), so a leftover of a single
                                            // character throws here.
                                            if (!mobileIn && es.Substring(0, 2) == "07")
                                            {
                                                _CustomerPhoneMobile = es;
                                            }
                                            else
                                            {
                                                if (!homeIn)
                                                    _CustomerPhoneHome = es;
                                                else
                                                {
                                                    if (!workIn)
                                                        _CustomerPhoneWork = es;
                                                    else
                                                    {

                                                        //Only should happen now if someone changes the number of the Key Server Job to directly not relfect those that are set in the customer record.
                                                        if (!mobileIn)
                                                        {
                                                            _CustomerPhoneMobile = es;
                                                        }
                                                        else
                                                        {
                                                            if (homeIn)
                                                                _CustomerPhoneHome = _CustomerPhoneHome + " " + es;
                                                            else
                                                                _CustomerPhoneHome = es;
                                                        }
                                                    }
                                                }

                                            }

                                        }
                                        else
                                        {
                                            // When no job number matched, the original line is
                                            // split on spaces. Index 0 is the label, and indices 1
                                            // to 3 are home, work and mobile. The 07 correction
                                            // runs only when no fourth token was present.
                                            c_temp = s.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                            if (c_temp.Length > 1)
                                                _CustomerPhoneHome = c_temp[1];
                                            if (c_temp.Length > 2)
                                                _CustomerPhoneWork = c_temp[2];
                                            if (c_temp.Length > 3)
                                                _CustomerPhoneMobile = c_temp[3];
                                            else
                                            {
                                                if (_CustomerPhoneHome.Length > 2 && string.IsNullOrEmpty(_CustomerPhoneMobile))
                                                {
                                                    if (_CustomerPhoneHome.Substring(0, 2) == "07")
                                                    {
                                                        _CustomerPhoneMobile = _CustomerPhoneHome;
                                                        _CustomerPhoneHome = string.Empty;
                                                    }
                                                }
                                                if (_CustomerPhoneWork.Length > 2 && string.IsNullOrEmpty(_CustomerPhoneMobile))
                                                {
                                                    if (_CustomerPhoneWork.Substring(0, 2) == "07")
                                                    {
                                                        _CustomerPhoneMobile = _CustomerPhoneWork;
                                                        _CustomerPhoneWork = "";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The last line becomes the notes, unless it is a "payment method" line.
                        // Lines of 14 characters or fewer are always taken as notes.
                        if (data2[data2.Count - 1].Length > 14) //Some info remains in the notes for estimates
                        {
                            if (data2[data2.Count - 1].Substring(0, 14).ToLower() != "payment method") //This is now only a problem if a customer note begins "payment method", which is unlikely as the data indicates a header.
                                _Notes = data2[data2.Count - 1]; //Get the last line as notes
                        }
                        else
                            _Notes = data2[data2.Count - 1]; //Get the last line as notes




                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse failure is logged against the job number with level 2 and then thrown
                // again to the caller.
                ConfigMetaData.LastUploadStatus.AddMessage("Error converting HTML on job " + j.JobNo + ", Error Message: " + ex.Message + ", Stacktrace: " + ex.StackTrace, String.Empty, MyMessageType.Error);
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Creates an event from a KeyServer Job record
        /// </summary>
        /// <param name="job"></param>
        /// <param name="collection"></param>
        public Event(KeyServerJob job, bool collection)
        {

            // Status is left at 0 in this constructor, so both details flags come out false even
            // though the job fields are copied in.
            _CustomerAddress1 = job.CustomerAddress1;
            _CustomerAddress2 = job.CustomerAddress2;
            _CustomerAddress3 = job.CustomerAddress3;
            _CustomerAddress4 = job.CustomerAddress4;
            _CustomerPostCode = job.CustomerPostCode;
            _CustomerName = job.CustomerName;
            _CustomerPhoneHome = job.CustomerPhoneHome;
            _CustomerPhoneWork = job.CustomerPhoneWork;
            _CustomerPhoneMobile = job.CustomerPhoneMobile;

            _CustomerEmail = job.CustomerEmail;
            _CustomerInsuranceExcessAmount = job.PaymentExcess;
            _VehicleMakeAndModel = job.VehicleMake + " " + job.VehicleModel;
            _VehicleRegNo = job.VehicleRegNo;

            _JobKeyTag = job.KeyTag;
            _Notes = job.Notes;
            _SpecialNotes = job.SpecialNotes;

            // "Collection" is the term we use for pick-up events
            if (collection)
            {
                // Collections take their dates from the job's due-in date, and deliveries from its
                // due-out date.
                _VehicleDueInDate = job.DueInDate;//Due in is selected as it should default to today
                _EventDate = job.DueInDate;
                _EventName = "Vehicle Collection";
                _EventReportType = 5; //BAD HARDCODE - IMPROVE!
                _VehicleDueInDate = job.DueInDate;
                _DigitalBasedEvent = true;
                _Collection = true;
                _PickUp = true;
            }
            else
            {
                _VehicleDueInDate = job.DueOutDate;
                _EventDate = job.DueOutDate;
                _EventName = "Vehicle Delivery";
                _EventReportType = 6; //BAD HARDCODE - IMPROVE!
                _VehicleDueInDate = job.DueOutDate;
                _DigitalBasedEvent = true;
                _Collection = false;
                _PickUp = false;
            }


            //Depending on how much of the data was filled out on the KeyServerJob DTO, we can enter more data
            // THere is also some validation as to what the correct state of the object is
            _CustomerDetailsEntered = (_Status > 9);
            _VehicleDetailsEntered = (_Status > 19);

        }

        /// <summary>
        /// Eveything from string data to the end node is assumed to be the contents of an individual event and is read in turn
        /// </summary>
        /// <param name="data"></param>
        public Event(string data, Event e = null, bool SkipPhotos = false)
        {
            // The event passed in is copied first, so values read from the XML below override it.
            // Tags that are not present keep the copied values.
            if (e != null)
            {
                CopyEvent(e);
            }

            // XML.Parse takes one element off the front and returns the rest. The loop stops once
            // 2 or fewer characters remain.
            while (data.Length > 2)
            {
                data = XML.Parse(data, out var a, out var b);

                switch (a)
                {
                case "Event":
                    // A nested Event element is parsed as a whole event, and all fields are copied
                    // from it.
                    CopyEvent(new Event(b, null, false));
                    break;

                case "EventType":
                    _EventType = b;
                    break;
                case "TransferredToServer":
                    _TransferredToServer = InterfaceLayer.Parse.ToBool(b);
                    break;
                case "Hedgehog":
                    _Hedgehog = new VertexStructure(b);
                    break;
                case "CustomerSignature":
                    _CustomerSignature = new VertexStructure(b);
                    break;
                case "UserSignature":
                    _UserSignature = new VertexStructure(b);
                    break;
                case "CustomerSignatureImage":
                    _CustomerSignatureImage = new InterfaceLayer.Image(b, false);
                    break;
                case "UserSignatureImage":
                    _UserSignatureImage = new InterfaceLayer.Image(b, false);
                    break;
                case "EventNotes":
                    _EventNotes = NotesListNote.ListFromXML(b);
                    break;
                case "SpecialNotes":
                    _SpecialNotes = b;
                    break;
                case "Notes":
                    _Notes = b;
                    break;
                case "Photos":
                    // With SkipPhotos set, photo data is skipped and the default empty PhotoList
                    // is kept, which avoids decoding the images.
                    if (!SkipPhotos) _Photos = new PhotoList(b, false);
                    break;
                case "CustomerSurvey":
                    _CustomerSurvey = CollectionNoteQA.ListFromXML(b);
                    break;


                case "EventName":
                    _EventName = b;
                    break;
                case "EventDate":
                    _EventDate = InterfaceLayer.SystemUtils.StringToDateTime(b);
                    break;
                case "EmployeeName":
                    _EmployeeName = b;
                    break;
                case "Collection":
                    _Collection = Convert.ToBoolean(b);
                    break;
                case "CustomerName":
                    _CustomerName = b;
                    break;
                case "CustomerAddress1":
                    _CustomerAddress1 = b;
                    break;
                case "CustomerAddress2":
                    _CustomerAddress2 = b;
                    break;
                case "CustomerAddress3":
                    _CustomerAddress3 = b;
                    break;
                case "CustomerAddress4":
                    _CustomerAddress4 = b;
                    break;
                case "CustomerPostCode":
                    _CustomerPostCode = b;
                    break;
                case "CustomerPhoneHome":
                    _CustomerPhoneHome = b;
                    break;
                case "CustomerPhoneMobile":
                    _CustomerPhoneMobile = b;
                    break;
                case "CustomerPhoneWork":
                    _CustomerPhoneWork = b;
                    break;
                case "CustomerEmail":
                    _CustomerEmail = b;
                    break;
                case "CustomerDriverLicenceNo":
                    _CustomerDriverLicenceNo = b;
                    break;
                case "CustomerDriverLicenceExpiryDate":
                    _CustomerDriverLicenceExpiryDate = InterfaceLayer.SystemUtils.StringToDateTime(b);
                    break;
                case "CustomerDateOfBirth":
                    _CustomerDateOfBirth = InterfaceLayer.SystemUtils.StringToDateTime(b);
                    break;
                case "JobKeyTag":
                    _JobKeyTag = b;
                    break;
                case "PaymentMethod":
                    _PaymentMethod = b;
                    break;
                case "CourtesyCar":
                    _CourtesyCar = Convert.ToBoolean(b);
                    break;
                case "Mileage":
                    _Mileage = Convert.ToDouble(b);
                    break;
                case "FuelLevel":
                    _FuelLevel = Convert.ToDouble(b);
                    break;
                case "HedgehogBackground":
                    _HedgehogBackground = new InterfaceLayer.Image(b, false);
                    break;
                case "TermsAndConditions":
                    _TermsAndConditions = b;
                    break;
                case "Documentation":
                    _Documentation = b;
                    break;
                case "AcceptedDocumentation":
                    _AcceptedDocumentation = Convert.ToBoolean(b);
                    break;
                case "RetailValue":
                    _RetailValue = Convert.ToDouble(b);
                    break;
                case "CustomerInsuranceCompany":
                    _CustomerInsuranceCompany = b;
                    break;
                case "CustomerInsurancePolicyNumber":
                    _CustomerInsurancePolicyNumber = b;
                    break;
                case "CustomerInsuranceCoverNoteNo":
                    _CustomerInsuranceCoverNoteNo = b;
                    break;
                case "CustomerInsuranceContactName":
                    _CustomerInsuranceContactName = b;
                    break;
                case "CustomerInsuranceContactNumber":
                    _CustomerInsuranceContactNumber = b;
                    break;
                case "CustomerInsuranceExcessAmount":
                    _CustomerInsuranceExcessAmount = Convert.ToDouble(b);
                    break;
                case "VehicleAllowableDailyMileage":
                    _VehicleAllowableDailyMileage = Convert.ToDouble(b);
                    break;
                case "VehicleExcessMileageCharge":
                    _VehicleExcessMileageCharge = Convert.ToDouble(b);
                    break;
                case "VehicleDueInDate":
                    _VehicleDueInDate = InterfaceLayer.SystemUtils.StringToDateTime(b);
                    break;
                case "VehicleMakeAndModel":
                    _VehicleMakeAndModel = b;
                    break;
                case "VehicleRegNo":
                    _VehicleRegNo = b;
                    break;
                case "PickUp":
                    _PickUp = Convert.ToBoolean(b);
                    break;
                case "ThisEventDoc":
                    // Only a file name is stored in the XML, and it is resolved against the files
                    // folder.
                    _ThisEventDoc = new FileHandler(b, Constants.FilesFolder);
                    break;
                case "PreviousEvent":
                    _PreviousEvent = new Event(b, null, false);
                    break;
                case "DigitalBasedEvent":
                    _DigitalBasedEvent = Convert.ToBoolean(b);
                    break;
                case "Status":
                    _Status = Convert.ToInt32(b);
                    break;
                case "EventCheckList":
                    _EventCheckList = new CustomCheckList(b);
                    break;
                case "CustomerContactList":
                    _EventCustomerContacts = new CustomerContactList(b);
                    break;
                case "VehicleConditionNotes":
                    _VehicleConditionNotes = b;
                    break;
                case "CustomerDetailsEntered":
                    _CustomerDetailsEntered = Convert.ToBoolean(b);
                    break;
                case "VehicleDetailsEntered":
                    _VehicleDetailsEntered = Convert.ToBoolean(b);
                    break;
                // The tag is NumberOfImagesTaken, to match what ToXML writes. ThisEventXMLString
                // writes NumberOfImagesAdded, which this switch does not read.
                case "NumberOfImagesTaken":
                    _NumberOfImagesAdded = Convert.ToInt32(b);
                    break;
                case "Report":
                    _Report = new ELROMEXReport(b);
                    break;
                case "ReportName":
                    _ReportName = b;
                    break;
                case "EstimateDetails":
                    PopulateEstimateDetails(b);
                    break;
                case "EventReportType":
                    _EventReportType = Convert.ToInt32(b);
                    break;
                default:
                    // Unknown tags are logged and skipped, so older or newer files still load.
                    Debug.Output("Event: " + Constants.UnknownXML + a);
                    break;
                }
            }

            //Test for a populated events data
            _CustomerDetailsEntered = (_Status > 9);
            _VehicleDetailsEntered = (_Status > 19);
        }

        public void PopulateEstimateDetails(string data)
        {

            _EstimateDetails.Clear();

            while (data.Length > 2)
            {
                string Property;
                string Innie;

                data = XML.Parse(data, out Property, out Innie);
                switch (Property)
                {
                    case "DetailLine":
                        _EstimateDetails.Add(Innie);
                        break;
                    default:
                        Debug.Output("PopulateEstimateDetails: " + Constants.UnknownXML + ": " + Property, Innie);
                        break;
                }

            }
        }

        /// <summary>
        /// Loads the latest copy of the named event from disk, or returns null if not found
        /// </summary>
        /// <param name="JobNo"></param>
        /// <param name="eventName"></param>
        /// <returns></returns>
        public static Event LoadEvent(string JobNo, string eventName)
        {
            //Incomplete fles have a prefix of new
            string NewPath = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo, "new-" + JobNo + eventName }, 0);
            // Files are named job number plus event name, with an incomplete copy prefixed "new-".
            // Save also inserts ReportName when one is set, so those files are found only if
            // eventName includes the report name.
            string Path = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo, JobNo + eventName }, 0);

            Event retVal = null;

            // The completed file is preferred. The "new-" file is used only when no completed file
            // exists.
            if (!System.IO.File.Exists(Path))
                if (System.IO.File.Exists(NewPath))
                    Path = NewPath;

            if (System.IO.File.Exists(Path))
            {
                try
                {

                    using (System.IO.FileStream fs = new System.IO.FileStream(Path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // Files are normally AES-encrypted with the device key. If decrypting or
                        // parsing fails, the file is read again as plain text.
                        string PropFileData = Encryption.AES.DecryptToString(fs, Certificates.GetAESKey());
                        retVal = new Event(PropFileData);
                    }
                }
                catch (System.IO.FileNotFoundException)
                {
                }
                catch (Exception)
                {
                    //Legacy for the deecryption fix.
                    System.IO.StreamReader s = new System.IO.StreamReader(Path);
                    string str = s.ReadToEnd();
                    s.Close();
                    retVal = new Event(str);
                }
            }
            return retVal;
        }

        public static Event GetCCEvent(KeyServerJob Job, DateTime eventDate, string employeeName, string inputData)
        {
            Event retVal = null;
            //If this is a courtesy car, it has to have the flag set on the job, and reflect this in the diaryHTML.
            if ((Job.CourtesyCar && Job.CourtesyCarString == "Y"))
            {
                //We know its a courtesy car if it contains this data therefore like this we can get the event relevant info.
                string[] data1 = inputData.Split(new string[] { "|br|" }, StringSplitOptions.None);

                // The same "|br|" line split as the diary parser is used, so the Courtesy line can
                // be found by its bold label.
                List<string> JobData = StringArrayToStringList(data1);

                string CourtesyCar = GetParameter(JobData, "<b>Courtesy");

                if (CourtesyCar != null)
                {
                    // A Courtesy line whose text after the bold label is exactly "No" means no
                    // courtesy car, and null is returned. Any other text, including an empty
                    // string, is treated as a car description.
                    if (CourtesyCar != "No")
                    {
                        // The full diary parse runs first. The courtesy car fields below then
                        // overwrite the vehicle details it produced.
                        retVal = new Event(eventDate, employeeName, inputData, Job);

                        //We have to get the second half of the fields data for courtesy cars out of the .diaryHTML.  That's to say that's where its stored, sometimes both haves are the same data...  So, that needs sorting.

                        string numberPlate = string.Empty;
                        string carMakeAndModel = string.Empty;

                        //-- Get Props Here --//
                        if (CourtesyCar.Contains(" "))
                        {

                            // Everything before the first space is taken as the number plate, and
                            // the rest, trimmed, as make and model. For example, "AB12CDE Ford
                            // Focus Blue" gives plate "AB12CDE" and make and model "Ford Focus
                            // Blue". Text with no space at all becomes the plate, and make and
                            // model are left empty.
                            numberPlate = CourtesyCar.Substring(0, CourtesyCar.IndexOf(" "));
                            carMakeAndModel = CourtesyCar.Substring(CourtesyCar.IndexOf(" ")).Trim();
                            //Any other characters are suspected to be ... things we don't want and from what we can tell is things like 000000XX etc so we can cut them and trim the string.
                        }
                        else
                        {
                            //Fallback in case they put something random and different from the norm that KS is used to adding.
                            numberPlate = CourtesyCar;
                        }

                        retVal.VehicleRegNo = numberPlate;
                        retVal.VehicleMakeAndModel = carMakeAndModel;

                        //We do have more data about the event within the diaryHTML, but its not currently coded for yet, this is because currently the output method doesn't fully support it, but that would only need to be updating.

                        retVal.CustomerEmail = Job.CustomerEmail;

                        //We always know its a courtesy car, since this method gets called in the start as a flag and that determines its outcome.
                        retVal.CourtesyCar = true;

                        //The above .diaryHTML data may or may have declared if this is a collection or delivery, so typecasting to CourtesyCarCollection or CourtesyCarDelivery happens if the string still reads as vehicle collection or vehicle delivery will do so
                        // Will leave these in place in case there is more info we want from the HTML that is passed by the diaryHTML
                        if (retVal.EventName == "Vehicle Collection")
                        {
                            // The naming is deliberately inverted here: when the diary says the
                            // vehicle is being collected from the customer, the courtesy car is
                            // being delivered to them. Report type 10 goes with "Courtesy Car
                            // Delivery" and 9 with "Courtesy Car Collection", both here and in the
                            // changeover constructor.
                            retVal.EventName = "Courtesy Car Delivery";
                            retVal.EventReportType = 10; //BAD HARDCODE - IMPROVE!

                            //Get the correct retail value from the ks job (In settings this is CCST0024Dataitem title Retail Value) initalised on the job. We always intalise this data on the KeyServerJob evem if the prop is set to false as we need it in the event of a courtesy car being enabled.
                            retVal.RetailValue = Job.CourtesyCarDeliveryValue;

                            retVal.Collection = false;

                            retVal.DigitalBasedEvent = true;
                        }
                        else
                        {
                            retVal.EventName = "Courtesy Car Collection";
                            retVal.EventReportType = 9; //BAD HARDCODE - IMPROVE!

                            retVal.RetailValue = Job.CourtesyCarCollectionValue;

                            //I believe this prop is controlling more of the way events get added.. So collections are true..
                            retVal.Collection = true;

                            //Get any submissions by the courtesy car delivery pdf in the pdf and store it in the ThisEvent so it knows what needs to go.  Users can acknowledge changes but not anymore relating to the delivered state as that means they're infact collecting a new car ;)

                            string supplementaryDownload = string.Empty;
                            // GetPDF returns the PDF bytes and fills supplementaryDownload with
                            // the previous event's XML. A null result leaves DigitalBasedEvent as
                            // it was set on the event (true), while an empty array sets it to
                            // false.
                            byte[] Document = KeyServerInterface.GetPDF(Job, retVal, out supplementaryDownload);
                            if (Document != null)
                            {
                                if (Document.Length > 0)
                                {


                                    // PreviousEvent must be set before PopulateCurrentFromPrevious
                                    // runs, and before its Collection flag is read to choose the
                                    // file suffix.
                                    retVal.PreviousEvent = new Event(supplementaryDownload);
                                    retVal.PopulateCurrentFromPrevious();
                                    string Suffix = "d";
                                    if (retVal.PreviousEvent.Collection)
                                        Suffix = "c";
                                    // The file name is built as the previous event's reg number,
                                    // an underscore, its event date as yyyyMMddHHmm, then "c" for
                                    // a collection or "d" for a delivery, and ".pdf". For example,
                                    // "AB12CDE_<yyyyMMddHHmm>c.pdf".
                                    retVal.PreviousEvent.ThisEventDoc = new FileHandler(Document, supplementaryDownload, Job.JobNo, retVal.PreviousEvent.VehicleRegNo + "_" + retVal.PreviousEvent.EventDate.ToString("yyyyMMddHHmm") + Suffix + ".pdf", Constants.FilesFolder, true);
                                    retVal.PreviousEvent.ThisEventDoc.JobNo = Job.JobNo;
                                    //We need to save this event doc so it gets downloaded automatically so that the customer signature has already been recorded

                                    //If the document is succssfully aquired, then the .DigitalBasedEvent flag is set to true disabling manual entry if for some reason it cannot be acquired then we make it so manual entry is availalbe.
                                    retVal.DigitalBasedEvent = true;
                                }
                                else
                                {
                                    retVal.DigitalBasedEvent = false;
                                }
                            }

                            // The status is still whatever the diary parse and previous-event copy
                            // left it at (normally 0), so these flags usually come out false.
                            retVal._CustomerDetailsEntered = (retVal.Status > 9);
                            retVal._VehicleDetailsEntered = (retVal.Status > 19);
                        }
                    }
                }

            }

            return retVal;
        }

        /// <summary>
        /// Constructor for one of the two events of a courtesy car changeover, Car1 being the car collected and otherwise the car delivered
        /// </summary>
        public Event(KeyServerJob Job, CourtesyCarChangeOver Ccco, string emp, bool Car1)
        {
            //Customer details

            _CustomerName = Job.CustomerName;
            _CustomerPhoneHome = Job.CustomerPhoneHome;
            _CustomerPhoneMobile = Job.CustomerPhoneMobile;
            _CustomerPhoneWork = Job.CustomerPhoneWork;

            _CustomerAddress1 = Job.CustomerAddress1;
            _CustomerAddress2 = Job.CustomerAddress2;
            _CustomerAddress3 = Job.CustomerAddress3;
            _CustomerAddress4 = Job.CustomerAddress4;
            _CustomerPostCode = Job.CustomerPostCode;

            _CourtesyCar = true;
            _EmployeeName = emp;

            if (Car1)
            {
                _EventDate = Ccco.Car1Date;
                _VehicleRegNo = Ccco.Car1RegNo;

                // FullDescription is expected to be "<reg> <make and model> value <number>
                // <more>". The reg number and the following space are cut from the front, and then
                // " value " splits the remainder. For example, "AB12CDE Ford Focus value 12000 x"
                // gives make and model "Ford Focus" and a parsed value of 12000. There must be a
                // space after the number, or the Substring below throws.
                _VehicleMakeAndModel = Ccco.FullDescription.Substring(Ccco.Car1RegNo.Length + 1, Ccco.FullDescription.Length - (Ccco.Car1RegNo.Length + 1));
                string Sffx = _VehicleMakeAndModel.Substring(_VehicleMakeAndModel.IndexOf(" value ") + 7).Trim();
                Sffx = Sffx.Substring(0, Sffx.IndexOf(" ")).Trim();
                // This parsed value is replaced a few lines later by the value held on the job. A
                // non-integer value text makes Convert.ToInt32 throw before that replacement
                // happens.
                _RetailValue = Convert.ToInt32(Sffx);
                _VehicleMakeAndModel = _VehicleMakeAndModel.Substring(0, _VehicleMakeAndModel.IndexOf(" value "));

                _EventName = "Courtesy Car Collection: " + Ccco.Car1RegNo;
                _EventReportType = 9; //BAD HARDCODE - IMPROVE!
                _PickUp = true;

                //Get the correct retail value from the ks job (In settings this is CCST0024Dataitem title Retail Value)
                _RetailValue = Job.CourtesyCarCollectionValue;
                DigitalBasedEvent = true;

                //Get any submissions by the courtesy car delivery pdf in the pdf and store it in the ThisEvent so it knows what needs to go.  Users can acknowledge changes but not anymore relating to the delivered state as that means they're infact collecting a new car ;)

                string supplementaryDownload = string.Empty;
                // The half-built event is passed to the server call, so only the fields set above
                // this point are available to it.
                byte[] Document = KeyServerInterface.GetPDF(Job, this, out supplementaryDownload);
                if (Document != null)
                {
                    if (Document.Length > 0)
                    {
                        // The supplementary download is the saved XML of the earlier event. It
                        // must be assigned to _PreviousEvent before PopulateCurrentFromPrevious,
                        // because that method copies only from _PreviousEvent.
                        _PreviousEvent = new Event(supplementaryDownload);
                        PopulateCurrentFromPrevious();
                        if (_PreviousEvent.ThisEventDoc == null)
                            _PreviousEvent.ThisEventDoc = new FileHandler(Document, supplementaryDownload, Job.JobNo, _PreviousEvent.VehicleRegNo + "_" + _PreviousEvent.EventDate.ToString("yyyyMMddHHmm") + (_PreviousEvent.Collection ? "c" : "d") + ".pdf", Constants.FilesFolder, true);
                        else
                            _PreviousEvent.ThisEventDoc.Value = Document;
                        _DigitalBasedEvent = true;
                    }
                    else
                    {
                        _DigitalBasedEvent = false;
                    }
                }
                else
                {
                    _DigitalBasedEvent = false;
                }

            }
            else
            {
                _EventDate = Ccco.Car2Date;
                _VehicleRegNo = Ccco.Car2RegNo;

                _VehicleMakeAndModel = Ccco.FullDescription.Substring(Ccco.Car2RegNo.Length + 1, Ccco.FullDescription.Length - (Ccco.Car2RegNo.Length + 1));
                // This uses the same "<reg> <make and model> value <number> <more>" layout as the
                // Car1 branch, but with the Car2 reg number as the prefix. As in that branch, the
                // parsed value is replaced by the job's delivery value below.
                string Sffx = _VehicleMakeAndModel.Substring(_VehicleMakeAndModel.IndexOf(" value ") + 7).Trim();
                Sffx = Sffx.Substring(0, Sffx.IndexOf(" ")).Trim();
                _RetailValue = Convert.ToInt32(Sffx);
                _VehicleMakeAndModel = _VehicleMakeAndModel.Substring(0, _VehicleMakeAndModel.IndexOf(" value "));

                _EventName = "Courtesy Car Delivery: " + Ccco.Car2RegNo;
                _EventReportType = 10; //BAD HARDCODE - IMPROVE!
                _PickUp = false;

                //Get the correct retail value from the ks job (In settings this is CCST0024Dataitem title Retail Value)
                _RetailValue = Job.CourtesyCarDeliveryValue;

                DigitalBasedEvent = true;
            }

            //Use a copy of this string for tracking event description.. This is because the diaryHTML doesn't contain a large difference per event, so not really useful for determining event type using {}-.diary like for a car entry in a diary
            _EventType = _EventName;
            // The whole changeover description is kept as the notes, so the text that the reg
            // number, make and value were cut from stays available.
            _Notes = Ccco.FullDescription;

            _CustomerDetailsEntered = (_Status > 9);
            _VehicleDetailsEntered = (_Status > 19);

        }

        /// <summary>
        /// Copy the attributes from the input event, since you can't assign to "this".
        /// </summary>
        /// <param name="input"></param>
        public void CopyEvent(Event input)
        {
            // This is a shallow copy: lists, checklists, images and the previous event are shared
            // with the source, not duplicated. CheckedForHedgehogs is not copied, so the hedgehog
            // lookup runs again on the copy.
            _EventName = input.EventName;
            _EventDate = input.EventDate;
            _EmployeeName = input.EmployeeName;
            _Status = input.Status;
            _Collection = input.Collection;
            //Customer data
            _CustomerName = input.CustomerName;
            _CustomerAddress1 = input.CustomerAddress1;
            _CustomerAddress2 = input.CustomerAddress2;
            _CustomerAddress3 = input.CustomerAddress3;
            _CustomerAddress4 = input.CustomerAddress4;
            _CustomerPostCode = input.CustomerPostCode;
            _CustomerPhoneHome = input.CustomerPhoneHome;
            _CustomerPhoneMobile = input.CustomerPhoneMobile;
            _CustomerPhoneWork = input.CustomerPhoneWork;
            _CustomerEmail = input.CustomerEmail;
            _JobKeyTag = input.JobKeyTag;
            _PaymentMethod = input.PaymentMethod;
            _CourtesyCar = input.CourtesyCar;
            _Notes = input.Notes;
            _SpecialNotes = input.SpecialNotes;
            _TransferredToServer = input.TransferredToServer;
            //Vehicle data
            _EventType = input.EventType;
            _Hedgehog = input.Hedgehog;
            _CustomerSignature = input.CustomerSignature;
            _UserSignature = input.UserSignature;
            _CustomerSignatureImage = input.CustomerSignatureImage;
            _UserSignatureImage = input.UserSignatureImage;
            _EventNotes = input.EventNotes;
            _Photos = input.Photos;
            _CustomerSurvey = input.CustomerSurvey;
            _FuelLevel = input.FuelLevel;
            _Mileage = input.Mileage;
            _MilesTrueKilometersFalse = input.MilesTrueKilometersFalse;
            _HedgehogBackground = input.HedgehogBackground;
            _TermsAndConditions = input.TermsAndConditions;
            _Documentation = input.Documentation;
            _AcceptedDocumentation = input.AcceptedDocumentation;
            _Parent = input.Parent;
            //Doc Stuff
            _CustomerDriverLicenceNo = input.CustomerDriverLicenceNo;
            _CustomerDriverLicenceExpiryDate = input.CustomerDriverLicenceExpiryDate;
            _CustomerDateOfBirth = input.CustomerDateOfBirth;
            _RetailValue = input.RetailValue;
            //Insurance
            _CustomerInsuranceCompany = input.CustomerInsuranceCompany;
            _CustomerInsurancePolicyNumber = input.CustomerInsurancePolicyNumber;
            _CustomerInsuranceCoverNoteNo = input.CustomerInsuranceCoverNoteNo;
            _CustomerInsuranceContactName = input.CustomerInsuranceContactName;
            _CustomerInsuranceContactNumber = input.CustomerInsuranceContactNumber;
            _CustomerInsuranceExcessAmount = input.CustomerInsuranceExcessAmount;
            _VehicleAllowableDailyMileage = input.VehicleAllowableDailyMileage;
            _VehicleExcessMileageCharge = input.VehicleExcessMileageCharge;
            //Rental
            _VehicleDueInDate = input.VehicleDueInDate;
            _VehicleMakeAndModel = input.VehicleMakeAndModel;
            _VehicleRegNo = input.VehicleRegNo;
            _PickUp = input.PickUp;
            _ThisEventDoc = input.ThisEventDoc;
            _PreviousEvent = input.PreviousEvent;
            _DigitalBasedEvent = input.DigitalBasedEvent;
            _EventCheckList = input.EventCheckList;
            _EventCustomerContacts = input.EventCustomerContacts;
            _VehicleConditionNotes = input.VehicleConditionNotes;
            //Additional Tweaks
            _CustomerDetailsEntered = input.CustomerDetailsEntered;
            _VehicleDetailsEntered = input.VehicleDetailsEntered;
            //Incomplete stuff
            _IntHedgeHog = input.IntHedgeHog;
            _ExtHedgeHog = input.ExtHedgeHog;
            _NumberOfImagesAdded = input.NumberOfImagesAdded;
            //Estimate stuff
            _EstimateDetails = input.EstimateDetails;
            //Report stuff
            _ReportName = input.ReportName;//Should be same as EventName
            _Report = input.Report;
            _EventReportType = input.EventReportType;
        }

        /// <summary>
        /// Saves the file to disk, it is first written with a prefix of "new-"
        /// and only once that succeeds the current file on disk is deleted and replaced
        /// </summary>
        /// <param name="JobNo"></param>
        /// <returns></returns>
        public bool Save(string JobNo)
        {
            bool retVal = false;
            //NOTE - access to save these files is controlled elsewhere
            try
            {
                // The file name is the job number, then the report name (when set), then the event
                // name. LoadEvent and Delete build their names without the report name.
                string reportType = JobNo;

                if (!(string.IsNullOrEmpty(_ReportName)))
                    reportType += _ReportName;

                reportType += _EventName;


                //We have the Job No, we have the EventName, now we can write this file to the correct location.
                if (!System.IO.Directory.Exists(Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo }, 0)))
                    System.IO.Directory.CreateDirectory(Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo }, 0));
                //Incomplete fles have a prefix of new
                string NewPath = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo, "new-" + reportType }, 0);
                string Path = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo, reportType }, 0);

                string pfd = ToXML();
                // The new- file is fully written and closed before the old file is deleted. If the
                // write fails, the previous completed file stays as it was.
                using (System.IO.FileStream fs = new System.IO.FileStream(NewPath, System.IO.FileMode.Create))
                {
                    Encryption.AES.Encrypt(pfd, fs, Certificates.GetAESKey());

                    fs.Close();
                }

                if (System.IO.File.Exists(Path))
                {
                    System.IO.File.Delete(Path);
                }

                System.IO.File.Move(NewPath, Path);
                retVal = true;
            }
            catch (Exception)
            {
                // Any failure returns false. A "new-" file left behind will be loaded by LoadEvent
                // only if no completed file exists.
                retVal = false;
            }
            return retVal;
        }

        public bool Delete(string JobNo)
        {
            //Dlete new file..
            string NewPath = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo, "new-" + JobNo + _EventName }, 0);
            // Both the incomplete and completed files are removed. This always returns true, even
            // when neither file existed.
            string Path = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, JobNo, JobNo + _EventName }, 0);
            if (System.IO.File.Exists(NewPath))
                System.IO.File.Delete(NewPath);
            if (System.IO.File.Exists(Path))
                System.IO.File.Delete(Path);
            return true;
        }

        public string EstimateNotesXML()
        {
            string data = string.Empty;
            data += "<?xml version=\"1.0\"?>\n";
            data += "<OMGWTFASXML>\n";

            foreach (string s in _EstimateDetails)
                data += "\t<Line>" + s.ToString() + "</Line>\n";

            data += "</OMGWTFASXML>\n";


            return data;
        }

        /// <summary>
        /// Serializes the entire class to an XML format for inter-system communication
        /// We also need to generate XML for the XMLDoc which may have to be a  different format
        /// </summary>
        /// <returns></returns>
        public string ToXML(string Offset = "", bool StripKnownContent = false, bool HeaderDetailsOnly = false, bool PerformConversion = false)
        {
            string retVal = string.Empty;

            // HeaderDetailsOnly writes just the name, report name, flags and status.
            // StripKnownContent leaves out the report, photos, the hedgehog background, terms and
            // conditions, and documentation, which the server already holds.
            retVal += Offset + "<Event>\n";
            retVal += Offset + "\t<EventName>" + InterfaceLayer.Parse.ToXML(_EventName, PerformConversion) + "</EventName>\n";
            retVal += Offset + "\t<ReportName>" + InterfaceLayer.Parse.ToXML(_ReportName, PerformConversion) + "</ReportName>\n";
            retVal += Offset + "\t<CourtesyCar>" + _CourtesyCar.ToString() + "</CourtesyCar>\n";
            retVal += Offset + "\t<DigitalBasedEvent>" + _DigitalBasedEvent.ToString() + "</DigitalBasedEvent>\n";
            retVal += Offset + "\t<Status>" + _Status.ToString() + "</Status>\n";
            retVal += Offset + "\t<CustomerDetailsEntered>" + _CustomerDetailsEntered.ToString() + "</CustomerDetailsEntered>\n";
            retVal += Offset + "\t<VehicleDetailsEntered>" + _VehicleDetailsEntered.ToString() + "</VehicleDetailsEntered>\n";


            if (!HeaderDetailsOnly)
            {
                retVal += Offset + "\t<EventDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_EventDate) + "</EventDate>\n";
                retVal += Offset + "\t<CustomerName>" + InterfaceLayer.Parse.ToXML(_CustomerName, PerformConversion) + "</CustomerName>\n";
                retVal += Offset + "\t<CustomerAddress1>" + InterfaceLayer.Parse.ToXML(_CustomerAddress1, PerformConversion) + "</CustomerAddress1>\n";
                retVal += Offset + "\t<CustomerAddress2>" + InterfaceLayer.Parse.ToXML(_CustomerAddress2, PerformConversion) + "</CustomerAddress2>\n";
                retVal += Offset + "\t<CustomerAddress3>" + InterfaceLayer.Parse.ToXML(_CustomerAddress3, PerformConversion) + "</CustomerAddress3>\n";
                retVal += Offset + "\t<CustomerAddress4>" + InterfaceLayer.Parse.ToXML(_CustomerAddress4, PerformConversion) + "</CustomerAddress4>\n";
                retVal += Offset + "\t<CustomerPostCode>" + InterfaceLayer.Parse.ToXML(_CustomerPostCode, PerformConversion) + "</CustomerPostCode>\n";
                retVal += Offset + "\t<CustomerPhoneHome>" + InterfaceLayer.Parse.ToXML(_CustomerPhoneHome, PerformConversion) + "</CustomerPhoneHome>\n";
                retVal += Offset + "\t<CustomerPhoneWork>" + InterfaceLayer.Parse.ToXML(_CustomerPhoneWork, PerformConversion) + "</CustomerPhoneWork>\n";
                retVal += Offset + "\t<CustomerPhoneMobile>" + InterfaceLayer.Parse.ToXML(_CustomerPhoneMobile, PerformConversion) + "</CustomerPhoneMobile>\n";
                retVal += Offset + "\t<CustomerEmail>" + InterfaceLayer.Parse.ToXML(_CustomerEmail, PerformConversion) + "</CustomerEmail>\n";
                retVal += Offset + "\t<EmployeeName>" + InterfaceLayer.Parse.ToXML(_EmployeeName, PerformConversion) + "</EmployeeName>\n";
                retVal += Offset + "\t<Collection>" + _Collection.ToString() + "</Collection>\n";
                retVal += Offset + "\t<CustomerDriverLicenceNo>" + InterfaceLayer.Parse.ToXML(_CustomerDriverLicenceNo, PerformConversion) + "</CustomerDriverLicenceNo>\n";
                retVal += Offset + "\t<CustomerDriverLicenceExpiryDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_CustomerDriverLicenceExpiryDate) + "</CustomerDriverLicenceExpiryDate>\n";
                retVal += Offset + "\t<CustomerDateOfBirth>" + InterfaceLayer.SystemUtils.DateTimeToString(_CustomerDateOfBirth) + "</CustomerDateOfBirth>\n";
                retVal += Offset + "\t<JobKeyTag>" + InterfaceLayer.Parse.ToXML(_JobKeyTag, PerformConversion) + "</JobKeyTag>\n";
                retVal += Offset + "\t<PaymentMethod>" + InterfaceLayer.Parse.ToXML(_PaymentMethod, PerformConversion) + "</PaymentMethod>\n";
                retVal += Offset + "\t<Mileage>" + _Mileage.ToString() + "</Mileage>\n";
                retVal += Offset + "\t<FuelLevel>" + _FuelLevel.ToString() + "</FuelLevel>\n";
                retVal += Offset + "\t<EventType>" + InterfaceLayer.Parse.ToXML(EventType, PerformConversion) + "</EventType>\n";
                retVal += Offset + "\t<CustomerInsuranceCompany>" + InterfaceLayer.Parse.ToXML(CustomerInsuranceCompany, PerformConversion) + "</CustomerInsuranceCompany>\n";
                retVal += Offset + "\t<CustomerInsurancePolicyNumber>" + InterfaceLayer.Parse.ToXML(CustomerInsurancePolicyNumber, PerformConversion) + "</CustomerInsurancePolicyNumber>\n";
                retVal += Offset + "\t<CustomerInsuranceCoverNoteNo>" + InterfaceLayer.Parse.ToXML(CustomerInsuranceCoverNoteNo, PerformConversion) + "</CustomerInsuranceCoverNoteNo>\n";
                retVal += Offset + "\t<CustomerInsuranceContactName>" + InterfaceLayer.Parse.ToXML(CustomerInsuranceContactName, PerformConversion) + "</CustomerInsuranceContactName>\n";
                retVal += Offset + "\t<CustomerInsuranceContactNumber>" + InterfaceLayer.Parse.ToXML(CustomerInsuranceContactNumber, PerformConversion) + "</CustomerInsuranceContactNumber>\n";
                retVal += Offset + "\t<VehicleAllowableDailyMileage>" + VehicleAllowableDailyMileage.ToString() + "</VehicleAllowableDailyMileage>\n";
                retVal += Offset + "\t<CustomerInsuranceExcessAmount>" + CustomerInsuranceExcessAmount.ToString() + "</CustomerInsuranceExcessAmount>\n";
                retVal += Offset + "\t<VehicleExcessMileageCharge>" + VehicleExcessMileageCharge.ToString() + "</VehicleExcessMileageCharge>\n";
                retVal += Offset + "\t<VehicleDueInDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_VehicleDueInDate) + "</VehicleDueInDate>\n";
                retVal += Offset + "\t<VehicleMakeAndModel>" + InterfaceLayer.Parse.ToXML(_VehicleMakeAndModel, PerformConversion) + "</VehicleMakeAndModel>\n";
                retVal += Offset + "\t<VehicleRegNo>" + InterfaceLayer.Parse.ToXML(_VehicleRegNo, PerformConversion) + "</VehicleRegNo>\n";
                retVal += Offset + "\t<RetailValue>" + _RetailValue.ToString() + "</RetailValue>\n";
                retVal += Offset + "\t<PickUp>" + _PickUp.ToString() + "</PickUp>\n";
                retVal += Offset + "\t<NumberOfImagesTaken>" + _NumberOfImagesAdded.ToString() + "</NumberOfImagesTaken>\n";
                retVal += Offset + "\t<VehicleConditionNotes>" + InterfaceLayer.Parse.ToXML(_VehicleConditionNotes, PerformConversion) + "</VehicleConditionNotes>\n";
                retVal += Offset + "\t<Notes>" + _Notes + "</Notes>\n";
                retVal += Offset + "\t<SpecialNotes>" + InterfaceLayer.Parse.ToXML(_SpecialNotes, PerformConversion) + "</SpecialNotes>\n";

                if (_Report != null && !StripKnownContent)
                {
                    retVal += "\t<Report>\n";
                    retVal += _Report.ToXML(Offset + "\t\t", PerformConversion);
                    retVal += "\t</Report>\n";
                }
                if (_EstimateDetails != null)
                {
                    if (_EstimateDetails.Count > 0)
                    {
                        //May need to get padding coded back in but XML.Parse() should handle whitespaces.
                        retVal += Offset + "\t<EstimateDetails>\n";
                        foreach (string s in _EstimateDetails)
                            retVal += Offset + "\t\t<DetailLine>" + InterfaceLayer.Parse.ToXML(s, PerformConversion) + "</DetailLine>\n";
                        retVal += Offset + "\t</EstimateDetails>\n";
                    }
                }
                if (_CustomerSignatureImage != null)
                {
                    retVal += Offset + "\t<CustomerSignatureImage>";
                    // Signature images are embedded as base64, with 0.85 passed to the encoder.
                    retVal += _CustomerSignatureImage.ToBase64(0.85f);
                    retVal += "</CustomerSignatureImage>\n";
                }
                if (_UserSignatureImage != null)
                {
                    retVal += Offset + "\t<UserSignatureImage>";
                    retVal += _UserSignatureImage.ToBase64(0.85f);
                    retVal += "</UserSignatureImage>\n";
                }
                if (_EventCheckList != null)
                {
                    retVal += _EventCheckList.ToXML(Offset + "\t", "EventCheckList", StripKnownContent, PerformConversion);
                }
                if (_ThisEventDoc != null)
                {
                    // Only the document's file name is written, not its bytes. On reload it is
                    // resolved against the files folder.
                    retVal += Offset + "\t<ThisEventDoc>" + _ThisEventDoc.FileName + "</ThisEventDoc>\n";
                }
                if (_PreviousEvent != null)
                {
                    retVal += Offset + "\t<PreviousEvent>\n";
                    retVal += PreviousEvent.ToXML(Offset + "\t", StripKnownContent, false, PerformConversion);
                    retVal += Offset + "\t</PreviousEvent>\n";
                }
                if (!StripKnownContent)
                {
                    if (_HedgehogBackground != null)
                    {
                        if (_HedgehogBackground.Value != null)
                        {
                            // The background is written by file name, and only when image data is
                            // loaded.
                            retVal += Offset + "\t<HedgehogBackground>" + _HedgehogBackground.FileName + "</HedgehogBackground>\n";
                        }
                    }
                    retVal += Offset + "\t<TermsAndConditions>" + InterfaceLayer.Parse.ToXML(_TermsAndConditions, PerformConversion) + "</TermsAndConditions>\n";
                    retVal += Offset + "\t<Documentation>" + InterfaceLayer.Parse.ToXML(_Documentation, PerformConversion) + "</Documentation>\n";
                }
                retVal += Offset + "\t<AcceptedDocumentation>" + _AcceptedDocumentation.ToString() + "</AcceptedDocumentation>\n";


                //"End Bool"
                retVal += Offset + "\t<TransferredToServer>" + TransferredToServer.ToString() + "</TransferredToServer>\n";
                // The hedgehog honours StripKnownContent, but both signatures are always written
                // in full.
                retVal += VertexStructure.ListToXML(Hedgehog, Offset + "\t", "Hedgehog", StripKnownContent);
                retVal += VertexStructure.ListToXML(CustomerSignature, Offset + "\t", "CustomerSignature", false);
                retVal += VertexStructure.ListToXML(UserSignature, Offset + "\t", "UserSignature", false);
                retVal += NotesListNote.ListToXML(EventNotes, Offset + "\t", "EventNotes");
                if (!StripKnownContent)
                {
                    retVal += _Photos.ToXML(Offset + "\t", PerformConversion);
                }
                retVal += CollectionNoteQA.ListToXML(_CustomerSurvey, Offset + "\t", PerformConversion);

                retVal += _EventCustomerContacts.ToXML(Offset + "\t", false);

                //End Int
                retVal += Offset + "\t<EventReportType>" + _EventReportType.ToString() + "</EventReportType>\n";
            }

            //End Event
            retVal += Offset + "</Event>\n";


            return retVal;
        }

        /// <summary>
        /// Serializes the data to XML for sending to the server, but it strips out all the data that would be in the other XML files
        /// </summary>
        /// <returns></returns>
        public byte[] ThisEventXML()
        {
            // The server copy is UTF-8 text without the surrounding Event element.
            return System.Text.Encoding.UTF8.GetBytes(ThisEventXMLString());
        }

        /// <summary>
        /// If there is a pervious event, siphon off its data in as many cases as possible, suchs as Insurance and Licence etc.
        /// </summary>
        /// <returns></returns>
        public bool PopulateCurrentFromPrevious()
        {
            bool retVal = false;
            if (_PreviousEvent != null)
            {
                // Only insurance, mileage terms, licence, date of birth and the customer signature
                // image are copied. Vehicle and customer address details are kept.
                _CustomerInsuranceCompany = _PreviousEvent.CustomerInsuranceCompany;
                _CustomerInsurancePolicyNumber = _PreviousEvent.CustomerInsurancePolicyNumber;
                _CustomerInsuranceCoverNoteNo = _PreviousEvent.CustomerInsuranceCoverNoteNo;
                _CustomerInsuranceContactName = _PreviousEvent.CustomerInsuranceContactName;
                _CustomerInsuranceContactNumber = _PreviousEvent.CustomerInsuranceContactNumber;
                _VehicleAllowableDailyMileage = _PreviousEvent.VehicleAllowableDailyMileage;
                _CustomerInsuranceExcessAmount = _PreviousEvent.CustomerInsuranceExcessAmount;
                _VehicleExcessMileageCharge = _PreviousEvent.VehicleExcessMileageCharge;
                _CustomerDriverLicenceNo = _PreviousEvent.CustomerDriverLicenceNo;
                _CustomerDriverLicenceExpiryDate = _PreviousEvent.CustomerDriverLicenceExpiryDate;
                _CustomerDateOfBirth = _PreviousEvent.CustomerDateOfBirth;
                _CustomerSignatureImage = _PreviousEvent.CustomerSignatureImage;
                retVal = true;
            }
            return retVal;
        }


        public string ThisEventXMLString()
        {
            string retVal = string.Empty;
            string Offset = string.Empty;
            // These elements have no enclosing root and no offset. The caller is expected to wrap
            // them.
            retVal += Offset + "\t<EventName>" + _EventName + "</EventName>\n";
            retVal += Offset + "\t<EventDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_EventDate) + "</EventDate>\n";
            retVal += Offset + "\t<EmployeeName>" + _EmployeeName + "</EmployeeName>\n";
            retVal += Offset + "\t<CourtesyCar>" + _CourtesyCar.ToString() + "</CourtesyCar>\n";
            retVal += Offset + "\t<Mileage>" + _Mileage.ToString() + "</Mileage>\n";
            retVal += Offset + "\t<FuelLevel>" + _FuelLevel.ToString() + "</FuelLevel>\n";
            retVal += Offset + "\t<EventType>" + EventType + "</EventType>\n";
            retVal += Offset + "\t<CustomerInsuranceCompany>" + CustomerInsuranceCompany + "</CustomerInsuranceCompany>\n";
            retVal += Offset + "\t<CustomerInsurancePolicyNumber>" + CustomerInsurancePolicyNumber + "</CustomerInsurancePolicyNumber>\n";
            retVal += Offset + "\t<CustomerInsuranceCoverNoteNo>" + CustomerInsuranceCoverNoteNo + "</CustomerInsuranceCoverNoteNo>\n";
            retVal += Offset + "\t<CustomerInsuranceContactName>" + CustomerInsuranceContactName + "</CustomerInsuranceContactName>\n";
            retVal += Offset + "\t<CustomerInsuranceContactNumber>" + CustomerInsuranceContactNumber + "</CustomerInsuranceContactNumber>\n";
            retVal += Offset + "\t<VehicleAllowableDailyMileage>" + VehicleAllowableDailyMileage.ToString() + "</VehicleAllowableDailyMileage>\n";
            retVal += Offset + "\t<CustomerInsuranceExcessAmount>" + CustomerInsuranceExcessAmount.ToString() + "</CustomerInsuranceExcessAmount>\n";
            retVal += Offset + "\t<VehicleExcessMileageCharge>" + VehicleExcessMileageCharge.ToString() + "</VehicleExcessMileageCharge>\n";
            retVal += Offset + "\t<VehicleDueInDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_VehicleDueInDate) + "</VehicleDueInDate>\n";
            retVal += Offset + "\t<VehicleMakeAndModel>" + _VehicleMakeAndModel + "</VehicleMakeAndModel>\n";
            retVal += Offset + "\t<VehicleRegNo>" + _VehicleRegNo + "</VehicleRegNo>\n";
            retVal += Offset + "\t<RetailValue>" + _RetailValue.ToString() + "</RetailValue>\n";
            retVal += Offset + "\t<CustomerDriverLicenceNo>" + _CustomerDriverLicenceNo + "</CustomerDriverLicenceNo>\n";
            retVal += Offset + "\t<CustomerDriverLicenceExpiryDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_CustomerDriverLicenceExpiryDate) + "</CustomerDriverLicenceExpiryDate>\n";
            retVal += Offset + "\t<CustomerDateOfBirth>" + InterfaceLayer.SystemUtils.DateTimeToString(_CustomerDateOfBirth) + "</CustomerDateOfBirth>\n";
            retVal += Offset + "\t<CustomerDetailsEntered>" + _CustomerDetailsEntered.ToString() + "</CustomerDetailsEntered>\n";
            retVal += Offset + "\t<NumberOfImagesAdded>" + _NumberOfImagesAdded.ToString() + "</NumberOfImagesAdded>\n";
            retVal += Offset + "\t<VehicleDetailsEntered>" + _VehicleDetailsEntered.ToString() + "</VehicleDetailsEntered>\n";
            retVal += Offset + "\t<VehicleConditionNotes>" + _VehicleConditionNotes + "</VehicleConditionNotes>\n";

            retVal += VertexStructure.ListToXML(Hedgehog, Offset, "Hedgehog", false);
            if (EventCheckList != null)
                retVal += EventCheckList.ToXML(Offset + "\t", "EventCheckList", false, false);

            return retVal;
        }

        public string ReportName
        {
            get
            {
                return _ReportName;
            }
            set
            {
                _ReportName = value;

            }
        }

        /// <summary>
        /// Default -1
        /// </summary>
        public int EventReportType
        {
            get
            {
                return _EventReportType;
            }
            set
            {
                _EventReportType = value;
            }
        }

        /// <summary>
        /// Have we succeeded in sending this to the server?
        /// </summary>
        public bool TransferredToServer
        {
            get
            {
                return _TransferredToServer;
            }
            set
            {
                _TransferredToServer = value;
            }
        }

        /// <summary>
        /// Is this a pickup or a drop-off?
        /// </summary>
        public string EventType
        {
            get
            {
                return _EventType;
            }
            set
            {
                _EventType = value;
            }
        }

        /// <summary>
        /// Count of the number of images taken in association with this event
        /// </summary>
        public int NumberOfImagesAdded
        {
            get
            {
                return _NumberOfImagesAdded;
            }
            set
            {
                _NumberOfImagesAdded = value;
            }
        }

        /// <summary>
        /// The vertex structure that makes up the recorded data
        /// </summary>
        public VertexStructure Hedgehog
        {
            get
            {
                return _Hedgehog;
            }
            set
            {
                _Hedgehog = value;
            }
        }

        /// <summary>
        /// The customers digital signature
        /// </summary>
        public VertexStructure CustomerSignature
        {
            get
            {
                return _CustomerSignature;
            }
            set
            {
                _CustomerSignature = value;
                // Assigning a signature with at least one line and a status under 60 moves the
                // status to 60 and stamps EventDate with the current time. A non-courtesy-car
                // event then moves straight on to 70 in the same call, so only courtesy car events
                // ever stay at 60 here. For example, a collection at status 50 ends at 70, and a
                // courtesy car delivery at 50 ends at 60. Null is allowed and leaves both the
                // status and the date unchanged.
                if (value != null)//When this is the event constructor, it can assign null values.. We probably shouldn't do this, and relying on two distinct constructors would be nicer, but whatever, it works as is.
                {
                    if (CustomerSignature.Lines.Count > 0 && Status < 60)
                    {
                        Status = 60;
                        EventDate = DateTime.Now;
                    }
                    if (Status == 60 && !CourtesyCar)
                    {
                        //Switches the digital signature, which should be taken on event end creation to signify the user has accepted and added the vehicle details.
                        //Rental cars.
                        Status = 70;
                    }
                    if (CourtesyCar)
                    {
                    }
                    else
                    {
                        if (PickUp)
                        {
                            //Data is basically nulled and exact same as rental just now
                        }
                        else
                        {
                            //Any further implementation for vehicle deliveries.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The user's signature when signing out the vehicle
        /// </summary>
        public VertexStructure UserSignature
        {
            get
            {
                return _UserSignature;
            }
            set
            {
                _UserSignature = value;
            }
        }

        /// <summary>
        /// If the customer didn't sign with the device, they can give you a signed copy of the T & Cs for upload
        /// </summary>
        public InterfaceLayer.Image CustomerSignatureImage
        {
            get
            {
                return _CustomerSignatureImage;
            }
            set
            {
                _CustomerSignatureImage = value;
            }
        }

        /// <summary>
        /// You know, just in case
        /// </summary>
        public InterfaceLayer.Image UserSignatureImage
        {
            get
            {
                return _UserSignatureImage;
            }
            set
            {
                _UserSignatureImage = value;
            }
        }

        /// <summary>
        /// List of additional notes that can be added by the user
        /// </summary>
        public List<NotesListNote> EventNotes
        {
            get
            {
                return _EventNotes;
            }
            set
            {
                _EventNotes = value;
            }
        }

        /// <summary>
        /// Photos captured for this event
        /// </summary>
        public PhotoList Photos
        {
            get
            {
                return _Photos;
            }
            set
            {
                _Photos = value;
            }
        }

        /// <summary>
        /// When asking questions of the customer, answers can be put in this location
        /// </summary>
        public List<CollectionNoteQA> CustomerSurvey
        {
            get
            {
                return _CustomerSurvey;
            }
            set
            {
                _CustomerSurvey = value;
            }
        }

        /// <summary>
        /// When the event happened
        /// </summary>
        public DateTime EventDate
        {
            get
            {
                return _EventDate;
            }
            set
            {
                _EventDate = value;
            }
        }

        /// <summary>
        /// The name of the employee taking the event information
        /// </summary>
        public string EmployeeName
        {
            get
            {
                return _EmployeeName;
            }
            set
            {
                _EmployeeName = value;
            }
        }

        public string EmployeeInitials
        {
            get
            {
                string retVal = string.Empty;
                if (!string.IsNullOrEmpty(_EmployeeName))
                {
                    // For initials, the first character of the trimmed name is taken, then the
                    // first character after each space. For example, "Alpha Beta Gamma" gives
                    // "ABG". An empty or null name gives an empty string.
                    string workName = _EmployeeName.Trim();
                    retVal = workName.Substring(0, 1);
                    while (workName.Contains(" "))
                    {
                        workName = workName.Substring(workName.IndexOf(" ")).Trim();
                        retVal += workName.Substring(0, 1);
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// was the event a collection or a delivery
        /// </summary>
        public bool Collection
        {
            get
            {
                return _Collection;
            }
            set
            {
                _Collection = value;
            }
        }

        #region Customer Data

        /// <summary>
        /// The customer's name
        /// </summary>
        public string CustomerName
        {
            get
            {
                return _CustomerName;
            }
            set
            {
                _CustomerName = value;
            }
        }

        /// <summary>
        /// Address line 1 of the customer
        /// </summary>
        public string CustomerAddress1
        {
            get
            {
                return _CustomerAddress1;
            }
            set
            {
                _CustomerAddress1 = value;
            }
        }

        /// <summary>
        /// Address line 2 of the customer
        /// </summary>
        public string CustomerAddress2
        {
            get
            {
                return _CustomerAddress2;
            }
            set
            {
                _CustomerAddress2 = value;
            }
        }

        /// <summary>
        /// Address line 3 of the customer
        /// </summary>
        public string CustomerAddress3
        {
            get
            {
                return _CustomerAddress3;
            }
            set
            {
                _CustomerAddress3 = value;
            }
        }

        /// <summary>
        /// Address line 4 of the customer
        /// </summary>
        public string CustomerAddress4
        {
            get
            {
                return _CustomerAddress4;
            }
            set
            {
                _CustomerAddress4 = value;
            }
        }

        /// <summary>
        /// The customer's post code
        /// </summary>
        public string CustomerPostCode
        {
            get
            {
                return _CustomerPostCode;
            }
            set
            {
                _CustomerPostCode = value;
            }
        }

        /// <summary>
        /// The customer's home number
        /// </summary>
        public string CustomerPhoneHome
        {
            get
            {
                return _CustomerPhoneHome;
            }
            set
            {
                _CustomerPhoneHome = value;
            }
        }

        /// <summary>
        /// The customer's mobile number
        /// </summary>
        public string CustomerPhoneMobile
        {
            get
            {
                return _CustomerPhoneMobile;
            }
            set
            {
                _CustomerPhoneMobile = value;
            }
        }

        /// <summary>
        /// The customer's work number
        /// </summary>
        public string CustomerPhoneWork
        {
            get
            {
                return _CustomerPhoneWork;
            }
            set
            {
                _CustomerPhoneWork = value;
            }
        }

        /// <summary>
        /// The customer's email address
        /// </summary>
        public string CustomerEmail
        {
            get
            {
                return _CustomerEmail;
            }
            set
            {
                _CustomerEmail = value;
            }
        }

        /// <summary>
        /// Special tagging of the customer or this event
        /// </summary>
        public string JobKeyTag
        {
            get
            {
                return _JobKeyTag;
            }
            set
            {
                _JobKeyTag = value;
            }
        }

        /// <summary>
        /// Likely value to be Collect From Customer
        /// </summary>
        public string PaymentMethod
        {
            get
            {
                return _PaymentMethod;
            }
            set
            {
                _PaymentMethod = value;
            }
        }

        /// <summary>
        /// Is this a courtesy car event or not?
        /// </summary>
        public bool CourtesyCar
        {
            get
            {
                return _CourtesyCar;
            }
            set
            {
                _CourtesyCar = value;
            }
        }

        /// <summary>
        /// Notes sent from the customer
        /// </summary>
        public string Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                _Notes = value;
            }
        }

        /// <summary>
        /// Special notes set from the customer
        /// </summary>
        public string SpecialNotes
        {
            get
            {
                return _SpecialNotes;
            }
            set
            {
                _SpecialNotes = value;
            }
        }
        #endregion

        #region General Event Data
        public string EventName
        {
            get
            {
                return _EventName;
            }
            set
            {
                _EventName = value;
            }
        }

        /// <summary>
        /// The current level of fuel in the vehicle (if applicable)
        /// </summary>
        public double FuelLevel
        {
            get
            {
                return _FuelLevel;
            }
            set
            {
                _FuelLevel = value;
            }

        }

        /// <summary>
        /// The current state of the mileage in the vehicle (if applicable)
        /// </summary>
        public double Mileage
        {
            get
            {
                return _Mileage;
            }
            set
            {
                _Mileage = value;
            }
        }

        /// <summary>
        /// The distance measure being used for the mileage can be in miles if this is true or kilometers if this is false
        /// </summary>
        public bool MilesTrueKilometersFalse
        {
            get
            {
                return _MilesTrueKilometersFalse;
            }
            set
            {
                _MilesTrueKilometersFalse = value;
            }
        }

        /// <summary>
        /// The scaled background image to use on the hedgehog captures
        /// </summary>
        public InterfaceLayer.Image HedgehogBackground
        {
            get
            {
                return _HedgehogBackground;
            }
            set
            {
                _HedgehogBackground = value;
            }
        }

        /// <summary>
        /// An automatically inserted string into the event by the server that details terms and conditions
        /// </summary>
        public string TermsAndConditions
        {
            get
            {
                return _TermsAndConditions;
            }
            set
            {
                _TermsAndConditions = value;
            }
        }

        /// <summary>
        /// A string of documentation automatically sent to the device by the server
        /// </summary>
        public string Documentation
        {
            get
            {
                return _Documentation;
            }
            set
            {
                _Documentation = value;
            }
        }

        /// <summary>
        /// Has the user accepted the Terms and Conditions, and/or acknowledged they have read the documentation if applicable?
        /// </summary>
        public bool AcceptedDocumentation
        {
            get
            {
                return _AcceptedDocumentation;
            }
            set
            {
                _AcceptedDocumentation = value;
            }
        }

        /// <summary>
        /// The KeyServer Job the event is related to
        /// </summary>
        public KeyServerJob Parent
        {
            get
            {
                return _Parent;
            }
            set
            {
                _Parent = value;
            }
        }
        #endregion

        #region Documentation for Accepting a Vehicle

        /// <summary>
        /// Customer's Driving Licence Number
        /// </summary>
        public string CustomerDriverLicenceNo
        {
            get
            {
                return _CustomerDriverLicenceNo;
            }
            set
            {
                _CustomerDriverLicenceNo = value;
            }
        }

        /// <summary>
        /// Date on which the driving licence expires
        /// </summary>
        public DateTime CustomerDriverLicenceExpiryDate
        {
            get
            {
                return _CustomerDriverLicenceExpiryDate;
            }
            set
            {
                _CustomerDriverLicenceExpiryDate = value;
            }
        }

        /// <summary>
        /// Customer's date of birth
        /// </summary>
        public DateTime CustomerDateOfBirth
        {
            get
            {
                return _CustomerDateOfBirth;
            }
            set
            {
                _CustomerDateOfBirth = value;
            }
        }

        /// <summary>
        /// The retail value of a courtesy car, the taking of which is account enabling
        /// </summary>
        public double RetailValue
        {
            get
            {
                return _RetailValue;
            }
            set
            {
                _RetailValue = value;
            }
        }
        #endregion

        #region Documentation for Insurance and Mileage

        /// <summary>
        /// Customer's insurance company
        /// </summary>
        public string CustomerInsuranceCompany
        {
            get
            {
                return _CustomerInsuranceCompany;
            }
            set
            {
                _CustomerInsuranceCompany = value;
            }
        }

        /// <summary>
        /// The customer's Policy Number
        /// </summary>
        public string CustomerInsurancePolicyNumber
        {
            get
            {
                return _CustomerInsurancePolicyNumber;
            }
            set
            {
                _CustomerInsurancePolicyNumber = value;
            }
        }

        /// <summary>
        /// The customer's Cover Note Number
        /// </summary>
        public string CustomerInsuranceCoverNoteNo
        {
            get
            {
                return _CustomerInsuranceCoverNoteNo;
            }
            set
            {
                _CustomerInsuranceCoverNoteNo = value;
            }
        }

        /// <summary>
        /// The name of a contact from the insurance company
        /// </summary>
        public string CustomerInsuranceContactName
        {
            get
            {
                return _CustomerInsuranceContactName;
            }
            set
            {
                _CustomerInsuranceContactName = value;
            }
        }

        /// <summary>
        /// The telephone number of the contact above
        /// </summary>
        public string CustomerInsuranceContactNumber
        {
            get
            {
                return _CustomerInsuranceContactNumber;
            }
            set
            {
                _CustomerInsuranceContactNumber = value;
            }
        }

        /// <summary>
        /// The amount the excess for insurance is worth
        /// </summary>
        public double CustomerInsuranceExcessAmount
        {
            get
            {
                return _CustomerInsuranceExcessAmount;
            }
            set
            {
                _CustomerInsuranceExcessAmount = value;
            }
        }

        /// <summary>
        /// The agreed allowed daily mileage on the vehicle
        /// </summary>
        public double VehicleAllowableDailyMileage
        {
            get
            {
                return _VehicleAllowableDailyMileage;
            }
            set
            {
                _VehicleAllowableDailyMileage = value;
            }
        }

        /// <summary>
        /// The amount of excess mileage when the vehicle is returned is charged at this rate
        /// </summary>
        public double VehicleExcessMileageCharge
        {
            get
            {
                return _VehicleExcessMileageCharge;
            }
            set
            {
                _VehicleExcessMileageCharge = value;
            }
        }
        #endregion

        #region Documentation for Rental

        /// <summary>
        /// The expected date the return of a vehicle is due
        /// </summary>
        public DateTime VehicleDueInDate
        {
            get
            {
                return _VehicleDueInDate;
            }
            set
            {
                _VehicleDueInDate = value;
            }
        }

        /// <summary>
        /// The make and model of the vehicle in question
        /// </summary>
        public string VehicleMakeAndModel
        {
            get
            {
                return _VehicleMakeAndModel;
            }
            set
            {
                _VehicleMakeAndModel = value;
            }

        }

        /// <summary>
        /// The registration number of the vehicle in question
        /// </summary>
        public string VehicleRegNo
        {
            get
            {
                return _VehicleRegNo;
            }
            set
            {
                _VehicleRegNo = value;
            }
        }

        /// <summary>
        /// True if we are in fact picking something up (as such) not dropping something off
        /// </summary>
        public bool PickUp
        {
            get
            {
                return _PickUp;
            }
            set
            {
                _PickUp = value;
            }
        }

        /// <summary>
        /// A special note signifing the condition of the vehicle while on a courtesy car event
        /// </summary>
        public string VehicleConditionNotes
        {
            get
            {
                return _VehicleConditionNotes;
            }
            set
            {
                _VehicleConditionNotes = value;

            }
        }

        public ELROMEXReport Report
        {
            get
            {
                return _Report;
            }
            set
            {
                _Report = value;
            }
        }

        #endregion

        #region Documentation String

        /// <summary>
        /// Concatentated terms and conditions plus detailed documentation of the event
        /// </summary>
        public string AllDocumentation
        {
            get
            {
                // Three RTF paragraph breaks are appended, so the text is expected to be shown as
                // RTF.
                string Data = _TermsAndConditions + _Documentation + @"\par\par\par";
                return Data;
            }
        }
        #endregion

        #region Previous Event Data for Rental Collection

        /// <summary>
        /// If the server supplied us with a document from their HTML2PDF converter, then we can store it and send it back later
        /// </summary>
        public FileHandler ThisEventDoc
        {
            get
            {
                return _ThisEventDoc;
            }
            set
            {
                _ThisEventDoc = value;
            }
        }

        /// <summary>
        /// In the case of a courtesy car in, we can store the previous event in this event
        /// </summary>
        public Event PreviousEvent
        {
            get
            {
                return _PreviousEvent;
            }
            set
            {
                _PreviousEvent = value;
            }
        }

        /// <summary>
        /// True if the event is based on a document supplied by the server rather than manual entry
        /// </summary>
        public bool DigitalBasedEvent
        {
            get
            {
                return _DigitalBasedEvent;
            }
            set
            {
                _DigitalBasedEvent = value;
            }
        }
        #endregion

        #region Status Information

        /// <summary>
        /// The status of the record
        /// 0 Empty
        /// 10 Has some sort of data about the customer entered
        /// 20 Has some sort of data about the vehicle entered
        /// 30 Has the hedgehog data entered (vehicle only, courtesy cars don't have hedgehogs)
        /// 40 A user signature has been completed
        /// 50 Customer signature
        /// 60 Data has been uploaded as an XML document
        /// 70 Email drafted
        /// </summary>
        public int Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        /// <summary>
        /// Has the user entered the customer details to this record
        /// </summary>
        public bool CustomerDetailsEntered
        {
            get
            {
                return _CustomerDetailsEntered;
            }
            set
            {
                _CustomerDetailsEntered = value;
                // The setter raises the status to 10 whatever value is assigned, even false. The
                // status never goes back down here.
                if (_Status < 10) _Status = 10;
            }
        }

        /// <summary>
        /// Has the user entered the vehile details in this record
        /// </summary>
        public bool VehicleDetailsEntered
        {
            get
            {
                return _VehicleDetailsEntered;
            }
            set
            {
                _VehicleDetailsEntered = value;
                // This raises the status to 20 whatever value is assigned, even false. It also
                // skips straight past 10.
                if (_Status < 20) _Status = 20;
            }
        }

        /// <summary>
        /// This getter has a side effect: when any hedgehog has a modified date, reading it raises
        /// _Status to at least 30. StatusPercent and ShowUserSignature both read it, so simply
        /// displaying progress can advance the status.
        /// </summary>
        public bool HedgehogEntered
        {
            get
            {
                bool retVal = false;
                if (_Hedgehog != null)
                {
                    if (_Hedgehog.LastModifiedDate > DateTime.MinValue)
                    {
                        retVal = true;
                    }
                }

                //Can't do hedgehogs on CC
                if (!CourtesyCar)
                {
                    if (_EventCheckList != null)
                    {
                        // Checklist items whose ItemType contains "Hedgehog" store their vertex
                        // data as a string in ItemValue, so each one is parsed here just to read
                        // its last modified date. This runs on every read of the property.
                        foreach (CustomCheck cc in _EventCheckList.Items)
                        {
                            if (cc.ItemType.Contains("Hedgehog"))
                            {
                                VertexStructure hedgehog = new VertexStructure(cc.ItemValue);
                                if (hedgehog.LastModifiedDate > DateTime.MinValue)
                                {
                                    retVal = true;
                                }
                            }
                        }
                    }
                }

                if (retVal)
                {
                    if (_Status < 30) _Status = 30;
                }

                // When a report name is set, the hedgehog checks above are ignored for the return
                // value and VehicleDetailsEntered is returned instead. The status bump to 30 has
                // already happened by this point, though.
                if (!string.IsNullOrEmpty(ReportName))
                    retVal = VehicleDetailsEntered;

                return retVal;
            }
        }

        /// <summary>
        /// User readible description of the status
        /// </summary>
        public string StatusText
        {
            get
            {
                string retVal = string.Empty;

                if (_EventType == "Estimate")
                {
                    switch (_Status)
                    {
                        // For estimates, only statuses 0, 10, 20 and 30 have text; any other
                        // status gives an empty string.
                        case (0):
                            retVal = "Not Estimated";
                            break;
                        case (10):
                            retVal = "Customer Details Entered";
                            break;
                        case (20):
                            retVal = "Vehicle Details Entered";
                            break;
                        case (30):
                            retVal = "Estimate Notes Entered";
                            break;
                    }
                }
                else
                {
                    switch (_Status)
                    {
                        case (0):
                            retVal = "Not Complete";
                            break;
                        case (10):
                            retVal = "Customer Details Entered";
                            break;
                        case (20):
                            retVal = "Vehicle Details Entered";
                            break;
                        case (30):
                            retVal = Constants.HedgehogName + @" Entered";
                            break;
                        case (40):
                            retVal = "User Signature Completed";
                            break;
                        // Statuses 49, 68 and 69 are used alongside the documented steps of ten.
                        case (49):
                            retVal = "T&Cs Declined";
                            break;
                        case (50):
                            if (HasTermsAndConditions)
                                retVal = "T&Cs Accepted";
                            else
                                retVal = "User Signature Completed";
                            break;
                        case (60):
                            if (_CourtesyCar)
                                retVal = "Complete, Not Emailed";
                            else
                                retVal = "Complete";//No Email drafts
                            break;
                        case (68):
                            retVal = "Complete";
                            break;
                        case (69):
                            retVal = "Complete, Email Drafted";
                            break;
                        case (70):
                            if (_CourtesyCar)
                                retVal = "Complete, Emailed";
                            else
                                retVal = "Complete";
                            break;
                        default:
                            retVal = "Not Complete";
                            break;
                    }
                }

                return retVal;
            }
        }
        #endregion

        public CustomCheckList EventCheckList
        {
            get
            {
                return _EventCheckList;
            }
            set
            {
                _EventCheckList = value;
            }
        }

        /// <summary>
        /// Not all event types use this, only used if there are other/secondary contact numbers that need to be recorded.
        /// </summary>
        public CustomerContactList EventCustomerContacts
        {
            get
            {
                return _EventCustomerContacts;
            }
            set
            {
                _EventCustomerContacts = value;
            }
        }

        /// <summary>
        /// An approximation of the progress of populating data into this event
        /// </summary>
        public double StatusPercent
        {
            get
            {
                double retVal = 0.0;

                if (EventType == "Estimate")
                {
                    if (CustomerDetailsEntered) retVal += 0.33;
                    if (VehicleDetailsEntered) retVal += 0.33;
                    if (_Status > 20)
                        retVal = 1.0;
                }
                else
                {
                    if (CustomerDetailsEntered) retVal += 0.25;
                    if (VehicleDetailsEntered) retVal += 0.25;
                    if (HedgehogEntered) retVal += 0.25;
                    // Later stages replace the running total instead of adding to it. For example,
                    // customer, vehicle and hedgehog give 0.75, and status 40 gives 0.85
                    // regardless of the flags.
                    if (_Status > 39) retVal = 0.85;
                    if (_Status > 49) retVal = 0.9;
                    if (_Status > 59) retVal = 1.0;
                }
                return retVal;
            }
        }

        public CustomCheck IntHedgeHog
        {
            get
            {
                // The checklist is searched only once. Items added to it afterwards are not picked
                // up until the event is reloaded or copied.
                if (!CheckedForHedgehogs) CheckForHedgeHogs();
                return _IntHedgeHog;
            }
            set
            {
                _IntHedgeHog = value;
            }
        }

        public CustomCheck ExtHedgeHog
        {
            get
            {
                if (!CheckedForHedgehogs) CheckForHedgeHogs();
                return _ExtHedgeHog;
            }
            set
            {
                _ExtHedgeHog = value;
            }
        }

        private void CheckForHedgeHogs()
        {
            if (_EventCheckList != null)
            {
                //Should be using Dictionary here to get int index of cc hedgehog objects.
                foreach (CustomCheck cc in _EventCheckList.Items)
                {
                    // When several items share an ItemType, the last one wins.
                    if (cc.ItemType == "ExtHedgehog")
                    {
                        _ExtHedgeHog = cc;
                    }
                    if (cc.ItemType == "IntHedgehog")
                    {
                        _IntHedgeHog = cc;
                    }
                }
            }
            CheckedForHedgehogs = true;
        }

        private bool CheckedForHedgehogs = false;

        #region Booleans that change the appearance of the screen

        /// <summary>
        /// Determines the readOnly state of the form.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // From status 40 (user signature) on, the form is read-only.
                return _Status > 39;
            }
        }

        /// <summary>
        /// Show the Customer Details Button
        /// </summary>
        public bool ShowCustomerDetails
        {
            get
            {
                bool retVal = true;
                if (!CourtesyCar && EventName != "Estimate")
                    retVal = false;
                return retVal;
            }
        }

        /// <summary>
        /// Show the Vehicle Details Button
        /// </summary>
        public bool ShowVehicleDetails
        {
            get
            {
                bool retVal = true;
                if (!CourtesyCar && EventName != "Estimate")
                    retVal = false;
                return retVal;
            }
        }

        /// <summary>
        /// Show Estimate details button first time around
        /// </summary>
        public bool ShowEstimateDetails
        {
            get
            {
                bool retVal = false;
                if (EventName == "Estimate")
                    retVal = true;
                return retVal;
            }
        }

        /// <summary>
        /// Show Checklist Button on main screen
        /// </summary>
        public bool ShowCheckList
        {
            get
            {
                bool retVal = false;
                if (!_CourtesyCar && EventName != "Estimate")
                    if (_EventCheckList.Items != null)
                        if (_EventCheckList.Items.Count > 0)
                            retVal = true;

                return retVal;
            }
        }

        /// <summary>
        /// Show the courtesy car hedgehog button
        /// </summary>
        public bool ShowCCHedgeHog
        {
            get
            {
                return _CourtesyCar && EventName != "Estimate";
            }
        }

        public bool ShowIntHedgeHog
        {
            get
            {
                return !_CourtesyCar && !(IntHedgeHog == null) && EventName != "Estimate";
            }
        }

        public bool ShowExtHedgehog
        {
            get
            {
                return !_CourtesyCar && !(ExtHedgeHog == null) && EventName != "Estimate";
            }
        }

        /// <summary>
        /// Show the menu that with the image functions
        /// </summary>
        public bool ShowImageMenu
        {
            get
            {
                return InterfaceLayer.SystemSettings.IsMultitaskingSupported || ConfigMetaData.PhotoFunctions;
            }
        }

        /// <summary>
        /// Show the User signature button
        /// </summary>
        public bool ShowUserSignature
        {

            get
            {
                bool retVal = (_CustomerDetailsEntered && _VehicleDetailsEntered && HedgehogEntered && _Status < 40 && EventName != "Estimate");
                return retVal;
            }
        }

        /// <summary>
        /// Does this vent have a terms and condications?
        /// </summary>
        public bool HasTermsAndConditions
        {
            get
            {
                return !(string.IsNullOrEmpty(_TermsAndConditions));
            }
        }

        /// <summary>
        /// Show the Terms and Conditions button
        /// </summary>
        public bool ShowTermsAndConditions
        {
            get
            {
                // Terms are offered after the user signature on courtesy car deliveries and on
                // ordinary collections, and only when terms text exists.
                bool retVal = _Status > 39 && ((_CourtesyCar && !_Collection) || (!_CourtesyCar && _Collection)) && HasTermsAndConditions;
                return retVal;
            }
        }
        /// <summary>
        /// Shows the button to record a customer signature
        /// </summary>
        public bool ShowCustomerSignature
        {
            get
            {
                //Needs to be unaccessible when there's additional documentation to acknowledge
                bool retVal = _Status > 49 && String.IsNullOrEmpty(_TermsAndConditions) && EventName != "Estimate";

                // On collections, the customer may sign straight after the user signature (status
                // 40). Otherwise signing waits for status 50 and no outstanding terms.
                if (_Collection)
                    retVal = _Status > 39 && EventName != "Estimate";

                return retVal;
            }
        }

        /// <summary>
        /// Show a button to view the documentation extant on the event
        /// </summary>
        public bool ShowViewDocumentation
        {
            get
            {
                bool retVal = false;
                if (_ThisEventDoc != null)
                    if (_ThisEventDoc.Value != null)
                        if (_ThisEventDoc.Value.Length > 0)
                            retVal = true;
                return retVal;
            }
        }

        /// <summary>
        /// Show a button to email the documentation as attachments
        /// </summary>
        public bool ShowEmailDocumentation
        {
            get
            {
                bool retVal = false;
                if (Status > 59)
                    if (_ThisEventDoc != null)
                        if (_ThisEventDoc.Value != null)
                            if (ThisEventDoc.Value.Length > 0)
                                retVal = true;
                return retVal;
            }
        }

        /// <summary>
        /// Show a button to view the documentation extant from the previous event
        /// </summary>
        public bool ShowViewPreviousEventDocumentation
        {
            get
            {
                bool retVal = false;
                if (_PreviousEvent != null)
                    if (_PreviousEvent.ThisEventDoc != null)
                        if (_PreviousEvent.ThisEventDoc.Value != null)
                            if (_PreviousEvent.ThisEventDoc.Value.Length > 0)
                                retVal = true;
                return retVal;
            }
        }

        /// <summary>
        /// Should the form show the button to manually process the vehicle
        /// </summary>
        public bool ShowManualProcessing
        {
            get
            {
                //Collections that have been accepted but there is incomplete data
                //EventName != "Estimate" is unnecessary as cc will never be estimates.
                return (_Status == 0) && _CourtesyCar && EventType != "Estimate";
            }
        }

        #endregion

        #region Estimate Fields

        public List<string> EstimateDetails
        {
            get
            {
                return _EstimateDetails;
            }
            set
            {
                _EstimateDetails = value;
                // Assigning estimate details raises the status to at least 30. StatusText reports
                // 30 as "Estimate Notes Entered" for estimates, and StatusPercent reports any
                // estimate above 20 as 1.0.
                if (_Status < 30) _Status = 30;
            }
        }

        public string UploadEstimateData(KeyServerJob Job)
        {
            string Response = KeyServerInterface.UploadEstimateDetails(Job, this);
            return Response;
        }

        #endregion

        /// <summary>
        /// Takes data from the server and converts it to an array of events
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<Event> FromXML(string data)
        {
            List<Event> retVal = new List<Event>();

            // The top-level XML is walked element by element, and only Event elements are turned
            // into events.
            while (data.Length > 2)
            {
                string Property;
                string Innie;

                data = XML.Parse(data, out Property, out Innie);
                switch (Property)
                {
                    case "Event":
                        retVal.Add(new Event(Innie));
                        break;
                    default:
                        Debug.Output("NewEvents: " + Constants.UnknownXML + Property);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Converts the array into a list
        /// </summary>
        /// <returns></returns>
        private static List<string> StringArrayToStringList(string[] input)
        {
            List<string> retVal = new List<string>();
            foreach (string s in input)
            {
                retVal.Add(s);
            }
            return retVal;
        }

        /// <summary>
        /// Searches the HTML, and returns the parameter if found.
        /// </summary>
        private static string GetParameter(List<string> input, string searchFor)
        {
            string retVal = null;
            // The last line containing the label wins, and only the text after its "</b>" is
            // returned, trimmed. For example, "<b>Key Tag </b>K12" gives "K12".
            for (int i = 0; i < input.Count; i++)
            {
                if ((input[i]).ToString().Contains(searchFor))
                {
                    retVal = (input[i]).ToString();
                    retVal = retVal.Substring(retVal.IndexOf("</b>") + 4).Trim();
                }
            }
            return retVal;
        }
    }
}
