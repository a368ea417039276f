/*
 * Shows a timesheet report for one employee and date range as an Android.Dialog list. OnCreate
 * reads the employee details and the two dates from the launching intent. When the activity is
 * attached to its window, the report is fetched once on a background task behind a wait alert.
 * GenerateMenu then builds one section per timesheet, each with a column header, one custom-drawn
 * row per item and a totals footer, followed by a report-totals section. The nested elements draw
 * their rows on a canvas at fixed fractions of the row width, with tablet layouts that add a Type
 * column. A FirstUser result is passed back so a whole chain of screens can close together.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Dialog;
using Android.Text;
using Android.Util;
using Android.Graphics;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// The activity handles orientation and screen-size changes itself, so it is not recreated on
    /// rotation and the downloaded Timesheets is kept.
    /// </summary>
    [Activity(Label = "Timesheets", ScreenOrientation = ScreenOrientation.Sensor, HardwareAccelerated = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TimesheetReport :  DialogActivity
    {
        private EmployeeDetails Details;
        private DateTime StartDate;
        private DateTime EndDate;
        private IMenuItem MainMenuButton;
        private TimeSheetList Timesheets;

        protected override void OnCreate(Bundle bundle)
        {
            Debug.Output("TimesheetReport: OnCreate");
            base.OnCreate(bundle);
            ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;

            // A missing or unparsable date leaves its field at the default DateTime value. Dates
            // arrive as dd-MMM-yyyy strings and are read back with DateTime.TryParse. Details
            // stays null when no extra is given and is passed on as it is to the fetch.
            DateTime dateValue = DateTime.Today;
            string v = this.Intent.GetStringExtra("details");
            if (!string.IsNullOrEmpty(v))
                Details = new EmployeeDetails(v);
            v = this.Intent.GetStringExtra("datefrom");
            if (!string.IsNullOrEmpty(v))
            {
                if (DateTime.TryParse(v, out dateValue))
                    StartDate = dateValue;
            }
            v = this.Intent.GetStringExtra("dateto");
            if (!string.IsNullOrEmpty(v))
            {
                if (DateTime.TryParse(v, out dateValue))
                    EndDate = dateValue;
            }
        }

        /// <summary>
        /// Adds a Main Menu action that is always shown in the action bar together with its text.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MainMenuButton = menu.Add("Main Menu");
            MainMenuButton.SetShowAsActionFlags(ShowAsAction.Always | ShowAsAction.WithText);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Every selection finishes the report, including the home-as-up arrow. Only Main Menu also
        /// sets FirstUser, which the calling screen's OnActivityResult treats as a request to close
        /// as well.
        /// </summary>
        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if (item == MainMenuButton)
                SetResult(Result.FirstUser);
            this.Finish();
            return base.OnMenuItemSelected(featureId, item);
        }

        /// <summary>
        /// Passes a FirstUser result from a screen opened here up to this activity's caller and
        /// then closes, so Main Menu unwinds every screen in between.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.FirstUser)
            {
                SetResult(Result.FirstUser);
                this.Finish();
            }
        }

        /// <summary>
        /// Declared async void because it overrides a void method. The null check makes the
        /// download happen once per activity instance. A null result is treated as a network
        /// failure: it opens an OK alert with the system network error message and closes the
        /// report.
        /// </summary>
        public override async void OnAttachedToWindow()
        {
            Debug.Output("TimesheetReport.OnAttachedToWindow");
            base.OnAttachedToWindow();
            if (Timesheets == null)
            {
                WorkingAlert pleaseWait = new WorkingAlert();
                pleaseWait.Context = this;
                await pleaseWait.Show("Downloading Data, Please Wait", null);

                // GetTimeSheet runs on a thread-pool thread so the wait alert stays responsive. It
                // receives Details, StartDate and EndDate as set in OnCreate.
                Timesheets = await Task.Run(() => TimeSheetList.GetTimeSheet(Details, StartDate, EndDate));

                await pleaseWait.Hide();
            }
            if (Timesheets != null)
                Show();
            else
            {
                Android.Content.Intent i = new Android.Content.Intent(this, typeof(YesNoAlert));
                i.PutExtra("yes", "OK");
                i.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
                this.StartActivity(i);
                Finish();
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            Debug.Output("TimesheetReport.OnConfigurationChanged");
            base.OnConfigurationChanged(newConfig);
        }

        private void Show()
        {
            GenerateMenu();
        }

        /// <summary>
        /// Clears and refills the same Root, so a repeat call replaces the list instead of adding
        /// to it. Always returns true.
        /// </summary>
        private bool GenerateMenu()
        {
            if (Root == null)
                Root = new Android.Dialog.RootElement("Timesheets");
            else
                Root.Clear();

            // With no timesheets, a single untitled section with one text row takes the place of
            // all the tables and the totals section.
            if (Timesheets.TimeSheets.Count == 0)
            {
                Section section = InterfaceLayer.Section.NewSection("", null);
                TextElement textElement = new TextElement("No Timesheets in period");
                section.Add(textElement);
                Root.Add(section);
            }
            else
            {
                foreach (TimeSheet timeSheet in Timesheets.TimeSheets)
                {
                    SectionHeaderFooter header;
                    SectionHeaderFooter footer;
                    // Header and footer column fractions are chosen to sit over the row values
                    // drawn by TimesheetItemView. The six tablet header fractions equal that
                    // view's tablet _textPositions. The date column is left-aligned, and every
                    // number column is right-aligned so it ends at its fraction.
                    if (InterfaceLayer.SystemSettings.IsPad)
                    {
                        header = new SectionHeaderFooter(new string[] { timeSheet.TimesheetDate.ToString("dd-MMM-yyyy"), "Book", "Start", "End", "Work", "Type" }, new float[] { 0.05f, 0.5f, 0.62f, 0.74f, 0.86f, 0.95f }, true, new UITextAlignment[] { UITextAlignment.Left, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right }, true);
                        // The fifth footer string is empty, so SectionHeaderFooterView skips it as
                        // the last string and the Type column stays blank. The date, book total,
                        // TOTAL label and work total take the other four slots. Totals use #0.00,
                        // so 7.5 prints as 7.50.
                        footer = new SectionHeaderFooter(new string[] { timeSheet.TimesheetDate.ToString("dd-MMM-yyyy"), timeSheet.TotalBook.ToString("#0.00"), "TOTAL", timeSheet.TotalWork.ToString("#0.00"), "" }, new float[] { 0.05f, 0.5f, 0.7f, 0.86f, 0.95f }, false, new UITextAlignment[] { UITextAlignment.Left, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right }, true);
                    }
                    else
                    {
                        header = new SectionHeaderFooter(new string[] { timeSheet.TimesheetDate.ToString("dd-MMM-yyyy"), "Book", "Start", "End", "Work" }, new float[] { 0.05f, 0.5f, 0.65f, 0.79f, 0.95f }, true, new UITextAlignment[] { UITextAlignment.Left, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right }, true);
                        // Phone footer: four strings and four alignments, so each alignment pairs
                        // with its string by index. TOTAL sits at 0.77, between the book total at
                        // 0.5 and the work total at 0.95.
                        footer = new SectionHeaderFooter(new string[] { timeSheet.TimesheetDate.ToString("dd-MMM-yyyy"), timeSheet.TotalBook.ToString("#0.00"), "TOTAL", timeSheet.TotalWork.ToString("#0.00") }, new float[] { 0.05f, 0.5f, 0.77f, 0.95f }, false, new UITextAlignment[] { UITextAlignment.Left, UITextAlignment.Right, UITextAlignment.Right, UITextAlignment.Right }, true);
                    }
                    Section mainSection = new Section(header, footer);

                    foreach (TimeSheetItem tsi in timeSheet.TimeSheetItems)
                    {
                        TimesheetItemElement timeSheetItemElement = new TimesheetItemElement(tsi);
                        mainSection.Add(timeSheetItemElement);
                    }
                    Root.Add(mainSection);
                }
                // One string with one position and a one-element alignment array holding the
                // enum's default value, so the counts match and Initialize pairs them by index.
                SectionHeaderFooter headerTotal = new SectionHeaderFooter(new string[] { "Report Total (" + StartDate.ToString("dd-MMM-yyyy") + " to " + EndDate.ToString("dd-MMM-yyyy") + ")" }, new float[] { 0.05f }, true, new UITextAlignment[1], true);
                Section totalSection = InterfaceLayer.Section.NewSection(headerTotal, null);

                // Each total row takes a title, an optional second title line, a book value, a
                // middle value used only for the revenue percentage, and a work value. The ###0.00
                // format gives at least one integer digit and two decimals, so 1234.5 prints as
                // 1234.50.
                TimeSheetTotalElement totalElement = new TimeSheetTotalElement("Grand Total", "", Timesheets.TotalBook.ToString("###0.00"), "", Timesheets.TotalWork.ToString("###0.00"));
                totalSection.Add(totalElement);
                totalElement = new TimeSheetTotalElement("Revenue Hours", "", Timesheets.RevenueHoursBook.ToString("###0.00"), Timesheets.RevenueHoursPercent.ToString("###0.00") + "%", Timesheets.RevenueHoursWork.ToString("###0.00"));
                totalSection.Add(totalElement);
                totalElement = new TimeSheetTotalElement("Authorised", "Non-Rev", Timesheets.AuthorizedNonRevHoursBook.ToString("###0.00"), "", Timesheets.AuthorizedNonRevHoursWork.ToString("###0.00"));
                totalSection.Add(totalElement);
                totalElement = new TimeSheetTotalElement("Unauthorised", "Non-Rev", Timesheets.UnauthorizedNonRevHoursBook.ToString("###0.00"), "", Timesheets.UnauthorizedNonRevHoursWork.ToString("###0.00"));
                totalSection.Add(totalElement);
                Root.Add(totalSection);
            }
            return true;
        }

        /// <summary>
        /// List element for one timesheet line. It keeps the item and hands it to a
        /// TimesheetItemView.
        /// </summary>
        private class TimesheetItemElement : Android.Dialog.Element
        {
            private string[] _Text;
            private float[] _TextPosition;

            public TimesheetItemElement(TimeSheetItem timeSheetItem)
                : base(string.Empty)
            {
                this.Value = timeSheetItem;
            }

            private TimeSheetItem Value { get; set; }

            /// <summary>
            /// Reuses a recycled TimesheetItemView by swapping in this element's item, and the next
            /// Draw reads the new values. Any other view type is replaced with a new view.
            /// </summary>
            public override View GetView(Context context, View convertView, ViewGroup parent)
            {
                TimesheetItemView view = null;
                if (convertView != null)
                {
                    if (convertView is TimesheetItemView)
                        view = (TimesheetItemView)convertView;
                }
                if (view == null)
                {
                    view = new TimesheetItemView(context, Value);
                }
                else
                    view.Value = Value;
                return view;
            }

            /// <summary>
            /// Draws one timesheet line: Value.Reg, Value.Job and Value.Make stacked on the left,
            /// and the book, start, end and work values right-aligned on the middle text line, plus
            /// Type on tablets.
            /// </summary>
            private class TimesheetItemView : Android.Views.View
            {
                private Android.Graphics.Paint textPainter;
                private Android.Graphics.Paint textPainter2;
                private Android.Graphics.Paint linePainter;
                public TimeSheetItem Value { get; set; }
                private InterfaceLayer.Color _BackgroundColor = new InterfaceLayer.Color((int)Android.Graphics.Color.White);
                /// <summary>
                /// Phone column fractions. The constructor swaps in a six-entry tablet set, so
                /// index 5, which Draw uses only on tablets, exists there.
                /// </summary>
                private float[] _textPositions = new float[] { 0.05f, 0.5f, 0.65f, 0.8f, 0.95f };
                public TimesheetItemView(Android.Content.Context c, TimeSheetItem timeSheetItem)
                    : base(c)
                {
                    Value = timeSheetItem;
                    if (InterfaceLayer.SystemSettings.IsPad)
                    {
                        _textPositions = new float[] { 0.05f, 0.5f, 0.62f, 0.74f, 0.86f, 0.95f };
                    }
                    Initialize();
                }

                /// <summary>
                /// Sets up a left-aligned painter for the stacked text and a right-aligned painter
                /// for the numeric columns, so each value ends at its fraction. A grey painter
                /// draws the row's bottom rule.
                /// </summary>
                private void Initialize()
                {
                    SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.JobCellHeightInches));
                    SetMinimumWidth(100);
                    textPainter = new Android.Graphics.Paint();
                    textPainter.Color = Android.Graphics.Color.Black;
                    textPainter.Dither = true;
                    textPainter.AntiAlias = true;
                    textPainter.SubpixelText = true;
                    textPainter.FilterBitmap = true;
                    textPainter.SetStyle(Android.Graphics.Paint.Style.FillAndStroke);
                    textPainter.TextAlign = Android.Graphics.Paint.Align.Left;

                    textPainter2 = new Android.Graphics.Paint();
                    textPainter2.Color = Android.Graphics.Color.Black;
                    textPainter2.Dither = true;
                    textPainter2.AntiAlias = true;
                    textPainter2.SubpixelText = true;
                    textPainter2.FilterBitmap = true;
                    textPainter2.SetStyle(Android.Graphics.Paint.Style.FillAndStroke);
                    textPainter2.TextAlign = Android.Graphics.Paint.Align.Right;
                    linePainter = new Paint();
                    linePainter.Color = Color.Gray;
                    linePainter.Dither = true;
                }

                protected override void Dispose(bool disposing)
                {
                    textPainter = null;
                    textPainter2 = null;
                    linePainter = null;
                    base.Dispose(disposing);
                }

                protected override void JavaFinalize()
                {
                    base.JavaFinalize();
                }

                /// <summary>
                /// Text size is a quarter of the height, using integer division. Because
                /// paintBounds has Height as its top, each baseline is a fraction of the height.
                /// Example: Height 120 gives 120/12*4 = 40, then 80 and 110 for the three stacked
                /// lines, and the numbers sit on the 80 line.
                /// </summary>
                public override void Draw(Android.Graphics.Canvas canvas)
                {
                    Android.Graphics.Paint backPaint = new Android.Graphics.Paint();
                    backPaint.Color = Android.Graphics.Color.White;
                    canvas.DrawRect(0, 0, Right, Bottom, backPaint);

                    // A one-pixel grey rule on the bottom row of pixels separates consecutive
                    // items.
                    canvas.DrawLine(Left, Height - 1, Right, Height - 1, linePainter);
                    Rect paintBounds = new Rect(Left, Height, Right, Bottom - 3);
                    Rect newBounds = new Rect(paintBounds.Left, paintBounds.Top, paintBounds.Right, paintBounds.Bottom);
                    textPainter.TextSize = Height / 4;
                    textPainter2.TextSize = Height / 4;
                    canvas.DrawText(Value.Reg, newBounds.Left + newBounds.Width() * _textPositions[0], newBounds.Top / 12 * 4, textPainter);
                    canvas.DrawText(Value.Job, newBounds.Left + newBounds.Width() * _textPositions[0], newBounds.Top / 12 * 8, textPainter);
                    canvas.DrawText(Value.Make, newBounds.Left + newBounds.Width() * _textPositions[0], newBounds.Top / 12 * 11, textPainter);
                    canvas.DrawText(Value.Book.ToString("#0.00"), newBounds.Left + newBounds.Width() * _textPositions[1], newBounds.Top / 12 * 8, textPainter2);
                    canvas.DrawText(Value.Start.ToString("#0.00"), newBounds.Left + newBounds.Width() * _textPositions[2], newBounds.Top / 12 * 8, textPainter2);
                    canvas.DrawText(Value.End.ToString("#0.00"), newBounds.Left + newBounds.Width() * _textPositions[3], newBounds.Top / 12 * 8, textPainter2);
                    canvas.DrawText(Value.Work.ToString("#0.00"), newBounds.Left + newBounds.Width() * _textPositions[4], newBounds.Top / 12 * 8, textPainter2);
                    // Uses the same tablet test as the constructor, so _textPositions has six
                    // entries whenever the Type column is drawn.
                    if (InterfaceLayer.SystemSettings.IsPad)
                        canvas.DrawText(Value.Type, newBounds.Left + newBounds.Width() * _textPositions[5], newBounds.Top / 12 * 8, textPainter2);
                }
            }
        }

        /// <summary>
        /// Row in the report-totals section, showing a bold two-line title and up to three
        /// right-aligned values.
        /// </summary>
        private class TimeSheetTotalElement : Android.Dialog.Element
        {
            public string Title { get; set; }
            public string Title2 { get; set; }
            public string Value1 { get; set; }
            public string Value2 { get; set; }
            public string Value3 { get; set; }
            public TimeSheetTotalElement(string title, string title2, string value1, string value2, string value3)
                : base(string.Empty)
            {
                this.Title = title;
                this.Title2 = title2;
                this.Value1 = value1;
                this.Value2 = value2;
                this.Value3 = value3;
            }

            private TimeSheetItem Value { get; set; }

            /// <summary>
            /// Reuses a recycled TimesheetTotalView by overwriting all five strings, otherwise
            /// builds a new one.
            /// </summary>
            public override View GetView(Context context, View convertView, ViewGroup parent)
            {
                TimesheetTotalView view = null;
                if (convertView != null)
                {
                    if (convertView is TimesheetTotalView)
                        view = (TimesheetTotalView)convertView;
                }
                if (view == null)
                {
                    view = new TimesheetTotalView(context, Title, Title2, Value1, Value2, Value3);
                }
                else
                {
                    view.Title = Title;
                    view.Title2 = Title2;
                    view.Value1 = Value1;
                    view.Value2 = Value2;
                    view.Value3 = Value3;
                }
                return view;
            }

            private class TimesheetTotalView : Android.Views.View
            {
                private Android.Graphics.Paint textPainter;
                private Android.Graphics.Paint textPainter2;
                private Android.Graphics.Paint linePainter;
                public string Title { get; set; }
                public string Title2 { get; set; }
                public string Value1 { get; set; }
                public string Value2 { get; set; }
                public string Value3 { get; set; }

                /// <summary>
                /// Phone fractions: the title indent, then the three value columns at 0.5, 0.75 and
                /// 0.95. On tablets the constructor sets five fractions and Draw uses the first
                /// four, which puts the values at 0.5, 0.68 and 0.86.
                /// </summary>
                private float[] _textPositions = new float[] { 0.05f, 0.5f, 0.75f, 0.95f };
                public TimesheetTotalView(Android.Content.Context c, string title, string title2, string value1, string value2, string value3)
                    : base(c)
                {
                    Title = title;
                    Title2 = title2;
                    Value1 = value1;
                    Value2 = value2;
                    Value3 = value3;
                    Initialize();
                    if (InterfaceLayer.SystemSettings.IsPad)
                        _textPositions = new float[] { 0.05f, 0.5f, 0.68f, 0.86f, 0.95f };
                }

                private void Initialize()
                {
                    SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.JobCellHeightInches));
                    SetMinimumWidth(100);
                    textPainter = new Android.Graphics.Paint();
                    textPainter.Color = Android.Graphics.Color.Black;
                    textPainter.Dither = true;
                    textPainter.AntiAlias = true;
                    textPainter.SubpixelText = true;
                    textPainter.FilterBitmap = true;
                    textPainter.SetStyle(Android.Graphics.Paint.Style.FillAndStroke);
                    textPainter.FakeBoldText = true;
                    textPainter.TextAlign = Android.Graphics.Paint.Align.Left;

                    textPainter2 = new Android.Graphics.Paint();
                    textPainter2.Color = Android.Graphics.Color.Black;
                    textPainter2.Dither = true;
                    textPainter2.AntiAlias = true;
                    textPainter2.SubpixelText = true;
                    textPainter2.FilterBitmap = true;
                    textPainter2.SetStyle(Android.Graphics.Paint.Style.FillAndStroke);
                    textPainter2.FakeBoldText = true;
                    textPainter2.TextAlign = Android.Graphics.Paint.Align.Right;
                    linePainter = new Paint();
                    linePainter.Color = Color.Gray;
                    linePainter.AntiAlias = true;
                }

                protected override void Dispose(bool disposing)
                {
                    textPainter = null;
                    textPainter2 = null;
                    linePainter = null;
                    base.Dispose(disposing);
                }

                protected override void JavaFinalize()
                {
                    base.JavaFinalize();
                }

                /// <summary>
                /// Works like the item row, but the titles are indented by the first fraction.
                /// Title sits on the 5/12 line and Title2 on the 10/12 line, and all three values
                /// sit on the 5/12 line. Example: Height 120 gives baselines 50 and 100 and a text
                /// size of 30.
                /// </summary>
                public override void Draw(Android.Graphics.Canvas canvas)
                {
                    Android.Graphics.Paint backPaint = new Android.Graphics.Paint();
                    backPaint.Color = Android.Graphics.Color.White;
                    canvas.DrawRect(0, 0, Right, Bottom, backPaint);

                    canvas.DrawLine(Left, Height - 1, Right, Height - 1, linePainter);
                    Rect paintBounds = new Rect(Left, Height, Right, Bottom - 3);
                    Rect newBounds = new Rect(paintBounds.Left + (int)(paintBounds.Width() * _textPositions[0]), paintBounds.Top, paintBounds.Right, paintBounds.Bottom);
                    textPainter.TextSize = Height / 4;
                    textPainter2.TextSize = Height / 4;
                    canvas.DrawText(Title, newBounds.Left, newBounds.Top / 12 * 5, textPainter);
                    canvas.DrawText(Title2, newBounds.Left, newBounds.Top / 12 * 10, textPainter);
                    canvas.DrawText(Value1, paintBounds.Left + paintBounds.Width() * _textPositions[1], newBounds.Top / 12 * 5, textPainter2);
                    canvas.DrawText(Value2, paintBounds.Left + paintBounds.Width() * _textPositions[2], newBounds.Top / 12 * 5, textPainter2);
                    canvas.DrawText(Value3, paintBounds.Left + paintBounds.Width() * _textPositions[3], newBounds.Top / 12 * 5, textPainter2);
                }
            }
        }

    }

}
