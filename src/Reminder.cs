/*
 * Parses, stores and serializes reminders and passes them to the key server. A ReminderList is
 * built either from XML, whose Reminders and Reminder elements may nest, or from a server string
 * of ¬-separated records. ReminderListReminder decodes each record as a pipe-separated reminder.
 * Reminders without a number are dropped when records are split or lists are merged. ToXML writes
 * the element names the XML constructors read back, and GetReminders fetches a user's reminders
 * newest first.
 */
using System;
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
    public class ReminderList : List<ReminderListReminder>
    {
        public ReminderList() { }

        /// <summary>
        /// InputIsXML picks the format; the default expects the ¬-separated record string.
        /// </summary>
        public ReminderList(string data, bool InputIsXML = false)
        {
            if (InputIsXML)
            {
                while (data.Length > 2)
                {
                    string element;
                    string contents;

                    data = XML.Parse(data, out element, out contents);

                    switch (element)
                    {
                        // A nested Reminders element is parsed into its own list and merged
                        // through Add(ReminderList), which drops entries without a number; a
                        // direct Reminder element is added as is.
                        case "Reminders":
                            this.Add(new ReminderList(contents, true));
                            break;
                        case "Reminder":
                            base.Add(new ReminderListReminder(contents, true));
                            break;
                        default:
                            Debug.Output("Reminders: " + Constants.UnknownXML + element);
                            break;
                    }
                }
            }
            else
            {
                // Each ¬-separated piece becomes one reminder, and pieces that yield no reminder
                // number are dropped; a trailing separator in a|b|c|d|e|f|g¬ gives an empty second
                // piece that is skipped.
                string[] splitdata = data.Split(Convert.ToChar("¬"));

                foreach (string currentRemindData in splitdata)
                {
                    ReminderListReminder np = new ReminderListReminder(currentRemindData, false);
                    if ((np != null) && !String.IsNullOrEmpty(np.ReminderNo))
                    {
                        base.Add(np);
                    }
                }
            }
        }

        /// <summary>
        /// Adds copies made with the copy constructor, so later edits to input's reminders do not
        /// reach this list; null entries and entries with no ReminderNo are skipped.
        /// </summary>
        public void Add(ReminderList input)
        {
            foreach (ReminderListReminder currentReminder in input)
                if ((currentReminder != null) && (!String.IsNullOrEmpty(currentReminder.ReminderNo)))
                    base.Add(new ReminderListReminder(currentReminder));
        }

        /// <summary>
        /// An empty list yields an empty string instead of an empty Reminders element; each
        /// reminder is indented one tab deeper.
        /// </summary>
        public string ToXML(string offset = "")
        {
            string OutputData = string.Empty;
            if (this.Count > 0)
            {
                OutputData = OutputData + offset + "<Reminders>\n";
                foreach (ReminderListReminder currentReminder in this)
                    OutputData = OutputData + currentReminder.ToXML(offset + "\t");
                OutputData = OutputData + offset + "</Reminders>\n";
            }
            return OutputData;
        }

        /// <summary>
        /// The sort compares r2 to r1, so the most recently set reminder comes first; a null result
        /// from the server is returned unsorted.
        /// </summary>
        public static ReminderList GetReminders(string UserName)
        {
            ReminderList rl = KeyServerInterface.GetReminders(UserName);
            if (rl != null)
                rl.Sort((r1, r2) => r2.DateTimeSet.CompareTo(r1.DateTimeSet));

            return rl;
        }
    }

    /// <summary>
    /// Every field starts empty, with DateTimeSet at DateTime.MinValue and Escalate false, so any
    /// value the input does not supply keeps that default.
    /// </summary>
    public class ReminderListReminder
    {
        private string _ReminderNo = String.Empty;
        private string _SentBy = String.Empty;
        private string _Content = String.Empty;
        private string _Type = String.Empty;
        private string _Identifier = String.Empty;
        private string _SentTo = String.Empty;
        private DateTime _DateTimeSet = DateTime.MinValue;
        private bool _Escalate = false;

        public ReminderListReminder() { }

        public ReminderListReminder(ReminderListReminder input)
        {
            CopyReminder(input);
        }

        public ReminderListReminder(string data, bool InputIsXML = false)
        {
            if (InputIsXML)
            {
                while (data.Length > 2)
                {
                    string element;
                    string contents;

                    data = XML.Parse(data, out element, out contents);

                    switch (element)
                    {
                        // A wrapping Reminder element is parsed recursively and copied over every
                        // field, replacing values read from earlier siblings.
                        case "Reminder":
                            this.CopyReminder(new ReminderListReminder(contents, true));
                            break;
                        case "ReminderNo":
                            _ReminderNo = contents;
                            break;
                        case "SentBy":
                            _SentBy = contents;
                            break;
                        case "Content":
                            _Content = contents;
                            break;
                        case "Type":
                            _Type = contents;
                            break;
                        case "Identifier":
                            _Identifier = contents;
                            break;
                        case "SentTo":
                            _SentTo = contents;
                            break;
                        case "DateTimeSet":
                            _DateTimeSet = SystemUtils.StringToDateTime(contents);
                            break;
                        // Convert.ToBoolean accepts True or False in any case and throws
                        // FormatException on other text, which aborts the whole reminder; ToXML
                        // writes the True or False form it expects.
                        case "Escalate":
                            _Escalate = Convert.ToBoolean(contents);
                            break;
                        default:
                            Debug.Output("Reminder: " + Constants.UnknownXML + element);
                            break;
                    }
                }
            }
            else
            {
                // The pipe form carries seven fields in this order: number, recipient, content,
                // type, identifier, sender, time. Escalate is not part of it and stays false. Any
                // other field count leaves every field at its default, including an empty
                // ReminderNo, which makes ReminderList skip the record.
                string[] splitdata = data.Split(Convert.ToChar("|"));

                if (splitdata.Length == 7)
                {
                    _ReminderNo = splitdata[0].Replace("'", "");
                    _SentTo = splitdata[1].Replace("'", "");
                    _Content = splitdata[2].Replace("'", "");
                    _Type = splitdata[3].Replace("'", "");
                    _Identifier = splitdata[4].Replace("'", "");
                    _SentBy = splitdata[5].Replace("'", "");
                    _DateTimeSet = SystemUtils.StringToDateTime(splitdata[6].Replace("'", ""));
                }
            }
        }

        /// <summary>
        /// Copies all eight fields through the public properties; input must not be null.
        /// </summary>
        public void CopyReminder(ReminderListReminder input)
        {   //We're not using the FromString here, because we might want to use LINQ on the returned data directly and make the string join and split headaches go away...
            _ReminderNo = input.ReminderNo;
            _SentBy = input.SentBy;
            _Content = input.Content;
            _Type = input.Type;
            _Identifier = input.Identifier;
            _SentTo = input.SentTo;
            _DateTimeSet = input.DateTimeSet;
            _Escalate = input.Escalate;
        }

        /// <summary>
        /// Writes the element names the XML constructor reads, with DateTimeSet in the SystemUtils
        /// string form that StringToDateTime parses back.
        /// </summary>
        public string ToXML(string Offset = "")
        {
            string OutputData = string.Empty;

            OutputData = OutputData + Offset + "<Reminder>\n";
            OutputData = OutputData + Offset + "\t<ReminderNo>" + _ReminderNo + "</ReminderNo>\n";
            OutputData = OutputData + Offset + "\t<SentBy>" + _SentBy + "</SentBy>\n";
            OutputData = OutputData + Offset + "\t<Content>" + _Content + "</Content>\n";
            OutputData = OutputData + Offset + "\t<Type>" + _Type + "</Type>\n";
            OutputData = OutputData + Offset + "\t<Identifier>" + _Identifier + "</Identifier>\n";
            OutputData = OutputData + Offset + "\t<SentTo>" + _SentTo + "</SentTo>\n";
            OutputData = OutputData + Offset + "\t<DateTimeSet>" + SystemUtils.DateTimeToString(this.DateTimeSet) + "</DateTimeSet>\n";
            OutputData = OutputData + Offset + "\t<Escalate>" + _Escalate + "</Escalate>\n";
            OutputData = OutputData + Offset + "</Reminder>\n";

            return OutputData;
        }

        /// <summary>
        /// Sends every field except ReminderNo and returns the key server's response unchanged.
        /// </summary>
        public string CreateReminder()
        {
            string response = KeyServerInterface.CreateReminder(_SentTo, _SentBy, _Content, _Type, _Identifier, _Escalate, _DateTimeSet);
            return response;
        }
        /// <summary>
        /// Hands the whole reminder to the key server and returns its response as is.
        /// </summary>
        public string SetAsActioned()
        {
            string response = KeyServerInterface.SetReminderDone(this);
            return response;
        }

        public string ReminderNo
        {
            get { return _ReminderNo; }
            set { _ReminderNo = value; }
        }

        public string SentBy
        {
            get { return _SentBy; }
            set { _SentBy = value; }
        }

        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Identifier
        {
            get { return _Identifier; }
            set { _Identifier = value; }
        }

        public string SentTo
        {
            get { return _SentTo; }
            set { _SentTo = value; }
        }

        public DateTime DateTimeSet
        {
            get { return _DateTimeSet; }
            set { _DateTimeSet = value; }
        }

        public Boolean Escalate
        {
            get { return _Escalate; }
            set { _Escalate = value; }
        }
    }
}
