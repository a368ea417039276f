/*
 * Holds one work stage of a job (its hours, times, department, allocation and status flags) and
 * converts it to and from a tab-indented XML text form. The string constructor reads elements one
 * at a time through XML.Parse, and ToXML writes the same tag names back, so the two must be
 * changed together. Derived properties such as RemainingHours, IsFinished, StatusText and the
 * initials getters are worked out from stored fields on every read and keep no state of their own.
 * CompareStage checks a stage against an earlier copy, which the copy constructor can make.
 */
using System;

namespace uk.co.RenbeFen
{
    public class IOSStage
    {

        #region << Optional Fields >>
            /// <summary>
            /// These optional values have initialisers, so a stage parsed from data that lacks
            /// their tags keeps false, an empty string or, for Enabled, true.
            /// </summary>
            public bool LastAutomaticStage { get; set; } = false;

            public bool LastAvailableStage { get; set; } = false;

            /// <summary>
            /// Changed and StatusChangedToComplete are not copied by CopyIOSStage and are not
            /// compared by CompareStage. The nested IOSStage case in the string constructor carries
            /// them across separately.
            /// </summary>
            public bool Changed { get; set; } = false;
            
            public bool StatusChangedToComplete { get; set; } = false;

            /// <summary>
            /// Starts as an empty string rather than null, so StatusText and
            /// OperativeInitialsInitials can read it on a freshly built stage.
            /// </summary>
            public string LastOperatorInitials { get; set; } = string.Empty;

            /// <summary>
            /// Enabled is never parsed, written or copied. While it is false, Selected and
            /// Selectable read as false whatever was stored.
            /// </summary>
            public bool Enabled { get; set; } = true;
        #endregion << Optional Fields >>

        #region << Constructors >>
            /// <summary>
            /// Leaves the auto-properties in the Fields region without initialisers, so their
            /// strings stay null. OperativeInitialsInitials and LastOperator read
            /// OperativeInitials.Length, so OperativeInitials must be set before either is used.
            /// </summary>
            public IOSStage()
            {
            }

