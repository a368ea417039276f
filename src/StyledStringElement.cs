/*
 * Wraps the library's string element with five constructor forms, each passing its arguments
 * straight to the matching base constructor. GetView returns the base view unchanged, so rows look
 * the same as the base element's.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using System;
using Java.Lang;

namespace uk.co.RenbeFen
{
    public class StyledStringElement:Android.Dialog.StringElement
    {
        public StyledStringElement(string caption):base(caption)
        {
        }

        public StyledStringElement(string caption, int layoutId) :base(caption, layoutId)
        {
        }

        public StyledStringElement(string caption, EventHandler tapped) : base(caption, tapped)
        {
        }

        public StyledStringElement(string caption, string value, EventHandler tapped = null) : base(caption, value, tapped)
        {
        }

        public StyledStringElement(string caption, string value, int layoutId) : base(caption, value, layoutId)
        {
        }

        public override View GetView(Context context, View convertView, ViewGroup parent)
        {
            View v = base.GetView(context, convertView, parent);

            return v;
        }
    }
}
