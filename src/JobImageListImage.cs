/*
 * Holds one image entry for a job: a URL, an interface-layer image, a name, a date, notes and a
 * category, each exposed through a get/set property with no checks. The strings start empty and
 * ImageDate starts at DateTime.MinValue, so unset values read as those rather than null. URL stays
 * null until set, and Image stays null unless it is passed to the image constructor or set through
 * its property.
 */
using System;

namespace uk.co.RenbeFen
{
    public class JobImageListImage
    {
        private Uri _URL;
        private InterfaceLayer.Image _Image;
        private string _Name = string.Empty;
        private DateTime _ImageDate = DateTime.MinValue;
        private string _Notes = string.Empty;
        private string _Category = string.Empty;

        public JobImageListImage (InterfaceLayer.Image sourceImage)
        {
            _Image = sourceImage;
        }

        public JobImageListImage (Uri sourceURL)
        {

        }

        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                _Name = value;
            }
        }

        public Uri URL
        {
            get
            {
                return _URL;
            }

            set
            {
                _URL = value;
            }
        }

        public InterfaceLayer.Image Image
        {
            get
            {
                return _Image;
            }

            set
            {
                _Image = value;
            }
        }

        public DateTime ImageDate
        {
            get
            {
                return _ImageDate;
            }

            set
            {
                _ImageDate = value;
            }
        }

        public string Notes
        {
            get
            {
                return _Notes;
            }

            set
            {
                _Notes = value;
            }
        }

        public string Category
        {
            get
            {
                return _Category;
            }

            set
            {
                _Category = value;
            }
        }
    }
}
