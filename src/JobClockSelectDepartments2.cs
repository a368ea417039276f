/*
 * Shows a job's stages, or departments for non-revenue jobs, as checkable rows so an employee can
 * choose which to clock on to. The job and employee arrive as XML intent extras. GenerateMenu
 * fetches the default and employee-specific stage lists, merges them, asks CanClock whether
 * clocking is allowed and locks stages to match. Each row is a SelectStagesCell2 whose view
 * toggles its stage's Selected flag on tap and reports back through the cell's Caption to
 * UpdateControls, which enables Clock On only while a row is checked. Clock On sends one Y/N/H
 * flag per row to ProcessNClock.
 */
using System;

using Android.Graphics;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Dialog;
using Android.Views;
using Android.Widget;
using Android.Content.PM;

namespace uk.co.RenbeFen
{
	[Activity (Label = "JobClockSelectDepartments2", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]			
	public class JobClockSelectDepartments2 : DialogActivity
	{
		private EmployeeListEmployee Employee;
		private EmployeeDetails EmployeeDets;
		private KeyServerJob Job;
		
		private Section section;
	    private IMenuItem ClockOnButton;

        //****************************************************

        protected override void OnCreate(Bundle bundle)
		{
			
			// Extras are parsed before base.OnCreate. A missing "job" extra leaves Job null, but
			// OnAttachedToWindow and GenerateMenu both read it, so callers must supply one.
			string jobXML = this.Intent.GetStringExtra("job");
				if (!String.IsNullOrEmpty(jobXML)) Job = new KeyServerJob(jobXML,true,false,false);
			
			// An "employee" extra takes priority; otherwise "employeedetails" is parsed and a
			// minimal EmployeeListEmployee is built with only ID set, taken from EmployeeName.
			string personelXML = this.Intent.GetStringExtra("employee");
			if (!String.IsNullOrEmpty(personelXML)) Employee = new EmployeeListEmployee(personelXML);
			else
			{
				personelXML = this.Intent.GetStringExtra("employeedetails");
				if (!String.IsNullOrEmpty(personelXML))
				{
					EmployeeDets = new EmployeeDetails(personelXML);
					Employee = new EmployeeListEmployee();
					Employee.ID = EmployeeDets.EmployeeName;
				}
			}
		
			base.OnCreate (bundle);
		    this.ActionBar.DisplayOptions = Android.App.ActionBarDisplayOptions.HomeAsUp | Android.App.ActionBarDisplayOptions.ShowTitle;
        }

        public override void OnAttachedToWindow()
        {
            GenerateMenu();
            // The title wording follows the job type: departments for non-revenue jobs, stages
            // otherwise.
            if (Job.IsNonRev) Title = "Job " + Job.JobNo + " Select Department";
            else Title = "Job " + Job.JobNo + "  Select Stage";
            base.OnAttachedToWindow();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // A FirstUser result from any child screen is passed up, and this screen closes.
            if (resultCode == Result.FirstUser)
            {
                SetResult(Result.FirstUser);
                Finish();
            }
            base.OnActivityResult(requestCode, resultCode, data);
            // Request code 1 is ProcessNClock. An Ok from it is reported upward as FirstUser, so
            // the caller sees the same code on both paths.
            if (requestCode == 1)
                if ((int)resultCode == (int)Result.Ok)
                {
                    SetResult(Result.FirstUser);
                    FinishAction();
                }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // ClockOnButton must exist before UpdateControls runs, because UpdateControls calls
            // SetEnabled on it; this call sets the button's first state from the rows GenerateMenu
            // built.
            ClockOnButton = menu.Add("Clock On");
            ClockOnButton.SetShowAsAction(ShowAsAction.Always | ShowAsAction.WithText);
            UpdateControls();
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Clock On sets Ok and hands off to ProcessNClock; any other item, including home/up,
            // cancels and closes.
            if (item == ClockOnButton)
            {
                SetResult(Result.Ok);
                ProcessNClockAction();
            }
            else
            {
                SetResult(Result.Canceled);
                Finish();
            }
            return base.OnOptionsItemSelected(item);
        }

        public void ProcessNClockAction()
        {
            // One entry per section element, in row order: Y for selected, N for selectable but
            // not selected, H for not selectable; elements that are not SelectStagesCell2 leave
            // null. For example, stages [selected, unselected, locked] give ["Y","N","H"].
            string[] departments = new string[section.Elements.Count];
            for (int i = 0; i < section.Elements.Count; i++)
            {
                if (section.Elements[i] is SelectStagesCell2)
                {
                    SelectStagesCell2 element = (SelectStagesCell2)section.Elements[i];
                    if (element.CurrentStage.Selectable)
                    {
                        if (element.CurrentStage.Selected) departments[i] = "Y";
                        else departments[i] = "N";
                    }
                    else departments[i] = "H";
                }
            }
            Intent Next = new Intent(this, typeof(ProcessNClock));
            Next.PutExtra("employee", Employee.ToXML(""));
            Next.PutExtra("job", Job.ToXML("", false, false, false));
            Next.PutExtra("categories", departments);
            StartActivityForResult(Next, 1);
        }

        private void FinishAction()
        {
            Finish();
        }

	    private bool GenerateMenu()
	    {
            // Root is created on the first call and cleared on later calls, so rows are not
            // duplicated.
            if (Root == null) Root = new RootElement("");
            else Root.Clear();

            // Stages come from two sources, the job's default list and the employee's stage data,
            // merged into DefStages. A null from either call, or a null Status from CanClock,
            // shows a YesNoAlert with NetworkError and finishes the screen.
            IOSStageList DefStages = Job.GetIOSJobStages();
            if (DefStages != null)
            {
                StageList Stages = Job.GetJobStages(Employee);
                if (Stages != null)
                {
                    DefStages.MergeStageData(Stages);
                    string Status = string.Empty;
                    string CurrentMessage = string.Empty;
                    string ErrorCode = string.Empty;

                    // A null Status is treated as failure. Any Status other than "Y" locks all
                    // stages unless the user is logged in with WorkshopControl, and "N"
                    // additionally makes every stage unselectable whatever the permission.
                    Status = Employee.CanClock(Employee.CurrentActivity, Job, out ErrorCode, out CurrentMessage);
                    if (Status != null)
                    {
                        // Any message containing this phrase is shortened to "No Time Remaining"
                        // before it is used in the section.
                        if (CurrentMessage.Contains("no time remaining")) CurrentMessage = "No Time Remaining";
                        section = InterfaceLayer.Section.NewSection(DefStages.Prompt, CurrentMessage);

                        if (Status != "Y")
                            if (!ConfigMetaData.LoggedIn || !ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl))
                                DefStages.DisableAllStages();

                        foreach (IOSStage x in DefStages.Stages)
                        {
                            if (Status == "N")
                            {
                                x.Selectable = false;
                            }

                            SelectStagesCell2 Cell = new SelectStagesCell2(x, new Action(UpdateControls));
                            section.Add(Cell);
                        }
                        Root.Add(section);
                    }
                    else
                    {
                        Intent YesNo = new Intent(this, typeof(YesNoAlert));
                        YesNo.PutExtra("yes", "OK");
                        YesNo.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
                        StartActivity(YesNo);
                        Finish();
                    }
                }
                else
                {
                    Intent YesNo = new Intent(this, typeof(YesNoAlert));
                    YesNo.PutExtra("yes", "OK");
                    YesNo.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
                    StartActivity(YesNo);
                    Finish();
                }
            }
            else
            {
                Intent YesNo = new Intent(this, typeof(YesNoAlert));
                YesNo.PutExtra("yes", "OK");
                YesNo.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
                StartActivity(YesNo);
                Finish();
            }
            // The adapter is rebuilt from Root after each regeneration, including the error paths
            // where Finish has already been called.
            ListAdapter = new DialogAdapter(this, Root, ListView);
            return true;
	    }

        private void UpdateControls()
        {
            // Rows report their selection through Caption, either "Checked" or empty, so the
            // button is enabled when at least one row is checked.
            bool result = false;
            if (section != null)
            {
                foreach (Element x in section)
                {
                    if (x.Caption == "Checked") result = true;
                }
            }
            ClockOnButton.SetEnabled(result);
        }
    }

