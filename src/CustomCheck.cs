using System;
using System.Collections.Generic;
using System.Drawing;

using InterfaceLayer;
using Image = InterfaceLayer.Image;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Data: OK
	/// </summary>
	public class CustomCheck
	{
		private Image		_ItemImage;             // Image file name for this item		
		private Image		_ItemBackground;        // Image file name for this item
		private string		_ItemName = string.Empty;		// Field Name for DB Writing
		private string		_ItemType = string.Empty;		    // String/Yes-No etc
		private string		_ItemFriendlyName = string.Empty;	// Field Friendly Name
		private string		_ItemValue = string.Empty;		    // String
		private List<string> _Attributes = new List<string>(); // Names in this list are attribute names
		
		private bool		_Mandatory = false;			    // Is this item mandatory?

		public CustomCheck():base()
		{
		}

		public CustomCheck(string data, bool SkipKnownContent = false):base()
		{
			while (data.Length > 2)
			{
				string ParameterName;
				string ParameterValue;
                List<string> lom;
                // The fourth output holds the element's attribute names, which are kept when
                // the element is IOSType; an Attributes element is read as a list as well.
                data = XML.Parse(data, out ParameterName, out ParameterValue, out lom);
				switch (ParameterName)
				{
				case "IOSName":
					_ItemName = ParameterValue;
					break;
				case "IOSType":
					_ItemType = ParameterValue;
                    _Attributes = lom;
					break;
				case "IOSFName":
					_ItemFriendlyName = ConvertString(ParameterValue);
					break;
				case "Attributes":
				{
					_Attributes = new List<string>();
					string inner = ParameterValue;
					while (inner.Length > 2)
					{
						string an;
						string av;
						List<string> al;
						inner = XML.Parse(inner, out an, out av, out al);
						if (an == "Attribute") _Attributes.Add(av);
					}
					break;
				}
				case "IOSMand":
					// Only "0" and "False" mean not mandatory; any other value, even "false",
					// counts as mandatory.
					_Mandatory = (ParameterValue == "0" || ParameterValue == "False") ? false : true;
					break;
				case "Value":
					// Yes/No handling depends on IOSType having been read first; a Value that
					// comes earlier is stored as it stands.
					if (_ItemType == "Yes/No")
					{
						if (ParameterValue.ToLower() == "yes")
						{
							// Yes/No values are held as "True" or "False", and any value other
							// than "yes" becomes "False".
							_ItemValue = true.ToString();
						}
						else
						{
							_ItemValue = false.ToString();
						}
					}
					else
					{
						_ItemValue = ParameterValue;
					}
					break;
				case "ItemImage":
					_ItemImage = new Image(ParameterValue);
					break;
				case "Image":
					_ItemImage = new Image(ParameterValue);
					break;				
				case "ItemBackground":
					_ItemBackground = new Image(ParameterValue);
					break;
				default:
					Debug.Output("CustomCheckInnerData: FromXML: Unknown ParameterName: " + ParameterName);
					break;
				}
				// Stop Blank Values
				if (_ItemImage != null)
					if (_ItemType == "Yes/No" && _ItemValue == "") _ItemValue = "false";
				if (_ItemType == "Integer" && _ItemValue == "") _ItemValue = "0";
				if (_ItemType == "Float" && _ItemValue == "") _ItemValue = "0";
			}
		}
        
        private string ConvertString(string input)
        {
            string returnOutput = input;
            // This decodes decimal character references in place: "&#65;" becomes "A".
            int start = returnOutput.IndexOf("&#");
            
            // Find &#x0024;  or &#x20AC;
            while (start >= 0)
            {
                string parsedStr = returnOutput.Substring(start);
                int end = parsedStr.IndexOf(";");
                // The ';' must fall within 6 characters of "&#", or the reference is skipped.
                if (end > 0 && end < 7)
                {
                    parsedStr = parsedStr.Substring(0,end + 1);	// Add the semicolon back
                    string str = parsedStr.Substring(2,parsedStr.Length-3);
                    int Val = 0;
                    // Hex forms such as "&#x20AC;" fail to parse and are left as they are, with
                    // the search moving past them.
                    if (Int32.TryParse(str, out Val))
                    {
                        // Replace changes every copy of that reference at once, and the search
                        // starts again from the same position.
                        returnOutput = returnOutput.Replace(parsedStr,((char)(Val)).ToString());
                    }
                    else
                    {
                        start += 2;
                    }
                }
                else
                {
                    start += 2;
                }
                start = returnOutput.IndexOf("&#", start);
            }
            return returnOutput;
        }
		
		#region Contructors
		/// <summary>
		/// Copies all fields, including Mandatory and Attributes.
		/// </summary>
		public CustomCheck(CustomCheck input):base()
		{
			_ItemName = input.ItemName;
			_ItemType = input.ItemType;
			_ItemFriendlyName = input.ItemFriendlyName;
			_ItemValue = input.ItemValue;
			_Mandatory = input.Mandatory;
			if (input.Attributes != null) _Attributes = new List<string>(input.Attributes);
			if (input.ItemImage != null) if (input.ItemImage.Value != null) _ItemImage = new Image(input.ItemImage.Value);
			if (input.ItemBackground != null) if (input.ItemBackground.Value != null) _ItemBackground = new Image(input.ItemBackground.Value);
		}
		#endregion
		
		#region ToXML
		public string ToXML(string Offset, bool SkipKnownContent = false, bool PerformConversion = false)
		{
			string result = string.Empty;
			result += Offset + "<Item>\n";
			result += Offset + "\t<IOSName>" + Parse.ToXML(_ItemName,PerformConversion) + "</IOSName>\n";
			result += Offset + "\t<IOSType>" + Parse.ToXML(_ItemType,PerformConversion) + "</IOSType>\n";
			result += Offset + "\t<IOSFName>" + Parse.ToXML(_ItemFriendlyName,PerformConversion) + "</IOSFName>\n";
			// A bool writes as "True" or "False", which the reading constructor understands.
			result += Offset + "\t<IOSMand>" + _Mandatory + "</IOSMand>\n";
			result += Offset + "\t<Value>";
			
			if (_ItemType == "Yes/No")
			{
				// Only an exact "True" writes Yes; the lowercase "false" default and anything else
				// write No.
				if (_ItemValue == "True")
				{
					result += "Yes</Value>\n";
				}
				else
				{
					result += "No</Value>\n";
				}
			}
			else
			{
				result += Parse.ToXML(_ItemValue,PerformConversion) + "</Value>\n";
			}
			
			if (_ItemImage != null)
			{
				// With SkipKnownContent the image file name is left out and the image size is
				// written instead, taken from the background image if there is one.
				if (!SkipKnownContent)
				{
					result += Offset + "\t<ItemImage>" + _ItemImage.FileName + "</ItemImage>\n";
				}
				else
				{
					// Need to re-write the width and height of the image in the custom check, '_ItemBackground'
					// No longer valid just because the width/height of the original checks image has changed
					if (_ItemBackground != null)
					{
						if (_ItemBackground.Value != null)
						{
							result += Offset + "\t<ImageWidth>" + _ItemBackground.Size.Width + "</ImageWidth>\n";
							result += Offset + "\t<ImageHeight>" + _ItemBackground.Size.Height + "</ImageHeight>\n";
						}
					}
					else
					{
						if (_ItemImage != null)
						{
							if (_ItemImage.Value != null)
							{
								result += Offset + "\t<ImageWidth>" + _ItemImage.Size.Width + "</ImageWidth>\n";
								result += Offset + "\t<ImageHeight>" + _ItemImage.Size.Height + "</ImageHeight>\n";
							}
						}
					}
				}
			}
			if (_Attributes.Count > 0)
			{
				result += Offset + "\t<Attributes>\n";
				foreach (string item in _Attributes) result += Offset + "\t\t<Attribute>" + item + "</Attribute>\n";
				result += Offset + "\t</Attributes>\n";
			}
			if (!SkipKnownContent)
			{
    			if (_ItemBackground != null)
    				result += Offset + "\t<ItemBackground>" + _ItemBackground.FileName + "</ItemBackground>";
			}
			result += Offset + "</Item>\n";
			return result;
		}
		#endregion

		#region Properties
		/// <summary>
		/// String, No spaces
		/// </summary>
		public string ItemName
		{
			get { return _ItemName; }
			set { _ItemName = value; }
		}
		
		/// <summary>
		/// String, Yes/No, etc
		/// </summary>
		public string ItemType
		{
			get { return _ItemType; }
			set { _ItemType = value; }
		}
		
		/// <summary>
		/// Friendly string to be displayed on the sheet
		/// </summary>
		public string ItemFriendlyName
		{
			get { return _ItemFriendlyName; }
			set { _ItemFriendlyName = value; }
		}
		
		public string ItemValue
		{
			get { return _ItemValue; }
			set { _ItemValue = value; }
		}
		
		/// <summary>
		/// PGN Image
		/// </summary>
		public Image ItemImage
		{
			get { return _ItemImage; }
			set { _ItemImage = value; }
		}
		
		/// <summary>
		/// Image to use as background
		/// </summary>
		public Image ItemBackground
		{
			get { return _ItemBackground; }
			set { _ItemBackground = value; }
		}
		
		/// <summary>
		/// Is this item mandatory?
		/// </summary>
		public bool Mandatory
		{
			get { return _Mandatory; }
			set { _Mandatory = value; }
		}

		public List<string> Attributes
		{
			get { return _Attributes; }
			set { _Attributes = value; }
		}
		#endregion
	}
}
