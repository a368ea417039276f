/*
 * Keeps diary entries in the public Items list, filled from tagged text and searched by employee
 * name or by a subject built from job number and item name. The constructor finds the list tag and
 * hands its content to FromXML, which builds one entry per entry tag.
 */
using System;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public class ManualDiaryEntryList
    {
        public List<ManualDiaryEntry> Items = new List<ManualDiaryEntry>();

        public ManualDiaryEntryList()
        {
        }
        /// <summary>
        /// Returns a new list holding the same entry objects whose EmployeeName matches exactly.
        /// </summary>
        public List<ManualDiaryEntry> GetItemsForMan(string man)
        {
            List<ManualDiaryEntry> list= new List<ManualDiaryEntry>();

            foreach (ManualDiaryEntry item in Items)
            {
                if (item.EmployeeName == man)
                {list.Add(item);}
            }
            return list;
        }
        /// <summary>
        /// Subjects are matched as itemName, a space, then jobNo, so itemName "Fit" and jobNo "123"
        /// look for "Fit 123". The last match wins, and null comes back when none matches.
        /// </summary>
        public ManualDiaryEntry GetItem(string jobNo, string itemName)
        {
            ManualDiaryEntry atask = null;
            string taskName = itemName + " " + jobNo;
            foreach (ManualDiaryEntry item in Items)
            {
                if (item.Subject == taskName) { atask = item; }
            }
            return atask;
        }
        /// <summary>
        /// Each list tag replaces Items entirely, so only the last list tag in the input counts.
        /// </summary>
        public ManualDiaryEntryList(string data)
        {
            string input = data;
            string Type, Value;

            while (input.Length > 2)
            {
                input = XML.Parse(input, out Type, out Value);
                switch (Type)
                {
                    case "OMGNAFX":
                        Items = FromXML(Value);
                        break;
                    case "ManualDiaryEntryList":
                        Items = FromXML(Value);
                        break;

                    default:
                        Debug.Output("ManualDiaryEntryList: " + Constants.UnknownXML + Type);
                        break;
                }
            }
        }
        /// <summary>
        /// Entries may be tagged ANOTHERDIARYENTRY or ManualDiaryEntryList. Any other tag is logged
        /// and dropped.
        /// </summary>
        private List<ManualDiaryEntry> FromXML(string data)
        {
            List<ManualDiaryEntry> list = new List<ManualDiaryEntry>();
            ManualDiaryEntry item;
            string input = data;
            string Type, Value;

            while (input.Length > 2)
            {
                input = XML.Parse(input, out Type, out Value);
                switch (Type)
                {
                    case "ANOTHERDIARYENTRY":
                        list.Add(new ManualDiaryEntry(Value));
                        break;
                    case "ManualDiaryEntryList":
                        list.Add(new ManualDiaryEntry(Value));
                        break;

                    default:
                        Debug.Output("ManualDiaryEntryList: FromXML: " + Constants.UnknownXML + Type);
                        break;
                }
            }
            return list;
        }
    }
}
