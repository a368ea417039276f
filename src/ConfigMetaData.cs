/*
 * Holds the app's configuration and signed-in user state in static fields, persists it as an XML
 * document in the preferences folder, and mirrors a subset of it into the key-value SystemSettings
 * store. Creating an instance runs the startup sequence. LoadConfiguration decrypts the file, or
 * reads it as plain text, and passes the root element's body to FromXML. The constructor then
 * writes defaults when no server address is set, wipes remote data if that is flagged, and resets
 * login state when demo mode differs from the saved value. SaveConfiguration serialises through
 * ToXML into a temporary file and then swaps it in, and LoadConfiguration relies on that file to
 * recover an interrupted save. Several getters fill in a default lazily when their field is null.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using static uk.co.RenbeFen.Encryption;
using InterfaceLayer;
using Android.Content;
using Environment = System.Environment;

#endregion

namespace uk.co.RenbeFen
{
	
	
	/// <summary>
	/// Every member apart from the constructor is static, so all state is shared process-wide and
	/// an instance exists only to run the startup sequence.
	/// </summary>
	public class ConfigMetaData
    {
        private static string _UserName;
        private static string _EmployeeName;
        private static string _EmployeeID;
        private static string _DefaultCCLogoFileName;
        private static int _UserPassword;
        private static bool _LoggedIn;
        private static SecurityDescriptor _Security;
        private static TimeSpan _DifferenceBetweenServerAndDeviceTime;
        private static Color _BackCol;
        private static Color _TextCol;
        private static Color _HighCol;
        private static Color _ButtonCol;
        private static Color _TitleCol;
        private static Color _SrvCol;
        private static Color _DigitalClockCol;
        private static bool _CanClockLunch;
        private static bool _CanClockOnsite;
        private static bool _CanClockBreak;
		private static bool _ShowWorkshopCompletionDate;
		private static bool _DeleteRemoteData;
		private static ISharedPreferences _Preferences;
		private static bool _CameraCompatibilityMode;
		public static KeyServerJobList TempJobList;
		private static Context _MainActivity;

		/// <summary>
		/// Assigning the store re-reads eleven SystemSettings keys into the cached fields,
		/// overwriting both the values read at type initialisation and any in-memory changes made
		/// since. The auto-refresh string and the image-library flag are not re-read here. This
		/// setter is also the only place in this class that loads _DeleteRemoteData from settings.
		/// </summary>
		public static ISharedPreferences Preferences {
			get {
				return _Preferences ?? null;
			}
			set {
				_Preferences = value;
				_SystemDistanceIndicator = SystemSettings.GetString ("mileageindicator");
				_ServerIPAddress         = SystemSettings.GetString ("serveraddress");
				_ServerPort              = SystemSettings.GetString ("serverport");
				_ServerRequiresEncryption = SystemSettings.GetBool ("serverrequiresencryption");
				_DefaultImageCategory    = SystemSettings.GetString ("defaultimagecategory");
				_RepairMethodCategory    = SystemSettings.GetString ("repairmethodcategory");
				_UnknownCategory = SystemSettings.GetString ("unknowncategory");
				_GlobalImages            = SystemSettings.GetBool ("globalimages");
				_DemoMode                = SystemSettings.GetBool ("demomode");
				_DeleteRemoteData        = SystemSettings.GetBool ("deleteremotedata");
				_LogToServer        = SystemSettings.GetBool ("logtoserver");
			}
		}
		public static Context MainActivity
		{
			get
			{
				return _MainActivity;
			}
			set
			{
				_MainActivity = value;
			}
		}

		private static UploadStatus _LastUploadStatus = new UploadStatus ();
        /// <summary>
        /// The order matters: the file load comes first so that the demo-mode comparison at the end
        /// sees the saved LastKnownDemoMode, and any remote-data wipe runs before that comparison.
        /// </summary>
        public ConfigMetaData()
        {
            LoadConfiguration();
            // An empty or missing server address is treated as an unconfigured install. The cached
            // fields and the settings keys are both filled with defaults, and then everything is
            // persisted.
            if (String.IsNullOrEmpty(_ServerIPAddress))
            {
                _ServerIPAddress                  = "0.0.0.0";
                _ServerPort                       = "2446";
                _ServerRequiresEncryption         = true;
                _DemoMode                         = true;
                _GlobalImages                     = true;
                _DefaultCCLogoFileName            = "CAR_LOGO.JPG";
                SystemSettings.SetString("version",              _VersionNumber);
				SystemSettings.SetString ("serveraddress",         "0.0.0.0"); //DO NOT CHANGE OR THIS WILL BREAK THE DEMO VERSION!
				SystemSettings.SetString ("serverport",            "2446");    //DO NOT CHANGE OR THIS WILL BREAK THE DEMO VERSION!
				SystemSettings.SetString ("mileageindicator",      "Miles");
				SystemSettings.SetString ("defaultimagecategory",  "AA");
				SystemSettings.SetString ("repairmethodcategory",  "RM");
				SystemSettings.SetString ("unknowncategory", "UK");
                SystemSettings.SetBool ("demomode", true);
				SystemSettings.SetBool ("globalimages", true);
				SystemSettings.SetBool ("deleteremotedata", true);
				SystemSettings.SetBool ("saveimagestolibrary", false);
				SystemSettings.SetString ("autorefreshstring", "60");
				SystemSettings.SetBool ("logtoserver", false);
				SystemSettings.SetBool ("serverrequiresencryption", true);
                SaveConfiguration();
				SystemSettings.CommitPreferences ();
            }
            // A parse failure leaves _AutoRefreshMinutes at its previous value, which is 60 from
            // its initialiser. For example, "15" gives 15 and "abc" leaves 60; TryParse's zero on
            // failure is discarded.
            int i = 60;
            if (int.TryParse(_AutoRefreshString, out i))
                _AutoRefreshMinutes = i;

			//Delete remote data if requested
			if(_DeleteRemoteData)
			{
				ClearRemoteData ();
				_DeleteRemoteData=false;
				SaveConfiguration ();
			}

			//Default Port if NULL
			if (_ServerPort == null) {
				_ServerPort = "2445";
				SystemSettings.SetString ("serverport", "2445");
			}
                

            // LastKnownDemoMode is loaded from the file, and ToXML writes it from _DemoMode, so a
            // mismatch means the demo flag changed since the last save. With no file loaded, the
            // field stays false, so a demo-mode start resets the login. ClearRemoteData forces a
            // mismatch, so a wipe always ends here as well.
            if (_LastKnownDemoMode != _DemoMode)
            {
                _UserName     ="";
                _UserPassword =0;
                _LoggedIn     =false;
                _Security     = new SecurityDescriptor();
                SaveConfiguration();
            }
        }
        /// <summary>
        /// Reads the body of the ELROMEX-ConfigData element one child at a time. XML.Parse returns
        /// the remaining text, and the loop stops when two or fewer characters are left. Convert.*
        /// calls throw on malformed values, which aborts the load in LoadConfiguration's catch.
        /// </summary>
        public static void FromXML(string data)
        {
            while (data.Length > 2)
            {
                string key;
                string value;
                // Keys are matched by name, so element order in the file does not matter. When a
                // key repeats, the later value wins, except for the vehicle option list, which is
                // rebuilt on each occurrence.
                data = XML.Parse(data, out key, out value);
                switch (key)
                {
                    case "UserName":
                        _UserName = value;
                        break;
                    case "EmployeeName":
                        _EmployeeName = value;
                        break;
                    case "EmployeeID":
                        _EmployeeID = value;
                        break;
                    case "UserPassword":
                        _UserPassword = Convert.ToInt32(value);
                        break;
                    case "UserPasswordDigest":
                        _UserPasswordDigest = value;
                        break;
                    case "DefaultCCLogoFileName":
                        _DefaultCCLogoFileName = value;
                        break;
                    case "LastKnownDemoMode":
                        _LastKnownDemoMode = Convert.ToBoolean(value);
                        break;
                    case "LoggedIn":
                        _LoggedIn = Convert.ToBoolean(value);
                        break;
                    case "UserNameLastUsed":
                        // This exact pattern with invariant culture matches what ToXML writes, so
                        // the value round-trips regardless of device locale. Any other layout
                        // throws and aborts the whole load.
                        _UserNameLastUsed = DateTime.ParseExact(value, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                        break;
                    case "Security":
                        _Security = new SecurityDescriptor(value);
                        break;
                    case "PhotoFunctions":
                        _PhotoFunctions = Convert.ToBoolean(value);
                        break;
                    case "BusinessManager":
                        _BusinessManager = Convert.ToBoolean(value);
                        break;
					case "SeparateValetAndQC":
						_SeparateValetAndQC = Convert.ToBoolean(value);
						break;
                    case "AllowableDailyMileage":
                        _AllowableDailyMileage = Convert.ToDouble(value);
                        break;
                    case "ExcessMileageCharge":
                        _ExcessMileageCharge = Convert.ToDouble(value);
                        break;
                    case "EmployeeListEmployee":
                        // The logged-on employee is rebuilt from its own XML element, which is
                        // emitted by the employee object's ToXML.
                        _LoggedOnEmployeeDetails = new EmployeeListEmployee(value);
                        break;
                    case "BackCol":
                        _BackCol = new Color(value);
                        break;
                    case "TextCol":
                        _TextCol = new Color(value);
                        break;
                    case "DigitalClockCol":
                        _DigitalClockCol = new Color(value);
                        break;
                    case "HighCol":
                        _HighCol = new Color(value);
                        break;
                    case "ButtonCol":
                        _ButtonCol = new Color(value);
                        break;
                    case "TitleCol":
                        _TitleCol = new Color(value);
                        break;
                    case "SrvCol":
                        _SrvCol = new Color(value);
                        break;
                    case "CanClockOnsite":
                        _CanClockOnsite = Convert.ToBoolean(value);
                        break;
                    case "CanClockBreak":
                        _CanClockBreak = Convert.ToBoolean(value);
                        break;
                    case "CanClockLunch":
                        _CanClockLunch = Convert.ToBoolean(value);
                        break;
                    case "UseServerReporting":
                        _UseServerReporting = Convert.ToBoolean(value);
                        break;
					case "ShowWorkshopCompletionDate":
						_ShowWorkshopCompletionDate = Convert.ToBoolean(value);
						break;
					case "CompanyName":
						_CompanyName = value;
						break;
					case "VehicleOptionDetailNames":
						PopulateVehicleOptionDetailNames(value);
						break;
					case "AlsoSaveImagesToImageLibrary":
						_AlsoSaveImagesToImageLibrary = Convert.ToBoolean(value);
						break;
					case "NextUpdateCheckDate":
						// This is parsed with the current culture, matching ToXML's default
						// DateTime formatting. A file written under one locale may therefore fail
						// to parse under another.
						_NextUpdateCheckDate = Convert.ToDateTime(value);
						break;
					case "WkLcXML":
						_Locations = new LocationTypes(value);
						break;
					case "CameraRotation":
						_CameraRotation = Convert.ToInt32(value);
						break;
					case "CameraCompatibilityMode":
						_CameraCompatibilityMode = Convert.ToBoolean(value);
						break;
                    // Unrecognised elements are logged and skipped rather than treated as errors,
                    // so files that carry extra elements still load.
                    default:
                        Debug.Output("ConfigXML: " + Constants.UnknownXML + key);
                        break;
                }
            }
        }

		/// <summary>
		/// The existing list is emptied first, so loading twice does not duplicate entries. Only
		/// Description children are added, in file order; any other child is logged and ignored.
		/// </summary>
		private static void PopulateVehicleOptionDetailNames(string data)
		{

			_VehicleOptionDetailNames.Clear ();
			while (data.Length > 2) {
				string parameterName;
				string parameterValue;


				data = XML.Parse (data, out parameterName, out parameterValue);

				switch (parameterName) {
				case "Description":
					_VehicleOptionDetailNames.Add (parameterValue);
					break;


				default:
					Debug.Output ("PopulateVehicleOptionDetailNames : Invalid parameter name: " + parameterName + "; " + parameterValue);
					break;

				}
			}
		}
		//Public Access
		public static string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public static int UserPassword
        {
            get { return _UserPassword; }
            set { _UserPassword = value; }
        }
		public static string UserPasswordDigest {
			get { return _UserPasswordDigest; }
			set { _UserPasswordDigest = value; }
		}
        public static bool LoggedIn
        {
            get { return _LoggedIn; }
            set { _LoggedIn = value; }
        }
        public static DateTime UserNameLastUsed
        {
            get { return _UserNameLastUsed; }
            set { _UserNameLastUsed = value; }
        }
        public static string ServerIPAddress
        {
            get { return _ServerIPAddress; }
            set { _ServerIPAddress = value; }
        }
		public static string ServerPort
		{
			get { return _ServerPort; }
			set { _ServerPort = value; }
		}
		public static bool ServerRequiresEncryption
		{
			get { return _ServerRequiresEncryption; }
			set { _ServerRequiresEncryption = value; }
		}
		/// <summary>
		/// The scheme prefix depends on the encryption flag, and the rest is "host:port/soap/".
		/// With port "2446", the result is the header constant followed by host, ":2446/soap/".
		/// </summary>
		public static string URL
		{
			get {
				if (ServerRequiresEncryption)
					return Constants.AddressHeaderEncrypted + _ServerIPAddress + ":" + _ServerPort + "/soap/";
				else
					return Constants.AddressHeader + _ServerIPAddress + ":" + _ServerPort + "/soap/";
			}
		}
         
		public static bool DemoMode
        {
            get { return _DemoMode; }
            set { _DemoMode = value; }
        }
		public static bool GlobalImages
		{
			get { return _GlobalImages; }
			set { _GlobalImages = value; }
		}
        public static bool CanClockOnsite
        {
            get { return _CanClockOnsite; }
            set { _CanClockOnsite = value; }
        }
        public static bool CanClockBreak
        {
            get { return _CanClockBreak; }
            set { _CanClockBreak = value; }
        }
        public static bool CanClockLunch
        {
            get { return _CanClockLunch; }
            set { _CanClockLunch = value; }
        }
        public static bool ShowWorkshopCompletionDate
        {
            get { return _ShowWorkshopCompletionDate; }
            set { _ShowWorkshopCompletionDate = value; }
        }
        public static bool UseServerReporting
        {
            get { return _UseServerReporting; }
            set { _UseServerReporting = value; }
        }
		public static bool LogToServer
		{
			get { return _LogToServer; }
			set { _LogToServer = value; }
		}
		public static string CompanyName
		{
			get { return _CompanyName; }
			// The value is trimmed before it is stored; assigning null throws a
			// NullReferenceException.
			set { _CompanyName = value.Trim(); }
		}
		/// <summary>
		/// A null descriptor is replaced by an empty one on read, so callers, and ToXML's null
		/// check, always get an instance.
		/// </summary>
		public static SecurityDescriptor Security
		{
			get
			{
				if (_Security == null)
					_Security =  new SecurityDescriptor();
				return _Security;
			}
			set { _Security = value; }
		}
		public static bool SeparateValetAndQC
		{
			get { return _SeparateValetAndQC; }
			set { _SeparateValetAndQC = value; }
		}


        public static string EmployeeName
        {
            get { return _EmployeeName; }
            // Every assignment stamps UserNameLastUsed with the local time, including the blank
            // assignment made by ClearRemoteData.
            set
            {
                UserNameLastUsed = DateTime.Now;
                _EmployeeName    = value;
            }
        }
        public static string EmployeeID
        {
            get { return _EmployeeID; }
            set  {  _EmployeeID = value;  }
        }

        public static string DefaultCCLogoFileName
        {
            get { return _DefaultCCLogoFileName; }
            set { _DefaultCCLogoFileName = value; }
        }
        /// <summary>
        /// Initials are built by taking the first character, then repeatedly cutting at the first
        /// space and trimming, so runs of spaces are skipped. Example: " red  green blue " becomes
        /// "red  green blue", giving "r", then "green blue" gives "rg", then "blue" gives "rgb". A
        /// null or empty name returns an empty string.
        /// </summary>
        public static string EmployeeInitials
        {
            get
            {
                var sb = string.Empty;
                if (!string.IsNullOrEmpty(_EmployeeName))
                {
                    string Owner= _EmployeeName.Trim();

                    sb       = Owner.Substring(0,1);
                    while (Owner.Contains(" "))
                    {
                        Owner= Owner.Substring(Owner.IndexOf(" ")).Trim();
                        sb   ="" + sb + Owner.Substring(0,1);
                    }
                }
                return sb;
            }
        }

		/// <summary>
		/// These category defaults match the values the constructor writes to settings when the
		/// install is unconfigured.
		/// </summary>
		public static string DefaultImageCategory
		{
			get { if (_DefaultImageCategory == null) _DefaultImageCategory ="AA"; return _DefaultImageCategory; }
			set { _DefaultImageCategory = value; }
		}
		public static string RepairMethodCategory
		{
			get { if (_RepairMethodCategory == null) _RepairMethodCategory ="RM"; return _RepairMethodCategory; }
			set { _RepairMethodCategory = value; }
		}
		public static string UnknownCategory
		{
			get { if (_UnknownCategory == null) _UnknownCategory ="UK"; return _UnknownCategory; }
			set { _UnknownCategory = value; }
		}
		public static bool PhotoFunctions
		{
			get { return _PhotoFunctions; }
			set { _PhotoFunctions = value; }
		}
		public static string UserNameView
		{
			get { return _UserNameView; }
			set { _UserNameView = value; }
		}
		public static string UserIDView
		{
			get { return _UserIDView; }
			set { _UserIDView = value; }
		}
		public static string EmployeeNameView
		{
			get { return _EmployeeNameView; }
			set { _EmployeeNameView = value; }
		}
		/// <summary>
		/// Both timeouts always read 999, and assignments are discarded.
		/// </summary>
		public static int LoginTimeout1
		{
			get { return 999; }
			set { }
		}
		public static int LoginTimeout2
		{
			get { return 999; }
			set { }
		}
		public static EmployeeListEmployee LoggedOnEmployeeDetails
		{
			get { return _LoggedOnEmployeeDetails; }
			set { _LoggedOnEmployeeDetails = value; }
		}
		public static bool BusinessManager
		{
			get { return _BusinessManager; }
			set { _BusinessManager = value; }
		}
		public static double AllowableDailyMileage
		{
			get { return  _AllowableDailyMileage; }
			set { _AllowableDailyMileage = value; }
		}
		public static double ExcessMileageCharge
		{
			get { return  _ExcessMileageCharge; }
			set { _ExcessMileageCharge = value; }
		}

		/// <summary>
		/// The colour getters substitute a Color default when nothing was loaded. ToXML reads
		/// through these getters, so defaults get persisted on the next save.
		/// </summary>
		public static Color BackCol
		{
			get { if (_BackCol == null) 	_BackCol = Color.DefaultBackCol; return _BackCol; }
			set { _BackCol = value; }
		}
		public static Color TextCol
		{
			get { if (_TextCol == null) 	_TextCol = Color.DefaultTextCol; return _TextCol; }
			set { _TextCol = value; }
		}
		public static Color DigitalClockCol
		{
			get { if (_DigitalClockCol == null) 	_DigitalClockCol = Color.DefaultDigitalClockCol; return _DigitalClockCol; }
			set { _DigitalClockCol = value; }
		}
		public static Color HighCol
		{
			get { if (_HighCol == null) 	_HighCol = Color.DefaultHighCol; return _HighCol; }
			set { _HighCol = value; }
		}
		public static Color ButtonCol
		{
			get { if (_ButtonCol == null) 	_ButtonCol = Color.DefaultButtonCol; return _ButtonCol; }
			set { _ButtonCol = value; }
		}
		public static Color TitleCol
		{
			get { if (_TitleCol == null) 	_TitleCol = Color.DefaultTitleCol; return _TitleCol; }
			set { _TitleCol = value; }
		}
		public static Color SrvCol
		{
			get { if (_SrvCol == null) 	_SrvCol = Color.DefaultSrvCol; return _SrvCol; }
			set { _SrvCol = value; }
		}
		public static bool AlsoSaveImagesToImageLibrary
		{
			get { return _AlsoSaveImagesToImageLibrary; }
			set { _AlsoSaveImagesToImageLibrary = value; }
		}


		public static int AutoRefreshMinutes
		{
			get { return   _AutoRefreshMinutes; }
			set { _AutoRefreshMinutes = value; }
		}
		public static Rect ClockRectangle
		{
			get { return   _ClockRectangle; }
			set { _ClockRectangle = value; }
		}
		public static DateTime NextUpdateCheckDate
		{
			get { return    _NextUpdateCheckDate; }
			set { _NextUpdateCheckDate = value; }
		}
		public static LocationTypes Locations
		{
			get { return    _Locations; }
			set { _Locations = value; }
		}
		/// <summary>
		/// Greater than one means at least two entries in the category; a single entry counts as
		/// not used. _Locations is replaced whenever FromXML sees a WkLcXML element.
		/// </summary>
		public static bool IsWorkshopLocationsUsed
		{
			get {return _Locations.CountInCategory (Constants.WorkshopCategory) > 1;}
		}
		public static bool IsLocationsUsed
		{
			get {return _Locations.CountInCategory (Constants.LocationCategory) > 1;}
		}

		/// <summary>
		/// Assigning a different id drops the cached job list and resets its refresh time, so the
		/// next job fetch reloads for the new workshop. Assigning the same id does nothing.
		/// </summary>
		public static string CurrentWorkshopId
		{
			get { return    _CurrentWorkshopId; }
			set {
				if (value != _CurrentWorkshopId) {
					_CurrentWorkshopId = value;
					KeyServerInterface.LastJobsList = null;
					KeyServerInterface.LastJobsListRefresh = DateTime.MinValue;
				}
			}
		}
		public static int CameraRotation
		{
			get { return    _CameraRotation; }
			set { _CameraRotation = value; }
		}
		public static bool CameraCompatibilityMode
		{
			get { return    _CameraCompatibilityMode; }
			set { _CameraCompatibilityMode = value; }
		}

		public static List<string> VehicleOptionDetailNames
		{
			get { return    _VehicleOptionDetailNames; }
			set { _VehicleOptionDetailNames = value; }
		}

		public static ReportList AllAvailableReports { get; set; }

		/// <summary>
		/// These initialisers run when the type is first initialised, before the constructor body.
		/// Settings-backed fields therefore hold whatever the store contained at that moment until
		/// the Preferences setter refreshes them.
		/// </summary>
		private static string _VersionNumber               = SystemUtils.AppVersion;
		private static string _UserNameView                = string.Empty;
		private static string _UserIDView                  = string.Empty;
		private static string _EmployeeNameView            = string.Empty;
		private static string _UserPasswordDigest          = string.Empty;
		private static bool _PhotoFunctions                = false;
		private static bool _BusinessManager               = true;
		private static DateTime _UserNameLastUsed          = DateTime.MinValue;
		private static string _SystemDistanceIndicator     = SystemSettings.GetString("mileageindicator");
		private static string _ServerIPAddress             = SystemSettings.GetString("serveraddress");
		private static string _ServerPort                  = SystemSettings.GetString("serverport");
		private static string _DefaultImageCategory        = SystemSettings.GetString("defaultimagecategory");
		private static string _RepairMethodCategory        = SystemSettings.GetString("repairmethodcategory");
		private static string _UnknownCategory			   = SystemSettings.GetString("unknowncategory");
		private static bool _DemoMode                      = SystemSettings.GetBool("demomode");
		private static bool _GlobalImages                  = SystemSettings.GetBool("globalimages");
		private static bool _AlsoSaveImagesToImageLibrary  = SystemSettings.GetBool("saveimagestolibrary");
		private static bool _LogToServer                   = SystemSettings.GetBool("logtoserver");
		private static bool _ServerRequiresEncryption      = SystemSettings.GetBool("serverrequiresencryption");
		private static string _AutoRefreshString           = SystemSettings.GetString("autorefreshstring");
		private static string _PushDeviceID                = string.Empty;
		/// <summary>
		/// This is overwritten from the file's LastKnownDemoMode element when one is loaded.
		/// </summary>
		private static bool _LastKnownDemoMode             = false;
		private static bool _SeparateValetAndQC            = false;
		private static double _AllowableDailyMileage       = 0.0;
		private static double _ExcessMileageCharge         = 0.0;
		public static DateTime LastConfigCheck             = DateTime.MinValue;
		public static DateTime LastClockOptionsCheck             = DateTime.MinValue;
		private static EmployeeListEmployee _LoggedOnEmployeeDetails = new EmployeeListEmployee ();
		private static bool _UseServerReporting            = false;
		private static string _CompanyName                 = string.Empty;
		private static List<string> _VehicleOptionDetailNames = new List<string>();
		private static DateTime _NextUpdateCheckDate = DateTime.MinValue;
		private static int _AutoRefreshMinutes       =  60;
		private static string _CurrentWorkshopId     = "-1";
		private static LocationTypes _Locations      = new LocationTypes();
		private static InterfaceLayer.Rect _ClockRectangle   = new Rect();
		private static int _CameraRotation = 0;

		public static bool IsDeletingData = false;

        /// <summary>
        /// The new XML is fully written to a separate file before the existing one is deleted. A
        /// failure while writing therefore leaves the old file intact, and a stop between the
        /// delete and the move leaves only the temporary file, which LoadConfiguration promotes.
        /// Any exception makes the method return false, and the settings mirror below is then
        /// skipped.
        /// </summary>
        public static bool SaveConfiguration()
        {
            bool result = false;
			string tempConfigurationPath = string.Empty;
            StreamWriter writer = null;
			try {

				{
					string filename = "new-configuration.xml";
					tempConfigurationPath = Constants.GetFullPath (new [] {Constants.PreferencesFolder, filename }, 0);

					using (StreamWriter sw = new StreamWriter (tempConfigurationPath) ) {
						// The text from ToXML is written as is; LoadConfiguration copes with this
						// by falling back to a plain-text read when decryption throws.
						sw.WriteLine (ConfigMetaData.ToXML ());
						sw.Close ();
					}


					string calculatedPath = Constants.GetFullPath (new [] {Constants.PreferencesFolder, "configuration.xml"}, 0);
					if (File.Exists (calculatedPath)) {
						File.Delete (calculatedPath);
					}
					File.Move (tempConfigurationPath, calculatedPath);

					// Only these keys are mirrored into SystemSettings, and they are committed
					// together at the end.
					SystemSettings.SetString ("version", _VersionNumber);

					SystemSettings.SetString ("serveraddress", _ServerIPAddress);
					SystemSettings.SetString ("serverport", _ServerPort);
					SystemSettings.SetString ("mileageindicator", _SystemDistanceIndicator);
					SystemSettings.SetString ("defaultimagecategory", _DefaultImageCategory);
					SystemSettings.SetString ("repairmethodcategory", _RepairMethodCategory);
					SystemSettings.SetBool ("demomode", _DemoMode);
					SystemSettings.SetBool ("globalimages", _GlobalImages);
					SystemSettings.SetBool ("logtoserver", _LogToServer);
					SystemSettings.SetBool ("serverrequiresencryption", _ServerRequiresEncryption);
					SystemSettings.SetBool ("deleteremotedata", _DeleteRemoteData);
					SystemSettings.CommitPreferences ();

				}



				result = true;
            }
            catch (Exception)
            {
                result = false;
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                    writer = null;
                }
            }
            return result;
        }

        /// <summary>
        /// This fills the static fields from the configuration file and returns true when parsing
        /// finished without an exception. On failure, fields keep whatever values they held before
        /// the call.
        /// </summary>
        public static bool LoadConfiguration()
        {
			Console.WriteLine ("ConfigMetaData.LoadConfiguration Start: " + System.GC.GetTotalMemory (true));
			bool result           = false;
			string fullFilePath       = string.Empty;
            StreamReader          reader              = null;
            bool convert = false;
            try
            {
                string tempFileName = "new-configuration.xml";

                fullFilePath        =  Constants.GetFullPath(new[] { Constants.PreferencesFolder, "configuration.xml" }, 0);


                // Check if we can load the permanant configuration.
                if (!File.Exists(fullFilePath))
                {

                    // If no permanent file exists but a temporary one does, the interrupted save
                    // is completed here before reading.
                    string tripFilePath =  Constants.GetFullPath(new[] { Constants.PreferencesFolder, tempFileName }, 0);

                    if (File.Exists(tripFilePath))
                        File.Move(tripFilePath, fullFilePath);

                }

                string data = string.Empty;

				// When neither file exists, this constructor throws FileNotFoundException, which
				// the outer catch turns into a false result.
				using (FileStream str = new FileStream(fullFilePath, FileMode.Open, FileAccess.Read)) {
					try {
						Console.WriteLine ("ConfigMetaData.LoadConfiguration: Before Decrypt: " + System.GC.GetTotalMemory (true));
						// If decryption throws anything other than FileNotFoundException, the file
						// is read again as plain text. The convert flag then causes a rewrite
						// through SaveConfiguration after parsing.
						data = AES.DecryptToString (str,  Certificates.GetAESKey ());
						Console.WriteLine ("ConfigMetaData.LoadConfiguration: After Decrypt: " + System.GC.GetTotalMemory (true));
					} catch (FileNotFoundException) {

					} catch (Exception) {
						if (File.Exists (fullFilePath)) {
							reader = new StreamReader (fullFilePath);
							data = reader.ReadToEnd ();
							reader.Close ();
							reader.Dispose ();
							reader = null;
							convert = true;
						}
					}
				}
				Console.WriteLine ("ConfigMetaData.LoadConfiguration: data size:" + data.Length);
				Console.WriteLine ("ConfigMetaData.LoadConfiguration: Before Marshalling: " + System.GC.GetTotalMemory (true));

				while (data.Length > 2) {
					string key, value;
					data = XML.Parse (data, out key, out value);
					switch (key) {
					// Only the ELROMEX-ConfigData root is recognised. Its inner XML is handed to
					// FromXML.
					case "ELROMEX-ConfigData":
						ConfigMetaData.FromXML (value);
						break;
					default:
						Debug.Output ("Load Config: " + Constants.UnknownXML + key);
						break;
					}
				}

				Console.WriteLine ("ConfigMetaData.LoadConfiguration: After Marshalling: " + System.GC.GetTotalMemory (true));
				result = true;

            }
            catch (Exception)
            {
				if (reader != null) {
					reader.Close ();
					reader.Dispose ();
					reader = null;
				}

                result = false;
            }
            // This runs outside the try, so a plain-text read is rewritten even when parsing later
            // threw. In that case the state saved is whatever was parsed before the failure.
            if (convert)
                SaveConfiguration();
			
			Console.WriteLine ("ConfigMetaData.LoadConfiguration End: " + System.GC.GetTotalMemory (true));
			return result;
        }
        /// <summary>
        /// The Notify argument is ignored, and the result is always true.
        /// </summary>
        public static Boolean RecordActivity(bool Notify = true)
        {
            return true;
        }

        /// <summary>
        /// The document is built by string concatenation in a fixed order, though FromXML does not
        /// depend on that order. The Security getter never returns null, so the Security block is
        /// always written.
        /// </summary>
        public static string ToXML()
        {

            string result = String.Empty;
            result += "<?xml encoding=\"ISO-8859-1\"? version=\"1.0\">\n";
            result += "<ELROMEX-ConfigData>\n";

            result += "\t<UserName>" + _UserName + "</UserName>\n";
            result += "\t<EmployeeName>" + _EmployeeName + "</EmployeeName>\n";
            result += "\t<EmployeeID>" + _EmployeeID + "</EmployeeID>\n";
            result += "\t<DefaultCCLogoFileName>" + _DefaultCCLogoFileName + "</DefaultCCLogoFileName>\n";
            result += "\t<UserPassword>" + _UserPassword + "</UserPassword>\n";
			result += "\t<UserPasswordDigest>" + _UserPasswordDigest + "</UserPasswordDigest>\n";
            result += "\t<LoggedIn>" + _LoggedIn + "</LoggedIn>\n";
            result += "\t<UserNameLastUsed>" + _UserNameLastUsed.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "</UserNameLastUsed>\n";
            result += "\t<PhotoFunctions>" + _PhotoFunctions + "</PhotoFunctions>\n";
            result += "\t<BusinessManager>" + _BusinessManager + "</BusinessManager>\n";
			result += "\t<SeparateValetAndQC>" + _SeparateValetAndQC + "</SeparateValetAndQC>\n";
            // The current demo flag is stored under LastKnownDemoMode. The next constructor run
            // compares the loaded value with the live flag to detect a change.
            result += "\t<LastKnownDemoMode>" + _DemoMode + "</LastKnownDemoMode>\n";
            result += "\t<AllowableDailyMileage>" + _AllowableDailyMileage + "</AllowableDailyMileage>\n";
            result += "\t<ExcessMileageCharge>" + _ExcessMileageCharge + "</ExcessMileageCharge>\n";
            result += "\t<CanClockOnsite>" + _CanClockOnsite + "</CanClockOnsite>\n";
            result += "\t<CanClockBreak>" + _CanClockBreak + "</CanClockBreak>\n";
            result += "\t<CanClockLunch>" + _CanClockLunch + "</CanClockLunch>\n";
            result += "\t<ShowWorkshopCompletionDate>" + _ShowWorkshopCompletionDate + "</ShowWorkshopCompletionDate>\n";
            result += "\t<UseServerReporting>" + _UseServerReporting + "</UseServerReporting>\n";
            result += "\t<CompanyName>" + _CompanyName + "</CompanyName>\n";
            result += "\t<AlsoSaveImagesToImageLibrary>" + _AlsoSaveImagesToImageLibrary + "</AlsoSaveImagesToImageLibrary>\n";
            // This uses the default current-culture DateTime format, which is the counterpart of
            // Convert.ToDateTime in FromXML.
            result += "\t<NextUpdateCheckDate>" + _NextUpdateCheckDate + "</NextUpdateCheckDate>\n";
			result += _Locations.ToXML ("\t");
			if (_VehicleOptionDetailNames != null)
			{
				result += "\t<VehicleOptionDetailNames>\n";
				for (int i = 0; i < _VehicleOptionDetailNames.Count; i ++)
				{
					result += "\t\t<Description>" + _VehicleOptionDetailNames[i] + "</Description>\n";
				}

				result += "\t</VehicleOptionDetailNames>\n";
			}
			result += "\t<CameraRotation>" + _CameraRotation + "</CameraRotation>\n";
			result += "\t<CameraCompatibilityMode>" + _CameraCompatibilityMode + "</CameraCompatibilityMode>\n";

			result += BackCol.ToXML ("\t", "BackCol");
			result += TextCol.ToXML ("\t", "TextCol");
			result += HighCol.ToXML ("\t", "HighCol");
			result += ButtonCol.ToXML ("\t", "ButtonCol");
			result += TitleCol.ToXML ("\t", "TitleCol");
			result += SrvCol.ToXML ("\t", "SrvCol");
			// ClearRemoteData sets this to null, so the employee element is omitted from the save
			// that follows a wipe.
			if (_LoggedOnEmployeeDetails != null) {
				result += _LoggedOnEmployeeDetails.ToXML ("\t");
			}
			if (Security != null) {
				result += "\t<Security>\n";
				result += Security.ToXML ("\t\t");
				result += "\t</Security>\n";
			}
            result += "</ELROMEX-ConfigData>\n";
            return result;
        }
        public static string SystemDistanceIndicator
        {
            // A null indicator reads as "Miles", the same value written to settings when the
            // install is unconfigured.
            get { if (_SystemDistanceIndicator == null) _SystemDistanceIndicator = "Miles"; return _SystemDistanceIndicator; }
            set { _SystemDistanceIndicator = value; }
        }

		public static UploadStatus LastUploadStatus {
			get{return _LastUploadStatus;}
			set{_LastUploadStatus = value;}
		}
		/// <summary>
		/// Values longer than 64 characters have every '&lt;', '&gt;' and space removed; shorter
		/// values are stored unchanged. Example: "&lt;" plus eight 8-character groups joined by
		/// single spaces plus "&gt;" is 73 characters, and stripping leaves 64.
		/// </summary>
		public static string PushDeviceID
		{
			get { return _PushDeviceID; }
			set {
				string calculatedValue = value;
				if(! string.IsNullOrEmpty(calculatedValue))
				{
					if (calculatedValue.Length > 64) {
						calculatedValue = calculatedValue.Replace ("<", "");
						calculatedValue = calculatedValue.Replace (" ", "");
						calculatedValue = calculatedValue.Replace (">", "");
					}
				}
				_PushDeviceID = calculatedValue; }
		}

		public static TimeSpan DifferenceBetweenServerAndDeviceTime {
			get{ return _DifferenceBetweenServerAndDeviceTime;}
			set{_DifferenceBetweenServerAndDeviceTime = value;}
		}

		/// <summary>
		/// This resets user, login, clock and company state, empties cached job data and on-disk
		/// folders, and then saves. Because _LastKnownDemoMode is inverted, the constructor's demo
		/// check also runs after a wipe it triggers.
		/// </summary>
		public static void ClearRemoteData()
		{
			//Store the app version -so we don't accidentally do a clear local download on next start, while we are still in the process of writing the static variables...
			SystemSettings.SetString("version", _VersionNumber);
			KeyServerInterface.LastJobsList = null;
			KeyServerInterface.LastJobsListRefresh = DateTime.MinValue;
			// In-memory data held by the menu is dropped before the files behind it are deleted.
			MainMenuIcon.DeleteInMemoryRemoteData ();
			Security          = new SecurityDescriptor();
			EmployeeID        = "";
			EmployeeName      = "";
			EmployeeNameView  = "";
			LoggedOnEmployeeDetails = null;
			_LoggedIn         = false;
			_NextUpdateCheckDate = DateTime.MinValue;
			// The root documents folder is emptied but kept, because DeleteDirectory never removes
			// that exact path.
			DeleteDirectory(Constants.DocumentsFolder);
			DeleteDirectory(Constants.GetFullPath(new []{Constants.DocumentsFolder, Constants.FilesFolder},0));
			DeleteDirectory(Constants.GetFullPath(new []{Constants.DocumentsFolder, Constants.PreferencesFolder},0));
			DeleteDirectory(Constants.GetFullPath(new []{Constants.DocumentsFolder, Constants.QueuedServerCallsFolder},0));
			DeleteDirectory(Constants.GetFullPath(new []{Constants.DocumentsFolder, Constants.ReportFolder},0));
			_CanClockBreak=false;
			_CanClockLunch=false;
			_CanClockOnsite=false;
			LastConfigCheck = DateTime.MinValue;
			LastClockOptionsCheck = DateTime.MinValue;
			// Forcing the opposite of the live flag guarantees a mismatch in the constructor's
			// demo-mode check.
			_LastKnownDemoMode=!_DemoMode;
			_CompanyName = string.Empty;
			if (_VehicleOptionDetailNames != null)
				_VehicleOptionDetailNames.Clear ();
			else
				_VehicleOptionDetailNames = new List<string> ();
			_PhotoFunctions = false;
			LastConfigCheck             = DateTime.MinValue;
			// The cleared state is persisted immediately, so a restart does not reload the old
			// user from the configuration file.
			SaveConfiguration();

		}
		/// <summary>
		/// This deletes files first, then recurses into subfolders, then removes the folder itself
		/// only if it is now empty. A folder that still holds an undeletable file survives. The
		/// last two parameters are only passed down in the recursion.
		/// </summary>
		private static void DeleteDirectory(string FolderName, Boolean recursive = true, Boolean DeleteImagesWaitingUpload = true)
		{


			if (Directory.Exists(FolderName))
			{
				// Delete the files
				IEnumerable<string> files = Directory.EnumerateFiles(FolderName + "/");
				if (files != null)
				{
					foreach (string file in files)
					{
						try
						{
							// A failed delete is logged and skipped, so one locked file does not
							// stop the rest of the sweep.
							File.Delete(file);
						}
						catch (Exception ex)
						{
							Console.WriteLine(ex.Message);
						}

					}
				}

				//recursively call for all subfolders
				IEnumerable<string> folders = Directory.EnumerateDirectories(FolderName);
				if (folders != null)
				{
					foreach (string folder in folders)
					{
						DeleteDirectory(folder, recursive, DeleteImagesWaitingUpload);
					}
				}
			}

			// The documents root is exempt from removal; any other folder is removed only when
			// both its file count and folder count are zero.
			if (FolderName != Constants.DocumentsFolder)
			{
				if(Directory.Exists(FolderName))
				{
					// Delete the folder only if it is now empty
					IEnumerable<string> files = Directory.EnumerateFiles(FolderName + "/");
					int filecount = 0;
					foreach(string file in files)filecount++;

					IEnumerable<string> folders = Directory.EnumerateDirectories(FolderName);
					int foldercount = 0;
					foreach (string folder in folders) foldercount++;
					if(foldercount == 0 && filecount == 0)
						Directory.Delete (FolderName);
				}
			}

		}

    }


}
