/*
 * Maps one-character job note codes to display names and colours, and reduces the codes used by a
 * list of notes to an ordered code string. Building the class fills it with code and name pairs,
 * which FindByKey and FindByValue search linearly in either direction. GetNoteColor does not use
 * that list: it switches on the code to build a four-channel colour. GetUsedCategories collects
 * the distinct upper-cased codes from the notes, then GetSortedString filters the fixed string
 * from GetAllCategories down to those codes, so the output follows that string's order rather than
 * the order of the notes.
 */
using System;
using System.Collections.Generic;
using InterfaceLayer;
namespace uk.co.RenbeFen
{
    /// <summary>
    /// A list whose Key is a one-character note code and whose Value is its display name; list
    /// order is the order set in the constructor.
    /// </summary>
    public class JobNotesCategories:List<KeyValuePair>
    {
        public JobNotesCategories():base()
        {
            // The colour words on these lines are labels only; the colours drawn come from
            // GetNoteColor, which has a case for every code added here plus a few more.
            this.Add(new KeyValuePair("M","Manual Comments"));          //Green
            this.Add(new KeyValuePair("C","Customer Details Changed")); //Pink
            this.Add(new KeyValuePair("S","Job Details Changed"));      //Yellow
            this.Add(new KeyValuePair("B","Courtesy Car Bookings"));    //Light Blue
            this.Add(new KeyValuePair("P","Purchase Orders"));          //Purple
            this.Add(new KeyValuePair("I","Invoicing Information"));
            this.Add(new KeyValuePair("H","Hours Allowed Changes"));    //Purple
            this.Add(new KeyValuePair("D","Dates Due In/Out Changed")); //Yellow
            this.Add(new KeyValuePair("E","Estimate Links"));           //Orange
            this.Add(new KeyValuePair("T","Workshop Events"));          //Red
            this.Add(new KeyValuePair("W","Complaints Added"));         //Green
            this.Add(new KeyValuePair("L","Printing Documents"));       //Grey
            this.Add(new KeyValuePair("Z","SMS Text Messages"));        //Blue
            this.Add(new KeyValuePair("X","External"));                 //Red
            this.Add(new KeyValuePair("R","Reminders Set"));            //Pink
            this.Add(new KeyValuePair("O","Other Charges"));            //Yellow-green
            this.Add(new KeyValuePair("0","Customer Communications"));  //Red
        }
        
        /// <summary>
        /// Scans the whole list without stopping, so if a key were added twice the later name would
        /// win; an unknown key gives null, and the match is exact, so "m" does not find "M".
        /// </summary>
        public string FindByKey(string key)
        {
            string Result = null;
            foreach (KeyValuePair Pair in this)
            {
                if (Pair.Key==key) Result=Pair.Value;
            }
            return Result;
        }

        /// <summary>
        /// Reverse lookup from name to code, with the same full scan, last-match-wins and
        /// null-on-miss behaviour as FindByKey.
        /// </summary>
        public string FindByValue(string value)
        {
            string Result = null;
            foreach (KeyValuePair Pair in this)
            {
                if (Pair.Value == value) Result = Pair.Key;
            }
            return Result;
        }