            /// <summary>
            /// Consumes data one element at a time: each XML.Parse call gives the next element's
            /// name and content and returns the rest, and the loop ends once two or fewer
            /// characters remain. A null data throws NullReferenceException at the Length check.
            /// Tags that are absent keep their defaults, and a repeated tag overwrites the earlier
            /// value.
            /// </summary>
            public IOSStage(string data)
            {
                while (data.Length > 2)
                {
                    string ParameterName;
                    string ParameterData;

                    data = XML.Parse(data, out ParameterName, out ParameterData);
                    switch (ParameterName)
                    {
                        // A wrapping IOSStage element is parsed recursively and copied in, so this
                        // constructor accepts either the element's content or the whole element as
                        // ToXML writes it. The copy overwrites every stored field, including
                        // values read from sibling elements earlier at this level.
                        case "IOSStage":
                            IOSStage innerStage = new IOSStage(ParameterData);
                            this.CopyIOSStage(innerStage);
                            Changed = innerStage.Changed;
                            StatusChangedToComplete = innerStage.StatusChangedToComplete;
                            break;
                        case "SequenceNumber":
                            SequenceNumber = ParameterData;
                            break;
                        case "OperativeInitials":
                            OperativeInitials = ParameterData;
                            break;
                        // Convert.ToBoolean accepts only True or False, in any case and with
                        // surrounding spaces. Any other text, such as an empty element, throws
                        // FormatException out of the constructor.
                        case "Complete":
                            Complete = Convert.ToBoolean(ParameterData);
                            break;
                        // Parsed with the current culture, so it matches the StartTime.ToString()
                        // output of ToXML only when both run under the same culture settings.
                        case "StartTime":
                            StartTime = Convert.ToDateTime(ParameterData);
                            break;
                        case "EndTime":
                            EndTime = Convert.ToDateTime(ParameterData);
                            break;
                        case "Department":
                            Department = ParameterData;
                            break;
                        case "AllowedHours":
                            AllowedHours = Convert.ToDouble(ParameterData);
                            break;
                        case "BookedHours":
                            BookedHours = Convert.ToDouble(ParameterData);
                            break;
                        case "WorkedHours":
                            WorkedHours = Convert.ToDouble(ParameterData);
                            break;
                        case "OriginalDepartment":
                            OriginalDepartment = ParameterData;
                            break;
                        case "StageName":
                            StageName = ParameterData;
                            break;
                        case "EstBase":
                            EstBase = ParameterData;
                            break;
                        case "PercentOfBase":
                            PercentOfBase = Convert.ToDouble(ParameterData);
                            break;
                        case "Continue":
                            Continue = Convert.ToBoolean(ParameterData);
                            break;
                        case "StageLocked":
                            StageLocked = Convert.ToBoolean(ParameterData);
                            break;
                        case "StageType":
                            StageType = ParameterData;
                            break;
                        case "AllocatedTo":
                            AllocatedTo = ParameterData;
                            break;
                        // The element name OriginalStage fills the OriginalState property. ToXML
                        // writes the same name, so renaming either side breaks the round trip.
                        case "OriginalStage":
                            OriginalState = ParameterData;
                            break;
                        case "Used":
                            Used = Convert.ToBoolean(ParameterData);
                            break;
                        case "MinHours":
                            MinHours = Convert.ToDouble(ParameterData);
                            break;
                        case "MaxHours":
                            MaxHours = Convert.ToDouble(ParameterData);
                            break;
                        case "Warning":
                            Warning = ParameterData;
                            break;
                        case "Description":
                            Description = ParameterData;
                            break;
                        // The singular tag OtherCharge fills OtherCharges, matching the name ToXML
                        // writes.
                        case "OtherCharge":
                            OtherCharges = Convert.ToDouble(ParameterData);
                            break;
                        case "ProductiveFinish":
                            ProductiveFinish = Convert.ToBoolean(ParameterData);
                            break;
                        // Convert.ToInt32 throws FormatException on text such as "3.0" and
                        // OverflowException for values outside the Int32 range.
                        case "StageNumber":
                            StageNumber = Convert.ToInt32(ParameterData);
                            break;
                        case "Status":
                            Status = ParameterData;
                            break;
                        case "LastAutomaticStage":
                            LastAutomaticStage = Convert.ToBoolean(ParameterData);
                            break;
                        case "LastAvailableStage":
                            LastAvailableStage = Convert.ToBoolean(ParameterData);
                            break;
                        case "Changed":
                            Changed = Convert.ToBoolean(ParameterData);
                            break;
                        case "StatusChangedToComplete":
                            StatusChangedToComplete = Convert.ToBoolean(ParameterData);
                            break;
                        case "LastOperatorInitials":
                            LastOperatorInitials = ParameterData;
                            break;
                        // Unrecognised elements are logged and parsing carries on with the rest of
                        // the data.
                        default:
                            Debug.Output("IOSStageList: FromXML: Unknown Parameter Name: " + ParameterName);
                            break;
                    }

                }
            }

            /// <summary>
            /// Copies through CopyIOSStage, so Changed, StatusChangedToComplete, Enabled and the
            /// selection state start at their defaults rather than the source's values. input must
            /// not be null.
            /// </summary>
            public IOSStage(IOSStage input)
            {
                CopyIOSStage(input);
            }

