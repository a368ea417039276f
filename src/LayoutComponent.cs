/*
 * Builds a tree of report layout components from XML-like text and writes it back as XML.
 * ELROMEXLayout's constructor sends child tags to images, text, SQL entries or nested layouts and
 * hands the rest to the base SetPropertyValueXML, while ELROMEXComponentList keeps only layout and
 * sql entries. Values are routed into components by IOSFName or Name, which sets Line, and
 * MandatoryFieldsSet walks the tree looking for empty required lines. PopulateCheckSheets
 * overloads sort components by IOSType into lists the caller supplies. Text is held as a list of
 * lines that Line joins and splits with Environment.NewLine.
 */
using System;
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
	public class ELROMEXComponent
	{
		private string _Name = string.Empty;
		private Rect _Size = new Rect();
		private bool _Locked = false;
		private Rect _Margins = new Rect();
		private string _IOSType = string.Empty;
		private string _IOSFName = string.Empty;
		private bool _IOSMand = false;
		private List<string> _Lines = new List<string>();
		public List<string> Attributes { get { return _Attributes; } set { _Attributes = value; } }
		/// <summary>
		/// Raw attribute strings such as name="value"; GetAttribute reads them, and ToXML writes
		/// them verbatim inside the IOSFName opening tag.
		/// </summary>
		private List<string> _Attributes = new List<string>();

		private ELROMEXComponentList _Components = new ELROMEXComponentList();

		/// <summary>
		/// XmlIgnore keeps XmlSerializer from trying to serialize the delegate.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Func<string, string, string> GetValue;

		public ELROMEXComponent()
		{
		}

		public void SetPropertyValueXML(string PropertyName, string PropertyValue, List<string> inputAttributes = null)
		{
			switch (PropertyName)
			{
				case "name": _Name = PropertyValue; break;
				case "width": _Size.Width = Parse.ToFloat(PropertyValue); break;
				case "height": _Size.Height = Parse.ToFloat(PropertyValue); break;
				case "left": _Size.Left = Parse.ToFloat(PropertyValue); break;
				case "top": _Size.Top = Parse.ToFloat(PropertyValue); break;
				case "size": _Size = new Rect(PropertyValue); break;
				case "Locked":
				case "locked": _Locked = Parse.ToBool(PropertyValue); break;
				case "leftmargin": _Margins.Left = Parse.ToFloat(PropertyValue); break;
				case "rightmargin": _Margins.Width = Parse.ToFloat(PropertyValue); break;
				case "topmargin": _Margins.Top = Parse.ToFloat(PropertyValue); break;
				case "bottommargin": _Margins.Height =Parse.ToFloat(PropertyValue); break;
				case "margins": _Margins = new Rect(PropertyValue); break;
				// Replaces the child list outright, so an earlier items tag is discarded.
				case "items": this._Components = new ELROMEXComponentList(PropertyValue); break;
				case "IOSType": 
					_IOSType = PropertyValue; 
					// Attributes are adopted only when the list is non-null and non-empty, so
					// existing ones survive a tag that carries none.
					if (inputAttributes != null)
						if (inputAttributes.Count > 0)
							this._Attributes = inputAttributes;
					break;
				case "IOSFName": 
					_IOSFName = PropertyValue; 
					if (inputAttributes != null)
						if (inputAttributes.Count > 0)
							this._Attributes = inputAttributes;
					break;
				case "IOSMand": _IOSMand = Parse.ToBool(PropertyValue); break;
				// Both tags append and nothing here clears _Lines, so repeated tags add up; ToXML
				// writes "lines" when there are several.
				case "lines": this._Lines.Add(PropertyValue); break;
				case "line": _Lines.Add(PropertyValue); break;
				default: break;
			}
		}

		/// <summary>
		/// Case-insensitive prefix match on each entry, with the last match winning, returning the
		/// text after the first '=' trimmed of spaces and double quotes. Example: entry type="date"
		/// and name "type" give date. An entry without '=' is returned whole, since IndexOf gives
		/// -1 and the substring starts at 0. Returns empty when nothing matches.
		/// </summary>
		public string GetAttribute(string name)
		{
			string output = string.Empty;
			foreach(string data in this._Attributes)
				if ((data.Length >= name.Length) && (data.Substring(0, name.Length).ToLower() == name.ToLower()))
					output = data.Substring(data.IndexOf("=")+1).Trim().Trim('\"');
			return output;
		}
		/// <summary>
		/// Rebuilds the attribute list from "line" elements only; other tags are ignored.
		/// </summary>
		private void ParseAttributes(string data)
		{
			this._Attributes.Clear();
			string Name;
			string Value;

			while (data.Length > 2)
			{
				data = XML.Parse(data, out Name, out Value);
				switch (Name)
				{
					case "line": this._Attributes.Add(Value); break;
					default: break;
				}
			}
		}

		/// <summary>
		/// Searches direct children, sets Line on a child whose IOSFName matches, descends into
		/// nested layouts, and stops at the first child for which found is true.
		/// </summary>
		public bool SetPropertyValueFName(string IOSFriendlyName, string PropertyValue)
		{
			bool found = false;

			foreach (ELROMEXComponent c in _Components)
			{
				if (c.IOSFName == IOSFriendlyName)
				{
					c.Line = PropertyValue;
					found = true;
				}
				if (c is ELROMEXLayout)
				{
					found = c.SetPropertyValueFName(IOSFriendlyName, PropertyValue);
				}
				if (found) { break; }
			}

			return found;
		}

		public void Add(ELROMEXComponent c) { this._Components.Add(c); }

		/// <summary>
		/// Checksheet is only passed down in this overload. Every nested layout is searched
		/// whatever its IOSType, and SQL entries are collected.
		/// </summary>
		public void PopulateCheckSheets(ELROMEXComponentList Checksheet, ELROMEXComponentList Hedgehogs, ELROMEXComponentList Signatures, ELROMEXComponentList SQLs)
		{
			foreach (ELROMEXComponent c in Components)
			{
				switch (c.IOSType)
				{
					case "IntHedgehog": 
					case "ExtHedgehog":
						Hedgehogs.Add(c as ELROMEXImage);
						break;
					case "CustSignature": 
					case "StaffSignature":
						Signatures.Add(c as ELROMEXText);
						break;
					default: break;
				}
			
				if (c is ELROMEXLayout) (c as ELROMEXLayout).PopulateCheckSheets(Checksheet, Hedgehogs, Signatures, SQLs);
				if (c is EMACSSQL) SQLs.Add(c as EMACSSQL);
			}
		}

		/// <summary>
		/// True when no direct child has an empty Line while IOSMand is set, and every nested
		/// layout also reports true; the loop stops at the first failure.
		/// </summary>
		public Boolean MandatoryFieldsSet 
		{ 
			get
			{
				bool unset = true;

				foreach (ELROMEXComponent c in _Components)
				{
					if ((c.Line.Length == 0) && (c.IOSMand)) unset = false;
					if (c is ELROMEXLayout) { bool data = (c as ELROMEXLayout).MandatoryFieldsSet; if (!data) unset = false;}
					if (!unset) { break; }
				}
				return unset;
			}
		}

		public virtual string ToXML(string Offset = "", bool OutputHeaders = true)
		{
			string output = string.Empty;
			// OutputHeaders is false when a subclass wraps these fields in its own tag.
			if (OutputHeaders) output += Offset + "<ELROMEXComponent>\n";
			output += Offset + "\t<name>" + _Name.ToString() + "</name>\n";
			output += Offset + "\t<width>" + _Size.Width.ToString() + "</width>\n";
			output += Offset + "\t<height>" + _Size.Height.ToString() + "</height>\n";
			output += Offset + "\t<left>" + _Size.Left.ToString() + "</left>\n";
			output += Offset + "\t<top>" + _Size.Top.ToString() + "</top>\n";
			output += Offset + "\t<Locked>" + _Locked.ToString() + "</Locked>\n";
			output += Offset + "\t<leftmargin>" + _Margins.Left.ToString() + "</leftmargin>\n";
			output += Offset + "\t<rightmargin>" + _Margins.Width.ToString() + "</rightmargin>\n";
			output += Offset + "\t<topmargin>" + _Margins.Top.ToString() + "</topmargin>\n";
			output += Offset + "\t<bottommargin>" + _Margins.Height.ToString() + "</bottommargin>\n";
			output += Offset + "\t<IOSType>" + _IOSType.ToString() + "</IOSType>\n";
			output += Offset + "\t<IOSFName";
			foreach(string data in this._Attributes)
				output += " " + data;
			output += ">" + _IOSFName.ToString() + "</IOSFName>\n";
			output += Offset + "\t<IOSMand>" + _IOSMand.ToString() + "</IOSMand>\n";

			if (_Lines != null)
			{
				string WrapperTag = "line";
				// One line is written as <line> and several as repeated <lines>;
				// SetPropertyValueXML appends for either, so both read back to the same list. No
				// lines writes nothing.
				if (_Lines.Count > 1) WrapperTag = "lines";
				foreach (string line in _Lines) output += Offset + "\t<" + WrapperTag + ">" + line.ToString() + "</" + WrapperTag + ">\n";
			}
			if (OutputHeaders) output += Offset + "</ELROMEXComponent>\n";
			return output; 
		}

		public string Name { get { return _Name; } set { _Name = value; } }
		public Rect Size { get { return _Size; } set { _Size = value; } }
		public bool Locked { get { return _Locked; } set { _Locked = value; } }
		public Rect Margins { get { return _Margins; } set { _Margins = value; } }
		public string IOSType { get { return _IOSType; } set { _IOSType = value; } }
		public string IOSFName { get { return _IOSFName; } set { _IOSFName = value; } }
		public bool IOSMand { get { return _IOSMand; } set { _IOSMand = value; } }
		public List<string> Lines { get { return _Lines; } set { _Lines = value; } }
		public string Line 
		{ 
			get 
			{
				string output = string.Empty;
				// One line is returned as is; zero lines give an empty string; several are joined,
				// e.g. ["a","b"] gives "a" + NewLine + "b".
				if (_Lines.Count == 1)
					output = _Lines[0];
				else
					foreach (string line in _Lines) output += line + Environment.NewLine; 

				// Drops the newline the loop adds after the last line, so the value splits back
				// into the same lines.
				if (_Lines.Count > 1)
					output = output.Substring(0, output.Length - Environment.NewLine.Length);

				return output; 
			} 
			set 
			{
				// StringSplitOptions.None keeps empty parts, so an empty value becomes one empty
				// line and a trailing NewLine adds an empty last line.
				string[] lines = value.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

				// Clears and refills the existing list rather than assigning a new one, so
				// references obtained through Lines see the change.
				_Lines.Clear();
				foreach (string line in lines)
					_Lines.Add(line);

			} 
		}
		public ELROMEXComponentList Components { get { return _Components; } set { _Components = value; } }
	}

	public class ELROMEXComponentList : List<ELROMEXComponent>
	{
		public ELROMEXComponentList() { }
		/// <summary>
		/// Every tag goes through SetPropertyValueXML, which keeps only layout and sql entries.
		/// </summary>
		public ELROMEXComponentList(string data)
		{
			string name, value;

			while (data.Length > 2)
			{
				data = XML.Parse(data, out name, out value);

				switch (name)
				{
					default: SetPropertyValueXML(name, value); break;
				}
			}
		}

		public bool SetPropertyValueFName(string IOSFriendlyName, string PropertyValue)
		{
			bool found = false;

			foreach (ELROMEXComponent c in this)
			{
				// The stored IOSFName is passed through Parse.HTMLToString before it is compared
				// with the plain argument.
				if (Parse.HTMLToString(c.IOSFName) == IOSFriendlyName)
				{
					c.Line = PropertyValue;
					found = true;
				}
				if (c is ELROMEXLayout)
				{
					found = c.SetPropertyValueFName(IOSFriendlyName, PropertyValue);
				}
				if (found) { break; }
			}

			return found;
		}

		public bool SetPropertyValueName(string Name, string PropertyValue)
		{
			bool found = false;

			foreach (ELROMEXComponent c in this)
			{
				// Only this level compares Name; nested layouts are searched with
				// SetPropertyValueFName, which compares IOSFName.
				if (Parse.HTMLToString(c.Name) == Name)
				{
					c.Line = PropertyValue;
					found = true;
				}
				if (c is ELROMEXLayout)
				{
					found = c.SetPropertyValueFName(Name, PropertyValue);
				}
				if (found) { break; }
			}

			return found;
		}

		public Boolean MandatoryFieldsSet 
		{ 
			get
			{
				bool unset = true;

				foreach (ELROMEXComponent c in this)
				{
					// Fails when Line is empty and either IOSMand is set, IOSType contains
					// "signature", or IOSType contains "hedgehog", all case-insensitive. Example:
					// IOSType "CustSignature", IOSMand false, empty Line gives false.
					if ((c.Line.Length == 0) && ((!((c.IOSMand == false) && (!c.IOSType.ToLower().Contains("signature")))) || (c.IOSType.ToLower().Contains("hedgehog")))) unset = false;
					if (c is ELROMEXLayout) { bool data = (c as ELROMEXLayout).MandatoryFieldsSet; if (!data) unset = false;}
					if (!unset) { break; }
				}
				return unset;
			}
		}

		public void SetPropertyValueXML(string PropertyName, string PropertyValue)
		{
			switch (PropertyName)
			{
				case "layout": base.Add(new ELROMEXLayout(PropertyValue)); break;
				case "sql": base.Add(new EMACSSQL(PropertyValue)); break;
				default: break;
			}
		}

		public void PopulateCheckSheets(ELROMEXComponentList Checksheet, ELROMEXComponentList Hedgehogs, ELROMEXComponentList Signatures, ELROMEXComponentList SQLs)
		{
			foreach (ELROMEXComponent c in this)
			{
				switch (c.IOSType)
				{
					case "IntHedgehog": 
					case "ExtHedgehog":
						Hedgehogs.Add(c as ELROMEXImage);
						break;
					case "CustSignature": 
					case "StaffSignature":
						Signatures.Add(c as ELROMEXText);
						break;
					default: break;
				}
			
				if (c is ELROMEXLayout) (c as ELROMEXLayout).PopulateCheckSheets(Checksheet, Hedgehogs, Signatures, SQLs);
				if (c is EMACSSQL) SQLs.Add(c as EMACSSQL);
			}
		}
	}

	public class ELROMEXImage : ELROMEXComponent
	{
		/// <summary>
		/// XMLType is the wrapper tag: the given name, or "image" when that is null or empty.
		/// </summary>
		private bool _Stretch;
		private string _Filename = string.Empty;

		public ELROMEXImage() { }

		string XMLType = string.Empty;

		/// <summary>
		/// The layout constructor passes the tag it read, "image" or "jpegimage", as name.
		/// </summary>
		public ELROMEXImage(string data, string name = "image")
		{
			if (string.IsNullOrEmpty(name)) XMLType = "image";
			else XMLType = name;
			string Name;
			string Value;
			while (data.Length > 2)
			{
				data = XML.Parse(data, out Name, out Value);
				SetPropertyValue(Name, Value);
			}
		}
		private void SetPropertyValue(string PropertyName, string PropertyValue)
		{
			switch (PropertyName)
			{
				case "filename": _Filename = PropertyValue; break;
				case "stretch": _Stretch = Parse.ToBool(PropertyValue); break;
				// Every tag except filename and stretch falls through to the base component
				// properties.
				default: this.SetPropertyValueXML(PropertyName, PropertyValue); break;
			}
		}

		/// <summary>
		/// Writes base fields plus filename and stretch with no wrapper tag, whatever OutputHeaders
		/// says.
		/// </summary>
		public override string ToXML(string Offset = "", bool OutputHeaders = true)
		{
			string output = string.Empty;
			output += base.ToXML(Offset, false);

			output += Offset + "\t<filename>" + _Filename.ToString() + "</filename>\n";
			output += Offset + "\t<stretch>" + _Stretch.ToString() + "</stretch>\n";
			return output; 
		}

		public string ToXML(string Offset = "", string name = "image")
		{
			if (string.IsNullOrEmpty(name)) XMLType = "image";
			else XMLType = name;
			string output = string.Empty;
			output += Offset + "<" + XMLType + ">\n";
			output += this.ToXML(Offset, false);

			output += Offset + "\t<filename>" + _Filename.ToString() + "</filename>\n";
			output += Offset + "\t<stretch>" + _Stretch.ToString() + "</stretch>\n";
			output += Offset + "</" + XMLType + ">\n";
			return output; 
		}

		public string GetFileName()
        {
			// Keeps the text after the last backslash and joins it to the documents and report
			// folders. Example: a stored path ending in \logo.png yields logo.png in that folder;
			// a name with no backslash is used whole.
			string[] filepath = _Filename.Split('\\');
			string justfile = filepath[filepath.Length-1];
			justfile = Constants.GetFullPath(new string[] { Constants.DocumentsFolder, Constants.ReportFolder, justfile });
			return justfile;
		}

		string _OriginalTag = "image";

		/// <summary>
		/// Layout and page serialization pass this as the wrapper tag; it stays "image" unless it
		/// is set.
		/// </summary>
		public string OriginalTag { get => _OriginalTag; set => _OriginalTag = value; }
	}


    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(ELROMEXComponent))]
    public class ELROMEXLayout : ELROMEXComponent
	{
		public ELROMEXLayout() { }

		public ELROMEXLayout(string data)
		{
			string Name;
			string Value;
			List<string> Attributes = new List<string>();
			while (data.Length > 2)
			{
				// This XML.Parse overload also returns the tag's attributes, which are given to
				// text children only.
				data = XML.Parse(data, out Name, out Value, out Attributes);
				switch (Name)
				{
					case "jpegimage":
					case "image": Components.Add(new ELROMEXImage(Value, Name)); break;
					case "text": 
						ELROMEXText Signature = new ELROMEXText(Value); 
						if (Attributes.Count > 0) Signature.Attributes = Attributes;						
						Components.Add(Signature); 
						break;
					case "sql": Components.Add(new EMACSSQL(Value)); break;
					case "layout": Components.Add(new ELROMEXLayout(Value)); break;
					// Unknown tags set the layout's own fields, with null attributes, so IOSType
					// or IOSFName on a layout never takes attributes.
					default: SetPropertyValueXML(Name, Value, null); break;
				}
			}
		}

		public string ToXML(string Offset = "")
		{
			string output = string.Empty;
			output += Offset + "<layout>\n";
			// This resolves to the virtual ToXML(string, bool), writing the base fields without a
			// wrapper; children follow one tab deeper, chosen by exact runtime type name.
			output += this.ToXML(Offset, false);

			foreach (ELROMEXComponent c in Components)
			{
				switch (c.GetType().Name)
				{
					case "ELROMEXText": output += (c as ELROMEXText).ToXML(Offset + "\t"); break;
					case "ELROMEXImage": output += (c as ELROMEXImage).ToXML(Offset + "\t", (c as ELROMEXImage).OriginalTag); break;
					case "EMACSSQL": output += (c as EMACSSQL).ToXML(Offset + "\t"); break;
					case "ELROMEXLayout": output += (c as ELROMEXLayout).ToXML(Offset + "\t"); break;
					default: break;
				}
			}

			output += Offset + "</layout>\n";
			return output;
		}

		public void PopulateCheckSheets(ELROMEXComponentList Checksheet, ELROMEXComponentList Hedgehogs, ELROMEXComponentList UserSignatures, ELROMEXComponentList CustSignatures, ELROMEXComponentList Terms, ELROMEXComponentList SQLs)
		{
			foreach (ELROMEXComponent c in Components)
			{
				switch (c.IOSType)
				{
					case "IntHedgehog": 
					case "ExtHedgehog":
						Hedgehogs.Add(c as ELROMEXImage);
						break;
					case "CustSignature":
						CustSignatures.Add(c as ELROMEXText);
						break;
					case "StaffSignature":
						UserSignatures.Add(c as ELROMEXText);
						break;
					case "TermCondition":
						Terms.Add(c as ELROMEXText);
						break;
					// Unlike the page version, an empty IOSType skips the component entirely: it
					// is not added and nested layouts under it are not searched.
					case "":
						break;
					default:
						// Any other IOSType is added to Checksheet, and layouts among them are
						// searched recursively.
						Checksheet.Add(c);
						if (c is ELROMEXLayout) (c as ELROMEXLayout).PopulateCheckSheets(Checksheet, Hedgehogs, UserSignatures, CustSignatures, Terms, SQLs);
						if (c is EMACSSQL) SQLs.Add(c as EMACSSQL);
						break;
				}
			
			}
		}
	}

}
