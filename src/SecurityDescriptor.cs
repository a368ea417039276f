/*
 * Records an employee's identity and the permission keys they hold, as key/value entries where
 * only the value Y grants a permission. Entries come from the default constructor, from XML
 * written by ToXML, or from the key server's login reply, whose flag characters FromKeyServerData
 * maps onto permission keys. Only the allowed items survive a round trip through ToXML and the
 * string constructor; the employee fields do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace uk.co.RenbeFen
{
    public class SecurityDescriptor
    {
        public string EmployeeName = string.Empty;
        public string EmployeeID = string.Empty;
        public string EmployeePassword = string.Empty;

        private List<KeyValuePair> _AllowedItems = new List<KeyValuePair>();

        /// <summary>
        /// FromKeyServerData builds on this constructor, so ProductiveClockOn stays granted even
        /// when the server's flag for it is not Y, because Contains accepts any matching Y entry.
        /// </summary>
        public SecurityDescriptor()
        {   //Just adding this bit in to preserve existing tablet behaviour
            _AllowedItems.Add(new KeyValuePair(Constants.Permissions.ProductiveClockOn, "Y"));
        }

        /// <summary>
        /// This constructor does not run the default one, so the list starts empty and grants
        /// nothing unless an AllowedItems element appears; other elements are ignored.
        /// </summary>
        public SecurityDescriptor(string data)
        {
            while (data.Length > 2) {
                String Element;
                String Content;

                data = XML.Parse(data, out Element, out Content);

                switch(Element) {
                    case ("AllowedItems"):
                        _AllowedItems = AllowedItemsFromXML(Content);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Each entry is written as an Item element, matching what AllowedItemsFromXML reads; an
        /// empty or null list gives an empty string.
        /// </summary>
        public string ToXML(string Offset)
        {
            string OutputData = string.Empty;

            if (_AllowedItems != null)
                if (_AllowedItems.Count > 0)
                {
                    OutputData = OutputData + Offset + "<AllowedItems>\n";
                    foreach (KeyValuePair currentKVP in _AllowedItems)
                    {
                        OutputData = OutputData + currentKVP.ToXML(Offset + "\t", "Item");
                    }
                    OutputData = OutputData + Offset + "</AllowedItems>\n";
                }
            return OutputData;
        }

        private List<KeyValuePair> AllowedItemsFromXML(string data)
        {
            List<KeyValuePair> AllowedItems = new List<KeyValuePair>();

            while (data.Length > 2)
            {
                String Element;
                String Content;

                data = XML.Parse(data, out Element, out Content);

                switch (Element)
                {
                    case "Item":
                        AllowedItems.Add(new KeyValuePair(Content));
                        break;
                    default:
                        break;
                }
            }
            return AllowedItems;
        }

        /// <summary>
        /// Every entry is checked, so with duplicate keys one Y among them is enough; the value
        /// must be exactly Y.
        /// </summary>
        public bool Contains(string Item)
        {   //This code may seem a little obtuse. Hovever, it also checks is we have the permission, and it's flagged as on.
            //Earlier code allowed absense as implying permitted, hwever, it became deantly clear that could be ahzardous
            //if the server cached security data didn't update, so we explicitly for Y now...
            bool Found = false;
            foreach (KeyValuePair kvp in _AllowedItems)
            {
                if (kvp.Key == Item)
                {
                    if (kvp.Value == "Y")
                    {
                        Found = true;
                    }
                }
            }
            return Found;
        }

        /// <summary>
        /// The flags are the text before the first pipe, one character per permission in the order
        /// below, and the text after the pipe is the employee name. For example, YYNNNNNY|name
        /// grants positions 0, 1 and 7, and both customer-detail permissions too, since eight
        /// characters is fewer than nine.
        /// </summary>
        public static SecurityDescriptor FromKeyServerData(string input)
        {   //first 2 positions of the input are externally generated, and are used to determine whether the credentials are correct and whether to ask for password update
            SecurityDescriptor sd = new SecurityDescriptor();
            string workerinput = input;
            if (input.Contains("|"))
                workerinput = input.Substring(0, input.IndexOf("|"));

            if (CheckFlag(0, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.WorkshopControl, "Y"));
            if (CheckFlag(1, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.ProductiveClockOn, "Y"));
            if (CheckFlag(2, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.VehicleCollection, "Y"));
            if (CheckFlag(3, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.Reminders, "Y"));
            if (CheckFlag(4, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.MustChangePassword, "Y"));
            if (CheckFlag(5, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.VehicleCheckIn, "Y"));
            if (CheckFlag(6, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.Estimates, "Y"));  
            if (CheckFlag(7, workerinput)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.CanClockLateOn, "Y"));
            if (CheckFlag(8, workerinput) || (workerinput.Length < 9)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.CanViewCustomerDetails, "Y"));
            if (CheckFlag(9, workerinput) || (workerinput.Length < 9)) sd.AllowedItems.Add(new KeyValuePair(Constants.Permissions.CanEditCustomerDetails, "Y"));

            if (input.Contains("|"))
            {
                sd.EmployeeName = input.Substring(input.IndexOf("|") + 1);
            }
            else
            {
                sd.EmployeeName = "";
            }
            // The ID comes from stored configuration, not from the server reply.
            sd.EmployeeID = ConfigMetaData.EmployeeID;
            return sd;
        }

        /// <summary>
        /// A position past the end of the string counts as not set rather than throwing.
        /// </summary>
        private static bool CheckFlag(int item, string input)
        {
            bool CheckValue = false;

            if (input.Length > item) {
                if (input.Substring(item, 1) == "Y") CheckValue = true;
            }

            return CheckValue;
        }

    /// <summary>
    /// Exposes the live list, so items added through it, as FromKeyServerData does, change this
    /// descriptor directly.
    /// </summary>
    public List<KeyValuePair> AllowedItems
    {
        get { return _AllowedItems; }
        set { _AllowedItems = value; }
    }
}
}