            /// <summary>
            /// Copies every stored field except Changed, StatusChangedToComplete, Enabled,
            /// _Selected and _Selectable. A field added to the Fields region must also be added
            /// here, or both copies and nested parsing will drop it.
            /// </summary>
            private void CopyIOSStage(IOSStage input)
            {

                this.SequenceNumber = input.SequenceNumber;
                this.OperativeInitials = input.OperativeInitials;
                this.Complete = input.Complete;
                this.StartTime = input.StartTime;
                this.EndTime = input.EndTime;
                this.Department = input.Department;
                this.AllowedHours = input.AllowedHours;
                this.BookedHours = input.BookedHours;
                this.WorkedHours = input.WorkedHours;
                this.OriginalDepartment = input.OriginalDepartment;
                this.StageName = input.StageName;
                this.EstBase = input.EstBase;
                this.PercentOfBase = input.PercentOfBase;
                this.Continue = input.Continue;
                this.StageLocked = input.StageLocked;
                this.StageType = input.StageType;
                this.AllocatedTo = input.AllocatedTo;
                this.OriginalState = input.OriginalState;
                this.Used = input.Used;
                this.MinHours = input.MinHours;
                this.MaxHours = input.MaxHours;
                this.Warning = input.Warning;
                this.Description = input.Description;
                this.OtherCharges = input.OtherCharges;
                this.ProductiveFinish = input.ProductiveFinish;
                this.StageNumber = input.StageNumber;
                this.Status = input.Status;
                this.LastAutomaticStage = input.LastAutomaticStage;
                LastAvailableStage = input.LastAvailableStage;
                LastOperatorInitials = input.LastOperatorInitials;
            }
        #endregion << Constructors >>

        /// <summary>
        /// Writes one element per stored field, each line prefixed by Offset plus a tab, all inside
        /// an IOSStage element at Offset. Values use ToString() under the current culture. For
        /// example, Offset "\t" with Complete false gives
        /// "\t\t&lt;Complete&gt;False&lt;/Complete&gt;". Enabled and the selection state are not
        /// written.
        /// </summary>
        public string ToXML(string Offset = "")
        {
            string s = string.Empty;

            s += Offset + "<IOSStage>\n";
            s += Offset + "\t<SequenceNumber>" + SequenceNumber + "</SequenceNumber>\n";
            s += Offset + "\t<OperativeInitials>" + OperativeInitials + "</OperativeInitials>\n";
            s += Offset + "\t<Complete>" + Complete.ToString() + "</Complete>\n";
            s += Offset + "\t<StartTime>" + StartTime.ToString() + "</StartTime>\n";
            s += Offset + "\t<EndTime>" + EndTime.ToString() + "</EndTime>\n";
            s += Offset + "\t<Department>" + Department + "</Department>\n";
            s += Offset + "\t<AllowedHours>" + AllowedHours.ToString() + "</AllowedHours>\n";
            s += Offset + "\t<BookedHours>" + BookedHours.ToString() + "</BookedHours>\n";
            s += Offset + "\t<WorkedHours>" + WorkedHours.ToString() + "</WorkedHours>\n";
            s += Offset + "\t<OriginalDepartment>" + OriginalDepartment + "</OriginalDepartment>\n";
            s += Offset + "\t<StageName>" + StageName + "</StageName>\n";
            s += Offset + "\t<EstBase>" + EstBase + "</EstBase>\n";
            s += Offset + "\t<PercentOfBase>" + PercentOfBase.ToString() + "</PercentOfBase>\n";
            s += Offset + "\t<Continue>" + Continue.ToString() + "</Continue>\n";
            s += Offset + "\t<StageLocked>" + StageLocked.ToString() + "</StageLocked>\n";
            s += Offset + "\t<StageType>" + StageType + "</StageType>\n";
            s += Offset + "\t<AllocatedTo>" + AllocatedTo + "</AllocatedTo>\n";
            s += Offset + "\t<OriginalStage>" + OriginalState + "</OriginalStage>\n";
            s += Offset + "\t<Used>" + Used.ToString() + "</Used>\n";
            s += Offset + "\t<MinHours>" + MinHours.ToString() + "</MinHours>\n";
            s += Offset + "\t<MaxHours>" + MaxHours.ToString() + "</MaxHours>\n";
            s += Offset + "\t<Warning>" + Warning + "</Warning>\n";
            s += Offset + "\t<Description>" + Description + "</Description>\n";
            s += Offset + "\t<OtherCharge>" + OtherCharges.ToString() + "</OtherCharge>\n";
            s += Offset + "\t<ProductiveFinish>" + ProductiveFinish.ToString() + "</ProductiveFinish>\n";
            s += Offset + "\t<StageNumber>" + StageNumber.ToString() + "</StageNumber>\n";
            s += Offset + "\t<Status>" + Status + "</Status>\n";
            s += Offset + "\t<LastAutomaticStage>" + LastAutomaticStage.ToString() + "</LastAutomaticStage>\n";
            s += Offset + "\t<LastAvailableStage>" + LastAvailableStage.ToString() + "</LastAvailableStage>\n";
            s += Offset + "\t<Changed>" + Changed.ToString() + "</Changed>\n";
            s += Offset + "\t<StatusChangedToComplete>" + StatusChangedToComplete.ToString() + "</StatusChangedToComplete>\n";
            s += Offset + "\t<LastOperatorInitials>" + LastOperatorInitials + "</LastOperatorInitials>\n";
            s += Offset + "</IOSStage>\n";

            return s;
        }

