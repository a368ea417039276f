/*
 * Shows one job stage as a checkbox row that can be tapped. SelectStagesCell is the list element:
 * it holds the IOSStage, mirrors its Selected flag in Caption as "Checked" or empty, and calls
 * UpdateAction after each change. SelectStagesView draws the stage name, remaining hours, status
 * and checkbox, and toggles the stage on click, reporting the change through ViewUpdatedStub.
 */
using System;
using System.Drawing;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util; 

using Android.Dialog;

using InterfaceLayer;
using Bitmap = Android.Graphics.Bitmap;

using Color = Android.Graphics.Color;

namespace uk.co.RenbeFen
{
	internal class SelectStagesCell:Element
	{
		public IOSStage CurrentStage {get;set;}
		public Action UpdateAction {get;set;}

		
		public SelectStagesCell (IOSStage inputStage,Action updateAction):base("")
		{
			CurrentStage=inputStage;

			// Caption starts as "Checked" for stages that are already selected, so an owner that
			// scans captions sees them before any tap.
			if (CurrentStage.Selected) Caption="Checked";
			
			UpdateAction=updateAction;
		}
		
		protected override void Dispose(bool disposing)
		{
			CurrentStage=null;
			UpdateAction=null;
			
			base.Dispose(disposing);
		}
		
		protected override void JavaFinalize()
		{
			base.JavaFinalize();
		}
		
		
		/// <summary>
		/// Runs after each toggle: it brings Caption in line with the new state, then lets the
		/// owner re-check its controls.
		/// </summary>
		void ViewUpdatedStub(bool input)
		{
			if (input) Caption="Checked";
			else Caption="";
			
			if (UpdateAction!=null) UpdateAction.Invoke();
		}
		
		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			SelectStagesView theView=null;

			if (convertView!=null)
			{
				if (convertView is SelectStagesView) theView=(SelectStagesView)convertView;
			}

			// A recycled view is rebound to this element's stage and callback, so a tap toggles
			// the stage currently shown in that row.
			if (theView==null) theView=new SelectStagesView(parent.Context,CurrentStage,new Action<bool>(ViewUpdatedStub));
			else 
			{
				theView.CurrentStage=CurrentStage;
				theView.UpdateAction=new Action<bool>(ViewUpdatedStub);
			}
			
			return theView;
		}
		
		private class SelectStagesView:View
		{
			public IOSStage CurrentStage {get;set;}
			public Action<bool> UpdateAction {get;set;}

			Paint textPainter1;
			Paint textPainter2;
			
			private bool Tapped=false;
			
			public SelectStagesView(Context c,IOSStage inputStage,Action<bool> updateAction):base(c)
			{
				CurrentStage=inputStage;
				ContentDescription=inputStage.StageName;
				UpdateAction=updateAction;
				Initialize();
			}
			
			private void Initialize()
			{
				SetMinimumHeight(VisualElements.InchesToPixels(Constants.StandardCellHeightInches));
				
				textPainter1=new Paint();
				textPainter1.AntiAlias=true;

				textPainter2=new Paint();
				textPainter2.AntiAlias=true;
				textPainter2.FakeBoldText=true;
				textPainter2.TextAlign=Paint.Align.Right;
				
				// The click handler is always attached; taps on stages that cannot be picked are
				// ignored in the handler, since the row may be rebound to another stage.
				Click+=ClickedStub;
			}
			
			protected override void JavaFinalize ()
			{
				textPainter1=null;
				textPainter2=null;
				
				Click-=ClickedStub;

				CurrentStage=null;
				UpdateAction=null;

				base.JavaFinalize();
			}
			
			private void ClickedStub(object o ,EventArgs e)
			{
				// Taps are ignored on locked or unbound rows. Otherwise the flag flips, the change
				// is reported, and Invalidate redraws the checkbox.
				if (CurrentStage==null || !CurrentStage.Selectable) return;

				CurrentStage.Selected=!CurrentStage.Selected;
				
				UpdateAction(CurrentStage.Selected);

				Invalidate();
			}
			
			public override void Draw (Canvas canvas)
			{
				// Text sizes follow the row height: 40% for the stage name and 25% for the two
				// right-hand lines.
				textPainter1.TextSize=Height*0.4f;
				textPainter2.TextSize=Height*0.25f;
				
				if (Tapped)
				{
					SetBackgroundColor(Color.Blue);
					textPainter1.Color=Color.White;
					textPainter2.Color=Color.White;
				}
				else
				{
					float[] colors;

					if (CurrentStage.Selectable)
					{
						colors=CurrentStage.StageColor;
						textPainter1.Color=Color.Black;
						textPainter2.Color=Color.Black;
					}
					else
					{
						colors=CurrentStage.WashedOutStageColor;
						textPainter1.Color=Color.Gray;
						textPainter2.Color=Color.Gray;
					}
					
					// A pure white stage colour is dimmed to grey 192 and every other colour is
					// scaled to 0–255. For example, (1,1,1) becomes (192,192,192), while (0.5,1,1)
					// becomes (127,255,255).
					if (colors[0]==1f && colors[1]==1f && colors[2]==1f) SetBackgroundColor(new Color((int)(colors[0]*192),(int)(colors[1]*192),(int)(colors[2]*192),255));
					else SetBackgroundColor(new Color((int)(colors[0]*255),(int)(colors[1]*255),(int)(colors[2]*255),255));
				}
				
				base.Draw(canvas);
				
				canvas.DrawText(CurrentStage.StageName,Height+Height*0.2f,Height*0.6f,textPainter1);
								
				// The right-aligned lines end 0.2×Height from the right edge. RemainingHours is
				// shown with two decimals, so 3.5 appears as "3.50".
				canvas.DrawText("Time Remaining: "+CurrentStage.RemainingHours.ToString("0.00"),Right-Height*0.2f,Height*0.4f,textPainter2);
				canvas.DrawText(GetStatusMessage(),Right-Height*0.2f,Height*0.8f,textPainter2);

				// Only selectable stages get a checkbox, drawn in a square that runs from 20% to
				// 80% of the height.
				if (CurrentStage.Selectable)
				{
					Bitmap image;
					
					if (CurrentStage.Selected)
					{
						image=Android.Graphics.BitmapFactory.DecodeResource(Resources,Resource.Drawable.checkdone);
					}
					else
					{
						image=Android.Graphics.BitmapFactory.DecodeResource(Resources,Resource.Drawable.checktodo);
					}
					
					RectF imageRect=new RectF(Height*0.2f,Height*0.2f,Height*0.8f,Height*0.8f);
					
					canvas.DrawBitmap(image,null,imageRect,textPainter1);
				}
			}

			private string GetStatusMessage()
			{
				string returnValue=string.Empty;

				// Status "C" gives "Complete." plus the last initials if there are any, and "A"
				// gives "Active: " with the initials. Any other status shows "Last work by: " only
				// when initials exist, and an empty line otherwise.
				if (CurrentStage.Status=="C")
				{
					returnValue="Complete.";
					
					if (CurrentStage.LastOperatorInitials!="") returnValue+=" Last: "+CurrentStage.LastOperatorInitials;
				}
				else if (CurrentStage.Status=="A") returnValue="Active: "+CurrentStage.LastOperatorInitials;
				else if (CurrentStage.LastOperatorInitials!="") returnValue="Last work by: "+CurrentStage.LastOperatorInitials;

				return returnValue;
			}
		}
		
	}
}
