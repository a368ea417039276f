/*
 * Holds one workshop or location entry and converts it to and from a small tagged text form, with
 * the category string also used as the enclosing element name.
 */
namespace uk.co.RenbeFen
{
    public class LocationType
    {
        public string LocationCategory { get; set; }
        public int LocationId { get; set; }
        public string LocationDescription { get; set; }
        public bool Active { get; set; }

        public LocationType()
        {
            LocationCategory = "";
            LocationId = -1;
            LocationDescription = "";
            Active = false;
        }

        /// <summary>
        /// Fields not matched by a tag keep their type defaults (LocationId 0, LocationDescription
        /// null, Active false), unlike the parameterless constructor's -1 and empty strings.
        /// </summary>
        public LocationType(string data, string locationCategory="")
        {
            string tag;
            string value;

            LocationCategory = locationCategory;

            while (data.Length > 2)
            {
                data = XML.Parse(data, out tag, out value);
                switch (tag)
                {
                    case "id":
                        LocationId = InterfaceLayer.Parse.ToInteger(value);
                        break;
                    case "desc":
                        LocationDescription = value;
                        break;
                    // The stored flag marks a dead entry, so Active holds its inverse.
                    case "dead":
                        Active =! InterfaceLayer.Parse.ToBool(value);
                        break;
                }
            }
        }

        /// <summary>
        /// Offset prefixes every line and the child elements get one extra tab, so nested output
        /// lines up under the caller's indentation.
        /// </summary>
        public string ToXML(string Offset = "")
        {
            string Ret = string.Empty;
            Ret += Offset + "<" + LocationCategory + ">\n";
            Ret += Offset + "\t<id>" + LocationId.ToString() + "</id>\n";
            Ret += Offset + "\t<desc>" + LocationDescription + "</desc>\n";
            Ret += Offset + "\t<dead>" + InterfaceLayer.Parse.FromBool(Active,"false","true") + "</dead>\n";
            Ret += Offset + "</" + LocationCategory + ">\n";
            return Ret;
        }
    }
}
