/*
 * Holds one employee's record as strings and five booleans, built from and written back to a
 * tag-based text format. The string constructor repeatedly takes the next element off the front of
 * the input through XML.Parse and stores each recognised tag in its field. A wrapping
 * EmployeeDetails element is parsed by a nested instance and copied in through
 * FromEmployeeDetails. ToXML writes every field back under the same tag names the constructor
 * recognises. Static lookups go through KeyServerInterface. The Bool properties turn the "Y"/"N"
 * flag strings into booleans, and the ShouldShow members combine them with
 * ConfigMetaData.Security.
 */
using uk.co.RenbeFen;
using System.Collections.Generic;

namespace uk.co.RenbeFen {
public class EmployeeDetails {
	/// <summary>
	/// The only string field with a non-null default, so ShouldShowNewSupplementaryRequest sees an
	/// empty ID rather than null on a fresh instance. The other strings stay null until set, and
	/// ToXML then writes an empty element for them because concatenating null adds nothing.
	/// </summary>
	private string _EmployeeID = string.Empty; 
	private string _EmployeeName; 
	private string _Department; 
	private string _CurrentJob; 
	private string _Status; 
	/// <summary>
	/// The Can* fields hold flag text; CanFinishBool, CanReadyBool and CanValetBool treat "Y" in
	/// any case as true, and CanSupp and CanCtrl are read through InterfaceLayer.Parse.
	/// </summary>
	private string _CanNonRev; 
	private string _Efficiency; 
	private string _CurrentStage; 
	private string _NextStage; 
	private string _NextJob; 
	private string _NonProd; 
	private string _TimeStarted; 
	private string _TimeRemaining; 
	private string _PrevJob1; 
	private string _PrevJob2; 
	private string _PrevJob3; 
	private string _PrevJob4; 
	private string _PrevJob5; 
	private string _JD1; 
	private string _JD2; 
	private string _JD3; 
	private string _JD4; 
	private string _JD5; 
	/// <summary>
	/// The only boolean fields; they are parsed with Convert.ToBoolean and written out as "True" or
	/// "False".
	/// </summary>
	private bool _Highlight1 = false;
	private bool _Highlight2 = false;
	private bool _Highlight3 = false;
	private bool _Highlight4 = false;
	private bool _Highlight5 = false;
	private string _TSheetPwd;
	private string _ClockPwd;
	private string _NStage;
	private string _CanWholeJob;
	private string _CanCtrl;
	private string _CanFinish;
	private string _CanReady;
	private string _CanValet;
	private string _CanSupp;

	
	/// <summary>
	/// Leaves every field at its default, for callers that fill the properties one by one.
	/// </summary>
	public EmployeeDetails() {	}

