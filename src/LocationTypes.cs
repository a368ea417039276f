/*
 * Keeps a list of workshop and location entries parsed from tagged text, sorted by category then
 * id, and answers lookups between ids and descriptions within one category. Each entry is built by
 * LocationType's own parsing constructor, and ToXML writes the same wrapper and category tags back
 * out, so its output can be parsed again. Categories are compared as exact strings.
 */
using System;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public class LocationTypes: List<LocationType>
    {
        public LocationTypes()
        {}

        public LocationTypes(string data)
        {
            // Each XML.Parse call returns the unparsed remainder, which replaces data until at
            // most two characters are left.
            while(data.Length>2)
            {
                string tag;
                string value;
                data = XML.Parse(data, out tag, out value);
                switch (tag)
                {
                    // The wrapper element is unwrapped by parsing its content as another list,
                    // whose entries are merged in and sorted again below; tags other than these
                    // three are skipped.
                    case "WkLcXML":
                        AddRange(new LocationTypes(value));
                        break;
                    case "WORKSHOP":
                        Add(new LocationType(value, tag));
                        break;
                    case "LOCATION":
                        Add(new LocationType(value, tag));
                        break;
                }
            }
            // Orders by category, then by id within a category; for example LOCATION 3, WORKSHOP
            // 1, LOCATION 1 becomes LOCATION 1, LOCATION 3, WORKSHOP 1.
            Sort(
                delegate(LocationType x, LocationType y)
                {
                    if (x.LocationCategory == y.LocationCategory)
                        return x.LocationId.CompareTo(y.LocationId);
                    return x.LocationCategory.CompareTo(y.LocationCategory);
                });
        }

        public string ToXML(string Offset = "")
        {
            string Ret = String.Empty;
            // An empty list produces an empty string rather than an empty wrapper.
            if (Count > 0)
            {
                Ret += Offset + "<WkLcXML>\n";
                foreach (LocationType resType in this)
                    Ret += resType.ToXML(Offset + "\t");
                Ret += Offset + "</WkLcXML>\n";
            }
            return Ret;
        }

        public string DescriptionFromId(int Id, string Category)
        {
            string Description = null;
            // Id 0 stands for the "All" choice whatever the list holds; an id with no match
            // returns null, and the first match wins when ids repeat.
            if (Id == 0)
                return "All";

            foreach(LocationType loc in this)
                if (loc.LocationId == Id && loc.LocationCategory == Category)
                {
                    Description = loc.LocationDescription;
                    break;
                }
            
            return Description;
        }

        public int IdFromDescription(string Description, string Category)
        {
            int Id = 0;
            // Mirrors DescriptionFromId, but an unknown description also yields 0, the same value
            // as "All".
            if (Description == "All")
                return Id;

            foreach(LocationType loc in this)
                if (loc.LocationDescription == Description && loc.LocationCategory == Category)
                {
                    Id = loc.LocationId;
                    break;
                }
            return Id;
        }

        public int CountInCategory(string Category)
        {
            int count=0;
            foreach (LocationType loc in this)
                if (loc.LocationCategory == Category)
                    count++;
            return count;
        }
        public bool CompareCategories(LocationTypes inputTypes, string Category = "")
        {
            bool Ret = true;
            // Lists match when the category has the same count in both and each entry here has the
            // same description under its id in the other; ids 1 and 2 here against only id 1 there
            // fail on the count alone.
            if (CountInCategory(Category) != inputTypes.CountInCategory(Category))
                Ret = false;
            else
                foreach (LocationType lt in this)
                    if (lt.LocationCategory == Category && lt.LocationDescription != inputTypes.DescriptionFromId(lt.LocationId, Category))
                    {
                        Ret = false;
                        break;
                    }

            return Ret;
        }

        public List<string> DescriptionsFromCategory(string Category, bool IncludeTerminatedSites = false)
        {
            List<string> retData = new List<string>();
            foreach (LocationType lt in this)
                if (lt.LocationCategory == Category)
                    if (IncludeTerminatedSites || lt.Active)
                        retData.Add(lt.LocationDescription);

            return retData;
        }
    }
}
