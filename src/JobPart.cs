/*
 * Turns pipe-delimited part lines from the key server into JobPart objects and derives a display
 * colour for each part's location. FromKeyServerData splits the text into lines and passes each to
 * JobPartFromKeyServerData, which accepts only five-field lines and uses SplitLocationColor when
 * the location carries an HTML font tag. If ConfigMetaData.BusinessManager is false and a header
 * row of type load leads the list, the rows are reshaped after parsing. LocationColour reads that
 * same setting on each call, so the colour reflects it at read time.
 */
using System.Collections.Generic;
using InterfaceLayer;
namespace uk.co.RenbeFen
{
    public class JobPart
    {
        private string _LineType = string.Empty;
        private string _Location = string.Empty;
        private string _Description = string.Empty;
        private string _Part = string.Empty;
        /// <summary>
        /// Dark grey used when the location carries no font tag.
        /// </summary>
        private Color _LocationFontColor = Color.ColorFromRGB(64, 64, 64);
        private int _Qty = 0;
        public JobPart()
        {
        }

        /// <summary>
        /// All three newline styles become one sentinel before splitting, with \r\n replaced first
        /// so it gives one break, not two. Lines that fail to parse, empty ones included, come back
        /// null and are skipped. input must be non-null.
        /// </summary>
        public static List<JobPart> FromKeyServerData(string input)
        {
            List<JobPart> Result = new List<JobPart>();
            string Input = input.Replace("\r\n", "ﾘ");
            Input = Input.Replace('\r', 'ﾘ');
            Input = Input.Replace('\n', 'ﾘ');
            string[] Parts = Input.Split('ﾘ');
            foreach (string PartString in Parts)
            {
                JobPart Part = JobPartFromKeyServerData(PartString);
                if (Part != null)
                {
                    Result.Add(Part);
                }
            }
            //RenbeFen doesn't send the header line or blank lines
            if (!ConfigMetaData.BusinessManager)
            {
                if (Result.Count > 0)
                {
                    // Only a leading row whose type is exactly load triggers the reshaping;
                    // otherwise rows are returned as parsed.
                    if (Result[0].LineType == "load")
                    {
                        // After the header is dropped, each row's fields shift: Description
                        // becomes Location (Recieved changed to Received, location to Location),
                        // Part becomes Description, Part is cleared, and Qty becomes int.MinValue,
                        // distinct from the 0 left by a failed parse.
                        Result.Remove(Result[0]);
                        for (int index=0;index< Result.Count;index++)
                        {
                            Result[index].Location = Result[index].Description.Replace("Recieved", "Received").Replace("location","Location");
                            Result[index].Description = Result[index].Part;
                            Result[index].Part = "";
                            Result[index].Qty = int.MinValue;
                        }
                    }
                }
            }
            return Result;
        }

        //Sent format is 
        // line type | location | description | part | Qty
        public static JobPart JobPartFromKeyServerData(string input)
        {
            JobPart Result = null;            
            string[] Fragment = input.Split('|');

            // Any count other than five returns null, so a pipe inside a value, or a short or
            // blank line, is dropped by the caller.
            if (Fragment.Length == 5)
            {
                Result = new JobPart();
                Result._LineType = Fragment[0].Replace("'", "").Replace("\n", "");

                if (Fragment[1].Contains("<font color="))
                {
                    string Output = string.Empty;
                    Result._LocationFontColor=SplitLocationColor(Fragment[1],out Output);
                    Result._Location = Output;
                }
                else
                {
                    Result._Location = Fragment[1].Replace("'", "");
                }

                Result._Description = Fragment[2].Replace("'", "");
                Result._Part = Fragment[3].Replace("'", "");
                int Qty = -1;
                // If the quantity does not parse as an int, _Qty keeps its default 0.
                if (int.TryParse(Fragment[4].Replace("'", ""), out Qty))
                {
                    Result._Qty = System.Convert.ToInt32(Fragment[4].Replace("'", ""));
                }
            }
            return Result;
        }