	public EmployeeDetails(string data) {
		// data is replaced by what XML.Parse returns, so each pass must shorten it; the loop ends
		// once two characters or fewer remain.
		while (data.Length > 2) {
			string token = string.Empty;
			string argument = string.Empty;

			data = XML.Parse(data, out token, out argument);

			switch (token) {
				// A wrapping element, as ToXML produces, is handled by parsing its inner text in a
				// new instance and copying the values over. For example, an EmployeeDetails
				// element holding an EmployeeID element with text 7 leaves EmployeeID as "7".
				case "EmployeeDetails":
					FromEmployeeDetails(new EmployeeDetails(argument));
					break;
				case "EmployeeID":
					_EmployeeID = argument;
					break;
				case "EmployeeName":
					_EmployeeName		= argument;
					break;
				case "Department":
					_Department			= argument;
					break;
				case "CurrentJob":
					_CurrentJob			= argument;
					break;
				case "Status":
					_Status				= argument;
					break;
				case "CanNonRev":
					_CanNonRev			= argument;
					break;
				case "Efficiency":
					_Efficiency			= argument;
					break;
				case "CurrentStage":
					_CurrentStage = argument;
					break;
				case "NextStage":
					_NextStage = argument;
					break;
				case "NextJob":
					_NextJob = argument;
					break;
				case "NonProd":
					_NonProd			= argument;
					break;
				case "TimeStarted":
					_TimeStarted		= argument;
					break;
				case "TimeRemaining":
					_TimeRemaining		= argument;
					break;
				case "PrevJob1":
					_PrevJob1 = argument;
					break;
				case "PrevJob2":
					_PrevJob2 = argument;
					break;
				case "PrevJob3":
					_PrevJob3 = argument;
					break;
				case "PrevJob4":
					_PrevJob4 = argument;
					break;
				case "PrevJob5":
					_PrevJob5 = argument;
					break;
				case "JD1":
					_JD1 = argument;
					break;
				case "JD2":
					_JD2 = argument;
					break;
				case "JD3":
					_JD3 = argument;
					break;
				case "JD4":
					_JD4 = argument;
					break;
				case "JD5":
					_JD5 = argument;
					break;
				case "Highlight1":
					// Convert.ToBoolean accepts "True" or "False" in any case, as ToXML writes
					// them. Any other text throws FormatException and ends the whole constructor.
					_Highlight1 = System.Convert.ToBoolean(argument);
					break;
				case "Highlight2":
					_Highlight2 = System.Convert.ToBoolean(argument);
					break;
				case "Highlight3":
					_Highlight3 = System.Convert.ToBoolean(argument);
					break;
				case "Highlight4":
					_Highlight4 = System.Convert.ToBoolean(argument);
					break;
				case "Highlight5":
					_Highlight5 = System.Convert.ToBoolean(argument);
					break;
				case "TSheetPwd":
					_TSheetPwd = argument;
					break;
				case "ClockPwd":
					_ClockPwd = argument;
					break;
				case "NStage":
					_NStage = argument;
					break;
				case "CanWholeJob":
					_CanWholeJob = argument;
					break;
				case "CanCtrl":
					_CanCtrl = argument;
					break;
				case "CanFinish":
					_CanFinish = argument;
					break;
				case "CanReady":
					_CanReady = argument;
					break;
				case "CanValet":
					_CanValet = argument;
					break;
				case "CanSupp":
					_CanSupp = argument;
					break;

				// An unrecognised tag is only logged, so the tags after it are still read.
				default:
					Debug.Output("EmployeeListEmployee: " + Constants.UnknownXML + token);
					break;
            }
		}
	}

	/// <summary>
	/// Overwrites every field, including with nulls, so values set by tags earlier in the same text
	/// are replaced by the nested record's values.
	/// </summary>
	private void FromEmployeeDetails(EmployeeDetails input) {
		_EmployeeID			= input.EmployeeID;
		_EmployeeName		= input.EmployeeName;
		_Department			= input.Department;
		_CurrentJob			= input.CurrentJob;
		_Status				= input.Status;
		_CanNonRev			= input.CanNonRev;
		_Efficiency			= input.Efficiency;
		_CurrentStage = input.CurrentStage;
		_NextStage = input.NextStage;
		_NextJob = input.NextJob;
		_NonProd			= input.NonProd;
		_TimeStarted		= input.TimeStarted;
		_TimeRemaining		= input.TimeRemaining;
		_PrevJob1 = input.PrevJob1;
		_PrevJob2 = input.PrevJob2;
		_PrevJob3 = input.PrevJob3;
		_PrevJob4 = input.PrevJob4;
		_PrevJob5 = input.PrevJob5;
		_JD1 = input.JD1;
		_JD2 = input.JD2;
		_JD3 = input.JD3;
		_JD4 = input.JD4;
		_JD5 = input.JD5;
		_TSheetPwd			= input.TSheetPwd;
		_ClockPwd			= input.ClockPwd;
		_NStage				= input.NStage;
		_CanWholeJob		= input.CanWholeJob;
		_CanCtrl			= input.CanCtrl;
		_CanFinish			= input.CanFinish;
		_CanReady			= input.CanReady;
		_CanValet			= input.CanValet;
		_CanSupp			= input.CanSupp;

		_Highlight1 = input.Highlight1;
		_Highlight2 = input.Highlight2;
		_Highlight3 = input.Highlight3;
		_Highlight4 = input.Highlight4;
		_Highlight5 = input.Highlight5;
	}