        /// <summary>
        /// Returns true if any field, including the derived RemainingHours, IsFinished and
        /// AllocatedToInitials, differs from initialStage. A negative compareLevel always gives
        /// false.
        /// </summary>
        public bool CompareStage(IOSStage initialStage, int compareLevel)
        {
            // Only the sign of compareLevel matters: every value from 0 upward runs the same
            // checks. Every test runs even after a difference is found, and doubles are compared
            // exactly, so 0.1 + 0.2 against 0.3 counts as a change. Changed,
            // StatusChangedToComplete, LastOperatorInitials, Enabled and the selection state are
            // not compared, and a null initialStage throws.
            bool retVal = false;

            if (compareLevel >= 0)
            {
                if (this.AllocatedTo != initialStage.AllocatedTo) retVal = true;
                // AllocatedToInitials, IsFinished and RemainingHours are derived from fields also
                // compared here. They can differ only when one of those fields differs, so they
                // never add a case of their own.
                if (this.AllocatedToInitials != initialStage.AllocatedToInitials) retVal = true;
                if (this.AllowedHours != initialStage.AllowedHours) retVal = true;
                if (this.BookedHours != initialStage.BookedHours) retVal = true;
                if (this.Complete != initialStage.Complete) retVal = true;
                if (this.Continue != initialStage.Continue) retVal = true;
                if (this.StageLocked != initialStage.StageLocked) retVal = true;
                if (this.Department != initialStage.Department) retVal = true;
                if (this.Description != initialStage.Description) retVal = true;
                if (this.EndTime != initialStage.EndTime) retVal = true;
                if (this.EstBase != initialStage.EstBase) retVal = true;
                if (this.IsFinished != initialStage.IsFinished) retVal = true;
                if (this.LastAutomaticStage != initialStage.LastAutomaticStage) retVal = true;
                if (this.LastAvailableStage != initialStage.LastAvailableStage) retVal = true;
                if (this.MaxHours != initialStage.MaxHours) retVal = true;
                if (this.MinHours != initialStage.MinHours) retVal = true;
                if (this.OperativeInitials != initialStage.OperativeInitials) retVal = true;
                if (this.OriginalDepartment != initialStage.OriginalDepartment) retVal = true;
                if (this.OriginalState != initialStage.OriginalState) retVal = true;
                if (this.OtherCharges != initialStage.OtherCharges) retVal = true;
                if (this.PercentOfBase != initialStage.PercentOfBase) retVal = true;
                if (this.ProductiveFinish != initialStage.ProductiveFinish) retVal = true;
                if (this.RemainingHours != initialStage.RemainingHours) retVal = true;
                if (this.SequenceNumber != initialStage.SequenceNumber) retVal = true;
                if (this.StageName != initialStage.StageName) retVal = true;
                if (this.StageNumber != initialStage.StageNumber) retVal = true;
                if (this.StageType != initialStage.StageType) retVal = true;
                if (this.StartTime != initialStage.StartTime) retVal = true;
                if (this.Status != initialStage.Status) retVal = true;
                if (this.Used != initialStage.Used) retVal = true;
                if (this.Warning != initialStage.Warning) retVal = true;
                if (this.WorkedHours != initialStage.WorkedHours) retVal = true;
            }
            return retVal;
        }

