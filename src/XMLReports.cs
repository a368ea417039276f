/*
 * Evaluates named if(condition,then,else) columns taken from a SQL select list, serialises report
 * text elements, finds and filters report files, and saves and replays pending server calls.
 * EMACSSQL parses its select list once at construction; after that, Evaluate and
 * ReplacePropertyNames resolve aliases through a getValue callback that the caller supplies.
 * ReportList scans the report folder only on first use and shares the result through
 * ConfigMetaData.AllAvailableReports. Each caller then gets filtered clones of Report objects,
 * whose permission string holds one slot per ReportPermission value. QueuedCall saves itself as
 * AES-encrypted XML and Load reads it back; QueuedCallList loads a folder of them and runs each
 * through Execute, which deletes the file when the server call succeeds.
 */
using System;
using System.IO;
using System.Text;
using InterfaceLayer;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Keeps two index-aligned lists filled by ParseSQL: ParameterNames[i] is the alias of the i-th
	/// if expression and ParameterCode[i] is its text, so entries are always added to both
	/// together.
	/// </summary>
	public class EMACSSQL : ELROMEXComponent
  {
    private List<string> ParameterNames = new List<string>();
    private List<string> ParameterCode = new List<string>();

    /// <summary>
    /// Every child tag goes to the base property setter, so the SQL text arrives through the
    /// inherited Line; ParseSQL must run after the loop because it reads Line.
    /// </summary>
    public EMACSSQL(string data)
		{
      string Parameter;
      string Data;

			// XML.Parse returns the text still to be read, and the loop stops once two or fewer
			// characters remain.
			while(data.Length > 2)
			{
				data = XML.Parse(data, out Parameter, out Data);
				switch(Parameter)
				{
					default:
						SetPropertyValueXML(Parameter, Data, null);
						break;
				}
			}
      ParseSQL();
		}

    /// <summary>
    /// Writes only the base element's properties inside an sql tag; the name and code lists are not
    /// stored because the constructor rebuilds them from Line.
    /// </summary>
    public string ToXML(string Offset = "")
    {
			string Data = string.Empty;
			Data += Offset + "<sql>\n";
			Data += base.ToXML(Offset, false);
			Data += Offset + "</sql>\n";
			return Data;
    }

    /// <summary>
    /// Keeps only the select list between the first "select " and the first " from ", matched
    /// case-insensitively, then turns each if(...) as alias into a name/code pair. Example: "select
    /// if(a=1,'x','y') as Flag, name from t" yields the name Flag and the code "if(a=1,'x','y')".
    /// </summary>
    private void ParseSQL()
    {
      string SQL = this.Line;
      string WithoutNewLines = SQL.Replace("\n", " ");
      int On = WithoutNewLines.ToLower().IndexOf("select ") + "select ".Length;
      WithoutNewLines = WithoutNewLines.Substring(On, WithoutNewLines.Length - On);
      On = WithoutNewLines.ToLower().IndexOf(" from ") + 1;
      WithoutNewLines = WithoutNewLines.Substring(0, On - 1);

      // Splitting on all four casings of if( removes the keyword, so each later piece gets it back
      // below; piece 0 is whatever comes before the first if and is skipped.
      string[] SplitSelect = WithoutNewLines.Split(new string[4] { "if(", "If(", "iF(", "IF(" }, StringSplitOptions.None);
      string BufferString = string.Empty;

      for(int i = 1; i < SplitSelect.Length; i++)
      {
        // BufferString accumulates pieces. A piece without " as " belongs to an if nested inside
        // the next one, so it is carried over and joined to the next piece before an alias is
        // looked for.
        BufferString += InterfaceLayer.Parse.HTMLToString("if(" + SplitSelect[i]).Replace(")as ", ") as ");
        if(BufferString.Length > 0)
        {
          BufferString = BufferString.Replace(")as", ") as").Replace("\n", " ");
          // The alias is the text after the last " as ", with commas removed and cut at the first
          // space, so "Flag, name" becomes "Flag".
          string ParameterName = BufferString.Substring(BufferString.LastIndexOf(" as ") + 4).Replace(",", "");
          if(ParameterName.Contains(" ")) ParameterName = ParameterName.Substring(0, ParameterName.IndexOf(" "));
          if(BufferString.Contains(" as "))
          {
            // The code is everything before the last " as ", including the restored if( prefix;
            // the buffer is emptied only once a pair has been stored.
            string ParameterCode = BufferString.Substring(0, BufferString.LastIndexOf(" as "));
            ParameterNames.Add(ParameterName);
            this.ParameterCode.Add(ParameterCode);
            BufferString = string.Empty;
          }
        }
      }
    }

    /// <summary>
    /// Resolves a parameter name, or raw text, to a value in three steps. A known name is first
    /// evaluated from its stored code. Every alias in the result is then replaced
    /// case-insensitively by its own evaluated value. Finally, the remaining if expressions are
    /// evaluated innermost-first and spliced back into the text until none is left.
    /// </summary>
    public string Evaluate(string Parameter, Func<string, string, string> getValue, bool PreEvaluate = true)
    {
      string ReturnString;
      int I = ParameterNames.IndexOf(Parameter);
      string Code = Parameter;
      if(I > -1)
      {
        // With two arguments this call binds to the private overload, which evaluates one if
        // expression directly.
        Code = Evaluate(ParameterCode[I], getValue);
      }

      // Each alias value passes through getValue once more after evaluation, before it is
      // substituted into Code.
      for(int i = 0; i < ParameterNames.Count; i++) Code = StringReplace(Code, ParameterNames[i], getValue(Evaluate(ParameterCode[i], getValue), ""));
      // The true flag lets a match start at index 0, so a Code that is wholly one if expression is
      // still found.
      ReturnString = FindIfStatement(Code, true);
      while(!string.IsNullOrEmpty(ReturnString))
      {
        // Searching from index 1 of the current match descends into the first if nested inside it,
        // and the inner loop repeats until none is deeper, so the innermost if is evaluated first.
        string IntFullIfStatement = FindIfStatement(ReturnString, false);
        while(!string.IsNullOrEmpty(IntFullIfStatement))
        {
          IntFullIfStatement = FindIfStatement(ReturnString, false);
          if(!string.IsNullOrEmpty(IntFullIfStatement)) ReturnString = IntFullIfStatement;
        }
        if(string.IsNullOrEmpty(ReturnString) && (Code.ToLower().Contains("if(") || Code.ToLower().Contains("if ("))) ReturnString = FindIfStatement(Code, true);
        // The match is located in Code by its first occurrence and replaced by its evaluated
        // value; the next search then runs on the rewritten Code.
        int On = Code.IndexOf(ReturnString);
        string PreParameter = Code.Substring(0, On);
        string PostParameter = Code.Substring(On + ReturnString.Length);
        Code = PreParameter + Evaluate(ReturnString, getValue) + PostParameter;
        // The next search skips index 0 first, and falls back to a search from index 0 only while
        // Code still contains an if keyword; this ends the loop once every if has been replaced.
        ReturnString = FindIfStatement(Code, false);
        if(string.IsNullOrEmpty(ReturnString) && (Code.ToLower().Contains("if(") || Code.ToLower().Contains("if ("))) ReturnString = FindIfStatement(Code, true);
      }
      // All leading and trailing single and double quotes are trimmed, but only from results
      // longer than two characters.
      if(Code.Length > 2)
      {
        Code = Code.Trim(new char[2] { '\'', '"' });
      }
      return Code;
    }

    /// <summary>
    /// Returns the first complete if(a,b,c) text in input, from the keyword through its closing
    /// bracket, or an empty string. The flag chooses whether the scan starts at index 0 or 1. Only
    /// the first if( or if ( occurrence is tried: if it lacks exactly two top-level commas before
    /// its closing bracket, the scan stops and returns empty. Example: "x+if(a=1,'p','q')" gives
    /// "if(a=1,'p','q')".
    /// </summary>
    public string FindIfStatement(string input, bool GetFullStringIfWholeThingIsAnIf)
    {
      string IfStatement = string.Empty;
      int i = 0;
      if(!GetFullStringIfWholeThingIsAnIf) i++;
      bool Found = false;
      while(!Found & i < input.Length - 3)
      {
        Found = false;
        string InString = input.Substring(i, 3).ToLower();
        if(InString == "if(") Found = true;
        else
        {
          InString = input.Substring(i, 4).ToLower();
          if(InString == "if (") Found = true;
        }
        if(Found)
        {
          bool InIfStatement = false;
          int OpeningBracket = 0;
          // j starts just after the keyword and its opening bracket, so depth 0 means inside this
          // if's own argument list.
          int j = i + InString.Length;
          int Commas = 0;
          while(j < input.Length)
          {
            string Character = input.Substring(j, 1);
            // The expression ends at a closing bracket at depth 0 that follows exactly two depth-0
            // commas, which is the three-argument form.
            if(Character == ")" & OpeningBracket == 0 & Commas == 2)
            {
              InIfStatement = true;
              j++;
              break;
            }
            if(Character == "," & OpeningBracket == 0)
            {
              Commas++;
            }
            // A single quote moves j to the matching closing quote, so commas and brackets inside
            // string literals are not counted.
            if(Character == "'")
            {
              j = input.IndexOf("'", j + 1);
            }
            if(Character == ")")
            {
              OpeningBracket--;
            }
            if(Character == "(")
            {
              // Nesting deeper than 100 brackets abandons the scan by moving j to the end.
              if(OpeningBracket > 100) j = input.Length;
              OpeningBracket++;
            }
            j++;
          }
          if(InIfStatement)
          {
            IfStatement = input.Substring(i, j - i);
          }
        }
        i++;
      }
      return IfStatement;
    }

    /// <summary>
    /// Replaces each alias with the result of the public Evaluate, applied to what getValue returns
    /// for the alias's stored code. Because Replace is case-sensitive, only the lower-case form of
    /// each alias is matched.
    /// </summary>
    public string ReplacePropertyNames(string input, Func<string, string, string> getValue)
    {
      string BufferString = input;
      for(int i = 0; i < ParameterNames.Count; i++) BufferString = BufferString.Replace(ParameterNames[i].ToLower(), Evaluate(getValue(ParameterCode[i], ""), getValue, false));
      return BufferString;
    }

    /// <summary>
    /// Works out a single "if(cond,then,else)". This applies only when the text splits into exactly
    /// three parts on commas outside single quotes; anything else is returned trimmed and unchanged.
    /// Each part is passed through getValue before the condition is tested.
    /// </summary>
    private string Evaluate(string input, Func<string, string, string> getValue)
    {
      string Line = input.Trim();
      // Commas inside single quotes do not split, so "if(a=1,'x,y','z')" gives three parts.
      string[] Parameters = SplitOutsideQuotes(Line);
      if(Parameters.Length == 3)
      {
        // The third part still carries the if's closing bracket, which is removed here; the first
        // part keeps its if( prefix until the condition is split below.
        if(Parameters[2].Substring(Parameters[2].Length - 1) == ")") Parameters[2] = Parameters[2].Substring(0, Parameters[2].Length - 1);
        for(int j = 0; j < Parameters.Length; j++) Parameters[j] = getValue(Parameters[j], "");
        // Two-character operators come first so that ">=" matches as one separator rather than as
        // ">" followed by "=". A condition with no operator, or with more than one, gives a length
        // other than 2 and leaves Line as the trimmed input.
        string[] Equation = Parameters[0].Split(new string[7] { ">=", "<=", "!=", "<>", "=", ">", "<" }, StringSplitOptions.None);
        if(Equation.Length == 2)
        {
          bool Eval = false;
          // The operator is recovered as the text between the two halves, then trimmed.
          string Operator = Parameters[0].Substring(Equation[0].Length, Parameters[0].Length - (Equation[0].Length + Equation[1].Length));
          Operator = Operator.Trim();
          for(int i = 0; i < Equation.Length; i++)
          {
            Equation[i] = Equation[i].Trim().Trim(new char[1] { '\'' });
            if(Equation[i] == "''") Equation[i] = "";
          }
          // Removes the leading if( or if ( from the left operand so it can be compared.
          if(Equation[0].Length > 2 && Equation[0].Substring(0, 3).ToLower() == "if(" || (Equation[0].Length > 3 && Equation[0].Substring(0, 4).ToLower() == "if (")) Equation[0] = Equation[0].Substring(Equation[0].IndexOf("(") + 1, (Equation[0].Length) - (Equation[0].IndexOf("(") + 1));
          string UseType = "string";
          float CompNumA = float.MinValue, 
                CompNumB = float.MinValue;
          // Both sides must parse as float for a numeric comparison; otherwise the string
          // comparison below is used. Example: 7 > 10 is false numerically, but "7" > "10" is true
          // as strings.
          if(float.TryParse(Equation[0], out CompNumA) && float.TryParse(Equation[1], out CompNumB)) UseType = "numeric";
          switch(UseType)
          {
            case "string":
              Equation[0] = Equation[0].Trim(new char[2] { ' ', '\''});
              switch(Operator)
              {
                case "=":
                  Eval = Equation[0] == Equation[1];
                  break;
                case "<>":
                case "!=":
                  Eval = Equation[0] != Equation[1];
                  break;
                case "<":
                  Eval = (Equation[0].CompareTo(Equation[1]) < 0);
                  break;
                case ">":
                  Eval = (Equation[0].CompareTo(Equation[1]) > 0);
                  break;
                case "<=":
                  Eval = (Equation[0].CompareTo(Equation[1]) <= 0);
                  break;
                case ">=":
                  Eval = (Equation[0].CompareTo(Equation[1]) >= 0);
                  break;
              }
              break;
            case "numeric":
              switch(Operator)
              {
                case "=":
                  Eval = CompNumA == CompNumB;
                  break;
                case "<>":
                case "!=":
                  Eval = !(CompNumA == CompNumB);
                  break;
                case "<":
                  Eval = (CompNumA.CompareTo(CompNumB) < 0);
                  break;
                case ">":
                  Eval = (CompNumA.CompareTo(CompNumB) > 0);
                  break;
                case "<=":
                  Eval = (CompNumA.CompareTo(CompNumB) <= 0);
                  break;
                case ">=":
                  Eval = (CompNumA.CompareTo(CompNumB) >= 0);
                  break;
              }
              break;
          }
          // A true condition selects the second part, otherwise the third.
          if(Eval) Line = Parameters[1];
          else Line = Parameters[2];
          // A plus sign outside quotes marks a joining of quoted pieces, and the replacements
          // below remove each quote-plus-quote join. For example, "'AB' + 'CD'" becomes "'ABCD'",
          // then ABCD once the outer quotes are stripped.
          bool CombinerRequired = false;
          bool IsQuote = false;
          for(int i = 0; i < Line.Length; i++)
          {
            if(Line.Substring(i, 1) == "'") IsQuote = !IsQuote;
            if(Line.Substring(i, 1) == "+" && !IsQuote) CombinerRequired = true;
          }
          if(CombinerRequired)
          {
            Line = Line.Replace("' + '", "'+'");
            Line = Line.Replace("'+ ", "'+'");
            Line = Line.Replace("' +'", "'+'");
            Line = Line.Replace("'+'", "");
            Line = Line.Replace("'+", "");
            Line = Line.Replace("' +", "");
            Line = Line.Replace("+'", "");
            Line = Line.Replace("+ '", "");
            Line = Line.Replace("''", "");
          }
          // Doubled single quotes are removed, then one leading and one trailing single quote,
          // then one leading and one trailing double quote.
          Line = Line.Replace("''", "");
          if(Line.Length > 0)
          {
            if(Line.Substring(0, 1) == "'") Line = Line.Substring(1);
            if(Line.Substring(Line.Length - 1) ==  "'") Line = Line.Substring(0, Line.Length - 1);
            if(Line.Substring(0, 1) == "\"") Line = Line.Substring(1);
            if(Line.Substring(Line.Length - 1) == "\"") Line = Line.Substring(0, Line.Length - 1);
          }
        }
      }
      return Line;
    }

    /// <summary>
    /// Splits on commas outside single-quoted runs and keeps the quotes in each part; an input with
    /// no such comma gives one part, and an empty string gives one empty part.
    /// </summary>
    private static string[] SplitOutsideQuotes(string s)
    {
      List<string> parts = new List<string>();
      bool inQuote = false;
      int start = 0;
      for(int i = 0; i < s.Length; i++)
      {
        if(s[i] == '\'') inQuote = !inQuote;
        else if(s[i] == ',' && !inQuote)
        {
          parts.Add(s.Substring(start, i - start));
          start = i + 1;
        }
      }
      parts.Add(s.Substring(start));
      return parts.ToArray();
    }

    /// <summary>
    /// Replaces every case-insensitive occurrence of SubstringToReplace. The search resumes after
    /// the inserted text, so a replacement that contains the search text is not replaced again.
    /// Example: ("Total+total", "TOTAL", "5") gives "5+5".
    /// </summary>
    public string StringReplace(string SourceString, string SubstringToReplace, string ReplaceWith)
    {
      string ReturnString = SourceString;
      string srcSourceString = SourceString.ToLower();

      if(srcSourceString.Contains(SubstringToReplace.ToLower()))
      {
        int Start = srcSourceString.IndexOf(SubstringToReplace.ToLower());
        while(Start > -1)
        {
          int End = SubstringToReplace.Length;
          ReturnString = ReturnString.Substring(0, Start) + ReplaceWith + ReturnString.Substring(Start + End);
          srcSourceString = ReturnString.ToLower();
          // The lower-case copy is rebuilt on each pass because every replacement can change the
          // string's length and offsets.
          Start = srcSourceString.IndexOf(SubstringToReplace.ToLower(), Start + ReplaceWith.Length);
        }
      }
      return ReturnString;
    }
  }

  /// <summary>
  /// Text element of a report page. Font settings are read from and written to their own tags; all
  /// other tags go to the inherited element.
  /// </summary>
  public class ELROMEXText : ELROMEXImage
  {
    private string _FontName = string.Empty;
    private float _Leading;
    private float _FontSize;
    private int _FontColour;
    private float _CharSpace;
    private bool _Bold = false;
    private bool _Italic = false;
    private bool _Underline = false;

    public ELROMEXText()
    {
    }

    /// <summary>
    /// Both font and fontname set the font name, but ToXML writes only fontname. Unknown tags, with
    /// their attribute arguments, go to SetPropertyValueXML.
    /// </summary>
    public ELROMEXText(string data)
    {
      string Parameter;
      string Data;
      List<string> Arguments = new List<string>();
      while(data.Length > 2)
      {
        data = XML.Parse(data, out Parameter, out Data, out Arguments);
        switch(Parameter)
        {
          case "leading":
            _Leading = Data.ToFloat();
            break;
          case "fontsize":
            _FontSize = Data.ToFloat();
            break;
          case "fontcolour":
            _FontColour = Data.ToInteger();
            break;
          case "charspace":
            _CharSpace = Data.ToFloat();
            break;
          case "font":
          case "fontname":
            _FontName = Data;
            break;
          case "bold":
            _Bold = Data.ToBool();
            break;
          case "italic":
            _Italic = Data.ToBool();
            break;
          case "underline":
            _Underline = Data.ToBool();
            break;
          default:
            SetPropertyValueXML(Parameter, Data, Arguments);
            break;
        }
      }
    }

		/// <summary>
		/// Chooses the printed text by IOSType. IntegerSlider shows Line as is, and the other
		/// sliders show X. Signatures and the default case are resolved through GetValue. Yes/No
		/// maps an empty Line to N/A, a Line starting with t or y in any case to Yes, and anything
		/// else to No.
		/// </summary>
		private string GetOutput()
		{
			string OutputText = string.Empty;
			switch(this.IOSType)
			{
				case "IntegerSlider":
					OutputText = this.Line;
					break;
				case "Slider":
				case "FuelSlider":
					OutputText = "X";
					break;
				case "CustSignature":
				case "StaffSignature":
					OutputText = GetValue(this.Line, "");
					break;
				case "Yes/No":
					if(string.IsNullOrEmpty(this.Line)) OutputText = "N/A";
					else
					{
						if(this.Line.ToLower().Substring(0, 1) == "t" || this.Line.ToLower().Substring(0, 1) == "y") OutputText = "Yes";
						else
						{
							OutputText = "No";
						}
					}
					break;
				default:
					// Lines are joined with a newline after each, and the final character is cut
					// before GetValue resolves the text.
					foreach(string t in this.Lines) OutputText += t + Environment.NewLine;
					if(OutputText.Length > 0) OutputText = OutputText.Substring(0, OutputText.Length - 1);
					OutputText = GetValue(OutputText, "");
					break;
			}
			return OutputText;
		}

    /// <summary>
    /// Writes the base properties and then each font field inside a text tag, using the same tag
    /// names the constructor reads.
    /// </summary>
    public string ToXML(string Offset = "")
    {
			string Data = string.Empty;
			Data += Offset + "<text>\n";
			Data += base.ToXML(Offset, false);
			Data += Offset + "\t<leading>" + _Leading.ToString() + "</leading>\n";
			Data += Offset + "\t<fontsize>" + _FontSize.ToString() + "</fontsize>\n";
			Data += Offset + "\t<fontcolour>" + _FontColour.ToString() + "</fontcolour>\n";
			Data += Offset + "\t<charspace>" + _CharSpace.ToString() + "</charspace>\n";
			Data += Offset + "\t<fontname>" + _FontName + "</fontname>\n";
			Data += Offset + "\t<bold>" + _Bold.ToString() + "</bold>\n";
			Data += Offset + "\t<italic>" + _Italic.ToString() + "</italic>\n";
			Data += Offset + "\t<underline>" + _Underline.ToString() + "</underline>\n";
			Data += Offset + "</text>\n";
			return Data;
    }
  }

	/// <summary>
	/// Reports are scanned from disk once and cached in ConfigMetaData.AllAvailableReports. Every
	/// later list is built from clones of that cache, so changes to one list's reports do not reach
	/// the cache.
	/// </summary>
	public class ReportList : List<Report>
	{
		private string _FolderName;

		/// <summary>
		/// FolderList is used only while the cache is still empty, and an empty value falls back to
		/// Constants.ReportFolder. Allowed is a ReportPermission index, or -1 for every report.
		/// JustCreateDontScan returns an empty list, which is what Clone needs.
		/// </summary>
		public ReportList(string FolderList = "", int Allowed = -1, bool JustCreateDontScan = false)
		{
			if(!JustCreateDontScan)
			{
				if(ConfigMetaData.AllAvailableReports == null)
				{
					if(string.IsNullOrEmpty(FolderList)) FolderList = Constants.ReportFolder;
					_FolderName = FolderList;
					ScanFolder();
					// The scanned list is cloned into the cache and this list is emptied, so the
					// loop below fills it with filtered clones just as it does when the cache
					// already exists.
					ConfigMetaData.AllAvailableReports = Clone();
					this.Clear();
				}
				foreach(Report r in ConfigMetaData.AllAvailableReports)
				{
					bool Add = false;
					if(Allowed == -1) Add = true;
					else
					{
            // GetPermission returns null for a '-' or missing slot; comparing with true drops
            // those as well as denied slots.
            if(r.GetPermission((Report.ReportPermission)Allowed) == true)Add = true;
					}
					if(Add)
					{
						this.Add(r.Clone());
					}
				}
			}
		}

		public ReportList Clone()
		{
			// The true flag stops the constructor from reading or filling the cache.
			var Return = new ReportList(null, -1, true);
			Return._FolderName = this._FolderName;
			foreach(Report r in this) Return.Add(r.Clone());
			return Return;
		}

		/// <summary>
		/// Returns the file contents of the last report with a matching name, or an empty string
		/// when none matches.
		/// </summary>
		public string GetReportXML(string reportName)
		{
			string returnString = string.Empty;
			foreach(Report c in this)
			{
				if(c.ReportName == reportName)
				{
					returnString = c.GetReportXML();
				}
			}
			return returnString;
		}

		/// <summary>
		/// Returns the first report whose name matches exactly, case included, or null.
		/// </summary>
		public Report FindReportByName(string reportName)
		{
			foreach(Report r in this)
			{
				if(r.ReportName == reportName) return r;
			}
			return null;
		}

		/// <summary>
		/// A file counts as a report when its first five lines, joined and lower-cased, contain an
		/// XML declaration, a pdf tag and a closing title tag. Its permission string comes from the
		/// appavail attribute and defaults to twelve y characters, one per ReportPermission member.
		/// </summary>
		private void ScanFolder(int Allowed = -1)
		{
			string Folder = Constants.GetFullPath(new string[2] { Constants.DocumentsFolder, _FolderName });
			if(Directory.Exists(Folder))
			{
				var FileNames = Directory.EnumerateFiles(Folder + "/", "*");
				if(FileNames != null)
				{
					foreach(string f in FileNames)
					{
						string Line = string.Empty;
						string LineCase;
						StreamReader read = new StreamReader(f);
						for(int i = 0; i < 5; i++) Line += read.ReadLine();
						read.Close();
						LineCase = Line;						
						Line = Line.ToLower();
						if(Line.Contains("<?xml") && Line.Contains("<pdf>") && Line.Contains("</title"))
						{
							string Permissions = "yyyyyyyyyyyy";
							if(Line.Contains("appavail="))
							{
								// The offset of 10 skips appavail= and its opening quote; the
								// value runs up to the next double quote.
								string TestPermsStart = Line.Substring(Line.IndexOf("appavail=") + 10);
								Permissions = TestPermsStart.Substring(0, TestPermsStart.IndexOf("\""));
							}
							bool Add = false;
							if(Allowed == -1) Add = true;
							else
							{
								// With a permission index, a file is kept only if its string is
								// long enough and has y at that slot.
								if(Permissions.Length > Allowed) Add = (Permissions.ToLower().Substring(Allowed, 1) == "y");
								else Add = false;
							}
							if(Add)
							{
								Report r = new Report();
								r.FileName = f;
								// The name is taken from the original-case text so titles keep
								// their capitals.
								r.ReportName = ExtractReportName(LineCase);
								r.Permissions = Permissions;
                // ShowInEst writes the Estimates slot of Permissions, so it must be set after
                // Permissions; setting Permissions afterwards would overwrite it.
                r.ShowInEst = ExtractShowInEst(Line);
								this.Add(r);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Takes the text between the end of the first title opening tag and the next '&lt;', so
		/// "&lt;title x="1"&gt;Check In&lt;/title&gt;" gives "Check In".
		/// </summary>
		private string ExtractReportName(string data)
		{
			string TestString = data.Substring(data.IndexOf("<title") + "<title".Length);
			TestString = TestString.Substring(TestString.IndexOf(">") + 1);
			TestString = TestString.Substring(0, TestString.IndexOf("<"));
			return TestString;
		}

    /// <summary>
    /// Reads the showinest attribute from the lower-cased header. Any value other than 0 gives
    /// true; a missing attribute, or one at index 0, gives false.
    /// </summary>
    private bool? ExtractShowInEst(string data)
    {
      bool Return = false;
      if(data.IndexOf("showinest") > 0)
      {
        string TestString = data.Substring(data.IndexOf("showinest=\""));
        TestString = TestString.Substring(TestString.IndexOf("=\"") + 2);
        TestString = TestString.Substring(0, TestString.IndexOf("\""));
        Return = TestString != "0";
      }
      return Return;
    }
	}

	/// <summary>
	/// Metadata for one report file. Permissions holds one character per ReportPermission value, at
	/// that value's index: y or Y allows, '-' means unset, and any other character denies.
	/// </summary>
	public class Report
	{
    private string _ReportName = string.Empty;
    private string _FileName = string.Empty;
    private string _Permissions = string.Empty;

    public enum ReportPermission
    {
      ProductiveClockOn,
      ProductiveClockOff,
      ProductiveCheckCheet,
      VehicleCheckIn,
      VehicleCheckOut,
      VehicleCollection,
      VehicleDelivery,
      Estimates,
      WorkshopControl,
      CourtesyCarCollection,
      CourtesyCarDelivery,
      CourtesyCarChangeOver
    }

		public Report()
		{
		}

		/// <summary>
		/// Copies the name, file name and permission string; the permission string also carries
		/// ShowInEst.
		/// </summary>
		public Report Clone()
		{
			var Return = new Report();
			Return._ReportName = this._ReportName;
			Return._FileName = this._FileName;
			Return._Permissions = this._Permissions;
			return Return;
		}

    /// <summary>
    /// Example: with Permissions "yyyyyyyn", Estimates (index 7) gives false; with "yyy" it gives
    /// null because the string is too short.
    /// </summary>
    public bool? GetPermission(ReportPermission r)
    {
      bool? Return = null;
      if(_Permissions.Length > (int)r)
        if(_Permissions.Substring((int)r, 1) != "-")
          Return = _Permissions.Substring((int)r, 1).ToUpper() == "Y";
      return Return;
    }

    /// <summary>
    /// Pads the string with '-' up to the slot, then writes y for true or n for false at that
    /// index.
    /// </summary>
    private void SetPermission(ReportPermission r, bool? value)
    {
      while(_Permissions.Length <= (int)r) _Permissions += "-";
      string newVal = null;
      if(value != null) if(value == true) newVal = "y"; else newVal = "n";
      _Permissions = _Permissions.Substring(0, (int)r) + newVal + _Permissions.Substring((int)r + 1);
    }

		/// <summary>
		/// Reads the whole file as ISO-8859-1 and returns an empty string if the file does not
		/// exist.
		/// </summary>
		public string GetReportXML()
		{
			string ReportData = "";
			string FileName = _FileName;
			if(File.Exists(FileName))
			{
				Encoding enc = Encoding.GetEncoding("iso-8859-1");
				StreamReader Read = new StreamReader(FileName, enc);
				ReportData = Read.ReadToEnd();
				Read.Close();
        enc = null;
			}
			return ReportData;
		}

    public string ReportName
    {
      get { return _ReportName; }
      set { _ReportName = value; }
    }

    public string FileName
    {
      get { return _FileName; }
      set { _FileName = value; }
    }

    public string Permissions
    {
      get { return _Permissions; }
      set { _Permissions = value; }
    }

    /// <summary>
    /// Stored in the Estimates slot of Permissions rather than in a field of its own.
    /// </summary>
    public bool? ShowInEst
    {
      get { return GetPermission(ReportPermission.Estimates); }
      set { SetPermission(ReportPermission.Estimates, value); }
    }
	}

	/// <summary>
	/// A batch of queued server calls read from a folder and replayed by UploadList; ErrorHappened
	/// and UploadedSomething describe the last run.
	/// </summary>
	public class QueuedCallList : List<QueuedCall>
	{
		public string FolderName { get; set; }

		public bool ErrorHappened { get; set; }

		public bool UploadedSomething { get; set; }

		public QueuedCallList() { }

		public QueuedCallList(string folderName)
		{
			this.FolderName = folderName;
			PopulateQueuedCalls();
		}

		/// <summary>
		/// Creates the folder if needed and loads each file by its bare name. QueuedCall.Load
		/// resolves that name against Constants.QueuedServerCallsFolder, not FolderName. A file
		/// whose load throws is logged to LastUploadStatus and skipped.
		/// </summary>
		public void PopulateQueuedCalls()
		{
			string Folder = Constants.GetFullPath(new string[2] { Constants.DocumentsFolder, FolderName });
			if(!Directory.Exists(Folder)) Directory.CreateDirectory(Folder);
			var FileNames = Directory.EnumerateFiles(Folder + "/", "*.*");
			if(FileNames != null)
			{
				string ActiveFile = "";
				foreach(string f in FileNames)
				{
					try
					{
						// Keeps only the part of the path after the last forward slash.
						ActiveFile = f.Substring(f.LastIndexOf("/") + 1);
						QueuedCall qc = QueuedCall.Load(ActiveFile);
						this.Add(qc);
					}
					catch(Exception ex)
					{
						ConfigMetaData.LastUploadStatus.AddMessage("QueuedCallList; PopulateQueuedCalls: Error loading file " + ActiveFile + ", " + ex.Message + ", " + ex.StackTrace);
					}
				}
			}
		}

    /// <summary>
    /// Runs each call in order and removes the file of each one that succeeds. It returns the
    /// counter after the last call, ready to pass on to the next batch: with CurrentFileCount 1 and
    /// three calls it returns 4. TotalFilesToUpload is used only in the progress text.
    /// </summary>
    public int UploadList(int TotalFilesToUpload = 0, int CurrentFileCount = 1)
    {
      ErrorHappened = false;
      int LastFileCount = CurrentFileCount;
      foreach(QueuedCall qc in this)
      {
        MainMenuIcon.OutputProgressMessage("Processing Queue " + LastFileCount.ToString() + "/" + TotalFilesToUpload.ToString());
        try
        {
          if(qc.Execute())
          {
            // Execute already deletes on success, and Delete checks that the file exists, so this
            // second call does nothing once the file is gone.
            qc.Delete();
          }
          else
          {
            // Each failing call overwrites UploadedSomething, so its final value reflects the last
            // failing call: false if that call set its error flag, true otherwise.
            if(qc.ErrorHappened)
            {
              ErrorHappened = true;
              UploadedSomething = false;
            }
            else UploadedSomething = true;
          }
        }
        catch(Exception ex)
        {
          ErrorHappened = true;
          // The exception is reported with the job number and friendly name, and the loop carries
          // on with the next call.
          KeyServerInterface.ParseException(ex, "Uploader Daemon: Queued Call: " + qc.SelectedJob.JobNo + ": " + qc.FriendlyName + " failed with error");
        }
        LastFileCount++;
      }
      return LastFileCount;
    }
	}

  /// <summary>
  /// One server call waiting to be sent, together with the job and event it acts on. Its file name
  /// defaults to the creation time in Constants.ImageFilenameFormat, and the .xml extension is
  /// added on save, delete and load.
  /// </summary>
  public class QueuedCall
  {
    private Event _SelectedEvent;
    private KeyServerJob _SelectedJob;
    private string _EmployeeName;
    private string _FriendlyName;
		private string _FileName = DateTime.Now.ToString(Constants.ImageFilenameFormat);
    private string _ServerCall;
    private bool _IsEstimate;

		public bool ErrorHappened { get; set; }

		public QueuedCall() { }

		public QueuedCall(string serverCall, string friendlyName)
		{
			this._ServerCall = serverCall;
			this._FriendlyName = friendlyName;
		}

		public QueuedCall(string data)
		{
			FromXML(data);
		}

		/// <summary>
		/// A QueuedCall tag is parsed recursively, which accepts both the wrapped form that ToXML
		/// writes and bare inner tags; unknown tags go to debug output.
		/// </summary>
		private void FromXML(string data)
		{
			string Parameter;
			string Data;
			while(data.Length > 2)
			{
				data = XML.Parse(data, out Parameter, out Data);
				switch(Parameter)
				{
					case "QueuedCall":
						FromXML(Data);
						break;
					case "KeyServerJob":
						_SelectedJob = new KeyServerJob(Data, true, false, true);
						break;
					case "Event":
						_SelectedEvent = new Event(Data, null, true);
						break;
					case "EmployeeName":
						_EmployeeName = Data;
						break;
					case "FriendlyName":
						_FriendlyName = Data;
						break;
					case "ServerCall":
						_ServerCall = Data;
						break;
					case "IsEstimate":
						// Convert.ToBoolean accepts True or False in any case, as bool.ToString
						// writes them; any other text throws.
						_IsEstimate = Convert.ToBoolean(Data);
						break;
					default:
						Debug.Output("QueuedCall: Create[XML] Unknown Parameter: " + Parameter, Data);
						break;
				}
			}
		}

    /// <summary>
    /// Saves the call as an encrypted xml file in the queued server calls folder
    /// </summary>
    public void Save()
    {
      SaveWithEncryption();
    }

    /// <summary>
    /// Creates or overwrites the file in the queued calls folder, encrypting the XML with the AES
    /// key from Certificates.
    /// </summary>
    private void SaveWithEncryption()
		{
			if(_FileName.Substring(_FileName.Length - 4) != ".xml") _FileName += ".xml";
			string Folder = Constants.GetFullPath(new string[2] { Constants.DocumentsFolder, Constants.QueuedServerCallsFolder });
			FileStream fs = new FileStream(Constants.GetFullPath(new string[2] { Folder, _FileName }), FileMode.Create);
			Encryption.AES.Encrypt(ToXML(), fs, Certificates.GetAESKey());
			fs.Flush();
			fs.Close();
		}

		private void SaveWithoutEncryption()
		{
			if(_FileName.Substring(_FileName.Length - 4) != ".xml") _FileName += ".xml";
			string Folder = Constants.GetFullPath(new string[2] { Constants.DocumentsFolder, Constants.QueuedServerCallsFolder });
			StreamWriter Write = new StreamWriter(Constants.GetFullPath(new string[2]{Folder, _FileName}));
			Write.Write(ToXML());
			Write.Close();
		}

    /// <summary>
    /// Tries the name with .xml first and falls back to the name as stored; this also leaves
    /// _FileName ending in .xml.
    /// </summary>
    public void Delete()
    {
			string FileNameOnly = _FileName;

			if(_FileName.Substring(_FileName.Length - 4) != ".xml") _FileName += ".xml";
      string Folder = Constants.GetFullPath(new string[3]{Constants.DocumentsFolder, Constants.QueuedServerCallsFolder, _FileName});
			if(!File.Exists(Folder) && FileNameOnly != _FileName) Folder = Constants.GetFullPath(new string[3]{Constants.DocumentsFolder, Constants.QueuedServerCallsFolder, FileNameOnly});
			if(File.Exists(Folder)) File.Delete(Folder);
    }

		/// <summary>
		/// Resolves the file the same way Delete does. Decryption is tried first; any failure other
		/// than FileNotFoundException falls back to reading the file as plain text, so unencrypted
		/// files still load. Returns null when no file exists.
		/// </summary>
		public static QueuedCall Load(string fileName)
		{
			QueuedCall Return = null;
			string FileNameOnly = fileName;

			if(fileName.Substring(fileName.Length - 4) != ".xml") fileName += ".xml";
      string SourceFile = Constants.GetFullPath(new string[3]{Constants.DocumentsFolder, Constants.QueuedServerCallsFolder, fileName});
			if(!File.Exists(SourceFile) && fileName != FileNameOnly)
			{
				SourceFile = Constants.GetFullPath(new string[3] { Constants.DocumentsFolder, Constants.QueuedServerCallsFolder, FileNameOnly });
			}
			if(File.Exists(SourceFile))
			{
        string Data = null;
        try
        {
          using(MemoryStream ms = new MemoryStream())
          {
            using(FileStream fs = new FileStream(SourceFile, FileMode.Open, FileAccess.Read))
            {
              Data = Encryption.AES.DecryptToString(fs, Certificates.GetAESKey());
              fs.Close();
            }
          }
        }
        catch(FileNotFoundException)
        {
        }
        catch(Exception)
        {
          using(StreamReader Read = new StreamReader(SourceFile))
          {
            StreamReader read = new StreamReader(SourceFile);
            Data = read.ReadToEnd();
            read.Close();
          }
        }
				Return = new QueuedCall(Data);
				// The stored name is the .xml form, so a later Delete finds the same file.
				Return._FileName = fileName;
			}
			return Return;
		}

		/// <summary>
		/// Dispatches on ServerCall. An unknown name returns false without setting ErrorHappened;
		/// on success the queued file is deleted.
		/// </summary>
		public bool Execute()
		{
			bool Result = false;
			switch(_ServerCall)
			{
				case "UpdIOSVehicle":
          Result = UpdIOSVehicle();
					break;
        case "UpdIOSJob":
          Result = UpdIOSJob();
          break;

				case "UploadEstimateDetails":
					Result = UploadEstimateDetails();
					break;

        case "UploadReport":
          Result = UploadReport();
          break;
				
				default:
					break;
			}
      if(Result)
      {
        Delete();
        return true;
      }
			return false;
		}

    /// <summary>
    /// Writes the plain fields, then the job and the event through their own ToXML, using the tag
    /// names that FromXML reads.
    /// </summary>
    public string ToXML(string Offset = "")
    {
			string Data = string.Empty;
			Data += Offset + "<QueuedCall>\n";
			Data += Offset + "\t<EmployeeName>" + _EmployeeName + "</EmployeeName>\n";
			Data += Offset +	"\t<FriendlyName>" + _FriendlyName + "</FriendlyName>\n";
			Data += Offset + "\t<ServerCall>" + _ServerCall + "</ServerCall>\n";
      Data += Offset + "\t<IsEstimate>" + _IsEstimate.ToString() + "</IsEstimate>\n";
			if(this.SelectedJob != null) Data += this.SelectedJob.ToXML(Offset + "\t", false, false, false);
			if(this.SelectedEvent != null) Data += this.SelectedEvent.ToXML(Offset + "\t", false, false, false);
			Data += "</QueuedCall>\n";
			return Data;
    }

    public Event SelectedEvent
    {
      get { return _SelectedEvent; }
      set { _SelectedEvent = value; }
    }

    public KeyServerJob SelectedJob
    {
      get { return _SelectedJob; }
      set { _SelectedJob = value; }
    }

    public string EmployeeName
    {
      get { return _EmployeeName; }
      set { _EmployeeName = value; }
    }

    public string FriendlyName
    {
      get { return _FriendlyName; }
      set { _FriendlyName = value; }
    }

    public string FileName
    {
      get { return _FileName; }
      set { _FileName = value; }
    }

		public string ServerCall
		{
			get { return _ServerCall; }
      set { _ServerCall = value; }
		}

    public bool IsEstimate
    {
      get { return _IsEstimate; }
      set { _IsEstimate = value; }
    }

    /// <summary>
    /// Checks whether the report was already uploaded by comparing the file's MD5 with the MD5 of
    /// each of the job's images. A match removes the local file and its .xml sibling and returns
    /// true. Otherwise the report is uploaded and false is returned, so the queued file stays until
    /// a later run finds the match.
    /// </summary>
    private bool UploadReport()
    {
      bool Return = false;
      if(_SelectedEvent.Report != null)
      {
        string EventName = _SelectedEvent.EventName;
        string ReportName = _SelectedEvent.ReportName;
        string currentMD5 = string.Empty;
        if(!string.IsNullOrEmpty(_SelectedEvent.ReportName))
        {
          // A non-empty ReportName is appended to the event name after a dash.
          EventName += "-" + _SelectedEvent.ReportName;
          ReportName += "-" + _SelectedEvent.ReportName;
        }
        string OldEventName = _SelectedEvent.VehicleRegNo;
        // VehicleRegNo is set to this combined event name before the upload.
        _SelectedEvent.VehicleRegNo = EventName;
        PhotoList Images = _SelectedJob.GetImages(true);
        string fileToUpload = Constants.GetFullPath(new string[3] { Constants.DocumentsFolder, _SelectedJob.JobNo, SelectedEvent.Report.ReportFileName }, 0);
        if(File.Exists(fileToUpload))
        {
          using(MD5CryptoServiceProvider md5Calc = new MD5CryptoServiceProvider())
          using(StreamReader sr = new StreamReader(fileToUpload))
          {
            // The hash covers the file's raw bytes, read through the reader's base stream, and is
            // kept as a hex string.
            byte[] hash = md5Calc.ComputeHash(sr.BaseStream);
            currentMD5 = hash.ByteArrayToHexString();
          }
        }
        else
        {
          // A missing report file flags an error and removes this queued call's own file.
          ErrorHappened = true;
          this.Delete();
        }
        bool Found = false;
        foreach(Photo img in Images)
        {
          if(currentMD5 == img.MD5) Found = true;
        }
        if(Found)
        {
          Return = true;
          File.Delete(fileToUpload);
          File.Delete(Constants.ChangeFileExtension(fileToUpload, "xml"));
        }
        else
        {
          Return = false;
          string result = SelectedEvent.Report.UploadCheckSheet(_SelectedJob, _SelectedEvent);
          // A null reply from the upload marks the call as failed.
          if(result == null) ErrorHappened = true;
        }
      }
      return Return;
    }

    /// <summary>
    /// Success needs a non-null reply containing "updated" in any case. A null reply flags an
    /// error; any other text just fails.
    /// </summary>
    private bool UpdIOSVehicle()
    {
      bool Return = false;
      string result = KeyServerInterface.UpdateIOSVehicle(this.SelectedJob, this._IsEstimate);
      if(result == null) ErrorHappened = true;
      else
      {
        if(result.ToLower().Contains("updated")) Return = true;
      }
      return Return;
    }

    /// <summary>
    /// Uses the same reply rules as UpdIOSVehicle, applied to SetKeyServerJob.
    /// </summary>
    private bool UpdIOSJob()
    {
      bool Return = false;
      string result = KeyServerInterface.SetKeyServerJob(this.SelectedJob, this._IsEstimate);
      if(result == null) ErrorHappened = true;
      else
      {
        if(result.ToLower().Contains("updated")) Return = true;
      }
      return Return;
    }

    /// <summary>
    /// Here success is an empty reply. A null reply flags an error, and any non-empty text fails
    /// without one.
    /// </summary>
    private bool UploadEstimateDetails()
    {
      string Result = KeyServerInterface.UploadEstimateDetails(_SelectedJob, _SelectedEvent);
      bool Return = false;
      if(string.IsNullOrEmpty(Result))
      {
        if(Result == null) ErrorHappened = true;
        else Return = true;
      }
      return Return;
    }
  }
}