        /// <summary>
        /// Starts from {1,1,1,1} so any code without a case, including null or empty, comes back
        /// white; the slots run red, green, blue, alpha, as the colour notes on the cases bear out,
        /// e.g. "T" gives {1, 0.33, 0.33, 1}. The array goes through Style.ProcessColor with false
        /// before returning.
        /// </summary>
        public static float[] GetNoteColor(string key)
        {
            float[] Result={1,1,1,1};
            switch (key)
            {
                case "M":   										//MAnual Comments
                    Result[0] = 0.5f;
                    Result[1] = 1f;
                    Result[2] = 0.5f;
                    Result[3] = 1f;
				break;
                case "S":   										//Job Details Changed
                    Result[0] = 1;
                    Result[1] = 1;
                    Result[2] = 0.5f;
                    Result[3] = 1;
                break;
                case "C":   										//Customer Details Changed
                    Result[0] = 1;
                    Result[1] = 0.5f;
                    Result[2] = 0.5f;
                    Result[3] = 1;
                break;
                case "B":   										//Courtesy Car Bookings
                    Result[0] = 0.73f;
                    Result[1] = 0.86f;
                    Result[2] = 1f;
                    Result[3] = 1f;
            break;
                case "P":   										//Purchase Orders
                    Result[0] = 0.83f;
                    Result[1] = 0.61f;
                    Result[2] = 0.85f;
                    Result[3] = 1f;
                    break;
                case "E":   										//Estimate Links
                    Result[0] = 1f;
                    Result[1] = 0.71f;
                    Result[2] = 0.43f;
                    Result[3] = 1;
                break;
                // This code and F below have colours but no entry in the constructor's list, so
                // FindByKey returns null for them.
                case "±":
                    Result[0] = 0.71f;
                    Result[1] = 1f;
                    Result[2] = 1f;
                    Result[3] = 1f;
                break;
                case "F":
                    Result[0] = 0.99f;				//Almost white Yellow
                    Result[1] = 0.98f;
                    Result[2] = 0.66f;
                    Result[3] = 1f;
                break;
                case "H":   										//Hours Allowed Changes
                    Result[0] = 0.73f;
                    Result[1] = 0.46f;
                    Result[2] = 1f;
                    Result[3] = 1f;
                break;
                case "T":   										//Workshop Events
                    Result[0] = 1f;
                    Result[1] = 0.33f;
                    Result[2] = 0.33f;
                    Result[3] = 1f;
                    break;
                case "L":   										//Printing Documents
                    Result[0] = 0.81f;	
					Result[1] = 0.81f;
					Result[2] = 0.81f;
					Result[3] = 1f;
				break;
                case "W":   										//Complaints Added
                    Result[0] = 0.7f;
                    Result[1] = 1f;
                    Result[2] = 0.5f;
                    Result[3] = 1f;
				break;
                // Lower-case variants such as z, and d and f below, fall through to the same
                // colour as their neighbours.
                case "z":
                case "Z":   										//SMS Text Messages
                    Result[0] = 0.65f;
                    Result[1] = 0.65f;
                    Result[2] = 1f;
                    Result[3] = 1f;
				break;
                case "R":   										//Reminders Set
                    Result[0] = 0.95f;
                    Result[1] = 0.7f;
                    Result[2] = 0.91f;
                    Result[3] = 1f;
				break;
                case "O":   										//Other Charges
                    Result[0] = 0.91f;
                    Result[1] = 0.95f;
                    Result[2] = 0.7f;
                    Result[3] = 1f;
				break;
                case "X":   										//External
                    Result[0] = 1f;
                    Result[1] = 0.65f;
                    Result[2] = 0.65f;
                    Result[3] = 1f;
				break;
                case "I":
                    Result[0] = 0.72f;								//Pale Blue
                    Result[1] = 1;
                    Result[2] = 1;
                    Result[3] = 1;
                break;
                case "d":
                case "D":
                case "f":
                    Result[0] = 1;                                  //Pale Yello
                    Result[1] = 1;
                    Result[2] = 0.67f;
                    Result[3] = 1;
                break;
                case "0":
                    Result[0] = 1f;                                  //Pale Red
                    Result[1] = 0.65f;
                    Result[2] = 0.65f;
                    Result[3] = 1;
                    break;
            }
            return InterfaceLayer.Style.ProcessColor(Result, false);
        }

        /// <summary>
        /// Master order of every code GetNoteColor knows, including lower-case variants;
        /// GetSortedString uses it as the sort key.
        /// </summary>
        public static string GetAllCategories()
        {
            return "MSCBPE±FHTLWzROXIdDfZ0";
        }

        /// <summary>
        /// Collects each distinct note type upper-cased, e.g. notes of types m, T, M give "MT".
        /// Because every collected code is upper-case, the lower-case codes in the master string
        /// never reach the output. input and each NoteType must be non-null.
        /// </summary>
        public static string GetUsedCategories(List< NotesListNote> input)
        {
            string Result = string.Empty;
            foreach (NotesListNote Note in input)
            {
                if (!Result.ToUpper().Contains(Note.NoteType.ToUpper()))
                    Result += Note.NoteType.ToUpper();
            }

            return GetSortedString(Result);
        }

        /// <summary>
        /// Deletes from the master string each character not in input, so survivors keep master
        /// order: input "TM" trims "MSCBPE±FHTLWzROXIdDfZ0" to "MT". Stepping index back after a
        /// deletion only re-checks an already kept character, which passes again, so the loop still
        /// ends.
        /// </summary>
        private static string GetSortedString(string input)
        {
            string Result = GetAllCategories();

            int index = 0;
            while (index < Result.Length)
            {
                string Character = Result.Substring(index, 1);
                if (input.Contains(Character)) index++;
                else
                {
                    Result = Result.Substring(0, index) + Result.Substring(index + 1, Result.Length - (index + 1));
                    if (index > 0)index--;                    
                }
            }
            return Result;
        }
    }
}
