/*
 * Carries the fields of one clock record as public strings and prints them all through ToString. A
 * new record starts with twenty-four stages, each "H", and with Warned and Answer set to "N".
 * Every other field starts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace uk.co.RenbeFen
{
    public class NClockRecord
    {
        public string EmployeeID = string.Empty;
        public string OffJobNumber = string.Empty;
        public List<string> Stages = new List<string>();
        public string Warned = "N";
        public string OnJobNumber = string.Empty;
        public string Stage = string.Empty;
        public string SequenceNumber = string.Empty;
        public string Par = string.Empty;
        public string Answer = "N";
        public string SQL = string.Empty;
        public string Note = string.Empty;
        public string OStages = string.Empty;
        public string Message = string.Empty;
        public string Type = string.Empty;
        public string Output = string.Empty;

        public NClockRecord()
        {
            // The list starts empty, so this pads every new record to exactly 24 "H" values.
            while (Stages.Count < 24)
            {
                Stages.Add("H");
            }
        }

        public override string ToString()
        {
            string output = @"NClockRecord: EmployeeID=" + EmployeeID;
            output += ", OffJobNumber=" + OffJobNumber;
            output += ", Stages=";
            // Stages are joined with no separator, so a default record prints 24 H's in a row. A
            // null stage prints as (Null).
            foreach (string t in Stages)
                output += t ?? "(Null)";
            output += ", Warned=" + Warned;
            output += ", OnJobNumber=" + OnJobNumber;
            output += ", Stage=" + Stage;
            output += ", SequenceNumber=" + SequenceNumber;
            output += ", Par=" + Par;
            output += ", Answer=" + Answer;
            output += ", SQL=" + SQL;
            output += ", Note=" + Note;
            output += ", OStages=" + OStages;
            output += ", Message=" + Message;
            output += ", Type=" + Type;
            output += ", Output=" + Output;
            return output;
        }
    }
}