        #region << Fields >>
        /// <summary>
        /// Gets/Sets the Sequence Number for the Stage
        /// </summary>
        public string SequenceNumber { get; set; }

        /// <summary>
        /// Gets/Sets the Employee Code of the person currently working on this item
        /// </summary>
        public string OperativeInitials { get; set; }

        /// <summary>
        /// Gets/Sets the Complete Flag
        /// </summary>
        public bool Complete { get; set; }

        /// <summary>
        /// Gets/Sets the Stage Start Time
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets/Sets the Stage End Time
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets/Sets the Department this Stage is Allocated to
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// Gets/Sets the Allowed Hours for this Stage
        /// </summary>
        public double AllowedHours { get; set; }

        /// <summary>
        /// Gets/Sets the Booked Hours for this Stage
        /// </summary>
        public double BookedHours { get; set; }

        /// <summary>
        /// Gets/Sets the Worked Hours for this Stage
        /// </summary>
        public double WorkedHours { get; set; }

        /// <summary>
        /// Gets the remaining hours for this Stage
        /// </summary>
        public double RemainingHours
        {
            get
            {
                // Can go negative when more hours are worked than allowed. For example, 8 allowed
                // and 10 worked gives -2.
                return AllowedHours - WorkedHours;
            }
        }

        /// <summary>
        /// Gets/Sets the Original Department that this Stage was Assigned to
        /// </summary>
        public string OriginalDepartment { get; set; }

        /// <summary>
        /// Gets/Sets the Name of the Stage
        /// </summary>
        public string StageName { get; set; }

        /// <summary>
        /// Gets/Sets the reference letter for the Base of the Estimate this Stage is Associated with
        /// </summary>
        public string EstBase { get; set; }

        /// <summary>
        /// Gets/Sets the Percentage of the Estimate this Stage is Associated With
        /// </summary>
        public double PercentOfBase { get; set; }

        /// <summary>
        /// Gets/Sets the Continue Flag
        /// </summary>
        public bool Continue { get; set; }

        /// <summary>
        /// Gets/Sets the StageLocked Flag
        /// </summary>
        public bool StageLocked { get; set; }

        /// <summary>
        /// Gets/Sets the Stage Type
        /// </summary>
        public string StageType { get; set; }

        /// <summary>
        /// Gets/Sets the Employee this Stage is Allocated to
        /// </summary>
        public string AllocatedTo { get; set; }

        /// <summary>
        /// Gets/Sets the Original Stage Type this Stage was Associated with
        /// </summary>
        public string OriginalState { get; set; }

        /// <summary>
        /// Gets/Sets the Used Flag
        /// </summary>
        public bool Used { get; set; }

        /// <summary>
        /// Gets/Sets the Minimum Hours Allowed for this Stage
        /// </summary>
        public double MinHours { get; set; }

        /// <summary>
        /// Gets/Sets the Maximum hours Allowd for this Stage
        /// </summary>
        public double MaxHours { get; set; }

        /// <summary>
        /// Gets/Sets the Warning Flag
        /// </summary>
        public string Warning { get; set; }

        /// <summary>
        /// Gets/Sets the Text used to describe this Stage
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets/Sets other charges associated with this stage
        /// </summary>
        public double OtherCharges { get; set; }

        /// <summary>
        /// Gets/Sets the Productive Finish Flag
        /// </summary>
        public bool ProductiveFinish { get; set; }

        /// <summary>
        /// Gets/Sets the Stage Number for this Job
        /// </summary>
        public int StageNumber { get; set; }

