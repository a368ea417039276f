/*
 * Holds image-server settings (an auto-name flag, a courtesy-car category, and separate job and
 * estimate category lists) and saves or loads them as an XML file in the preferences folder. The
 * parameterless constructor calls Load at once, so building one reads the file, and Save writes
 * ToXML's output to the same path. Lookups choose the job or estimate list by a flag and return
 * the first match or null. Static helpers obtain a config or a test string from KeyServerInterface
 * instead of the file.
 */
using System;
using System.IO;

namespace uk.co.RenbeFen
{
    public class ImageServerConfig
    {
        private bool _AutoName = false;
        private string _CourtesyCarCategory = string.Empty;
        private ImageServerCategoryList _JobCategories = new ImageServerCategoryList();
        private ImageServerCategoryList _EstimateCategories = new ImageServerCategoryList();

        /// <summary>
        /// Load reports failures through KeyServerInterface.ParseException and does not rethrow. A
        /// missing or unreadable file therefore leaves the defaults: AutoName false and both
        /// category lists empty.
        /// </summary>
        public ImageServerConfig()
        {
            this.Load();
        }

        /// <summary>
        /// Both category strings go through ImageServerCategoryList.FromXML, so each may hold
        /// wrapped or bare ImageServerCategory elements. Load is not called here.
        /// </summary>
        public ImageServerConfig(string jobCategories, string estimateCategories, bool autoName, string courtesyCarCategory)
        {
            _AutoName = autoName;
            _JobCategories = ImageServerCategoryList.FromXML(jobCategories);
            _EstimateCategories = ImageServerCategoryList.FromXML(estimateCategories);
            _CourtesyCarCategory = courtesyCarCategory;
        }

        public bool AutoName
        {
            get
            {
                return _AutoName;
            }

            set
            {
                _AutoName = value;
            }
        }

        public ImageServerCategoryList JobCategories
        {
            get
            {
                return _JobCategories;
            }

            set
            {
                _JobCategories = value;
            }
        }

        public ImageServerCategoryList EstimateCategories
        {
            get
            {
                return _EstimateCategories;
            }

            set
            {
                _EstimateCategories = value;
            }
        }

        public string CourtesyCarCategory
        {
            get
            {
                return _CourtesyCarCategory;
            }

            set
            {
                _CourtesyCarCategory = value;
            }
        }

