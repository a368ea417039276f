/*
 * Holds an ordered list of CustomCheck items parsed from XML-like text and writes them back out.
 * Items come either directly as Item elements or from wrapper elements whose content
 * NewCustomChecks reads. The copy constructor deep-copies each item through CustomCheck's own copy
 * constructor.
 */
using System.Collections.Generic;

using InterfaceLayer;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Data: ?
	/// </summary>
	public class CustomCheckList
	{
		private List<CustomCheck> _Items = new List<CustomCheck>();

		#region Contructors
		
		public CustomCheckList()
		{
		}
		
		public CustomCheckList(string data)
		{
			// Null data gives an empty list rather than an exception.
			if (data!=null)
			{
				while (data.Length > 2)
				{
					string ParameterName;
					string ParameterValue;
					data = XML.Parse(data, out ParameterName, out ParameterValue);
					switch (ParameterName)
					{
						case "Something":
							NewCustomChecks(ParameterValue);
							break;
						case "IntentionallyLeftBlank":
							NewCustomChecks(ParameterValue);
							break;
						case "Item":
							_Items.Add(new CustomCheck(ParameterValue));
							break;
						default:
							Debug.Output("CustomCheckList: FromXML: Unknown ParameterName: " + ParameterName);
							break;
					}
				}
			}
		}

		public CustomCheckList(CustomCheckList input)
		{
			foreach(CustomCheck itm in input.Items)
			{
				_Items.Add(new CustomCheck(itm));
			}
		}
		
		#endregion

		/// <summary>
		/// The whole list is scanned, so the last item with that friendly name is returned, or null
		/// if none has it.
		/// </summary>
		public CustomCheck FindByFriendlyName(string FriendlyName)
		{
			CustomCheck foundItem = null;
			foreach(CustomCheck item in _Items)
			{
				if (item.ItemFriendlyName == FriendlyName)
				{
					foundItem = item;
				}
			}
			return foundItem;
		}

		/// <summary>
		/// Takes the value of the last item whose type is TermCondition, unlike Terms, which joins
		/// the friendly names of items whose name is TermCondition.
		/// </summary>
		public string GetTerms
		{
			get { 
				string terms = string.Empty;
				foreach(CustomCheck itm in _Items)
				{
					if (itm.ItemType == "TermCondition") terms = itm.ItemValue;
				}
				return terms;
			}
		}	

		#region NewCustomChecks
		
		public void NewCustomChecks(string data)
		{
			while (data.Length > 2)
			{
				string ParameterName;
				string ParameterValue;
				data = XML.Parse(data, out ParameterName, out ParameterValue);
				switch (ParameterName)
				{
					case "item":
						_Items.Add(new CustomCheck(ParameterValue));
						break;
					case "Item":
						_Items.Add(new CustomCheck(ParameterValue));
						break;
					default:
						Debug.Output("EventList: FromXML: Unknown ParameterName: " + ParameterName);
						break;
				}
			}
		}

		#endregion

		#region ToXML
		public string ToXML(string Offset, string name, bool SkipKnownContent = false, bool PerformConversion = false)
		{
			string result = string.Empty;
			
			// An empty list writes nothing at all, not even an empty element; with no offset the
			// output starts with an iso-8859-1 XML declaration.
			if (_Items.Count > 0)
			{
				if (Offset.Length == 0)
				{
					result += "<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>\n";
				}
				result += Offset + "<" + name + ">\n";
				
				foreach (CustomCheck item in _Items)
				{
					result += item.ToXML(Offset + "\t",SkipKnownContent,PerformConversion);
				}
				result += Offset + "</" + name + ">\n";
			}
			return result;
		}
		#endregion

		#region Properties

		public List<CustomCheck> Items
		{
			get { return _Items; }
			set { _Items = value; }
		}

		/// <summary>
		/// True for an empty list. Integer and Float items built from data start with "0" for a
		/// blank value, so they pass this check.
		/// </summary>
		public bool MandatoryFieldsFilledIn
		{
			get
			{
				bool result = true;
				foreach (CustomCheck item in _Items)
				{
					if (item.Mandatory && item.ItemValue.Length < 1) result = false;
				}
				return result;
			}
		}
		
		/// <summary>
		/// Return terms and conditions 
		/// </summary>
		public string Terms
		{
			get
			{
				string returnValue = string.Empty;
				foreach (CustomCheck item in _Items)
				{
					if (item.ItemName == "TermCondition") 
					{
						returnValue += item.ItemFriendlyName;
					}
				}
				return returnValue ;
			}
		}
		#endregion
	}
}
