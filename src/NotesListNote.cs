/*
 * Represents one note: its number, user, date, decimal time, type, text and file name. Notes
 * arrive in two forms. One is tagged text, read through XML.Parse by the string constructor and
 * ListFromXML and written back by ToXML and ListToXML. The other is lines of quoted
 * comma-separated fields, read by FromKeyServerData, which parses each line with
 * NotesListNoteFromKeyServerData and then merges consecutive lines that belong together. NoteColor
 * maps the note type to a display colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace uk.co.RenbeFen
{
    public class NotesListNote
    {
        private int _NoteNo = 0;
        private string _User = string.Empty;
        /// <summary>
        /// Stays at DateTime.MinValue until a date is parsed or set.
        /// </summary>
        private DateTime _NoteDate = DateTime.MinValue;
        private string _NoteDecimalTime = string.Empty;
        private string _NoteType = string.Empty;
        private string _NoteText = string.Empty;
        private string _FullFileName = string.Empty;

        public NotesListNote()
        { }
        /// <summary>
        /// Each known tag overwrites its field, and unknown tags are only logged. Fields are
        /// assigned directly, so a NoteDecimalTime read here skips the ".0" that its setter adds. A
        /// non-numeric NoteNo makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public NotesListNote(string data)
        {
            string input = data;
            string Type, Value;

            while (input.Length > 2)
            {
                input = XML.Parse(input, out Type, out Value);
                switch (Type)
                {
                    case "NoteNo":
                        _NoteNo = Convert.ToInt32(Value);
                        break;
                    case "User":
                        _User = Value;
                        break;
                    case "NoteDate":
                        _NoteDate = InterfaceLayer.SystemUtils.StringToDateTime(Value);
                        break;
                    case "NoteDecimalTime":
                        _NoteDecimalTime = Value;
                        break;
                    case "NoteType":
                        _NoteType = Value;
                        break;
                    case "NoteText":
                        _NoteText = Value;
                        break;
                    case "FullFileName":
                        _FullFileName = Value;
                        break;
                    default:
                        Debug.Output("NotesListNote: " + Constants.UnknownXML + Type);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the tags the string constructor reads, wrapped in a Note element, which is the
        /// tag ListFromXML expects for each list entry.
        /// </summary>
        public string ToXML(string Offset)
        {
            string data = string.Empty;

            data += Offset + "<Note>\n";
            data += Offset + "\t<NoteNo>" + NoteNo.ToString() + "</NoteNo>\n";
            data += Offset + "\t<User>" + User + "</User>\n";
            data += Offset + "\t<NoteDate>" + InterfaceLayer.SystemUtils.DateTimeToString(NoteDate) + "</NoteDate>\n";
            data += Offset + "\t<NoteDecimalTime>" + NoteDecimalTime + "</NoteDecimalTime>\n";
            data += Offset + "\t<NoteType>" + NoteType + "</NoteType>\n";
            data += Offset + "\t<NoteText>" + NoteText + "</NoteText>\n";
            data += Offset + "\t<FullFileName>" + _FullFileName + "</FullFileName>\n";
            data += Offset + "</Note>\n";

            return data;
        }
        /// <summary>
        /// Only Note tags become entries, kept in input order. Other tags are logged and skipped.
        /// </summary>
        public static List<NotesListNote> ListFromXML(string data)
        {
            string input = data, Type, Value;
            List<NotesListNote> list = new List<NotesListNote>();

            while (input.Length > 2)
            {
                input = XML.Parse(input, out Type, out Value);
                switch (Type)
                {
                    case "Note":
                        list.Add(new NotesListNote(Value));
                        break;

                    default:
                        Debug.Output("NewNotes: " + Constants.UnknownXML + Type);
                        break;
                }
            }
            return list;
        }
        /// <summary>
        /// Returns an empty string for a null or empty list, so no empty wrapper element is ever
        /// written. Otherwise each note is indented one tab deeper than the Title element.
        /// </summary>
        public static string ListToXML(List<NotesListNote> data, string Offset, string Title = "Notes")
        {
            string listdata = string.Empty;

            if (data != null)
            {
                if (data.Count > 0)
                {
                    listdata += (Offset + "<" + Title + ">\n");
                    foreach (NotesListNote NLN in data)
                    {
                        listdata += NLN.ToXML(Offset + "\t");
                    }
                    listdata += (Offset + "</" + Title + ">\n");
                }
            }
            return listdata;
        }

        /// <summary>
        /// Every form of line break is first turned into one marker character, so CRLF, CR and LF
        /// all split the same way; CRLF goes first so it is not split twice. Each line gets a
        /// closing quote appended before parsing. Lines that do not yield seven fields come back
        /// null and are dropped.
        /// </summary>
        public static List<NotesListNote> FromKeyServerData(string input)
        {
            List<NotesListNote> Notes = new List<NotesListNote>();

            input = input.Replace("\r\n", "ﾘ");
            input = input.Replace("\r", "ﾘ");
            input = input.Replace("\n", "ﾘ");
            string[] Parts = input.Split(new string[] { "ﾘ" }, StringSplitOptions.None);
            foreach (string Part in Parts)
            {
                NotesListNote Note = NotesListNoteFromKeyServerData(Part + "'");
                if (Note != null)
                {
                    Notes.Add(Note);
                }
            }

            //consolodate consecutive notes together if their user, time and type are the same
            int PN = 1;
            // Set by the first merge and never cleared. After that, every run boundary and the
            // final note get a trailing CRLF.
            bool merged = false;
            // When a note has the same User, NoteDecimalTime and NoteType as the one before it,
            // its text is appended to that note after a CRLF and the note is removed. PN then
            // stays put, so the next note is compared with the grown one. For notes A "x", B "y"
            // and C "z", where A and B match but C differs, A becomes "x\r\ny" and B goes. Because
            // merged is then true, A also gets a trailing CRLF when C ends the run.
            while (PN < Notes.Count)
            {
                if ((Notes[PN].User == Notes [PN - 1].User) & (Notes[PN].NoteDecimalTime == Notes[PN - 1].NoteDecimalTime) & (Notes[PN].NoteType == Notes[PN - 1].NoteType))
                {
                    merged = true;
                    Notes[PN - 1].NoteText += "\r\n" + Notes[PN].NoteText;
                    Notes.RemoveAt(PN);
                }
                else
                {
                    if (merged) Notes[PN - 1].NoteText += "\r\n";
                    PN++; 
                }
            }
            // With an empty list, PN is still 1 but merged is false, so no index is read. After a
            // merge, PN equals Notes.Count here, so this touches the last note.
            if (merged) Notes[PN - 1].NoteText += "\r\n";
            return Notes;
        }
        /// <summary>
        /// Prefixes "'," and splits on "','". A line 'n','u','d','t','y','x with the closing quote
        /// added by FromKeyServerData becomes ','n','u','d','t','y','x' and splits into seven
        /// parts: an empty one, then the number, user, date, decimal time, type and text fields.
        /// Any other count returns null.
        /// </summary>
        public static NotesListNote NotesListNoteFromKeyServerData(string input)
        {
            NotesListNote NLN = null;
            input = "'," + input;
            input = input.Replace("','", "ﾘ");
            char[] splitter = { 'ﾘ' };
            string[] parts = input.Split(splitter);

            if (parts.Length == 7)
            {
                NLN = new NotesListNote();
                // Quotes are stripped first and leading spaces by TrimStart. When the number still
                // does not parse, TryParse leaves NoteNo at 0.
                int.TryParse(parts[1].Replace("'", "").TrimStart(), out NLN._NoteNo);
                // Unlike the other fields, quotes are not stripped from User, only leading spaces.
                NLN.User = parts[2].TrimStart();
                // The date must be a two-digit day and month with a four-digit year, separated by
                // slashes. Otherwise TryParseExact leaves NoteDate at DateTime.MinValue.
                DateTime.TryParseExact(
                                        parts[3].Replace("'", "").TrimStart()
                                        , "dd/MM/yyyy"
                                        , System.Globalization.CultureInfo.InvariantCulture
                                        , System.Globalization.DateTimeStyles.None
                                        , out NLN._NoteDate
                                    );
                // Goes through the property setter, so a whole-number time such as 9 becomes 9.0.
                NLN.NoteDecimalTime = parts[4].Replace("'", "").TrimStart();
                NLN._NoteType = parts[5].Replace("'", "").TrimStart();
                // Carriage returns are removed from the text along with the quotes.
                NLN._NoteText = parts[6].Replace("'", "").Replace("\r", "").TrimStart();
            }
            return NLN;
        }

        public int NoteNo
        {
            get { return _NoteNo; }
            set { _NoteNo = value; }
        }
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        public DateTime NoteDate
        {
            get { return _NoteDate; }
            set { _NoteDate = value; }
        }
        /// <summary>
        /// Appends ".0" when the value has no dot, so "9" becomes "9.0" and "9.5" stays as it is.
        /// Since notes parsed by NotesListNoteFromKeyServerData pass through here, "9" and "9.0"
        /// compare equal when FromKeyServerData merges.
        /// </summary>
        public string NoteDecimalTime
        {
            get { return _NoteDecimalTime; }
            set 
            {
                _NoteDecimalTime = value;
                if (!_NoteDecimalTime.Contains('.'))
                { _NoteDecimalTime += ".0"; }
            }
        }
        public string NoteType
        {
            get { return _NoteType; }
            set { _NoteType = value; }
        }
        public string FullFileName
        {
            get { return _FullFileName; }
            set { _FullFileName = value; }
        }

        /// <summary>
        /// Returns a fresh four-element colour array on each call, starting from all ones, with the
        /// last element 1 in every branch. Callers may change the array without affecting later
        /// calls. The match on NoteType is case-sensitive, so "z" and "Z" are separate cases even
        /// though they share a colour, as "d", "D" and "f" also do. Types not listed fall to the
        /// default branch.
        /// </summary>
        public float [] NoteColor
        {
            get 
            {
                float[] NoteTypeColor_ = new float []{1.0f, 1.0f, 1.0f, 1.0f};

                switch (_NoteType)
                {
                    case "M":
                        NoteTypeColor_[0] = 0.5f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 0.5f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "S":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 0.5f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "C":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 0.5f;
                        NoteTypeColor_[2] = 0.5f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "B":
                        NoteTypeColor_[0] = 0.73f;
                        NoteTypeColor_[1] = 0.86f;
                        NoteTypeColor_[2] = 1f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "P":
                        NoteTypeColor_[0] = 0.83f;
                        NoteTypeColor_[1] = 0.61f;
                        NoteTypeColor_[2] = 0.85f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "E":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 0.71f;
                        NoteTypeColor_[2] = 0.43f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "±":
                        NoteTypeColor_[0] = 0.71f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 1f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "F":
                        NoteTypeColor_[0] = 0.99f;
                        NoteTypeColor_[1] = 0.98f;
                        NoteTypeColor_[2] = 0.66f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "H":
                        NoteTypeColor_[0] = 0.73f;
                        NoteTypeColor_[1] = 0.46f;
                        NoteTypeColor_[2] = 1f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "T":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 0.33f;
                        NoteTypeColor_[2] = 0.33f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "L":
                        NoteTypeColor_[0] = 0.81f;
                        NoteTypeColor_[1] = 0.81f;
                        NoteTypeColor_[2] = 0.81f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "W":
                        NoteTypeColor_[0] = 0.7f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 0.5f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "z":
                        NoteTypeColor_[0] = 0.65f;
                        NoteTypeColor_[1] = 0.65f;
                        NoteTypeColor_[2] = 1f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "R":
                        NoteTypeColor_[0] = 0.95f;
                        NoteTypeColor_[1] = 0.7f;
                        NoteTypeColor_[2] = 0.91f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "O":
                        NoteTypeColor_[0] = 0.91f;
                        NoteTypeColor_[1] = 0.95f;
                        NoteTypeColor_[2] = 0.7f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "X":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 0.65f;
                        NoteTypeColor_[2] = 0.65f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "I":
                        NoteTypeColor_[0] = 0.72f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 1f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "d":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 0.67f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "D":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 0.67f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "f":
                        NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 1f;
                        NoteTypeColor_[2] = 0.67f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    case "Z":
                        NoteTypeColor_[0] = 0.65f;
                        NoteTypeColor_[1] = 0.65f;
                        NoteTypeColor_[2] = 1f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                    default:
                        int nt = -1;
                        if ((int.TryParse(_NoteType, out nt))) NoteTypeColor_[0] = 1f;
                        NoteTypeColor_[1] = 0.65f;
                        NoteTypeColor_[2] = 0.65f;
                        NoteTypeColor_[3] = 1f;
                        return NoteTypeColor_;
                }
            }
        }

        public string NoteText
        {
            get { return _NoteText; }
            set { _NoteText = value; }
        }
    }
}
