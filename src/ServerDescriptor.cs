/*
 * Holds the settings a server reports: six interface colours, a client rectangle, the server clock
 * split into date and time parts, feature flags, a company name, an error message and an optional
 * set of location types. The full constructor converts the colour integers through
 * Color.ColorFromInteger only when the background and title values differ. It also records the
 * device's current time, so the server clock can later be compared with it. The boolean feature
 * properties each read one character of a positional flag string, where a 'Y' at that index turns
 * the feature on. ServerValid obtains a populated instance from KeyServerInterface.ServerValid1_3.
 */
using System;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// A class representing the server information supplied by the Key httpserver 
	/// </summary>
	public class ServerDescriptor
	{
		private InterfaceLayer.Color _BackCol;
		private InterfaceLayer.Color _TextCol;
		private InterfaceLayer.Color _HighCol;
		private InterfaceLayer.Color _ButtonCol;
		private InterfaceLayer.Color _TitleCol;
        private InterfaceLayer.Color _SrvCol;
        private Int32 _ClHigh;
		private Int32 _ClWide;
		private Int32 _ClTop;
		private Int32 _ClLeft;
		private UInt16 _Secs;
		private UInt16 _Mins;
		private UInt16 _Hours;
		private UInt16 _Year;
		private UInt16 _Month;
		private UInt16 _Day;
        private DateTime _ReferenceDate;
		private bool _Load;
        /// <summary>
        /// These defaults only survive for instances built with the parameterless constructor,
        /// because the full constructor overwrites both fields.
        /// </summary>
        private bool _PhotoFunctions = false;
        private bool _BusinessManager = true;
        private string _ErrorMessage;
		private string _Company;
        /// <summary>
        /// This is a positional flag string read by the feature properties. It defaults to empty,
        /// so every index-based flag reports false until flags are supplied.
        /// </summary>
        private string _Flags = string.Empty;
        /// <summary>
        /// This starts as an empty LocationTypes, so Locations is non-null unless the constructor
        /// receives location XML or a caller assigns null.
        /// </summary>
        private LocationTypes _Locations = new LocationTypes();
        

        /// <summary>
        /// This constructor leaves _ReferenceDate at its default of DateTime.MinValue. For such
        /// instances, TimeDifferenceBetweenServerAndDevice measures the server time from that
        /// minimum date.
        /// </summary>
        public ServerDescriptor() { } //jsut for Searilzation

        public ServerDescriptor( Int32 backcol, Int32 textcol, Int32 highcol, Int32 buttoncol
            , Int32 titlecol, Int32 srvcol
            , Int32 clhigh, Int32 clwide, Int32 cltop, Int32 clleft
            , UInt16 secs, UInt16 mins, UInt16 hours
            , UInt16 year, UInt16 month, UInt16 day, bool load, string msg, string Company
            , bool photoFunctions, bool businessManager, string flags
            , string locationXML = null)
		{
			// Equal background and title values are treated as a sign that no valid colour set was
			// sent. In that case every colour field keeps its default and ServerUnstable is not
			// assigned.
			if (backcol != titlecol) //indicates that we have a valid file
			{
				this._BackCol = InterfaceLayer.Color.ColorFromInteger( backcol );
                this._TextCol = InterfaceLayer.Color.ColorFromInteger(textcol);
                this._HighCol = InterfaceLayer.Color.ColorFromInteger(highcol);
                this._ButtonCol = InterfaceLayer.Color.ColorFromInteger(buttoncol);
                this._TitleCol = InterfaceLayer.Color.ColorFromInteger(titlecol);
                this._SrvCol = InterfaceLayer.Color.ColorFromInteger(srvcol);
                this.ServerUnstable = false;
            }

            _ClHigh = clhigh;
			_ClWide = clwide;
			_ClTop = cltop;
			_ClLeft = clleft;
			_Secs = (UInt16)secs;
			_Mins = mins;
			_Hours= hours;
			_Year = year;
			_Month = month;
			_Day=day;
            this._Load = load;
            this._ErrorMessage = msg;
            this._Company = Company;
            this._PhotoFunctions = photoFunctions;
            this._BusinessManager = businessManager;
            this._Flags = flags;
            // The device clock is captured once, here. The time difference is therefore measured
            // against the moment this object was built, not the moment the property is read.
            this._ReferenceDate = DateTime.Now;
            // Null or empty location XML keeps the empty default LocationTypes.
            if (!string.IsNullOrEmpty(locationXML)) this._Locations = new LocationTypes(locationXML);
		}

        public bool ServerUnstable { get; set; }
		public InterfaceLayer.Color BackCol 
		{
			get{return this._BackCol;}
			set{this._BackCol=value;}
		}
		public InterfaceLayer.Color TextCol 
		{
			get{return this._TextCol;}
			set{this._TextCol=value;}
		}
        public InterfaceLayer.Color SrvCol
        {
            get { return this._SrvCol; }
            set { this._SrvCol = value; }
        }
		public InterfaceLayer.Color HighCol 
		{
			get{return this._HighCol;}
			set{this._HighCol=value;}
		}
		public InterfaceLayer.Color ButtonCol 
		{
			get{return this._ButtonCol;}
			set{this._ButtonCol=value;}
		}
		public InterfaceLayer.Color TitleCol 
		{
			get{return this._TitleCol;}
			set{this._TitleCol=value;}
		}
        public Int32 ClHigh
		{
			get{return _ClHigh;}
			set{_ClHigh=value;}
		}
        public Int32 ClWide
		{
			get{return _ClWide; }
			set{_ClWide=value;}
		}
        public int ClTop
        {
            get { return _ClTop; }
            set { _ClTop = value; }
        }
		public int ClLeft
		{
            get { return _ClLeft; }
            set { _ClLeft = value; }
        }
		public UInt16 Secs
		{
            get { return _Secs; }
            set { _Secs = value; }
        }
		public UInt16 Mins
		{
            get { return _Mins; }
            set { _Mins = value; }
        }
		public UInt16 Hours
		{
            get { return _Hours; }
            set { _Hours = value; }
        }
		public ushort Year
		{
            get { return _Year; }
            set { _Year = value; }
        }
		public UInt16 Month
		{
            get { return _Month; }
            set { _Month = value; }
        }
		public UInt16 Day
		{
            get { return _Day; }
            set { _Day = value; }
        }
		public bool Load
		{
            get { return _Load; }
            set { _Load = value; }
        }
		public string ErrorMessage
		{
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }
		public string Company
		{
            get { return _Company; }
            set { _Company = value; }
        }

        public bool PhotoFunctions
        {
            get { return _PhotoFunctions; }
            set { _PhotoFunctions = value; }
        }
        public bool BusinessManager
        {
            get { return _BusinessManager; }
            set { _BusinessManager = value; }
        }
        public LocationTypes Locations
        {
            get { return _Locations; }
            set { _Locations = value; }
        }
        /// <summary>
        /// This reads index 0 of the flag string. It is true only when the string has at least one
        /// character and that character is an upper-case 'Y': "YN" gives true, while "yN" and ""
        /// give false.
        /// </summary>
        public bool SeparateValetAndQC
        {
            get
            {
                bool retVal = false;
                if (_Flags.Length > 0)
                {
                    if (_Flags.Substring(0, 1) == "Y")
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// This reads index 1 of the flag string and needs at least two characters. For example,
        /// "NY" gives true.
        /// </summary>
        public bool ShowWorkshopCompletionDate
        {
            get
            {
                bool retVal = false;
                if (_Flags.Length > 1)
                {
                    if (_Flags.Substring(1, 1) == "Y")
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// This reads index 4 of the flag string. Indices 2 and 3 are not read by any property
        /// shown here.
        /// </summary>
        public bool AllowImageUpload
        {
            get
            {
                bool retVal = false;
                if (_Flags.Length > 4)
                {
                    if (_Flags.Substring(4, 1) == "Y")
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// This reads index 5 of the flag string and needs at least six characters.
        /// </summary>
        public bool CanPrintTimesheets
        {
            get
            {
                bool retVal = false;
                if (_Flags.Length > 5)
                {
                    if (_Flags.Substring(5, 1) == "Y")
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// This reads index 6 of the flag string and needs at least seven characters.
        /// </summary>
        public bool CanPrintImages 
        {
            get
            {
                bool retVal = false;
                if (_Flags.Length > 6)
                {
                    if (_Flags.Substring(6, 1) == "Y")
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// This reads index 7 of the flag string and needs at least eight characters.
        /// </summary>
        public bool CanPrintJobSpec 
        {
            get
            {
                bool retVal = false;
                if (_Flags.Length > 7)
                {
                    if (_Flags.Substring(7, 1) == "Y")
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// This is true whenever the flag string has two or more characters, whatever those
        /// characters are. "NN" gives true, while "Y" gives false.
        /// </summary>
        public bool UseServerReporting
        {
            get
            {
                return (_Flags.Length > 1);
            }
        }
        /// <summary>
        /// This builds a DateTime from the server's year, month, day, hour, minute and second, then
        /// subtracts the device time captured at construction. A positive result means the server
        /// clock was ahead of the device.
        /// </summary>
        public TimeSpan TimeDifferenceBetweenServerAndDevice
        {
            get
            {
                DateTime ServerDate;
                try
                {
                    ServerDate = new DateTime((Int32)this._Year, (Int32)this._Month, (Int32)this._Day, 
                        (Int32)this._Hours, (Int32)this._Mins, (Int32)this._Secs);
                }
                catch
                {
                    // Any combination the DateTime constructor rejects, such as month 0 or day 31
                    // in a 30-day month, yields a zero difference instead of throwing.
                    return new TimeSpan(0L);
                }
                return ServerDate - this._ReferenceDate;
            }
        }

        /// <summary>
        /// This returns whatever KeyServerInterface.ServerValid1_3 produces, unchanged.
        /// </summary>
        public static ServerDescriptor ServerValid()
        {
            ServerDescriptor retVal = KeyServerInterface.ServerValid1_3();
            return retVal;
        }
    }
}