    /// <summary>
    /// Element wrapper for one IOSStage. It mirrors the stage's Selected flag in Caption, so the
    /// activity can find checked rows without looking at the stages themselves.
    /// </summary>
    class SelectStagesCell2 : Element
    {
        public IOSStage CurrentStage { get; set; }
        public Action UpdateAction { get; set; }

        private bool disposed = false;
        
        public SelectStagesCell2(IOSStage inputStage, Action updateAction): base("")
        {
            CurrentStage = inputStage;
            // Stages that are already selected start as Checked, so UpdateControls enables Clock
            // On on first load.
            if (CurrentStage.Selected) Caption = "Checked";
            UpdateAction = updateAction;
        }

        protected override void Dispose(bool disposing)
        {
            // Clears the references and calls base only once; disposed is set on every call, so
            // later calls do nothing.
            if (!disposed && disposing)
            {
                CurrentStage = null;
                UpdateAction = null;

                base.Dispose(disposing);
            }
            disposed = true;
        }

        protected override void JavaFinalize()
        {
            base.JavaFinalize();
        }

        /// <summary>
        /// Called by the view after a toggle: it updates Caption, then runs the activity's
        /// UpdateAction to refresh the Clock On button.
        /// </summary>
        private void ViewUpdatedStub(bool input)
        {
            if (input)
            {
                Caption = "Checked";
            }
            else
            {
                Caption = string.Empty;
            }
            if (UpdateAction != null) UpdateAction();
        }

