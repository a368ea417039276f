/*
 * Builds department and stage summaries for jobs, and moves them to and from a simple XML text
 * form. IOSDepartmentList takes the department names from KeyServerInterface and adds any other
 * departments seen on employees. It then adds each stage's hours to the department whose ID
 * matches that stage's OriginalDepartment. IOSDepartment holds one department's name, ID and hour
 * totals, and can compare itself with another copy. IOSStageList holds stages, copies selection
 * flags from a StageList, and reports whether the stages can be finished. Each string constructor
 * reads the text one element at a time through XML.Parse, recursing into a nested wrapper of its
 * own type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InterfaceLayer;
using uk.co.RenbeFen;


namespace uk.co.RenbeFen
{
	public class IOSDepartmentList
	{
		/// <summary>
		/// Order matters: IDs given by the constructors come from this list's position, so the
		/// first kept department gets "1", the next "2", and so on.
		/// </summary>
		public List<IOSDepartment> Departments = new List<IOSDepartment>();
		/// <summary>
		/// Set by CompareDepartment and never cleared, so it still holds the last failure after a
		/// later successful comparison.
		/// </summary>
		public string DepartmentError = string.Empty;

		/// <summary>
		/// Needs the stage list first, because the stages' hours are added into the departments as
		/// they are matched.
		/// </summary>
		public IOSDepartmentList(IOSStageList input)
		{
			var DepartmentList = KeyServerInterface.GetDept(true);
			// The test lowercases each name, so "Admin" or "NON PROD" are dropped too. Their IDs
			// are not used up, because the count only grows on names that are kept.
			List<string> exclude = new List<string> { "non prod", "admin", "unused" };
			foreach ( var dept in DepartmentList )
				if ( !exclude.Contains(dept.ToLower()) )
				{
					IOSDepartment Depart = new IOSDepartment { ID = (Departments.Count + 1).ToString(), Name = dept };
					Departments.Add(Depart);
				}

			// Employees could be in depts not recognised via GetDept(),
			// So we merge the list and employee list here

			var resultList = KeyServerInterface.GetEmployeeList(false, "0");

			// ReSharper disable once LoopCanBeConvertedToQuery
			foreach ( IOSStage iosStage in input.Stages )
			{
				// This merge sits inside the stage loop. After the first pass every employee
				// department is already present, so later passes add nothing. With no stages, the
				// employee departments are never merged.
				if ( resultList != null )
				{
					foreach ( var employee in resultList )
					{
						// This check is exact and case-sensitive, unlike the lowercased exclusion
						// applied to the GetDept names.
						if ( employee.DepartmentDescription != "Non Prod" )
						{
							// If we already got the department ignore
							bool exists = false;
							// ReSharper disable once LoopCanBeConvertedToQuery
							foreach ( IOSDepartment iosDepartment in Departments )
								if ( iosDepartment.Name == employee.DepartmentDescription )
									exists = true;
							if ( !exists)
							{
								// Need to add it
								var newdepartment = new IOSDepartment
													{
														Name = employee.DepartmentDescription,
														ID = employee.DepartmentID
													};
								// These entries keep the employee's own DepartmentID rather than a
								// position-based number, so the two numbering schemes share one
								// list.
								Departments.Add(newdepartment);
							}
						}
					}
				}
				// If several departments share the ID, the loop keeps the last one.
				IOSDepartment match = null;
				foreach ( var department in Departments )
				{
					if ( department.ID == iosStage.OriginalDepartment )
					{
						match = department;
					}
				}
				if ( match != null)
				{
					// A stage with EstBase "O" only adds to BookableOtherCharge. For example,
					// AllowedHours 2.5 and WorkedHours 1 leave Allowed and Booked alone and add
					// 2.5 to BookableOtherCharge. Any other EstBase adds 2.5 to Allowed and 1 to
					// Booked.
					if ( iosStage.EstBase == "O" )
					{
						match.BookableOtherCharge += iosStage.AllowedHours;
					}
					else
					{
						match.Allowed += iosStage.AllowedHours;
						match.Booked += iosStage.WorkedHours;
					}
				}
			}

		}

		public IOSDepartmentList(string data)
		{
			// XML.Parse returns the rest of the string after each element, so the loop stops once
			// two characters or fewer remain.
			while ( data.Length > 2 )
			{
				string Value;
				string parameter;
				data = XML.Parse(data, out Value, out parameter);
				switch ( Value )
				{
					case "IOSDepartmentList":
						// A nested list element is parsed on its own, and its departments are
						// appended to this one.
						CopyIOSDepartmentList(new IOSDepartmentList(parameter));
						break;
					case "IOSDepartment":
						Departments.Add(new IOSDepartment(parameter));
						break;
					default:
						Debug.Output("IOSDepartmentList: FromXML: Unknown Parameter Name: " + Value);
						break;
				}
			}
		}

		/// <summary>
		/// Unlike the stage-based constructor, this keeps every name GetDept returns, with no
		/// exclusions and no hour totals.
		/// </summary>
		public IOSDepartmentList()
		{
			var DepartmentList = KeyServerInterface.GetDept(true);
			foreach ( var dept in DepartmentList )
			{
				IOSDepartment Depart = new IOSDepartment { ID = (Departments.Count + 1).ToString(), Name = dept };
				Departments.Add(Depart);
			}
		}

		private void CopyIOSDepartmentList(IOSDepartmentList input)
		{
			foreach ( IOSDepartment aStage in input.Departments )
				Departments.Add(aStage);
		}

		public string ToXML(string Offset = "")
		{
			string result = string.Empty;
			result = result + Offset + @"<IOSDepartmentList>" + "\n";
			foreach ( IOSDepartment aDepartment in Departments )
				result += aDepartment.ToXML(Offset + "\t");
			result = result + Offset + @"</IOSDepartmentList>" + "\n";
			return result;
		}

		/// <summary>
		/// Used to determine the Department ID based on Name
		/// </summary>
		public string GetID(string name)
		{
			// When a name appears more than once, the last match wins.
			var foundID = "";
			foreach ( var dept in Departments )
			{
				if ( dept.Name == name )
				{
					foundID = dept.ID;
				}
			}
			if ( foundID == "" ) return "";
			// "Non Prod" maps to "6" only if a department of that name is in the list. Otherwise
			// the empty result above is returned first.
			if ( name == "Non Prod" ) foundID = "6";
			return foundID;
		}


		/// <summary>
		/// Used to match the Department Name based upon its ID
		/// </summary>
		public string GetName(string id)
		{
			var foundName = "";
			// ID "6" always maps to "Non Prod", whatever the list holds.
			if ( id == "6" )
			{
				foundName = "Non Prod";
			}
			else
			{
				foreach ( var dept in Departments )
				{
					if ( dept.ID == id )
					{
						foundName = dept.Name;
					}
				}
			}

			return foundName;
		}



		/// <summary>
		/// Matches on Name, taking the last match. Returns true only when a matching department
		/// differs. A missing department returns false but sets DepartmentError.
		/// </summary>
		public bool CompareDepartment(IOSDepartment updatedDepartment, int compareLevel)
		{
			bool result = false;
			IOSDepartment initialDepartment = null;
			foreach ( IOSDepartment Department in Departments )
			{
				if ( Department.Name == updatedDepartment.Name )
					initialDepartment = Department;
			}

			if ( initialDepartment != null )
			{
				result = initialDepartment.CompareDepartment(updatedDepartment, compareLevel);
				if ( result )
				{
					DepartmentError = "Department has changed";
				}
			}
			else
			{
				DepartmentError = "Department does not exist";
			}

			return result;
		}


	}

	public class IOSDepartment
	{
		private string _Name = string.Empty;
		private string _ID = string.Empty;
		private double _Allowed = 0;
		private double _BookableOtherCharge = 0;
		private double _Booked = 0;

		public IOSDepartment()
		{
		}
		public IOSDepartment(string data)
		{
			while ( data.Length > 2 )
			{
				string Value;
				string parameter;
				data = XML.Parse(data, out Value, out parameter);
				switch ( Value )
				{
					case "IOSDepartment":
						CopyIOSDepartment(new IOSDepartment(parameter));
						break;
					case "Name":
						_Name = parameter;
						break;
					case "ID":
						_ID = parameter;
						break;
					case "Allowed":
						_Allowed = Convert.ToDouble(parameter);
						break;
					case "Booked":
						_Booked = Convert.ToDouble(parameter);
						break;
					case "BookableOtherCharge":
						_BookableOtherCharge = Convert.ToDouble(parameter);
						break;
					default:
						Debug.Output("IOSDepartment: FromXML: Unknown Parameter Name: " + Value);
						break;
				}
			}
		}

		public IOSDepartment(IOSDepartment input)
		{
			_Name = input.Name;
			_ID = input.ID;
			_Allowed = input.Allowed;
			_BookableOtherCharge = input.BookableOtherCharge;
			_Booked = input.Booked;
		}

		public void CopyIOSDepartment(IOSDepartment input)
		{
			_Name = input.Name;
			_ID = input.ID;
			_Allowed = input.Allowed;
			_Booked = input.Booked;
			_BookableOtherCharge = input._BookableOtherCharge;
		}


		/// <summary>
		/// A negative compareLevel always returns false. Otherwise any difference in the five
		/// fields returns true. The hours are compared exactly, so 1.0 and 1.0000001 count as
		/// changed.
		/// </summary>
		public bool CompareDepartment(IOSDepartment initialDepartment, int compareLevel)
		{
			var result = false;
			if ( compareLevel >= 0 )
			{
				if ( !(Allowed == initialDepartment.Allowed) )
					result = true;
				if ( !(BookableOtherCharge == initialDepartment.BookableOtherCharge) )
					result = true;
				if ( !(Booked == initialDepartment.Booked) )
					result = true;
				if ( ID != initialDepartment.ID )
					result = true;
				if ( Name != initialDepartment.Name )
					result = true;
			}
			return result;
		}

		public string ToXML(string Offset = "")
		{
			string result = string.Empty;
			result = result + Offset + @"<IOSDepartment>" + "\n";
			result = result + Offset + "\t<Name>" + _Name + @"</Name>" + "\n";
			result = result + Offset + "\t<ID>" + _ID + @"</ID>" + "\n";
			// Hours are written to two decimals, so 1.234 is read back as 1.23 and may then differ
			// from the in-memory value under CompareDepartment.
			result = result + Offset + "\t<Allowed>" + _Allowed.ToString("0.00") + @"</Allowed>" + "\n";
			result = result + Offset + "\t<Booked>" + _Booked.ToString("0.00") + @"</Booked>" + "\n";
			result = result + Offset + "\t<BookableOtherCharge>" + _BookableOtherCharge.ToString("0.00") + @"</BookableOtherCharge>" + "\n";
			result = result + Offset + @"</IOSDepartment>" + "\n";
			return result;
		}

        /// <summary>
        /// Sends this department's values, together with the job and the earlier copy, to
        /// KeyServerInterface.SetDepartmentHours, and returns the stage list it gives back.
        /// </summary>
        public IOSStageList UpdateDepartment(KeyServerJob Job, IOSDepartment OriginalDepartment) 
        {
            var result = KeyServerInterface.SetDepartmentHours(Job, OriginalDepartment, this);
            return result;
		}

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public string ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		public double Allowed
		{
			get { return _Allowed; }
			set { _Allowed = value; }
		}

		public double BookableOtherCharge
		{
			get { return _BookableOtherCharge; }
			set { _BookableOtherCharge = value; }
		}

		public double Booked
		{
			get { return _Booked; }
			set { _Booked = value; }
		}

		public float[] StageColor
		{
			// Computed from the ID on every read, not stored.
			get { return Stage.GetStageColor(_ID); }
		}
	}

	public class IOSStageList
	{
		public List<IOSStage> Stages = new List<IOSStage>();
		public string StageError = string.Empty;

		public IOSStageList()
		{
		}
		
		public IOSStageList(string data)
		{
			while ( data.Length > 2 )
			{
				string Value;
				string parameter;
				data = XML.Parse(data, out Value, out parameter);
				switch ( Value )
				{
					case "IOSStageList":
						CopyIOSStageList(new IOSStageList(parameter));
						break;
					case "IOSStage":
						Stages.Add(new IOSStage(parameter));
						break;
					case "StageError":
						StageError = parameter;
						break;
					default:
						Debug.Output("IOSStageList: FromXML: Unknown Parameter Name: " + Value);
						break;
				}
			}
		}

		/// <summary>
		/// Prompt is copied first. Then, outside demo mode, the s-th input stage is paired with the
		/// s-th local stage marked Used, and unused local stages are skipped. For example, local
		/// Used flags [true, false, true] with two input stages copy input 0 to local 0 and input 1
		/// to local 2.
		/// </summary>
		public void MergeStageData(StageList input)
		{
			Prompt = input.Prompt;
			int l = 0, s = 0;
			// In demo mode the input's flags are ignored and every local stage becomes Used and
			// Selectable.
			if ( ConfigMetaData.DemoMode )
			{
				while ( l < Stages.Count )
				{
					Stages[l].Used = true;
					Stages[l].Selectable = true;
					l++;
				}
			}
			else
			{
				while ( l < Stages.Count && s < input.Stages.Count )
				{
					while ( l < Stages.Count && !Stages[l].Used ) l++;
					if ( l >= Stages.Count ) break;
					Stages[l].Selectable = input.Stages[s].Selectable;
					Stages[l].Selected = input.Stages[s].Selected;
					l++;
					s++;
				}
			}
		}

		private void CopyIOSStageList(IOSStageList input)
		{
			foreach ( IOSStage aStage in input.Stages )
				Stages.Add(aStage);
		}
		private string ToXML(string Offset = "")
		{
			string result = string.Empty;
			result = result + Offset + @"<IOSStageList>" + "\n";
			result = result + Offset + "\t<StageError>" + StageError + @"</StageError>" + "\n";
			foreach ( IOSStage aStage in Stages )
				result += aStage.ToXML(Offset + "\t");
			result = result + Offset + @"</IOSStageList>" + "\n";
			return result;
		}

		public bool IsFinishable
		{
			get
			{
				var result = false;
				if ( Stages != null )
				{
					if ( Stages.Count > 0 )
					{
						result = true;
						foreach ( IOSStage aStage in Stages )
						{
							// Both an unfinished stage and a stage with Status "A" block
							// finishing. An empty or null list is never finishable.
							if ( !aStage.IsFinished || (aStage.Status == "A") )
								result = false;
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Matches on StageNumber, taking the last match. Unlike CompareDepartment, a missing stage
		/// returns true and sets StageError.
		/// </summary>
		public bool CompareStage(IOSStage updatedStage, int compareLevel)
		{
			bool result = false;
			IOSStage initialStage = null;
			foreach ( IOSStage Stage in Stages )
			{
				if ( Stage.StageNumber == updatedStage.StageNumber )
				{
					initialStage = Stage;
				}
			}

			if ( initialStage != null )
			{
				result = initialStage.CompareStage(updatedStage, compareLevel);
				if ( result )
				{
					StageError = "Stage has changed";
				}
			}
			else
			{
				result = true;
				StageError = "Stage does not exist";
			}

			return result;
		}

        public string Prompt { get; set; }

        #region KeyServer Interactions
		public static List<string> GetDefaultStageList()
		{
			List<string> result = KeyServerInterface.GetDefaultStageList();

			return result;
		}
        #endregion

		public void DisableAllStages()
		{
			foreach ( var stage in Stages )	stage.Enabled = false;
		}
		public void EnableAllStages()
		{
			foreach ( var stage in Stages ) stage.Enabled = true;
		}
	}

}
