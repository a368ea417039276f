/*
 * Exposes the app's drawable resources as static properties. Each getter wraps a Resource.Drawable
 * id in a new InterfaceLayer.Image or InterfaceLayer.BuiltInImage, so every read returns a fresh
 * object and nothing is cached. The first two properties return Image and all the others return
 * BuiltInImage. The instance constructor is empty and no instance members exist, so callers use
 * the type through its static properties.
 */
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace uk.co.RenbeFen
{
	public class ImageStore
	{
		/// <summary>
		/// Nothing to set up, since every member is static.
		/// </summary>
		public ImageStore()
		{
			
		}
		
		// Preset images
		
		public static InterfaceLayer.Image Hedgehog
		{
			get
			{
				return new InterfaceLayer.Image(Resource.Drawable.hedgehog);
			}
		}
		
	    /// <summary>
	    /// Returns Image, like Hedgehog, rather than the BuiltInImage returned by the properties
	    /// below.
	    /// </summary>
	    public static InterfaceLayer.Image ELROMEX
		{
		    get
		    {
		        return new InterfaceLayer.Image(Resource.Drawable.EMACssmall);
		    }
		}
		
		/// <summary>
		/// The three fuel images are separate drawables: empty tank, full tank and background.
		/// </summary>
		public static InterfaceLayer.BuiltInImage FuelLevelEmpty
		{
			get
			{
				return new InterfaceLayer.BuiltInImage(Resource.Drawable.fueltank_empty);
			}
		}
		
		public static InterfaceLayer.BuiltInImage FuelLevelFull
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.fueltank_full);
            }
        }
		
		public static InterfaceLayer.BuiltInImage FuelBackground
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.fuel_background);
            }
        }
		
		/// <summary>
		/// The Spanner properties map to status-coloured drawables: statusgreen2 here, statuspurple
		/// for Pink, statusred for Red and statusamber for Amber.
		/// </summary>
		public static InterfaceLayer.BuiltInImage SpannerIcon
		{
		    get
		    {
		        return new InterfaceLayer.BuiltInImage(Resource.Drawable.statusgreen2);
		    }
		}
		
        public static InterfaceLayer.BuiltInImage SpannerIconPink
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.statuspurple);
            }
        }
		
        public static InterfaceLayer.BuiltInImage SpannerIconRed
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.statusred);
            }
        }

        public static InterfaceLayer.BuiltInImage SpannerIconAmber
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.statusamber);
            }
        }

        public static InterfaceLayer.BuiltInImage HolidayIcon
		{
		    get
		    {
		        return new InterfaceLayer.BuiltInImage(Resource.Drawable.holidayicon);
		    }
		}
		
		public static InterfaceLayer.BuiltInImage SicknessIcon
		{
		    get
		    {
		        return new InterfaceLayer.BuiltInImage(Resource.Drawable.sickness_icon);
		    }
		}
		
		public static InterfaceLayer.BuiltInImage TrainingIcon
		{
		    get
		    {
		        return new InterfaceLayer.BuiltInImage(Resource.Drawable.training_icon);
		    }
		}
		
		/// <summary>
		/// AbsenceIcon uses the bluesquare drawable, not one named after absence.
		/// </summary>
		public static InterfaceLayer.BuiltInImage AbsenceIcon
		{
		    get
		    {
		        return new InterfaceLayer.BuiltInImage(Resource.Drawable.bluesquare);
		    }
		}
		
		public static InterfaceLayer.BuiltInImage CourtesyCarIcon
		{
			get
			{
			    return new InterfaceLayer.BuiltInImage(Resource.Drawable.courtesycaricon);
			}
		}
		
        public static InterfaceLayer.BuiltInImage GreenCarIcon
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.cargreen);
            }
        }
		
        public static InterfaceLayer.BuiltInImage RedCarIcon
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.carred);
            }
        }
		
        public static InterfaceLayer.BuiltInImage OnSiteIcon
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.onsite_icon_small);
            }
        }
		
        /// <summary>
        /// CheckYes and CheckNo are separate drawables; the stage rows in
        /// JobClockSelectDepartments2 decode checkyes and blankicon directly rather than through
        /// these properties.
        /// </summary>
        public static InterfaceLayer.BuiltInImage CheckYes
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.checkyes);
            }
        }

        public static InterfaceLayer.BuiltInImage CheckNo
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.checkno);
            }
        }

        public static InterfaceLayer.BuiltInImage BlankIcon
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.blankicon);
            }
        }

        public static InterfaceLayer.BuiltInImage IconPadLock
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.iconpadlock);
            }
        }
		
		/// <summary>
		/// Lunch and break each have their own drawable, lunch_icon and break_icon.
		/// </summary>
		public static InterfaceLayer.BuiltInImage LunchIcon
		{
			get
			{
			    return new InterfaceLayer.BuiltInImage(Resource.Drawable.lunch_icon);
			}
		}
		
		public static InterfaceLayer.BuiltInImage BreakIcon
        {
            get
            {
                return new InterfaceLayer.BuiltInImage(Resource.Drawable.break_icon);
            }
        }
	}
}
