/*
 * Records each contact made with a customer, such as an SMS or email, and converts these records
 * to and from XML-like text. The list constructor hands every CustomerContact element to the
 * record's data constructor. The list's ToXML calls each record's ToXML one tab deeper. Dates go
 * out through SystemUtils.DateTimeToString and come back through SystemUtils.StringToDateTime.
 */
using System;
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Data: OK
	/// </summary>
	public class CustomerContactList: List<CustomerContact>
	{
		public CustomerContactList():base()
		{
		}

		public CustomerContactList(string data):base()
		{
			Clear();
			// XML.Parse returns the unread remainder, and any element not named CustomerContact is
			// only logged.
			while (data.Length > 2)
			{
				string ParameterName;
				string ParameterValue;
				data = XML.Parse(data, out ParameterName, out ParameterValue);
				
				switch (ParameterName)
				{
					case "CustomerContact":
						Add(new CustomerContact(ParameterValue));
						break;
					default:
						Debug.Output("CustomerContactList: " + Constants.UnknownXML + ParameterName);
						break;
				}
			}
		}
		
		public string ToXML(string Offset, bool PerformConversion = false)
		{
			string result = string.Empty;
			
			// An empty list writes an empty string, so no empty CustomerContactList element
			// appears in the output.
			if (this.Count > 0)
			{
				result += Offset + "<CustomerContactList>\n";
				foreach (CustomerContact el in this)
				{
					result += el.ToXML(Offset+"\t",PerformConversion);
				}
				result += Offset + "</CustomerContactList>\n";
			}
			return result;
		}
	}
	
	/// <summary>
	/// Data: OK
	/// </summary>
	public class CustomerContact
	{
		/// <summary>
		/// Every new record, whichever constructor builds it, starts dated at the moment of
		/// creation; only a ContactDate element in parsed data replaces it.
		/// </summary>
		private DateTime		_ContactDate = DateTime.Now;
		private string			_ContactDescription = string.Empty;    // Logged at...blah
		private string			_ContactType = string.Empty;           // SMS, Email
		private string			_ContactDestination = string.Empty;      // 07901..
		private string			_ContactJobNo = string.Empty;          // jobo No
		private string			_ContactUser = string.Empty;           // person emailing
		
		public CustomerContact():base()
		{
			// The signed-in user is filled in here and by the four-value constructor, but not by
			// the data constructor, which leaves the user empty unless a ContactUser element is
			// present.
			_ContactUser = ConfigMetaData.UserName;
		}

		public CustomerContact(string data):base()
		{
			while (data.Length > 2)
			{
				string ParameterName;
				string ParameterValue;
				data = XML.Parse(data, out ParameterName, out ParameterValue);
				
				switch (ParameterName)
				{
					case "ContactType":
						_ContactType = ParameterValue;
						break;
					case "ContactDescription":
						_ContactDescription = ParameterValue;
						break;
					case "ContactUser":
						_ContactUser = ParameterValue;
						break;
					case "ContactDestination":
						_ContactDestination = ParameterValue;
						break;
					case "ContactJobNo":
						_ContactJobNo = ParameterValue;
						break;
					case "ContactDate":
						_ContactDate = SystemUtils.StringToDateTime(ParameterValue);
						break;
					default:
						Debug.Output("CustomerContactList: " + Constants.UnknownXML + ParameterName);
						break;
				}
			}
		}

		/// <summary>
		/// Builds a new contact to log, with the current user and creation time supplied
		/// automatically.
		/// </summary>
		public CustomerContact(string contactDescription, string contactType, string contactDestination, string contactJobNo)
		{
			_ContactUser = ConfigMetaData.UserName;	
			_ContactDescription= contactDescription;
			_ContactType = contactType;
			_ContactDestination = contactDestination;
			_ContactJobNo = contactJobNo;
		}
		
		/// <summary>
		/// Writes the six fields under the same element names the data constructor reads;
		/// PerformConversion is passed to Parse.ToXML for the text fields but not for the date.
		/// </summary>
		public string ToXML(string Offset, bool PerformConversion = false)
		{
			string result = string.Empty;
			result += Offset + "<CustomerContact>\n";
      		result += Offset + "\t<ContactType>" + Parse.ToXML(_ContactType,PerformConversion) + "</ContactType>\n";
			result += Offset + "\t<ContactDescription>" + Parse.ToXML(_ContactDescription,PerformConversion) + "</ContactDescription>\n";
			result += Offset + "\t<ContactDestination>" + Parse.ToXML(_ContactDestination,PerformConversion) + "</ContactDestination>\n";
			result += Offset + "\t<ContactUser>" + Parse.ToXML(_ContactUser,PerformConversion) + "</ContactUser>\n";
			result += Offset + "\t<ContactJobNo>" + Parse.ToXML(_ContactJobNo,PerformConversion) + "</ContactJobNo>\n";
			result += Offset + "\t<ContactDate>" + SystemUtils.DateTimeToString(_ContactDate) + "</ContactDate>\n";
			result += Offset + "</CustomerContact>\n";
			return result;
		}
		
		public DateTime ContactDate
		{
			get { return _ContactDate; }
			set { _ContactDate = value; }
		}
		
		public string ContactDescription
		{
			get { return _ContactDescription; }
			set { _ContactDescription = value; }
		}
		
		public string ContactDestination
		{
			get { return _ContactDestination; }
			set { _ContactDestination = value; }
		}
		
		public string ContactJobNo
		{
			get { return _ContactJobNo; }
			set { _ContactJobNo = value; }
		}
		
		public string ContactType
		{
			get { return _ContactType; }
			set { _ContactType = value; }
		}
		
		public string ContactUser
		{
			get { return _ContactUser; }
			set { _ContactUser = value; }
		}
	}
}
