/*
 * Shows the clock-on menu for one employee: a job search entry, up to five recent jobs and up to
 * five allocated jobs, each of which opens department selection for that job. The employee and
 * employee details arrive as XML extras in OnCreate and serve both to build the menu and to pass
 * on to the next screens. Picking a listed job goes straight to JobClockSelectDepartments2 on
 * request code 1, while searching goes through JobSearch on request code 2 and then to the same
 * department screen. Results flow back up: FirstUser from any child, or Ok from the department
 * screen, closes this screen with that result, and any other department result reopens the search.
 * ProductiveJobsTableCell draws each job row itself and calls back with the row's job when tapped.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Dialog;

namespace uk.co.RenbeFen
{
    [Activity(Label = "Productive Clock On", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Sensor)]
    public class ProductiveClockOn : DialogActivity
    {
        /// <summary>
        /// Callers are expected to pass both extras: GenerateMenu and the launch handlers read
        /// Employee and EmployeeDetails directly.
        /// </summary>
        private EmployeeListEmployee Employee = null;
        private EmployeeDetails EmployeeDetails = null;
        /// <summary>
        /// Refilled on each GenerateMenu call; at most the first five entries of each list are
        /// shown.
        /// </summary>
        private List<ProductiveListJob> JobsAllocated;
        private List<ProductiveListJob> JobsHistory;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

	        // HomeAsUp shows the up arrow, which OnMenuItemSelected handles as close.
	        this.ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;


            string s = this.Intent.GetStringExtra("employee");
            if (!string.IsNullOrEmpty(s))
                Employee = new EmployeeListEmployee(s);
            s = this.Intent.GetStringExtra("employeedetails");
            if (!string.IsNullOrEmpty(s))
                EmployeeDetails = new EmployeeDetails(s);
        }

        /// <summary>
        /// The menu is built here rather than in OnCreate, so both job lists are read again each
        /// time the window is attached.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            GenerateMenu();
            if (Employee != null)
                Title = Employee.Name;
            else
                Title = "Clock On";
            base.OnAttachedToWindow();
        }

        /// <summary>
        /// Every menu item, including the up arrow, closes the screen without setting a result, so
        /// the caller gets the default Canceled.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            this.Finish();
            return true;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {

            // FirstUser from any child is checked before the request code and passed straight up,
            // so it overrides all other handling.
            if (resultCode == Result.FirstUser)
            {
                SetResult(Result.FirstUser);
                this.Finish();
            }
            else
            {

                //JobClockSelectDepartments2.cs
                if (requestCode == 1)
                {
                    if (resultCode == Result.Ok)
                    {
                        SetResult(Result.Ok);
                        this.Finish();
                    }
                    else
                    {
                        Intent intent = new Intent(this, typeof(JobSearch));
                        intent.PutExtra("employee", Employee.ToXML(""));
                        intent.PutExtra("filtersearch", (int)JobSearchFilter.All);
                        intent.PutExtra("allowfinish", true);
                        intent.PutExtra("loadjoblocally", false);
                        this.StartActivityForResult(intent, 2);
                    }

                }
                 //JobSearch.cs
                else if (requestCode == 2)
                {
                    if (resultCode == Result.Ok)
                    {
                        var s = data.GetStringExtra("job");
                        Intent intent = new Intent(this, typeof(JobClockSelectDepartments2));
                        intent.PutExtra("job", s);
                        intent.PutExtra("employee", Employee.ToXML(""));
                        intent.PutExtra("employeedetails", EmployeeDetails.ToXML(""));
                        this.StartActivityForResult(intent, 1);
                    }
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// When the history list cannot be loaded, it opens a network error alert, closes the
        /// screen and returns false. Allocated jobs are only fetched after history has loaded, and
        /// both sections get one cell per entry for up to five entries.
        /// </summary>
        private bool GenerateMenu()
        {

            bool bSuccess = false;

            ProductiveJobsTableCell ctrl;
            Section s;
            var rootEle = new Android.Dialog.RootElement("Clock On");

            //New Job Search
            s = InterfaceLayer.Section.NewSection("New Jobs", null);
            var eBook = new ActionElement("Search Jobs", NewJobStub);
            s.Add(eBook);
            rootEle.Add(s);

            JobsHistory = EmployeeDetails.GetHistory();
            if (JobsHistory != null)
            {
                if (JobsHistory.Count > 0)
                {
                    s = InterfaceLayer.Section.NewSection("Previous Jobs", null);
                    if (JobsHistory.Count > 0)
                    {
                        // Only the first history entry is checked for an empty job number; if it
                        // is skipped and no others exist, the section has no elements and is left
                        // out below.
                        if (JobsHistory[0].JobNo != "")
                        {
                            ctrl = new ProductiveJobsTableCell(JobsHistory[0], JobsHistory[0].GetTagNoString(), SelectedJobStub);
                            ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                            s.Add(ctrl);
                        }

                    }
                    if (JobsHistory.Count > 1)
                    {
                        ctrl = new ProductiveJobsTableCell(JobsHistory[1], JobsHistory[1].GetTagNoString(), SelectedJobStub);
                        ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                        s.Add(ctrl);
                    }

                    if (JobsHistory.Count > 2)
                    {
                        ctrl = new ProductiveJobsTableCell(JobsHistory[2], JobsHistory[2].GetTagNoString(), SelectedJobStub);
                        ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                        s.Add(ctrl);
                    }
                    if (JobsHistory.Count > 3)
                    {
                        ctrl = new ProductiveJobsTableCell(JobsHistory[3], JobsHistory[3].GetTagNoString(), SelectedJobStub);
                        ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                        s.Add(ctrl);
                    }
                    if (JobsHistory.Count > 4)
                    {
                        ctrl = new ProductiveJobsTableCell(JobsHistory[4], JobsHistory[4].GetTagNoString(), SelectedJobStub);
                        ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                        s.Add(ctrl);
                    
                    }

                    if (s.Elements.Count > 0)
                    {
                        rootEle.Add(s);
                    }

                }
                // Reached even when history is empty, so allocated jobs still show; a null
                // allocated list just leaves the section out without an alert.
                JobsAllocated = Employee.GetAllocated();
                if (JobsAllocated != null)
                {
                    if (JobsAllocated.Count > 0)
                    {
                        s = InterfaceLayer.Section.NewSection("Allocated", null);
                        if (JobsAllocated.Count > 0)
                        {
                            ctrl = new ProductiveJobsTableCell(JobsAllocated[0], JobsAllocated[0].GetTagNoString(), SelectedJobStub);
                            ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                            s.Add(ctrl);
                        }
                        if (JobsAllocated.Count > 1)
                        {
                            ctrl = new ProductiveJobsTableCell(JobsAllocated[1], JobsAllocated[1].GetTagNoString(), SelectedJobStub);
                            ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                            s.Add(ctrl);
                        }
                        if (JobsAllocated.Count > 2)
                        {
                            ctrl = new ProductiveJobsTableCell(JobsAllocated[2], JobsAllocated[2].GetTagNoString(), SelectedJobStub);
                            ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                            s.Add(ctrl);
                        }
                        if (JobsAllocated.Count > 3)
                        {
                            ctrl = new ProductiveJobsTableCell(JobsAllocated[3], JobsAllocated[3].GetTagNoString(), SelectedJobStub);
                            ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                            s.Add(ctrl);
                        }
                        if (JobsAllocated.Count > 4)
                        {
                            ctrl = new ProductiveJobsTableCell(JobsAllocated[4], JobsAllocated[4].GetTagNoString(), SelectedJobStub);
                            ctrl.Accessory = Android.Dialog.UITableViewCellAccessory.DisclosureIndicator;
                            s.Add(ctrl);
                        }

                        rootEle.Add(s);
                    }
                }
                // Assigning Root replaces whatever an earlier attach built.
                this.Root = rootEle;
                bSuccess = true;
            }
            else
            {
                Intent intent = new Intent(this, typeof(YesNoAlert));
                intent.PutExtra("yes", "OK");
                intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
                this.StartActivity(intent);
                this.Finish();
            }

            return bSuccess;
        }

        /// <summary>
        /// Clocks the employee onto the "onsite" job through ProcessNClock with no categories,
        /// which also skips the non-revenue reason prompt there; the result returns on request code
        /// 1, the same as the department screen's.
        /// </summary>
        private void ClockNonProdOnSiteStub()
        {
            KeyServerJob job = new KeyServerJob();
            job.JobNo = "onsite";
            var arr = new string[0];
            Intent intent = new Intent(this, typeof(ProcessNClock));
            intent.PutExtra("employee", Employee.ToXML(""));
            intent.PutExtra("job", job.ToXML("", false, false, false));
            intent.PutExtra("categories", arr);
            this.StartActivityForResult(intent, 1);
        }
        
        private void CallFinished()
        {
            SetResult(Result.Ok);
            this.Finish();
        }
        
        
        /// <summary>
        /// Uses the same extras as the search that reopens after a department selection fails, so
        /// both routes behave alike.
        /// </summary>
        void NewJobStub(object o, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(JobSearch));
            intent.PutExtra("employee", Employee.ToXML(""));
            intent.PutExtra("filtersearch", (int)JobSearchFilter.All);
            intent.PutExtra("allowfinish", true);
            intent.PutExtra("loadjoblocally", false);
            this.StartActivityForResult(intent, 2);
        }

        /// <summary>
        /// Only the job number is copied from the list entry, so the department screen receives a
        /// KeyServerJob carrying just that number.
        /// </summary>
        void SelectedJobStub(ProductiveListJob selectedJob)
        {
            KeyServerJob job = new KeyServerJob();
            job.JobNo = selectedJob.JobNo;
            Intent intent = new Intent(this, typeof(JobClockSelectDepartments2));
            intent.PutExtra("job", job.ToXML("", false, false, false));
            intent.PutExtra("employee", Employee.ToXML(""));
            intent.PutExtra("employeedetails", EmployeeDetails.ToXML(""));
            this.StartActivityForResult(intent, 1);
        }

        /// <summary>
        /// Event-handler form of the onsite clocking, for use as an element callback.
        /// </summary>
        void ClockNonProdOnSiteStub(object o, EventArgs e)
        {
            ClockNonProdOnSiteStub();
        }

    }

	/// <summary>
	/// List element for one job row; it holds the job, the tag text and the callback and hands them
	/// to a custom-drawn view.
	/// </summary>
	public class ProductiveJobsTableCell : Android.Dialog.Element
	{
        public ProductiveListJob ProductiveJob { get; set; }
        public Action<ProductiveListJob> CallBack { get; set; }
        public string KeyTag { get; set; }
	    
        //Android Dialog seems to require that we pass it an empty string.  Any caption we pass is ignored and where it draws our text is missing.
		public ProductiveJobsTableCell(ProductiveListJob inputProductiveJob, string inputKeyTag, Action<ProductiveListJob> callBack)
            : base("")
	    {
            ProductiveJob = inputProductiveJob;
            KeyTag = inputKeyTag;
            CallBack = callBack;
        }

		/// <summary>
		/// Recycled rows come in as convertView; a ProductiveJobsTableCellView is reused with this
		/// element's job, tag and callback, and any other view type is replaced by a new view.
		/// Invalidate makes the reused view redraw with the new job.
		/// </summary>
		public override Android.Views.View GetView(Android.Content.Context context, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			ProductiveJobsTableCellView ctrl = null;
			
            if(convertView != null)
            {
			    if(convertView is ProductiveJobsTableCellView)
				    ctrl = (ProductiveJobsTableCellView)convertView;
            }

            if(ctrl == null)
			    ctrl = new ProductiveJobsTableCellView(parent.Context, ProductiveJob, KeyTag, CallBack);
			else
			{
				ctrl.ProductiveJob = ProductiveJob;
				ctrl.KeyTag = KeyTag;
				ctrl.CallBack = CallBack;
			}
            ctrl.SoundEffectsEnabled = true;
			ctrl.Invalidate();

			return ctrl;
		}

		/// <summary>
		/// Selection through the list fires the same callback as the view's touch handler.
		/// </summary>
		public override void Selected()
		{
            if (CallBack != null)
                CallBack(ProductiveJob);
		}
		
		#region Nested ProductiveJobsTableCellView
		
		/// <summary>
		/// Draws one job row straight onto the canvas: job number top left, tag top right,
		/// description below, then a bottom border and the accessory.
		/// </summary>
		class ProductiveJobsTableCellView : Android.Views.View
		{
		    public ProductiveListJob ProductiveJob { get; set; }
            public Action<ProductiveListJob> CallBack { get; set; }
            public string KeyTag { get; set; }
            
			Paint textPainter1, textPainter2, textPainter3;

			/// <summary>
			/// The colour restored when a touch ends; Initialize changes it to green for
			/// highlighted jobs.
			/// </summary>
			public Android.Graphics.Color NormalBackgroundColor = Android.Graphics.Color.White;
			public Android.Graphics.Color SelectedBackgroundColor = Android.Graphics.Color.Cyan;

			/// <summary>
			/// The last background applied, kept by the SetBackgroundColor override so TouchedStub
			/// can skip repaints that would change nothing.
			/// </summary>
			Android.Graphics.Color lastColorState = Android.Graphics.Color.White;

			public ProductiveJobsTableCellView (Android.Content.Context c, ProductiveListJob inputJob, string keyTag, Action<ProductiveListJob> callBack) : base(c)
			{
				ProductiveJob = inputJob;
				KeyTag = keyTag;
				CallBack = callBack;
				Initialize();
			}

			void Initialize()
			{
				// Minimum height follows a physical size in inches, so rows keep the same size
				// across screen densities; minimum width is 100 pixels.
				SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.JobCellHeightInches));
				SetMinimumWidth(100);

				textPainter1 = new Paint();
				textPainter1.Color = Android.Graphics.Color.Black;
                textPainter1.SubpixelText = true;
				textPainter1.FilterBitmap = true; //bitmap filtering should always be enabled for smooth text
				textPainter1.Dither = true;
                textPainter1.FakeBoldText = true;
                textPainter1.SetStyle(Paint.Style.FillAndStroke);
				textPainter1.AntiAlias = true;

				textPainter2 = new Paint();
				textPainter2.Color = Android.Graphics.Color.DimGray;
				textPainter2.AntiAlias = true;

				textPainter3 = new Paint();
				textPainter3.Color = Android.Graphics.Color.Black;
				textPainter3.AntiAlias = true;
				textPainter3.TextAlign = Paint.Align.Right;
				textPainter3.FakeBoldText = true;

                // Highlighted jobs also change NormalBackgroundColor, otherwise releasing a touch
                // would set the row back to white.
                if (ProductiveJob.Highlight)
                {
                    this.SetBackgroundColor(Android.Graphics.Color.Green);
				    this.NormalBackgroundColor = Android.Graphics.Color.Green;
                }

				this.Touch += TouchedStub;
			}

            /// <summary>
            /// Drops the paints, job and callback and unhooks the touch handler before base
            /// disposal, so the view no longer holds the activity's callback.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                textPainter1 = null;
                textPainter2 = null;
                textPainter3 = null;
                Touch -= TouchedStub;
                CallBack = null;
                ProductiveJob = null;
                base.Dispose(disposing);
            }

            protected override void JavaFinalize()
            {
                base.JavaFinalize();
            }

			private void TouchedStub(object o, TouchEventArgs e)
			{
				Android.Graphics.Color color = lastColorState;
				
				// Down highlights, Up fires the callback and restores the colour, Cancel restores
				// without firing; other actions such as Move keep the current colour.
				switch(e.Event.Action)
				{
				case Android.Views.MotionEventActions.Down:
					color = SelectedBackgroundColor;
					break;
				case Android.Views.MotionEventActions.Up:
					if(CallBack != null)
						CallBack(ProductiveJob);
					color = NormalBackgroundColor;
					break;
				case Android.Views.MotionEventActions.Cancel:
					color = NormalBackgroundColor;
					break;
				}

				// Skips the repaint when the colour has not changed, for example on a second Down.
				if(color != lastColorState)
					this.SetBackgroundColor(color);
			}

			public override void SetBackgroundColor(Android.Graphics.Color color)
			{
				lastColorState = color;
				base.SetBackgroundColor(color);
			}



			/// <summary>
			/// Does not call base.Draw; it fills the whole row itself, choosing the colour from
			/// Selected and Highlight only.
			/// </summary>
			public override void Draw(Android.Graphics.Canvas canvas)
			{
				Android.Graphics.Paint bgPaint = new Android.Graphics.Paint();
				
				if(Selected)
					bgPaint.Color = Android.Graphics.Color.Cyan;
				else
				{
                    if (ProductiveJob.Highlight)
                        bgPaint.Color = Android.Graphics.Color.Green;
                    else
						bgPaint.Color = Android.Graphics.Color.White;
				}
				
				bgPaint.Alpha = 255;
				canvas.DrawRect(0,0,Right,Bottom,bgPaint);
				
				DrawingCacheEnabled = false;
				
                //Border across the bottom
                canvas.DrawLine (Left, Height - 1, Right, Height - 1, textPainter1);

                // Layout scales with row height: for a 600×100 row, tagSpace is 20 (the left
                // margin), xStart is 600 − (20 + 50) = 530, and the text sizes come out at about
                // 33.3 and 28.6.
                int tagSpace = (int)(Height * (0.20f));
                int xStart = Width - (tagSpace + (Height / 2));

                textPainter1.TextSize = (Height) / 3.0f;
                textPainter2.TextSize = (Height) / 3.5f;
                textPainter3.TextSize = (Height) / 3.5f;

                //jo row num
                canvas.DrawText(ProductiveJob.JobNo, tagSpace, Height * (0.4f), textPainter1);
                // textPainter3 is right-aligned, so the tag ends at xStart and leaves room for the
                // accessory; its baseline at 30% of height sits just above the job number's 40%,
                // with the description at 80%.
                canvas.DrawText(KeyTag, xStart, Height * (0.3f), textPainter3);

                canvas.DrawText(ProductiveJob.JobDescription, tagSpace, Height * (0.8f), textPainter2);

                // Drawn last, so the accessory sits on top of the background fill and text.
                InterfaceLayer.BuiltInImage.DrawAccessory(this, canvas, null);

			}
		}
		
		#endregion
	}
}