	/// <summary>
	/// Offset is placed before every line so the block can sit nested inside a larger document;
	/// child elements get one extra tab. Values are inserted as they are, and a null string gives
	/// an empty element.
	/// </summary>
	public string ToXML(string Offset = "") {
		string packet = string.Empty;
		packet += Offset + "<EmployeeDetails>\n";
		packet += Offset + "\t<EmployeeID>"				+_EmployeeID+"</EmployeeID>\n";
		packet += Offset + "\t<EmployeeName>"			+_EmployeeName+"</EmployeeName>\n";
		packet += Offset + "\t<Department>"				+_Department+"</Department>\n";
		packet += Offset + "\t<CurrentJob>"				+_CurrentJob+"</CurrentJob>\n";
		packet += Offset + "\t<Status>"					+_Status+"</Status>\n";
		packet += Offset + "\t<CanNonRev>"				+_CanNonRev+"</CanNonRev>\n";
		packet += Offset + "\t<Efficiency>"				+_Efficiency+"</Efficiency>\n";
		packet += Offset + "\t<CurrentStage>"			+_CurrentStage+"</CurrentStage>\n";
		packet += Offset + "\t<NextStage>"				+_NextStage+"</NextStage>\n";
		packet += Offset + "\t<NextJob>"				+_NextJob+"</NextJob>\n";
		packet += Offset + "\t<NonProd>"				+_NonProd+"</NonProd>\n";
		packet += Offset + "\t<TimeStarted>"			+_TimeStarted+"</TimeStarted>\n";
		packet += Offset + "\t<TimeRemaining>"			+_TimeRemaining+"</TimeRemaining>\n";
		packet += Offset + "\t<PrevJob1>"				+_PrevJob1+"</PrevJob1>\n";
		packet += Offset + "\t<PrevJob2>"				+_PrevJob2+"</PrevJob2>\n";
		packet += Offset + "\t<PrevJob3>"				+_PrevJob3+"</PrevJob3>\n";
		packet += Offset + "\t<PrevJob4>"				+_PrevJob4+"</PrevJob4>\n";
		packet += Offset + "\t<PrevJob5>"				+_PrevJob5+"</PrevJob5>\n";
		packet += Offset + "\t<JD1>"					+_JD1+"</JD1>\n";
		packet += Offset + "\t<JD2>"					+_JD2+"</JD2>\n";
		packet += Offset + "\t<JD3>"					+_JD3+"</JD3>\n";
		packet += Offset + "\t<JD4>"					+_JD4+"</JD4>\n";
		packet += Offset + "\t<JD5>"					+_JD5+"</JD5>\n";
		packet += Offset + "\t<Highlight1>"				+_Highlight1+"</Highlight1>\n";
		packet += Offset + "\t<Highlight2>"				+_Highlight2+"</Highlight2>\n";
		packet += Offset + "\t<Highlight3>"				+_Highlight3+"</Highlight3>\n";
		packet += Offset + "\t<Highlight4>"				+_Highlight4+"</Highlight4>\n";
		packet += Offset + "\t<Highlight5>"				+_Highlight5+"</Highlight5>\n";
		packet += Offset + "\t<TSheetPwd>"				+_TSheetPwd+"</TSheetPwd>\n";
		packet += Offset + "\t<ClockPwd>"				+_ClockPwd+"</ClockPwd>\n";
		packet += Offset + "\t<NStage>"					+_NStage+"</NStage>\n";
		packet += Offset + "\t<CanWholeJob>"			+_CanWholeJob+"</CanWholeJob>\n";
		packet += Offset + "\t<CanCtrl>"				+_CanCtrl+"</CanCtrl>\n";
		packet += Offset + "\t<CanFinish>"				+_CanFinish+"</CanFinish>\n";
		packet += Offset + "\t<CanReady>"				+_CanReady+"</CanReady>\n";
		packet += Offset + "\t<CanValet>"				+_CanValet+"</CanValet>\n";
		packet += Offset + "\t<CanSupp>"				+_CanSupp+"</CanSupp>\n";
		packet += Offset + "</EmployeeDetails>\n";

		return packet;
    }

	/// <summary>
	/// The result, and what happens when no employee matches, come entirely from
	/// KeyServerInterface.
	/// </summary>
	public static EmployeeDetails GetEmployeeDetails(string EmployeeName) {
		EmployeeDetails employeeDetails = KeyServerInterface.GetEmployeeDetails(EmployeeName);
		return employeeDetails;
	}

