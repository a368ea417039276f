/*
 * A list element that draws one supplementary request as a custom view: job, date and status on
 * the top line, with the request and an optional reason below. GetView reuses a recycled
 * SuppStatusView when the list supplies one and refreshes its three properties; otherwise it
 * builds a new view. The JobInfo flag decides both whether a tap passes the supplementary to
 * TappedAction and whether an accessory mark is drawn.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Dialog;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using System;
using InterfaceLayer;
using Color = Android.Graphics.Color;

namespace uk.co.RenbeFen
{
	public class SuppStatusCell: Element
	{
		public SuppStatusCell(JobSupp supplementary, bool jobInfo, Action<JobSupp> tappedAction = null) : base("")
		{
			Supplementary = supplementary;
			JobInfo = jobInfo;
			TappedAction = tappedAction;
		}
		
		public JobSupp Supplementary { get; set; }
		public bool JobInfo { get; set; }
		public Action<JobSupp> TappedAction {get; set;}
		
		/// <summary>
		/// A recycled view of any other type is ignored and a new one is built, so convertView only
		/// helps when it is already a SuppStatusView.
		/// </summary>
		public override Android.Views.View GetView (Android.Content.Context context, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			SuppStatusView view = null;
			if (convertView != null)
			{
				if (convertView is SuppStatusView)
				{
					view = (SuppStatusView)convertView;
					view.JobInfo = JobInfo;
					view.Supplementary = Supplementary;
					view.TappedAction = TappedAction;
				}
			}
			if (view == null)
			{
				view = new SuppStatusView (parent.Context, Supplementary, JobInfo, TappedAction);
			}
			return view;
		}

		class SuppStatusView : Android.Views.View
		{
			Paint textPainter1, textPainter2;
			
			public bool JobInfo { get; set; }
			public JobSupp Supplementary { get; set; }
			public Action<JobSupp> TappedAction {get; set;}
			
			public SuppStatusView(Context c, JobSupp supplementary, bool jobInfo, Action<JobSupp> tappedAction): base(c)
			{
				JobInfo = jobInfo;
				Supplementary = supplementary;
				TappedAction = tappedAction;
				Initialize();
			}
			
			void Initialize()
			{
				// The minimum height comes from a size in inches, so the row keeps its physical
				// height across screen densities, and Draw scales all text from Height.
				this.SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.JobCellHeightInches));
				this.SetMinimumWidth(100);
				
				textPainter1 = new Paint();
				textPainter1.Color = Color.Black; 
				textPainter1.SubpixelText = true;
				textPainter1.FilterBitmap = true;
				textPainter1.Dither = true;
				textPainter1.FakeBoldText = true;
				textPainter1.AntiAlias = true;
				
				textPainter2 = new Paint();
				textPainter2.Color = Color.DimGray; 
				textPainter2.AntiAlias = true;
				
				this.Click += ClickedStub;
			}
			
			void ClickedStub(object o, EventArgs e)
			{
				if (JobInfo && TappedAction != null)
				{
					TappedAction.Invoke(Supplementary);
				}
			}
			
			public override void Draw(Canvas canvas)
			{
				base.Draw (canvas);
				canvas.DrawLine(Left, Height - 1, Right, Height - 1, textPainter2);
				// Text follows the row height. At 120 px the bold top line is 30 px and the lower
				// lines are 36 px, with columns at 5%, 40% and 75% of the width.
				textPainter1.TextSize = Height * 0.25f;
				textPainter2.TextSize = Height * 0.3f;
				canvas.DrawText(Supplementary.Job, (this.Width * 0.05f), (this.Height * 0.3f), textPainter1);
				// DateTime.MinValue stands for no date, so the date column is left blank.
				if (Supplementary.SuppDate != DateTime.MinValue)
					canvas.DrawText(Supplementary.SuppDate.ToString("dd/MMM/yyyy"), (this.Width * 0.4f), (this.Height * 0.3f), textPainter1);
				canvas.DrawText(Supplementary.Status, (this.Width * 0.75f), (this.Height * 0.3f), textPainter1);
				
				float heightRatio = 0.8f;
				float heightRatio2 = 0.8f;
				
				// Without a reason the request sits at 80% of the height. With one, the request
				// moves up to 60% and the reason is drawn at 90%.
				if (!string.IsNullOrEmpty(Supplementary.Reason))
				{
					heightRatio = 0.6f;
					heightRatio2 = 0.9f;
					canvas.DrawText(Supplementary.Reason, (this.Width * 0.05f), (this.Height * heightRatio2), textPainter2);
				}
				
				canvas.DrawText(Supplementary.Request, (this.Width * 0.05f), (this.Height * heightRatio), textPainter2);
				
				if (JobInfo)
					InterfaceLayer.BuiltInImage.DrawAccessory (this, canvas);
			}
		}

	}
}
