/*
 * Holds a list of interface-layer images for writing as XML. ToXML returns an empty string when
 * the list has no items, and otherwise an open and close Photos pair at Offset.
 */
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public class ImageList
    {
        private List<InterfaceLayer.Image> _Items = new List<InterfaceLayer.Image>();

        public ImageList()
        {
        }

        public string ToXML(string Offset)
        {
            string s = string.Empty;

            if (this._Items.Count > 0)
            {
                s += Offset + "<Photos>\n";
                s += Offset + "</Photos>\n";
            }

            return s;
        }

        public ImageList (string inputData)
        {
        }
    }
}