	/// <summary>
	/// Passes this whole record, not only its ID, to KeyServerInterface.
	/// </summary>
	public List<ProductiveListJob> GetHistory() {
		return KeyServerInterface.GetHistory(this);
	}

	#region .: Variables :.
	public string EmployeeID {
		get { return _EmployeeID; }
		set { _EmployeeID = value; }
	}
	public string EmployeeName {
		get {return _EmployeeName;}
		set {_EmployeeName = value;}
	}
	public string Department {
		get {return _Department;}
		set {_Department = value;}
	}
	public string CurrentJob {
		get {return _CurrentJob;}
		set {_CurrentJob = value;}
	}
	public string Status {
		get {return _Status;}
		set {_Status = value;}
	}
	public string CanNonRev {
		get {return _CanNonRev;}
		set {_CanNonRev = value;}
	}
	public string Efficiency {
		get {return _Efficiency;}
		set {_Efficiency = value;}
	}
	public string CurrentStage {
		get {return _CurrentStage;}
		set {_CurrentStage = value;}
	}
	public string NextStage {
		get {return _NextStage;}
		set {_NextStage = value;}
	}
	public string NextJob {
		get {return _NextJob;}
		set {_NextJob = value;}
	}
	public string NonProd {
		get {return _NonProd;}
		set {_NonProd = value;}
	}
	/// <summary>
	/// Case-sensitive, unlike CanFinishBool and its siblings: "y" gives false here.
	/// </summary>
	public bool NonProdBool {
		get { return _NonProd == "Y"; }
	}
	public string TimeStarted {
		get {return _TimeStarted;}
		set {_TimeStarted = value;}
	}
	public string TimeRemaining {
		get {return _TimeRemaining;}
		set {_TimeRemaining = value;}
	}
	public string PrevJob1 {
		get {return _PrevJob1;}
		set {_PrevJob1 = value;}
	}
	public string PrevJob2 {
		get {return _PrevJob2;}
		set {_PrevJob2 = value;}
	}
	public string PrevJob3 {
		get {return _PrevJob3;}
		set {_PrevJob3 = value;}
	}
	public string PrevJob4 {
		get {return _PrevJob4;}
		set {_PrevJob4 = value;}
	}
	public string PrevJob5 {
		get {return _PrevJob5;}
		set {_PrevJob5 = value;}
	}
	public string JD1 {
		get {return _JD1;}
		set {_JD1 = value;}
	}
	public string JD2 {
		get {return _JD2;}
		set {_JD2 = value;}
	}
	public string JD3 {
		get {return _JD3;}
		set {_JD3 = value;}
	}
	public string JD4 {
		get {return _JD4;}
		set {_JD4 = value;}
	}
	public string JD5 {
		get {return _JD5;}
		set {_JD5 = value;}
	}
	public bool Highlight1 {
		get { return _Highlight1; }
		set { _Highlight1 = value; }
	}
	public bool Highlight2 {
		get { return _Highlight2; }
		set { _Highlight2 = value; }
	}
	public bool Highlight3 {
		get { return _Highlight3; }
		set { _Highlight3 = value; }
	}
	public bool Highlight4 {
		get { return _Highlight4; }
		set { _Highlight4 = value; }
	}
	public bool Highlight5 {
		get { return _Highlight5; }
		set { _Highlight5 = value; }
	}
	public string TSheetPwd {
		get { return _TSheetPwd; }
		set { _TSheetPwd = value; }
	}
	public string ClockPwd {
		get { return _ClockPwd; }
		set { _ClockPwd = value; }
	}
	public string NStage {
		get { return _NStage; }
		set { _NStage = value; }
	}
	public string CanWholeJob {
		get { return _CanWholeJob; }
		set { _CanWholeJob = value; }
	}
	public string CanCtrl {
		get { return _CanCtrl; }
		set { _CanCtrl = value; }
	}
	public string CanFinish {
		get { return _CanFinish; }
		set { _CanFinish = value; }
	}
	/// <summary>
	/// Null-safe and case-insensitive: "Y" or "y" gives true, while null, "N" or any other text
	/// gives false.
	/// </summary>
	public bool CanFinishBool {
		get {
			bool Answer = false;
			if (_CanFinish != null && _CanFinish.ToUpper() == "Y") Answer = true;
			return Answer;
		}
	}
	public string CanReady {
		get { return _CanReady; }
		set { _CanReady = value; }
	}
	/// <summary>
	/// Same rule as CanFinishBool, applied to the ready flag.
	/// </summary>
	public bool CanReadyBool {
		get {
			bool Answer = false;
			if (_CanReady != null && _CanReady.ToUpper() == "Y") Answer = true;
			return Answer;
		}
	}
	public string CanValet {
		get { return _CanValet; }
		set { _CanValet = value; }
	}
	/// <summary>
	/// Same rule as CanFinishBool, applied to the valet flag.
	/// </summary>
	public bool CanValetBool {
		get {
			bool Answer = false;
			if (_CanValet != null && _CanValet.ToUpper() == "Y") Answer = true;
			return Answer;
		}
	}
	public string CanSupp {
		get { return _CanSupp; }
		set { _CanSupp = value; }
	}
	/// <summary>
	/// The setter stores "Y" or "N", so CanSupp and ShouldShowSupplementaryRequest reflect the
	/// change.
	/// </summary>
	public bool CanSuppBool {
		get { return InterfaceLayer.Parse.ToBool(_CanSupp); }
		set { _CanSupp = InterfaceLayer.Parse.FromBool(value, "Y", "N"); }
	}
	/// <summary>
	/// Stores "Y" or "N" through the same helper as CanSuppBool.
	/// </summary>
	public bool CanCtrlBool {
		get { return InterfaceLayer.Parse.ToBool(_CanCtrl); }
		set { _CanCtrl = InterfaceLayer.Parse.FromBool(value, "Y", "N"); }
	}
	#endregion
	#region .: Methods :.