        /// <summary>
        /// Reused list views are rebound to this cell's stage and callback. Taps are checked
        /// against the currently bound stage.
        /// </summary>
        public override View GetView(Android.Content.Context context, View convertView, ViewGroup parent)
        {
            SelectStagesView2 view = null;
            if (convertView != null)
            {
                if (convertView is SelectStagesView2)
                    view = (SelectStagesView2)convertView;
            }
            
            if (view == null)
                view = new SelectStagesView2(parent.Context, CurrentStage, new Action<bool>(ViewUpdatedStub));
            else
            {
                view.CurrentStage = CurrentStage;
                view.UpdateAction = new Action<bool>(ViewUpdatedStub);
            }

            return view;
        }
        
        /// <summary>
        /// Custom-drawn row: the background comes from the stage colour, the name is on the left,
        /// remaining time and status are on the right, and a check icon is shown when the stage is
        /// selectable.
        /// </summary>
        private class SelectStagesView2 : View
        {
            public IOSStage CurrentStage { get; set; }
            public Action<bool> UpdateAction { get; set; }

            private Paint textPainter1;
            private Paint textPainter2;
            private bool Tapped = false;

            #region Constructors
            
            public SelectStagesView2(Context c, IOSStage inputStage, Action<bool> updateAction): base(c)
            {
                CurrentStage = inputStage;
                ContentDescription = inputStage.StageName;
                UpdateAction = updateAction;
                Initialize();
            }

            private void Initialize()
            {
                // The minimum height is a fixed size in inches converted to pixels, so rows keep a
                // similar physical height on different screens.
                SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.StandardCellHeightInches));
                textPainter1 = new Paint();
                textPainter1.AntiAlias = true;

                textPainter2 = new Paint();
                textPainter2.AntiAlias = true;
                textPainter2.FakeBoldText = true;
                textPainter2.TextAlign = Paint.Align.Right;

                // Only selectable stages take taps. The handler tests the bound stage on each
                // tap, since views are reused for other stages.
                Click += ClickedStub;
            }

            /// <summary>
            /// Drops the paints, the click handler and the stage and callback references when the
            /// Java peer is finalized.
            /// </summary>
            protected override void JavaFinalize()
            {
                textPainter1 = null;
                textPainter2 = null;
                Click -= ClickedStub;
                CurrentStage = null;
                UpdateAction = null;
                base.JavaFinalize();
            }

