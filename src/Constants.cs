using System;
using System.Collections.Generic;
using System.IO;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Constant values 
	/// </summary>
	public class Constants
	{
        /// <summary>
        /// Folder where Phone prefs are stored
        /// </summary>
        public static string DocumentsFolder
        {
            get
            {
                // The Create option makes the system create the Documents folder if it is missing,
                // so callers can write into it at once.
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create);
            }
        }
        /// <summary>
        /// Folder where Phone prefs are stored
        /// </summary>
        public static string PreferencesFolder
		{
			get
			{
				// Unlike DocumentsFolder, this passes no Create option, so the folder is not
				// created here if it is missing.
				return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			}
		}

        /// <summary>
        /// Joins the given '/' separated paths into one rooted path.
        /// When checkExists is not zero, the folder made of all but the last checkExists parts is created if missing.
        /// </summary>
        public static string GetFullPath(string[] paths, int checkExists = 0)
        {
            // Empty segments are dropped, so doubled, leading and trailing '/' all collapse:
            // {"/data/", "/x//a.jpg"} gives "/data/x/a.jpg".
            List<string> parts = new List<string>();
            foreach (string path in paths)
            {
                foreach (string part in path.Split('/'))
                {
                    if (!string.IsNullOrEmpty(part)) parts.Add(part);
                }
            }

            // Only the first Count - checkExists parts are made into a folder; a checkExists
            // larger than the number of parts makes GetRange throw.
            if (checkExists != 0)
            {
                // With {"/data/x", "Images/a.jpg"} and checkExists 1, this creates
                // "/data/x/Images" and the method returns "/data/x/Images/a.jpg".
                string folder = "/" + Path.Combine(parts.GetRange(0, parts.Count - checkExists).ToArray());
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
            }

            // The result is always rooted with a leading '/', whatever the inputs held.
            return "/" + Path.Combine(parts.ToArray());
        }

        /// <summary>
        /// As above; checkExists true creates the folder that holds the last part.
        /// </summary>
        public static string GetFullPath(string[] paths, bool checkExists)
        {
            return GetFullPath(paths, checkExists ? 1 : 0);
        }

        /// <summary>
        /// Message levels for UploadStatus.AddMessage: 0-Message 1-Serious 2-critical
        /// </summary>
        public const int STATUS_OK = 0;
        public const int STATUS_WARNING = 1;
        public const int STATUS_ERROR = 2;

        public enum ErrorLevelSeverity
        {
            Critical = 2
        }

        /// <summary>
        /// Replaces the extension of a file name, an empty extension removes it
        /// </summary>
        public static string ChangeFileExtension(string fileName, string fileExtension)
        {
            string result = fileName;
            // A dot at position 0 does not count as an extension, so ".cfg" with "x" gives
            // ".cfg.x".
            if (result.IndexOf(".") > 0)
            {
                // The last dot is used, so only the final extension is replaced: "a.b.txt" with
                // "png" gives "a.b.png".
                result = result.Substring(0, result.LastIndexOf(".") + 1);
            }
            else
            {
                result += ".";
            }

            if (fileExtension.Length > 0)
            {
                result += fileExtension;
            }
            else
            {
                // This drops the trailing dot, so "photo.jpg" with "" gives "photo".
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }

		// Settings...
		public static string SSLHash = "8DA7737E629C6220E6963FBD50247DF01A918671";
        public static int iPhoneXCornerOffset = 32;

		public static bool UseLayoutsAsSections = false;

        public static string ConnectionError = "The server appears to be offline. Please try again in a few minutes.";
        public static string ConnectionFailure = "A connection to the server could not be established. Check that you are within your wifi range.";
        
		public static string TimeoutError = "The server is currently busy. Please try again in a few minutes.";
		public static string ServerNotReadyError = "The server is currently starting up and is not yet ready to process requests. Please try again in a few moments.";
        public static string PullDownToRefresh = "Pull down to refresh"; 
        
        public static string UnknownXML = "Unknown XML Parameter Name: ";
        public static string NoConfig = "The server information has not been set.<br>Please enter the server information in the devices Settings app.";
        public static string NoVehiclesInLocation = "No vehicles found for this location.";

		public static string PersistentDataFileName = "persistentdata.xml";
        public static string CheckInOutDataFileName = "checkinoutdata.xml";
        public static string EstimateDataFileName = "estimatedata.xml";
        public static string ImageServerConfigFileName = "ImageServerConfig";
        
        /// <summary>
        /// Day-month-year then time down to ten-thousandths of a second, so names made within the
        /// same second still differ.
        /// </summary>
        public static string ImageFilenameFormat = "dd-MM-yyyy-HHmmssffff";
        
        public static string ReportFolder = "Reports";

		public static double TimeDelaySmall = 0.35;
        public static double TimeDelayBetweenAlerts = 0.5;

		public static string HedgehogName = "Damage Diagram";
		public static string NoSuppliments = "No Supplementary Requests Found";
		public static string MustChangePassword = "Change Password on ELROMEX.";
        public static string UnknownJob = "RENBEFENUnknown";
        
        public static string LogToServerFolder = "RENBEFENLog";
        public static string ImagesFolder = "SavedImages";
        public static string FilesFolder = "SavedFiles";
        public static string QueuedServerCallsFolder = "QueuedServerCalls";

        public static string AddressHeader = "http://";
        public static string AddressHeaderEncrypted = "https://";
        
        // Job Specification
        public static string JobSpecFileName = "RenbeFen_JobSpec";
		/// <summary>
		/// The same file name wrapped in a CDATA section, for matching the name where it appears
		/// inside XML text.
		/// </summary>
		public static string JobSpecFileName2 = "<![CDATA[RenbeFen_JobSpec]]>";
		
		public static string ErrorLogFileName = "ErrorLog";

		/// <summary>
		/// Generic Error Message when unable to 'pause' a job
		/// </summary>
        public static string CantFinish = "Unable to flag as Finished, member of staff is active or time remaining on the job";

		/// <summary>
		/// Generic AwaitingUpload
		/// </summary>
		public static string AwaitingUploadString = ".AwaitingUpload";

		public static bool SwipeForJobSpec = true;

        public static string KeyServerJobListFileName = "KeyServerJobList.xml";
        public static string KeyServerEstimateListFileName = "KeyServerEstimateList.xml";
				
		public static bool AlwaysShowDemoModeHelp = false;
        public static bool ShowAllItems = false;
		public static bool IgnoreCameraStatus = false;

		/// <summary>
		/// Main Menu Icons
		/// </summary>
		public static float MenuIconSizeInches = 0.55f;
        /// <summary>
        /// Menu Footer Height
        /// </summary>
		public static float FooterSizeInches = 0.15f;
        /// <summary>
        /// Height of cells that are the 'Standard' height
        /// </summary>
		public static float StandardCellHeightInches = 0.33f;
        /// <summary>
        /// Hreight of disclosure indicator
        /// </summary>
		public static float DisclosureIndicatorHeightInches = 0.12f;
		public static float TextElementHeightInches = 0.33f;
        /// <summary>
        /// List of jobs has a larger cell height to accomodate more info. Make sure the layout file matches..!
        /// </summary>
		public static float JobCellHeightInches = 0.4f;

		//** Preferences Settings
		/// <summary>
		/// Prefix for all RenbeFen preffs
		/// </summary>
		public static string PreferencesNameHeader = "uk.co.renbefen";


		// Report items
        /// <summary>
        /// Date which is used when attempting to send a report and not obtained from KeyServer
        /// </summary>
		public static DateTime DefaultReportXMLDate = new DateTime (2014, 1, 1);

		// Workshop Locations ********************************
		public static string WorkshopCategory = "WORKSHOP";
		public static string LocationCategory = "LOCATION";

		// GDPR Messages
		public static string GDPRMessagesFileName = "GDPRMessages";
		public static string GDPRLoginWarningMessage = "LoginWarning";
		public static string GDPRNoDirectMarketingWarning = "NoDirectMarketingWarn";
        public static string GDPRNoPersonalData = "NoPersonalData";

        /// <summary>
        /// make the network timeout 15 secs
        /// </summary>
		public static int NetworkTimeOut = 15000;

        /// <summary>
        /// Iphone address for app upate link
        /// </summary>
        public static string UpdateWebAddress = "https://itunes.apple.com/gb/app/app-name/idYOUR_APP_ID?mt=8";
        /// <summary>
        /// Address to launch Iphone app update
        /// </summary>
        public static string UpdateItunesURI = "https://itunes.apple.com/gb/app/app-name/idYOUR_APP_ID?mt=8";

		/// <summary>
		/// Quotes for Main Menu
		/// </summary>
		public static string[] Quotes = 
			{
				"",
				"Here be dragons...",
				"Trophy: Expert at the arcade game 'Hypersports'",
				"Have you tried turning it off and on again?",
				"Rule 1...Cardio",
				"That's a big twinkie",
				"Hasta La Vista, Baby",
				"That's no moon...",
				"If I'm not back in five minutes... just wait longer",
				"Seeya Suckers...err...Hiya Suckers",
				"Danger, RSI detected",
				"No fighting in here, this is the war room",
				"I am serious...and don't call me Shirley",
				"This one time, at band camp...",
				"Uh-oh! Kwyjibo on the loose!",
				"Kiss my shiny metal ass!",
				"Samsonite...I was way off!",
				"We're gonna get you down...and down safe",
				"See, because of me, now they have a warning.",
				"That isn't funny. And I'm a Clownfish, I know funny!",
				"We have to get the old folks home to the Old Folks Home!",
				"Red M&M...Blue M&M...They're all the same colour in the end!",
				"DevX woz ere. KWYJIBO!!"
			};

		/// <summary>
		/// Quotes for certain dates
		/// </summary>
		public static KeyValuePairList DateQuotes = new KeyValuePairList(new KeyValuePair[]{
			new KeyValuePair("0504", "May the Fourth be with you"),
			new KeyValuePair("0505", "Revenge of the Fifth"),
			new KeyValuePair("0101", "Happy New Year!!"),
			new KeyValuePair("1225", "Merry Christmas!"),
			new KeyValuePair("1226", "Boxing Day! Where's my gloves?"),
			new KeyValuePair("0213", "Remember Valentines Day"),
			new KeyValuePair("0214", "Hope you remembered Valentines Day!"),
			new KeyValuePair("0312", "AT LAST, SIR TERRY, WE MUST WALK TOGETHER"),
			new KeyValuePair("0501", "Mayday! Mayday!!"),
			new KeyValuePair("1013", "Celebrate the birthday of RenbeFens programmer!"),
			new KeyValuePair("0525", "So long, and thanks for all the fish."),
			});

		public class Permissions
		{
			public static string WorkshopControl          = "WorkshopControl";
			public static string VehicleCollection        = "VehicleCollection";
			public static string VehicleCheckIn           = "VehicleCheckIn";
            public static string ProductiveClockOn        = "ProductiveStatus";
			public static string Reminders                = "Reminders";
			public static string Estimates                = "Estimates";
			public static string MustChangePassword       = "MustChangePassword";
	        public static string CanClockLateOn           = "CanClockLateOn";
			public static string CanUseWorkshop           = "CanUseWorkshop";
			public static string CanUseLocation           = "CanUseLocation";
            public static string CanViewCustomerDetails   = "CanViewCustomerDetails";
            public static string CanEditCustomerDetails   = "CanEditCustomerDetails";
		}

		/// <summary>
		/// These are plain int codes, so renumbering one changes what any stored or sent category
		/// value means.
		/// </summary>
		public class ReportCategories
		{
			public const int        ProductiveClockOn       = 0; 
			public const int        ProductiveClockOff      = 1; 
			public const int        ProductiveCheckSheet    = 2; 
			public const int        VehicleCheckIn          = 3; 
			public const int        VehicleCheckOut         = 4; 
			public const int        VehicleCollection       = 5; 
			public const int        VehicleDelivery         = 6; 
			public const int        Estimates               = 7; 
			public const int        WorkshopControl         = 8; 
			public const int        CourtesyCarCollection   = 9; 
			public const int        CourtesyCarDelivery     = 10; 
			public const int        CourtesyCarChangeOver   = 11; 
		}		
	}

	/// <summary>
	/// Message levels passed to UploadStatus.AddMessage
	/// </summary>
	public static class MyMessageType
	{
		public const int Information = 0;
		public const int Warning = 1;
		public const int Error = 2;
	}
}
