/*
 * Holds a single key and value as strings and moves them to and from a small tagged text form. The
 * string constructor and ListFromXML walk their input with XML.Parse, which hands back the rest of
 * the text along with each tag name and its content. ToXML writes the form that the string
 * constructor reads back.
 */
using System;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public class KeyValuePair
    {
        private string _Key = string.Empty;
        private string _Value = string.Empty;

        public KeyValuePair()
        { }
        public KeyValuePair(string key, string keyvalue)
        {
            _Key = key;
            _Value = keyvalue;
        }
        /// <summary>
        /// Reads Key and Value tags in any order. A repeated tag overwrites the earlier one, a
        /// missing one stays empty, and any other tag is only logged. The loop stops once two or
        /// fewer characters remain.
        /// </summary>
        public KeyValuePair(string data)
        {
            string input = data;
            string Type, Value;

            while (input.Length > 2)
            {
                input = XML.Parse(input, out Type, out Value);
                switch (Type)
                {
                    case "Key":
                        _Key = Value;
                        break;

                    case "Value":
                        _Value = Value;
                        break;

                    default:
                        Debug.Output("KeyValuePair: Unknown Parameter: " + Type);
                        break;
                }
            }
        }

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// With Offset "\t" and header "Pair", the result is four lines: "\t&lt;Pair&gt;", then
        /// "\t\t&lt;Key&gt;…&lt;/Key&gt;", then "\t\t&lt;Value&gt;…&lt;/Value&gt;", then
        /// "\t&lt;/Pair&gt;".
        /// </summary>
        public string ToXML(string Offset, string header)
        {
            string data = string.Empty;

            data += Offset + "<" + (header + ">\n");
            data += Offset + "\t<Key>" + Key + "</Key>\n";
            data += Offset + "\t<Value>" + Value + "</Value>\n";
            data += Offset + "</" + (header + ">\n");

            return data;
        }
        /// <summary>
        /// Key names the wrapper tag of each pair, so passing the header given to ToXML reads such
        /// a list back. Pairs keep their input order.
        /// </summary>
        public static List<KeyValuePair> ListFromXML(string data, string Key)
        {
            List<KeyValuePair> kvlist = new List<KeyValuePair>();
            string type, Value;

            while (data.Length > 2)
            {
                data = XML.Parse(data, out type, out Value);
                if (type == Key)
                {
                    kvlist.Add(new KeyValuePair(Value));
                }
                else { Debug.Output("KeyValuePair: ListFromXML: " + Constants.UnknownXML + type); }
            }
            return kvlist;
        }

    }
}
