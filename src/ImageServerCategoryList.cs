/*
 * Holds an ordered list of ImageServerCategory items and converts it to and from XML. The string
 * constructor appends one item per recognised child element. FromXML also accepts an outer wrapper
 * element and hands its content to that constructor. ToXML wraps the items in an element named by
 * the caller, which ImageServerConfig uses for its JobCategories and EstimateCategories.
 */
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public class ImageServerCategoryList
    {
        private List<ImageServerCategory> _Items = new List<ImageServerCategory>();

        public ImageServerCategoryList()
        {
        }

        public ImageServerCategoryList(string data)
        {
            while (data.Length > 2)
            {
                string ParameterName;
                string ParameterData;

                data = XML.Parse(data, out ParameterName, out ParameterData);
                switch (ParameterName)
                {
                    case "ImageServerCategory":
                        _Items.Add(new ImageServerCategory(ParameterData));
                        break;
                    // Two further tag names are parsed the same way as ImageServerCategory, and
                    // all items are appended in document order.
                    case "YYGIAJC":
                        _Items.Add(new ImageServerCategory(ParameterData));
                        break;
                    case "YYGIAEC":
                        _Items.Add(new ImageServerCategory(ParameterData));
                        break;
                    default:
                        Debug.Output("ImageServerCategoryList: New: Unknown ParameterName: " + ParameterName);
                        break;
                }
            }
        }

        public static ImageServerCategoryList FromXML (string data)
        {
            ImageServerCategoryList retVal = new ImageServerCategoryList();

            while (data.Length > 2)
            {
                string ParameterName;
                string ParameterData;

                data = XML.Parse(data, out ParameterName, out ParameterData);
                switch (ParameterName)
                {
                    // Each wrapper element replaces retVal with a new list built from its content,
                    // so items added from earlier elements are lost. When both wrappers are
                    // present, only the last one's items remain. Bare ImageServerCategory elements
                    // are appended to whichever list is current.
                    case "InsertSomeStupidNameHere_Jobs":
                        retVal = new ImageServerCategoryList(ParameterData);
                        break;
                    case "InsertSomeStupidNameHere_Ests":
                        retVal = new ImageServerCategoryList(ParameterData);
                        break;
                    case "ImageServerCategory":
                        retVal.Items.Add(new ImageServerCategory(ParameterData));
                        break;
                    default:
                        Debug.Output("ImageServerCategoryList1: FromXML: Unknown ParameterName: " + ParameterName);
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// An empty list still writes the open and close tags, and FromXML reads that empty content
        /// back as an empty list.
        /// </summary>
        public string ToXML(string Offset, string ParameterName)
        {
            string retVal = string.Empty;

            retVal += Offset + "<" + ParameterName + ">\n";
            foreach (ImageServerCategory item in _Items)
            {
                retVal += item.ToXML(Offset + "\t");
            }
            retVal += Offset + "</" + ParameterName + ">\n";

            return retVal;
        }

        /// <summary>
        /// The getter returns the live list rather than a copy, so callers such as FromXML add to
        /// it directly.
        /// </summary>
        public List<ImageServerCategory> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }
    }
}
