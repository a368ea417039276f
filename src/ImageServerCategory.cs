/*
 * Holds one image category: an ID, a description and a RecordView flag, settable through
 * properties, the three-argument constructor, or parsing of XML content. The string constructor
 * reads ID, Description and RecordView elements through XML.Parse. ToXML writes those same three
 * tags inside an ImageServerCategory element, so the two stay in step. ImageServerCategoryList
 * builds and writes lists of these objects.
 */
namespace uk.co.RenbeFen
{
    public class ImageServerCategory
    {
        private string _ID = string.Empty;
        private string _Description = string.Empty;
        private bool _RecordView = false;

        public ImageServerCategory()
        {
        }

        public ImageServerCategory(string inputID, string inputDescription, bool inputRecordView)
        {
            _ID = inputID;
            _Description = inputDescription;
            _RecordView = inputRecordView;
        }

        /// <summary>
        /// Consumes data element by element until two or fewer characters remain. Missing tags
        /// leave empty strings and false. RecordView text other than True or False throws
        /// FormatException out of the constructor.
        /// </summary>
        public ImageServerCategory (string data)
        {
            while (data.Length > 2)
            {
                string ParameterName;
                string ParameterData;

                data = XML.Parse(data, out ParameterName, out ParameterData);
                switch (ParameterName)
                {
                    case "ID":
                        _ID = ParameterData;
                        break;
                    case "Description":
                        _Description = ParameterData;
                        break;
                    case "RecordView":
                        _RecordView = System.Convert.ToBoolean(ParameterData);
                        break;
                    default:
                        Debug.Output("ImageServerCategory: New: Unknown ParameterName: " + ParameterName);
                        break;
                }
            }
        }

        public string ToXML(string Offset)
        {
            string retVal = string.Empty;

            retVal += Offset + "<ImageServerCategory>\n";
            // ToString() on a null ID or Description throws NullReferenceException. Values set
            // through the three-argument constructor or the setters must therefore not be null
            // before this is called.
            retVal += Offset + "\t<ID>" + _ID.ToString() + "</ID>\n";
            retVal += Offset + "\t<Description>" + _Description.ToString() + "</Description>\n";
            retVal += Offset + "\t<RecordView>" + _RecordView.ToString() + "</RecordView>\n";
            retVal += Offset + "</ImageServerCategory>\n";

            return retVal;
        }

        public string ID
        {
            get
            {
                return _ID;
            }

            set
            {
                _ID = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                _Description = value;
            }
        }

        public bool RecordView
        {
            get
            {
                return _RecordView;
            }

            set
            {
                _RecordView = value;
            }
        }
    }
}
