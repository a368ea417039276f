/*
 * Holds one diary entry: its dates, employee, subject, notes, completion flags, type and colour.
 * The string constructor walks tagged text with XML.Parse and accepts two sets of tags: mixed-case
 * ones matching what ToXML writes, and upper-case ones whose values get extra clean-up. DiaryNotes
 * and SpecialNotes pick single lines from the end of the notes text.
 */
using System;
using System.Linq;

namespace uk.co.RenbeFen
{
    public class ManualDiaryEntry
    {
        /// <summary>
        /// Both dates stay at DateTime.MinValue until a date tag or a setter supplies them.
        /// </summary>
        private DateTime _StartDate;
        private DateTime _EndDate;
        private string _EmployeeName = string.Empty;
        private string _ID = string.Empty;
        private string _Subject = string.Empty;
        private string _Notes = string.Empty;
        private bool _Complete = false;
        private bool _CanComplete = false;
        /// <summary>
        /// ToXML leaves the colour out while this field is null.
        /// </summary>
        private InterfaceLayer.Color _Colour ;
        private string _Type = string.Empty;

        public ManualDiaryEntry()
        {
        }
        /// <summary>
        /// The entry's own opening and closing tags carry no Offset, while each child line gets
        /// Offset plus one tab. The colour is written under the Color tag, which the string
        /// constructor reads back. Booleans are written as True or False, which Convert.ToBoolean
        /// accepts on the way in.
        /// </summary>
        public string ToXML(string Offset = "")
        {
            string data = string.Empty;

            data += "<ManualDiaryEntry>\n";
            data += Offset + "\t<StartDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_StartDate) + "</StartDate>\n";
            data += Offset + "\t<EndDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_EndDate) + "</EndDate>\n";
            data += Offset + "\t<EmployeeName>" + _EmployeeName + "</EmployeeName>\n";
            data += Offset + "\t<ID>" + _ID + "</ID>\n";
            data += Offset + "\t<Subject>" + _Subject + "</Subject>\n";
            data += Offset + "\t<Notes>" + _Notes + "</Notes>\n";
            data += Offset + "\t<Complete>" + _Complete.ToString() + "</Complete>\n";
            data += Offset + "\t<CanComplete>" + _CanComplete.ToString() + "</CanComplete>\n";
            data += Offset + "\t<Type>" + _Type + "</Type>\n";
            if (_Colour != null)
            {
                data += _Colour.ToXML(Offset + "\t", "Color");
            }
            data += "</ManualDiaryEntry>\n";

            return data;
        }
        /// <summary>
        /// Each tag overwrites its field, so a value that appears more than once keeps its last
        /// occurrence, and tags that never appear leave their defaults. Convert.ToBoolean throws
        /// FormatException on text other than true or false in any letter case. Convert.ToInt32
        /// throws likewise on a non-numeric upper-case colour.
        /// </summary>
        public ManualDiaryEntry(string data)
        {
            string input = data;
            string Type, Value;

            while (input.Length > 2)
            {
                input = XML.Parse(input, out Type, out Value);
                switch (Type)
                {
                    case "StartDate":
                        _StartDate = InterfaceLayer.SystemUtils.StringToDateTime(Value);
                        break;
                    case "EndDate":
                        _EndDate = InterfaceLayer.SystemUtils.StringToDateTime(Value);
                        break;
                    case "EmployeeName":
                        _EmployeeName = Value;
                        break;
                    case "ID":
                        _ID = Value;
                        break;
                    case "Subject":
                        _Subject = Value;
                        break;
                    case "Notes":
                        _Notes = Value;
                        break;
                    case "Complete":
                        _Complete = Convert.ToBoolean(Value);
                        break;
                    case "CanComplete":
                        _CanComplete = Convert.ToBoolean(Value);
                        break;
                    // Both spellings of the colour tag build the colour from its nested tagged
                    // content.
                    case "Colour":
                        _Colour = new InterfaceLayer.Color(Value);
                        break;
                    case "Color":
                        _Colour = new InterfaceLayer.Color(Value);
                        break;
                    case "Type":
                        _Type = Value;
                        break;


                    // Upper-case tags come from the other feed; its names carry apostrophes as the
                    // &#39; entity, which is turned back into a plain apostrophe here.
                    case "NAME":
                        _EmployeeName = Value.Replace("&#39;", "'");
                        break;
                    case "STARTDATE":
                        _StartDate = InterfaceLayer.SystemUtils.StringToDateTime(Value);
                        break;
                    case "ENDDATE":
                        _EndDate = InterfaceLayer.SystemUtils.StringToDateTime(Value);
                        break;
                    case "SUBJECT":
                        _Subject = Value;
                        break;
                    case "COMPLETE":
                        _Complete = Convert.ToBoolean(Value);
                        break;
                    case "CANCOMPLETE":
                        _CanComplete = Convert.ToBoolean(Value);
                        break;
                    case "COLOUR":
                        // The upper-case colour arrives as a plain integer rather than nested
                        // tags, so it goes through ColorFromInteger instead.
                        _Colour = InterfaceLayer.Color.ColorFromInteger(Convert.ToInt32(Value));
                        break;
                    case "TYPE":
                        _Type = Value;
                        break;
                    case "NOTES":
                        // Keeps only the text after the last escaped closing italic marker; 7 is
                        // the length of "/i&#62;", so the cut starts just past it.
                        if (Value.Contains("/i&#62;"))
                        {
                            // For example, "head/i&#62;body" becomes "body". Without the marker,
                            // the whole value is kept.
                            Value = Value.Substring(Value.LastIndexOf("/i&#62;") + 7);
                        }
                        _Notes = Value;
                        break;
                    default:
                        Debug.Output("ManualDiaryEntry: " + Constants.UnknownXML + Type);
                        break;
                }
            }
        }

        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }
        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }
        public bool Complete
        {
            get { return _Complete; }
            set { _Complete = value; }
        }
        public bool CanComplete
        {
            get { return _CanComplete; }
            set { _CanComplete = value; }
        }
        public InterfaceLayer.Color Colour
        {
            get { return _Colour; }
            set { _Colour = value; }
        }

        /// <summary>
        /// Returns the second-to-last line, but only when the notes have at least three lines. For
        /// "a\nb\nc" it gives "b". For "a\nb" or a single line it gives an empty string.
        /// </summary>
        public string DiaryNotes
        {
            get
            {
                string notes = string.Empty;
                // CRLF is replaced first so that it counts as one break, not two, when CR and LF
                // are then replaced singly.
                string input = _Notes.Replace("\r\n", "ﾘ").Replace("\r", "ﾘ").Replace("\n", "ﾘ");
                string[] parts = input.Split('ﾘ');
                if (parts.Length > 2) notes = parts[parts.Length - 2];
                return notes ;
            }
        }
        /// <summary>
        /// Returns the last line once the notes have at least two lines, so "a\nb\nc" gives "c". A
        /// single line gives an empty string, and so does a trailing line break, because the last
        /// part is then empty.
        /// </summary>
        public string SpecialNotes
        {
            get
            {
                string notes = string.Empty;
                string input = _Notes.Replace("\r\n", "ﾘ").Replace("\r", "ﾘ").Replace("\n", "ﾘ");
                string[] parts = input.Split('ﾘ');
                if (parts.Length > 1) notes = parts[parts.Length - 1];
                return notes;
            }
        }
    }
}