	/// <summary>
	/// True when the employee's CanSupp is "Y" or the configured security includes WorkshopControl,
	/// but false for an invoiced job in either case. For example, with CanSupp "N" and
	/// WorkshopControl present, a job that is not invoiced gives true and an invoiced one gives
	/// false. job must not be null because IsInvoiced is always read.
	/// </summary>
	public bool ShouldShowSuppSection(KeyServerJob job) {
		return (ShouldShowSupplementaryRequest || ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl)) && !job.IsInvoiced;
	}

	/// <summary>
	/// Compares the raw string with "Y" exactly, without going through Parse.ToBool, so only the
	/// literal upper-case "Y" counts.
	/// </summary>
	public bool ShouldShowSupplementaryRequest {
		get { return CanSupp == "Y"; }
	}
	/// <summary>
	/// A record with a non-empty ID gives true only when WorkshopControl is absent; the default
	/// empty ID always gives false.
	/// </summary>
	public bool ShouldShowNewSupplementaryRequest {
		get { return !string.IsNullOrEmpty(EmployeeID) && !ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl); }
	}

	/// <summary>
	/// Any one of the finish, ready or valet flags, or WorkshopControl, is enough.
	/// </summary>
	public bool ShouldShowUpdateJob {
		get { return CanFinishBool || CanReadyBool || CanValetBool || ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl); }
	}

	/// <summary>
	/// A null or empty clock password means no check is needed; CheckClockPassword matters only
	/// when this returns true.
	/// </summary>
	public bool ShouldCheckClockPassword() {
		return !string.IsNullOrEmpty(ClockPwd);
	}
	public bool ShouldCheckTimesheetPassword() {
		return !string.IsNullOrEmpty(TSheetPwd);
	}

	/// <summary>
	/// A null ClockPwd is treated as empty. Both sides are upper-cased, so "abc" matches "ABC".
	/// Password itself must not be null.
	/// </summary>
	public bool CheckClockPassword(string Password) {
		return (ClockPwd ?? "").ToUpper() == Password.ToUpper();
	}
	/// <summary>
	/// TSheetPwd is not null-coalesced here, so call this only after ShouldCheckTimesheetPassword
	/// has returned true.
	/// </summary>
	public bool CheckTimesheetPassword(string Password) {
		return TSheetPwd.ToUpper() == Password.ToUpper();
	}

	#endregion
}
}
