/*
 * Maps a small set of fixed calendar days to status labels, so a date value can stand for a
 * status. CheckSpecialDates returns the label whose day matches the input, or an empty string when
 * none does. The list is built on the first call and kept in a public static field that callers
 * may read or replace.
 */
using System;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public static class SpecialDates
    {
        public static List<KeyDateValue> ListItems;

        public static string CheckSpecialDates(DateTime input)
        {
            // Only a null list triggers the seeding. A list assigned by a caller, even an empty
            // one, is used as it is.
            if (ListItems == null)
            {
                ListItems = new List<KeyDateValue>();
                ListItems.Add(new KeyDateValue("Awaiting Estimate", new DateTime(2022, 11, 11, 12, 0, 0)));
                ListItems.Add(new KeyDateValue("Awaiting Authority", new DateTime(2022, 11, 12, 12, 0, 0)));
                ListItems.Add(new KeyDateValue("Awaiting Booking", new DateTime(2022, 11, 13, 12, 0, 0)));
                ListItems.Add(new KeyDateValue("Awaiting Parts", new DateTime(2022, 11, 14, 12, 0, 0)));
                ListItems.Add(new KeyDateValue("Other Problems", new DateTime(2022, 11, 15, 12, 0, 0)));
                ListItems.Add(new KeyDateValue("Total Loss", new DateTime(2022, 11, 16, 12, 0, 0)));
            }

            string retVal = string.Empty;
            foreach (KeyDateValue i in ListItems)
            {
                // Only calendar days are compared, so any time of day on a listed date matches.
                // The first matching entry wins.
                if (input.Date == i.DateValue.Date)
                {
                    retVal = i.Key;
                    break;
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// Pairs a label with a date. The defaults are an empty label and DateTime.MinValue.
    /// </summary>
    public class KeyDateValue
    {
        private string _Key = string.Empty;
        private DateTime _DateValue = DateTime.MinValue;

        public KeyDateValue() { }

        public KeyDateValue(string key, DateTime input)
        {
            this._Key = key;
            this._DateValue = input;
        }

        public string Key
        {
            get { return this._Key; }
            set { this._Key = value; }
        }

        public DateTime DateValue
        {
            get { return this._DateValue; }
            set { this._DateValue = value; }
        }
    }
}
