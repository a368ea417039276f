/*
 * Reads a list of reports from XML-like text, keeping each "Report" element as an ELROMEXReport
 * and logging any other tag through Debug.Output, and writes the list back under a wrapper tag the
 * caller chooses.
 */
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
	public class ELROMEXReportList : List<ELROMEXReport>
	{
		public ELROMEXReportList(string data)
		{
			Debug.Output("ELROMEXReportList: Create(XML): XML Size is: " + data.Length.ToString());
			string name;
			string value;
			while (data.Length > 2)
			{
				data = XML.Parse(data, out name, out value);
				switch (name)
				{
					case "Report": base.Add(new ELROMEXReport(value)); break;
					default: Debug.Output("ELROMEXReportList: Create (XML): Unknown Parameter" + name, value); break;
				}
			}
		}

		/// <summary>
		/// Scans the whole list, so with duplicate names the last match is returned; null when none
		/// matches.
		/// </summary>
		public ELROMEXReport FindReportByReportName(string reportName)
		{
			ELROMEXReport Report = null;
			foreach(ELROMEXReport r in this)
				if (r.ReportName == reportName) Report = r;
			return Report;
		}


		public string ToXML(string Offset = "", string headerID = "ELROMEXReportList")
		{
			string output = string.Empty;
			// An empty list yields an empty string, with no wrapper tags at all.
			if (base.Count > 0)
			{
				output += Offset + "<" + headerID + ">\n";
				foreach (ELROMEXReport r in this)
				    output += r.ToXML(Offset + "\t", false);
				output += Offset + "</" + headerID + ">\n";
			}
			return output;
		}
	}


}
