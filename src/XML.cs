/*
 * Provides thin wrappers over InterfaceLayer.XML.Parse, one of which discards the element list.
 * RemoveHTML strips tag-like spans from text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace uk.co.RenbeFen
{
    public class XML
    {
        public static String Parse(String InputData, out String parameter, out String OutputData)
        {
            List<String> Dummy = new List<String>();
            return InterfaceLayer.XML.Parse(InputData, out parameter, out OutputData, out Dummy);
        }

        public static String Parse(String InputData, out String parameter, out String OutputData, out List<String> Elements)
        {
            return InterfaceLayer.XML.Parse(InputData, out parameter, out OutputData, out Elements);
        }
        /// <summary>
        /// Removes each span from a &lt; to the next &gt; after it, leaving a space unless the span
        /// starts the text: a&lt;b&gt;c becomes a c, and &lt;p&gt;x becomes x. Stops at a &lt; with
        /// no later &gt;. Blank input gives an empty string, and null input throws at Trim.
        /// </summary>
        public static String RemoveHTML(String input)
        {
            String output = input;
        if (String.IsNullOrEmpty(output.Trim()))
            output = String.Empty;
        else
        {
            if (output.Contains("<") && output.Contains(">"))
            {
                while (output.Contains("<") && output.Contains(">"))
                {
                    int index = output.IndexOf("<");
                    if (output.IndexOf(">", index) < 0)
                        break;
                    if (index == 0)
                        output = output.Substring(output.IndexOf(">", index) + 1);
                    else
                        output = output.Substring(0, index) + " " + output.Substring(output.IndexOf(">", index) + 1);
                }
            }
        }
        return output;
    }
    }
}