        /// <summary>
        /// Location text is taken between the last &lt;b&gt; and the last &lt;/b&gt;, and the
        /// colour from the six characters after the first #. Example: &lt;font
        /// color=#FF8000&gt;&lt;b&gt;Bay 2&lt;/b&gt;&lt;/font&gt; gives Bay 2 and FF8000, reordered
        /// to 0080FF and parsed as 33023. A missing &lt;/b&gt;, or fewer than six characters after
        /// #, makes Substring throw.
        /// </summary>
        private static Color SplitLocationColor(string input,out string output)
        {
            output = input.Substring(0, input.LastIndexOf("</b>"));
            output = output.Substring(output.LastIndexOf("<b>") + 3);
            string colour = input.Substring(input.IndexOf("#") + 1);
            colour = colour.Substring(0, 6);

            //Colour from HTML is RGB but req colour is BGR so swop components over
            colour = colour.Substring(4, 2) + colour.Substring(2, 2) + colour.Substring(0, 2);           
                       
            return new Color(System.Convert.ToInt32(colour,16));
        }



        public string LineType
        {
            get { return _LineType; }
            set { _LineType = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        /// <summary>
        /// Stays opaque white unless ConfigMetaData.BusinessManager is set; only the first three
        /// slots ever change, so alpha is always 1.
        /// </summary>
        public float[] LocationColour
        {
            get
            {
                float[] Result = { 1, 1, 1, 1 };
                if (ConfigMetaData.BusinessManager)
                {
                    string location = _Location.Replace("*", "").Trim();
                    // Multi-word locations keep their first word, except On followed by Back,
                    // Order or Hold. Example: *On Back Order 2* becomes On Back Order, Stock 12
                    // becomes Stock, On Site becomes On.
                    if (location.Contains(" "))
                    {
                        string[] input = location.Split(' ');
                        if (input.Length > 1 && input[0] == "On")
                        {
                            
                            switch(input[1])
                            {
                            case "Back":
                                    location = "On Back Order";
                                    break;
                                case "Order":
                                    location = "On Order";
                                break;
                                case "Hold":
                                    location = "On Hold";
                                break;
                                default:
                                location = input[0].Trim();
                                break;
                        }                        
                        }
                        else
                        {
                            location = input[0]; 
                        }
                    }
	  
		  
                    switch(location)
                    {
                        case "Due":					//Light Green
                            Result[0] = 0.66f;
                            Result[1] = 1;
                            Result[2] = 0.66f;
                            break;
                        case "Received":					//Light Magenta
                            Result[0] = 1f;
                            Result[1] = 0.66f;
                            Result[2] = 1;
                            break;
                        case "Service":                                   //Light Cyan
                            Result[0] = 0.66f;
                            Result[1] = 1;
                            Result[2] = 1;
                        break;
                        case "Charge":                                   //Light Cyan
                            Result[0] = 0.66f;
                            Result[1] = 1;
                            Result[2] = 1;
                        break;
                        case "Bookable":                                   //Light Blue
                            Result[0] = 0.66f;
                            Result[1] = 0.66f;
                            Result[2] = 1;
                            break; 
                        case "Stock":					//Light Yellow
                            Result[0] = 1;
                            Result[1] = 1;
                            Result[2] = 0.66f;
                        break;
                        case "On Hold":
                            Result[0] = 0.75f;
                            Result[1] = 0.75f;
                            Result[2] = 0.75f;
                            break;
                        case "On Order":
                            Result[0] = 0f;
                            Result[1] = 1;
                            Result[2] = 0f;
                        break;
                        case "On Back Order":
                            Result[0] = 0.66f;
                            Result[1] = 1;
                            Result[2] = 0.66f;
                            break;
                        case "Available":
                            Result[0] = 1;
                            Result[1] = 0.72f;
                            Result[2] = 0.15f;
                        break;
                        default:
                            // Every unmatched location except Not, including On alone and empty
                            // text, gets the Received colour; Not stays white.
                            if (location != "Not")
                            {
                                Result[0] = 1f;
                                Result[1] = 0.66f;
                                Result[2] = 1;
                            }
                        break;
                    }
                }              
                return Result;
            }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string Part
        {
            get { return _Part; }
            set { _Part = value; }
        }

        public int Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }

        public Color LocationFontColor
        {
            get { return _LocationFontColor; }
            set { _LocationFontColor = value; }
        }

    }
}