            #endregion Constructors
            
            #region EventHandlers
            private void ClickedStub(object o, EventArgs e)
            {
                if (CurrentStage == null || !CurrentStage.Selectable) return;
                CurrentStage.Selected = !CurrentStage.Selected;
                // UpdateAction receives the new Selected value, and Invalidate redraws the check
                // icon.
                UpdateAction(CurrentStage.Selected);
                Invalidate();
            }
            #endregion EventHandlers

            public override void Draw(Canvas canvas)
            {
                // Sizes scale with row height. For Height 100, the name is size 40 and the
                // right-hand lines size 25; the icon fills 20..80, the name starts at x 120 on
                // baseline 60, and the right-aligned lines end 20 before Right on baselines 40 and
                // 80.
                textPainter1.TextSize = Height * 0.4f;
                textPainter2.TextSize = Height * 0.25f;

                if (Tapped)
                {
                    SetBackgroundColor(Color.Blue);
                    textPainter1.Color = Color.White;
                    textPainter2.Color = Color.White;
                }
                else
                {
                    // Stage colours are RGB fractions in 0..1, scaled to 0..255 and truncated;
                    // pure white (1,1,1) is drawn as grey 192,192,192 instead. For example, (0.5,
                    // 0.2, 1) gives 127, 51, 255.
                    float[] colors;
                    if (CurrentStage.Selectable)
                    {
                        colors = CurrentStage.StageColor;
                        textPainter1.Color = Color.Black;
                        textPainter2.Color = Color.Black;
                    }
                    else
                    {
                        colors = CurrentStage.WashedOutStageColor;
                        textPainter1.Color = Color.Gray;
                        textPainter2.Color = Color.Gray;
                    }
                    //Off White
                    if (colors[0] == 1.0f && colors[1] == 1.0f && colors[2] == 1.0f) SetBackgroundColor(new Color((int)(colors[0] * 192.0f), (int)(colors[1] * 192.0f), (int)(colors[2] * 192.0f), 255));
                    else SetBackgroundColor(new Color((int)(colors[0] * 255.0f), (int)(colors[1] * 255.0f), (int)(colors[2] * 255.0f), 255));
                }
                base.Draw(canvas);
                canvas.DrawText(CurrentStage.StageName, Height + Height * 0.2f, Height * 0.6f, textPainter1);
                canvas.DrawText("Time Remaining: " + CurrentStage.RemainingHours.ToString("0.00"), Right - Height * 0.2f, Height * 0.4f, textPainter2);
                canvas.DrawText(GetStatusMessage(), Right - Height * 0.2f, Height * 0.8f, textPainter2);

                // Stages that are not selectable draw no icon at all, neither checked nor blank.
                if (CurrentStage.Selectable)
                {
                    Bitmap icon = null;

                    if (CurrentStage.Selected)
                    {
                        icon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.checkyes);
                    }
                    else
                    {
                        icon = BitmapFactory.DecodeResource(Resources, Resource.Drawable.blankicon);
                    }
                    RectF newRect = new RectF(Height * 0.2f, Height * 0.2f, Height * 0.8f, Height * 0.8f);
                    canvas.DrawBitmap(icon, (Rect)null, newRect, textPainter1);
                }
            }

            /// <summary>
            /// Status "C" gives "Complete." plus " Last: " and the initials when there are any; "A"
            /// gives "Active: " and the initials; anything else gives "Last work by: " and the
            /// initials, or an empty string when there are none.
            /// </summary>
            private string GetStatusMessage()
            {
                string result = string.Empty;

                if (CurrentStage.Status == "C")
                {
                    result = "Complete.";
                    if (CurrentStage.LastOperatorInitials != "") result = result + " Last: " + CurrentStage.LastOperatorInitials;
                }
                else
                    if (CurrentStage.Status == "A") result = "Active: " + CurrentStage.LastOperatorInitials;
                    else
                        if (CurrentStage.LastOperatorInitials != "") result = "Last work by: " + CurrentStage.LastOperatorInitials;
                return result;
            }
        }
    }
}
