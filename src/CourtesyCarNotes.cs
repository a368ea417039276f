/*
 * Reads and writes courtesy car notes as XML-like text, each holding a registration number and a
 * list of note lines. The list's constructor walks the data element by element, handing each note
 * element to the note constructor. GetCourtesyCarNote looks a note up by registration.
 */
using System;
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
	public class CourtesyCarNotesList: List<CourtesyCarNotes>
	{

		public CourtesyCarNotesList():base()
		{
		}

		public CourtesyCarNotesList(string data):base()
		{
			// XML.Parse returns the data left after the element it reads, so the loop ends once
			// two characters or fewer remain.
			while (data.Length > 2)
			{
				string ParameterName;
				string ParameterValue;
				data = XML.Parse(data, out ParameterName, out ParameterValue);

				switch (ParameterName)
				{
				case "DBXML":
					// A DBXML element replaces anything read so far with the notes parsed from
					// inside it.
					Clear();
					CourtesyCarNotesList InnerData = new CourtesyCarNotesList(ParameterValue);
					AddRange(InnerData);
					break;
				case "CCar":
					Add(new CourtesyCarNotes(ParameterValue));
					break;
				case "CourtesyCarNotes":
					Add(new CourtesyCarNotes(ParameterValue));
					break;
				default:
					Debug.Output("CourtesyCarNotesList: " + Constants.UnknownXML + ParameterName);
					break;
				}
			}
		}

		public string ToXML(string Offset)
		{
			string result = string.Empty;
			result += Offset + "<CourtesyCarNotesList>\n";
			foreach (CourtesyCarNotes item in this)
			{
				result += item.ToXML(Offset + "\t");
			}
			result += Offset + "</CourtesyCarNotesList>\n";
			return result;
		}

		/// <summary>
		/// Every entry is checked, so with duplicate registrations the last match wins; null means
		/// none matched.
		/// </summary>
		public CourtesyCarNotes GetCourtesyCarNote(string RegNo)
		{
			CourtesyCarNotes returnObj = null;
			foreach (CourtesyCarNotes item in this)
			{
				if (item.RegNo == RegNo)
				{
					returnObj = item;
				}
			}
			return returnObj;
		}

	}

	/// <summary>
	/// Data: OK
	/// </summary>
	public class CourtesyCarNotes
	{

		private string _RegNo = string.Empty;
		private List<string> _Notes = new List<string>();

		public CourtesyCarNotes():base()
		{
		}

		public CourtesyCarNotes(string data):base()
		{
			_Notes.Clear();
			while (data.Length > 2)
			{
				string ParameterName;
				string ParameterValue;
				data = XML.Parse(data, out ParameterName, out ParameterValue);

				switch (ParameterName)
				{
				case "REG":
				case "RegNo":
					// Double quotes are stripped so a quoted registration compares equal to a
					// plain one in GetCourtesyCarNote.
					_RegNo = ParameterValue.Replace("\"","");
					break;
				case "Note":
					_Notes.Add(ParameterValue);
					break;
				default:
					Debug.Output("CourtesyCarNotes: " + Constants.UnknownXML + ParameterName);
					break;
				}
			}
		}

		/// <summary>
		/// Writes RegNo and one Note element per line, the same names the data constructor reads.
		/// </summary>
		public string ToXML(string Offset)
		{
			string result = string.Empty;
			result += Offset + "<CourtesyCarNotes>\n";
			result += Offset + "\t<RegNo>" + _RegNo + "</RegNo>\n";
			foreach (string item in _Notes)
			{
				result += Offset + "\t<Note>" + item + "</Note>\n";
			}
			result += Offset + "</CourtesyCarNotes>\n";
			return result;
		}

		public string RegNo
		{
			get { return _RegNo; }
			set { _RegNo = value; }
		}

		public List<string> Notes
		{
			get { return _Notes; }
			set { _Notes = value; }
		}

	}

}
