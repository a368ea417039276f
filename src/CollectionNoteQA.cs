/*
 * Holds one survey question with an integer answer and converts it to and from a simple XML text
 * form. The string constructor and ListFromXML both read their input by calling XML.Parse
 * repeatedly, which returns one key and value plus the text still left to read. ListFromXML
 * expects the contents of a CustomerSurvey block and builds one object per QAQuestion element.
 * ListToXML writes that block back and hands each entry to ToXML.
 */
using System;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{

    public class CollectionNoteQA
    {
        public CollectionNoteQA() { }
        public CollectionNoteQA(string data)
        {
            // Each pass takes one element off the front, and keys other than Question and Answer
            // are dropped without notice; the loop ends once two or fewer characters remain.
            while(data.Length > 2)
            {
                data = XML.Parse(data, out string key, out string value);

                switch (key)
                {
                    case "Question":
                        _Question = value;
                        break;
                    case "Answer":
                        _Answer = Convert.ToInt32(value);
                        break;

                }
            }
        }

        private string _Question = string.Empty;
        public string Question
        { get { return _Question; } set { _Question = value; } }

        /// <summary>
        /// Stays -1 when the parsed text has no Answer element.
        /// </summary>
        private int _Answer = -1;
        public int Answer
        { get { return _Answer; } set { _Answer = value; } }

        public string ToXML(string Offset, bool PerformConversion = false)
        {
            string strOutput = string.Empty;

            strOutput = strOutput + Offset + "<QAQuestion>\n";
            // Only the question text goes through InterfaceLayer.Parse.ToXML; the numeric answer
            // is written as plain digits.
            strOutput = strOutput + (Offset + "\t") + "<Question>" + InterfaceLayer.Parse.ToXML(Question, PerformConversion) + "</Question>\n";
            strOutput = strOutput + (Offset + "\t") + "<Answer>" + Answer.ToString() + "</Answer>\n";
            strOutput = strOutput + Offset + "</QAQuestion>\n";

            return strOutput;
        }

        public static List<CollectionNoteQA> ListFromXML(string data)
        {
            string key, value;

            List<CollectionNoteQA> list = new List<CollectionNoteQA>();

            while(data.Length > 2)
            {
                data = XML.Parse(data, out key, out value);

                switch (key)
                {
                    case "QAQuestion":
                        list.Add(new CollectionNoteQA(value));
                        break;

                    default:
                        Debug.Output("NewCustomerSurvey: " + Constants.UnknownXML + key);
                        break;
                }
            }

            return list;
        }

        public static string ListToXML(List<CollectionNoteQA> data, string Offset, bool PerformConversion = false)
        {
            string strOutput = string.Empty;

            // A null or empty list yields an empty string, so no empty CustomerSurvey wrapper is
            // written.
            if (data != null)
            {
                if (data.Count > 0)
                {
                    strOutput = strOutput + Offset + "<CustomerSurvey>\n";
                    foreach (CollectionNoteQA qa in data)
                    {
                        strOutput = strOutput + qa.ToXML(Offset + "\t", PerformConversion);
                    }
                    strOutput = strOutput + Offset + "</CustomerSurvey>\n";
                }
            }

            return strOutput;
        }
    }
}