        /// <summary>
        /// Gets/Sets the Status Flag
        /// </summary>
        public string Status { get; set; }
        #endregion << Fields >>

        #region << Properties >>

        /// <summary>
        /// Returns the Color of the Current Department
        /// </summary>
        public float[] StageColor
        {
            get
            {
                // Looked up from Stage.GetStageColor for the current Department on every read.
                return Stage.GetStageColor(Department);
            }
        }

        public float[] WashedOutStageColor
        {
            get
            {
                // Moves each of the first three channels halfway toward 1. For example, 0.2
                // becomes 0.2 + (1 - 0.2) / 2 = 0.6, and 1 stays 1. A new array is built on each
                // read, with indexes 0 to 2 filled from tmp.
                float[] ret = new float[4];
                float[] tmp = Stage.GetStageColor(Department);
                ret[0] = tmp[0];
                ret[0] = ret[0] + (1 - ret[0]) / 2;
                ret[1] = tmp[1];
                ret[1] = ret[1] + (1 - ret[1]) / 2;
                ret[2] = tmp[2];
                ret[2] = ret[2] + (1 - ret[2]) / 2;
                return ret;
            }
        }

        /// <summary>
        /// Returns a Text String describing the current status of this Stage from the point of view of an Allocator
        /// </summary>
        public string StatusText
        {
            get
            {
                // Later checks overwrite earlier ones, giving the priority Complete, then Status
                // "A", then allocation, then last operator. A complete stage that is also
                // allocated and active reads "Complete". An unallocated stage with empty
                // OperativeInitials and LastOperatorInitials "JS" reads "Last Worked On By JS".
                // With nothing set, the result is empty.
                string retVal = string.Empty;

                // A null AllocatedTo is treated the same as an empty one.
                if (string.IsNullOrEmpty(this.AllocatedTo))
                {
                    if (!string.IsNullOrEmpty(this.OperativeInitials))
                        retVal = "Last Worked On By " + OperativeInitialsInitials;
                    else if (this.LastOperatorInitials != "")
                        retVal = "Last Worked On By " + this.LastOperatorInitials;
                }
                else
                {
                    retVal = "Allocated To: " + AllocatedToInitials;
                }

                // This branch calls OperativeInitialsInitials without the null guard used above,
                // so OperativeInitials must be non-null when Status is "A".
                if (this.Status == "A")
                    retVal = "Active: " + OperativeInitialsInitials;

                if (this.Complete)
                    retVal = "Complete";

                return retVal;
            }

        }

        /// <summary>
        /// Returns TRUE if this Stage has been Completed or if AllowedHours - WorkedHours is less than or equal to 0
        /// </summary>
        public bool IsFinished
        {
            get
            {
                // Uses the same test as RemainingHours <= 0, so a stage with 0 allowed and 0
                // worked hours counts as finished even when Complete is false.
                bool RetVal = false;

                if (this.Complete) RetVal = true;
                if ((this.AllowedHours - this.WorkedHours) <= 0) RetVal = true;

                return RetVal;
            }
        }

        /// <summary>
        /// Returns the Initials of the Employee this stage is allocated to
        /// </summary>
        public string AllocatedToInitials
        {
            get
            {
                string RetVal = string.Empty;

                if (!string.IsNullOrEmpty(AllocatedTo))
                {
                    // A short all-uppercase value such as "ABC" is taken as initials already.
                    // Anything else is split on spaces, so "john smith" gives "js".
                    if (AllocatedTo.Length < 4 && AllocatedTo == AllocatedTo.ToUpper())
                    {
                        RetVal = AllocatedTo;
                    }
                    else
                    {
                        // Each pass cuts at the first space and trims, so repeated spaces
                        // collapse: "Mary  Ann Lee" gives "MAL". Mixed case fails the uppercase
                        // test, so "Abc" gives "A", and a four-letter "ABCD" also gives "A".
                        string workData = AllocatedTo.Trim();
                        RetVal = workData.Substring(0, 1);
                        while (workData.Contains(" "))
                        {
                            workData = workData.Substring(workData.IndexOf(" ")).Trim();
                            RetVal += workData.Substring(0, 1);
                        }
                    }
                }
                return RetVal;
            }
        }

