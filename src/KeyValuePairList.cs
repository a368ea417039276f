/*
 * A list of key and value pairs that can be filled from a list or an array and searched by key.
 */
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public class KeyValuePairList : List<KeyValuePair>
    {
        public KeyValuePairList()
        { }
        public KeyValuePairList(List<KeyValuePair> inputPairs)
        {
            foreach(KeyValuePair p in inputPairs)
            { Add(p); }
        }
        public KeyValuePairList(KeyValuePair[] inputPairs)
        {
            foreach(KeyValuePair p in inputPairs)
            { Add(p); }
        }

        /// <summary>
        /// Compares every key case-sensitively and scans the whole list, so when a key repeats, the
        /// last pair wins. Returns null when no pair matches.
        /// </summary>
        public string GetValueForKey(string Key)
        {
            string Dynamic = null;
            foreach (KeyValuePair kv in this)
            {
                if (kv.Key == Key)
                { Dynamic = kv.Value; }
            }
            return Dynamic;
        }
    }
}
