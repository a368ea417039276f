/*
 * Holds one page of a report layout as a list of components plus its name, size, lock flag and
 * margins, read from XML-like text and written back by ToXML. The constructor passes each
 * name/value pair from XML.Parse to SetPropertyValueXML, and the "items" tag brings in components
 * through ELROMEXComponentList, so only its layout and sql entries end up on the page.
 * PopulateCheckSheets then walks those components into lists supplied by the caller.
 */
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
	public class ELROMEXPage : List<ELROMEXComponent>
	{
		private string _Name = string.Empty;
		private Rect _Size = new Rect();
		private bool _Locked = false;
		/// <summary>
		/// Rect fields are reused for margins: Width holds the right margin and Height the bottom
		/// margin, matching the rightmargin and bottommargin cases below.
		/// </summary>
		private Rect _Margins = new Rect();

		public ELROMEXPage(string data)
		{
			string Name;
			string Value;
			// The string XML.Parse returns is fed back in, and parsing stops once 2 or fewer
			// characters remain.
			while (data.Length > 2)
			{
				data = XML.Parse(data, out Name, out Value);
				SetPropertyValueXML(Name, Value);
			}
		}

		public void SetPropertyValueXML(string PropertyName, string PropertyValue)
		{
			switch (PropertyName)
			{
				case "name": this._Name = PropertyValue; break;
				case "width": _Size.Width = Parse.ToFloat(PropertyValue); break;
				case "height": _Size.Height = Parse.ToFloat(PropertyValue); break;
				case "left": _Size.Left = Parse.ToFloat(PropertyValue); break;
				case "top": _Size.Top = Parse.ToFloat(PropertyValue); break;
				// A whole "size" or "margins" value replaces the Rect, so single-field tags read
				// after it override parts of it and those read before it are lost.
				case "size": _Size = new Rect(PropertyValue); break;
				case "locked": _Locked = Parse.ToBool(PropertyValue); break;
				case "leftmargin": _Margins.Left = Parse.ToFloat(PropertyValue); break;
				case "rightmargin": _Margins.Width = Parse.ToFloat(PropertyValue); break;
				case "topmargin": _Margins.Top = Parse.ToFloat(PropertyValue); break;
				case "bottommargin": _Margins.Height = Parse.ToFloat(PropertyValue); break;
				case "margins": _Margins = new Rect(PropertyValue); break;
				// Appends rather than replaces, so several items tags add up on the page.
				case "items": base.AddRange(new ELROMEXComponentList(PropertyValue)); break;
				default: break;
			}
		}

		/// <summary>
		/// Size and margins are written as separate fields, which the per-field cases read back.
		/// Offset prefixes every line, and items get two more tabs.
		/// </summary>
		public string ToXML(string Offset = "")
		{
			string output = string.Empty;
			output += Offset + "<page>\n";

			output += Offset + "\t<name>" + _Name.ToString() + "</name>\n";
			output += Offset + "\t<width>" + _Size.Width.ToString() + "</width>\n";
			output += Offset + "\t<height>" + _Size.Height.ToString() + "</height>\n";
			output += Offset + "\t<left>" + _Size.Left.ToString() + "</left>\n";
			output += Offset + "\t<top>" + _Size.Top.ToString() + "</top>\n";
			output += Offset + "\t<locked>" + _Locked.ToString() + "</locked>\n";
			output += Offset + "\t<leftmargin>" + _Margins.Left.ToString() + "</leftmargin>\n";
			output += Offset + "\t<rightmargin>" + _Margins.Width.ToString() + "</rightmargin>\n";
			output += Offset + "\t<topmargin>" + _Margins.Top.ToString() + "</topmargin>\n";
			output += Offset + "\t<bottommargin>" + _Margins.Height.ToString() + "</bottommargin>\n";

			if (base.Count > 0)
			{
				output += Offset + "\t<items>\n";
				foreach (ELROMEXComponent c in this)
				{
					// Dispatch is on the exact runtime type name, so any other component type is
					// left out of the output; images are wrapped in the tag recorded in
					// OriginalTag.
					switch (c.GetType().Name)
					{
						case "ELROMEXImage": output += (c as ELROMEXImage).ToXML(Offset + "\t\t", (c as ELROMEXImage).OriginalTag); break;
						case "ELROMEXText": output += (c as ELROMEXText).ToXML(Offset + "\t\t"); break;
						case "EMACSSQL": output += (c as EMACSSQL).ToXML(Offset + "\t\t"); break;
						case "ELROMEXLayout": output += (c as ELROMEXLayout).ToXML(Offset + "\t\t"); break;
						default: break;
					}
				}
				output += Offset + "\t</items>\n";
			}
			output += Offset + "</page>\n";
			return output;
		}

		public void PopulateCheckSheets(ELROMEXComponentList Checksheet, ELROMEXComponentList Hedgehogs, ELROMEXComponentList UserSignatures, ELROMEXComponentList CustSignatures, ELROMEXComponentList Terms, ELROMEXComponentList SQLs)
		{
			foreach (ELROMEXComponent c in this)
			{
				// These direct casts throw InvalidCastException if an entry with a hedgehog,
				// signature or TermCondition IOSType is not of the expected class.
				switch (c.IOSType)
				{
					case "IntHedgehog": 
					case "ExtHedgehog":
						Hedgehogs.Add((ELROMEXImage)c);
						break;
					case "CustSignature":
						CustSignatures.Add((ELROMEXText)c);
						break;
					case "StaffSignature":
						UserSignatures.Add((ELROMEXText)c);
						break;
					case "TermCondition":
						Terms.Add((ELROMEXText)c);
						break;
					// Empty and unlisted IOSType values are handled alike: layouts are searched
					// with the six-list overload, which is what adds entries to Checksheet, and
					// SQL entries go to SQLs.
					case "":
						if (c is ELROMEXLayout) (c as ELROMEXLayout).PopulateCheckSheets(Checksheet, Hedgehogs, UserSignatures, CustSignatures, Terms, SQLs);
						if (c is EMACSSQL) SQLs.Add(c as EMACSSQL);
						break;
					default:
						if (c is ELROMEXLayout) (c as ELROMEXLayout).PopulateCheckSheets(Checksheet, Hedgehogs, UserSignatures, CustSignatures, Terms, SQLs);
						if (c is EMACSSQL) SQLs.Add(c as EMACSSQL);
						break;
				}
			
			}
		}

		public Rect Size { get { return _Size; } set { _Size = value; } }
	}
}