        /// <summary>
        /// Returns the Initals of the Operative associated with this Stage
        /// </summary>
        public string OperativeInitialsInitials
        {
            get
            {
                string RetVal = string.Empty;

                // Applies the same initials rule as AllocatedToInitials, keeping the input's case:
                // "jo bloggs" gives "jb" and "JB" stays "JB". When OperativeInitials is empty,
                // LastOperatorInitials is returned unchanged rather than reduced to initials.
                // OperativeInitials must not be null, or Length throws NullReferenceException.
                if (OperativeInitials.Length > 0)
                {
                    if (OperativeInitials.Length < 4 && OperativeInitials == OperativeInitials.ToUpper())
                        RetVal = OperativeInitials;
                    else
                    {
                        string workData = OperativeInitials.Trim();
                        RetVal = workData.Substring(0, 1);
                        while (workData.Contains(" "))
                        {
                            workData = workData.Substring(workData.IndexOf(" ")).Trim();
                            RetVal += workData.Substring(0, 1);
                        }
                    }
                }
                else if (LastOperatorInitials.Length > 0)
                    RetVal = this.LastOperatorInitials;

                return RetVal;
            }
        }

        /// <summary>
        /// Returns an Employee Code of the Last Operator to work on this Stage
        /// </summary>
        public string LastOperator
        {
            get
            {
                string RetVal = string.Empty;

                // Returns the raw OperativeInitials value rather than its initials, then falls
                // back to LastOperatorInitials and finally to an empty string. OperativeInitials
                // must not be null.
                if (OperativeInitials.Length > 0)
                    RetVal = OperativeInitials;
                else if (LastOperatorInitials.Length > 0)
                    RetVal = LastOperatorInitials;

                return RetVal;
            }
        }

        /// <summary>
        /// Maps an Index Number to the Combination of Stage Locked/Continue Flags
        /// </summary>
        public int ContinueIndex
        {
            get
            {
                // StageLocked wins over Continue, so a locked stage reads 2 whatever Continue
                // holds. Otherwise 0 means Continue is set and 1 means it is cleared.
                int retVal = -1;
                if (this.StageLocked)
                    retVal = 2;
                else if (this.Continue)
                    retVal = 0;
                else
                    retVal = 1;

                return retVal;
            }

            set
            {
                // Index 2 sets both flags. Any value other than 0 or 2, such as 1, 5 or -1,
                // unlocks the stage and clears Continue, so reading back gives 1. Setting 2 and
                // then 0 leaves an unlocked stage with Continue still true.
                if (value == 2)
                {
                    this.StageLocked = true;
                    this.Continue = true;
                }
                else
                {
                    this.StageLocked = false;
                    if (value == 0)
                    {
                        this.Continue = true;
                    }
                    else
                    {
                        this.Continue = false;
                    }
                }
            }
        }

        /// <summary>
        /// _Selected keeps its value while Enabled is false, because only the getter masks it.
        /// Re-enabling the stage therefore brings back the earlier selection.
        /// </summary>
        private bool _Selected = false;
        public bool Selected
        {
            get
            {
                if (this.Enabled)
                    return _Selected;
                else
                    return false;
            }

            set
            {
                _Selected = value;
            }
        }

        /// <summary>
        /// Masked by Enabled in the same way as Selected, with the stored value kept while the
        /// stage is disabled.
        /// </summary>
        private bool _Selectable = false;
        public bool Selectable
        {
            get
            {
                if (this.Enabled)
                    return _Selectable;
                else
                    return false;
            }

            set
            {
                _Selectable = value;
            }
        }
        #endregion << Properties >>

    }
}