        /// <summary>
        /// Matches descriptions with ==, so the comparison is exact and case-sensitive, and the
        /// first match in list order wins when descriptions repeat. JobCategory false searches the
        /// estimate list. Null means no match.
        /// </summary>
        public ImageServerCategory GetCategoryFromDescription(string description, bool JobCategory)
        {

            ImageServerCategory retVal = null;
            ImageServerCategoryList fromList = _EstimateCategories;

            if (JobCategory)
            {
                fromList = _JobCategories;
            }

            foreach (ImageServerCategory item in fromList.Items)
            {
                if (item.Description == description)
                {
                    retVal = item;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Searches by ID in the same way and returns null when nothing matches, so callers must
        /// check the result before using it.
        /// </summary>
        public ImageServerCategory GetCategory(string inputID, bool JobCategory)
        {
            ImageServerCategory retVal = null;

            ImageServerCategoryList fromList = _EstimateCategories;
            if (JobCategory)
            {
                fromList = _JobCategories;
            }

            foreach (ImageServerCategory item in fromList.Items)
            {
                if (item.ID == inputID)
                {
                    retVal = item;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Produces the root element that Load looks for. The category lists are written as
        /// JobCategories and EstimateCategories children, the names ImageServerFromXML matches.
        /// </summary>
        public string ToXML()
        {
            string retVal = string.Empty;

            retVal += "<?xml encoding=\"ISO-8859-1\"?>\n";
            retVal += "<" + "ELROMEX-ImageServerConfig" + ">\n";
            retVal += "\t<" + "AutoName" + ">" + _AutoName.ToString() + "</" + "AutoName" + ">\n";
            retVal += _JobCategories.ToXML("\t", "JobCategories");
            retVal += _EstimateCategories.ToXML("\t", "EstimateCategories");
            retVal += "</" + "ELROMEX-ImageServerConfig" + ">\n";

            return retVal;
        }

        /// <summary>
        /// Applies the content of the root element. Each JobCategories or EstimateCategories
        /// element replaces that whole list, settings whose tags are absent keep their current
        /// values, and unknown elements are only logged. Invalid AutoName text throws
        /// FormatException, which Load catches.
        /// </summary>
        public void ImageServerFromXML(string data)
        {
            while (data.Length > 2)
            {
                string ParameterName;
                string ParameterData;

                data = XML.Parse(data, out ParameterName, out ParameterData);
                switch (ParameterName)
                {
                    case "AutoName":
                        _AutoName = Convert.ToBoolean(ParameterData);
                        break;
                    case "JobCategories":
                        _JobCategories = ImageServerCategoryList.FromXML(ParameterData);
                        break;
                    case "EstimateCategories":
                        _EstimateCategories = ImageServerCategoryList.FromXML(ParameterData);
                        break;
                    default:
                        Debug.Output("ImageServerFromXML: " + Constants.UnknownXML + ParameterName);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the path from Constants on each call, the same way Load does. StreamWriter
        /// replaces any existing file. Any exception is passed to ParseException and turned into a
        /// false result.
        /// </summary>
        public bool Save()
        {
            bool retVal = false;

            try
            {
                string FilePath = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, Constants.ImageServerConfigFileName }, 0);
                StreamWriter objWriter = new StreamWriter(FilePath);
                objWriter.Write(this.ToXML());
                objWriter.Close();
                retVal = true;
            }
            catch (Exception fe)
            {
                KeyServerInterface.ParseException(fe, "ImageServerConfig: Save");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Only the ELROMEX-ImageServerConfig root element is applied. It returns true even when the
        /// file held no known element.
        /// </summary>
        public bool Load()
        {
            bool retVal = false;

            try
            {
                string FilePath = Constants.GetFullPath(new string[] { Constants.PreferencesFolder, Constants.ImageServerConfigFileName }, 0);
                StreamReader objReader = new StreamReader(FilePath);
                string xmlData = objReader.ReadToEnd();
                objReader.Close();

                // Top-level elements other than the root are logged and skipped, and the root's
                // content goes to ImageServerFromXML.
                while (xmlData.Length > 2)
                {
                    string ParameterName;
                    string ParameterData;
                    xmlData = XML.Parse(xmlData, out ParameterName, out ParameterData);
                    switch (ParameterName)
                    {
                        case "ELROMEX-ImageServerConfig":
                            this.ImageServerFromXML(ParameterData);
                            break;
                        default:
                            Debug.Output("Load: " + Constants.UnknownXML + ParameterName);
                            break;
                    }
                }
                retVal = true;
            }
            catch (Exception fe)
            {
                KeyServerInterface.ParseException(fe, "ImageServerConfig: Load");
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Passes the key server's test result through unchanged.
        /// </summary>
        public static string TestDocServer()
        {
            string retVal = KeyServerInterface.TestDocServer();
            return retVal;
        }

        /// <summary>
        /// Fetches the config from the key server without reading or writing the local file.
        /// </summary>
        public static ImageServerConfig GetConfig()
        {
            ImageServerConfig retVal = KeyServerInterface.GetImageServerConfig(314159, false);
            return retVal;
        }

        /// <summary>
        /// Reads the local file through the constructor first and asks the key server only when no
        /// job categories came back, as happens when the file is missing. The remote result is
        /// returned as it is and is not saved here.
        /// </summary>
        public static ImageServerConfig GetRemoteConfig()
        {
            ImageServerConfig retVal = new ImageServerConfig();
            if (retVal == null || retVal.JobCategories.Items.Count < 1)
                retVal = KeyServerInterface.GetImageServerConfig(314159, false);

            return retVal;
        }
    }
}
