/*
 * Lets a user pick which stages (or departments, when the job's IsNonRev is set) of one job an
 * employee will clock onto, then passes that choice to ProcessNClock. OnCreate rebuilds the job
 * and employee from XML extras. GenerateMenu merges the job's stages with the employee's into one
 * section of SelectStagesCell rows. Each row reports toggles to UpdateControls, which enables
 * Clock On only while some row is checked. A Result.FirstUser from a child, or an Ok from
 * ProcessNClock, ends this screen with FirstUser so the screens below it close as well.
 */
using System;
using System.Linq;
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
using RootElement = Android.Dialog.RootElement;

namespace uk.co.RenbeFen
{
	[ Activity( Label = "JobClockSelectDepartments", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation|global::Android.Content.PM.ConfigChanges.ScreenSize)]
	public class JobClockSelectDepartments : DialogActivity
	{
		private EmployeeListEmployee Employee;
		private EmployeeDetails EmployeeDets;
		private KeyServerJob Job;
		private Android.Dialog.Section section;

		private IMenuItem ClockOnButton;

		protected override void OnCreate(Bundle bundle)
		{
			// The "job" extra must be sent, because OnAttachedToWindow and GenerateMenu read Job
			// without a null check.
			string jobXML=Intent.GetStringExtra("job");
			if (!string.IsNullOrEmpty(jobXML)) Job=new KeyServerJob(jobXML,true,false,false);

			jobXML=Intent.GetStringExtra("employee");
			if (!string.IsNullOrEmpty(jobXML)) Employee=new EmployeeListEmployee(jobXML);
			else
			{
				// This branch runs only when no "employee" extra is sent; then only ID is assigned
				// here, taken from EmployeeDets.EmployeeName.
				jobXML=Intent.GetStringExtra("employeedetails");
				if (!string.IsNullOrEmpty(jobXML)) 
				{	
					EmployeeDets=new EmployeeDetails(jobXML);
					Employee=new EmployeeListEmployee();
					Employee.ID=EmployeeDets.EmployeeName;
				}
			}

			base.OnCreate(bundle);

			ActionBar.DisplayOptions=Android.App.ActionBarDisplayOptions.HomeAsUp|Android.App.ActionBarDisplayOptions.ShowTitle;
		}
		
		public override void OnAttachedToWindow()
		{
			GenerateMenu();

			if (Job.IsNonRev) Title="Job "+Job.JobNo+" Select Department";
			else Title="Job "+Job.JobNo+"  Select Stage";
			
			base.OnAttachedToWindow();
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			// FirstUser from a child means the whole chain of screens should close, so it is
			// passed on to this activity's caller.
			if (resultCode==Result.FirstUser)
			{
				SetResult(Result.FirstUser);
				Finish();	
			}
			
			base.OnActivityResult(requestCode,resultCode,data);
			
			// Request 1 is ProcessNClock; a finished clocking also closes this screen, and it is
			// reported upward as FirstUser rather than Ok.
			if (requestCode==1)
			if (resultCode==Result.Ok)
			{
				SetResult(Result.FirstUser);
				FinishAction();
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			// Kept so OnOptionsItemSelected can tell it apart from any other item, such as the
			// Home/Up arrow, and so UpdateControls can enable it. UpdateControls must not run
			// before this assignment.
			ClockOnButton=menu.Add("Clock On");
			ClockOnButton.SetShowAsAction(ShowAsAction.Always|ShowAsAction.WithText);

			UpdateControls();
			
			return base.OnCreateOptionsMenu(menu);
		}
		
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item==ClockOnButton)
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
		
		public void ProcessNClockAction( )
		{
			// One code per section element, at the same index: "Y" selected, "N" selectable but
			// not chosen, "H" locked; elements that are not SelectStagesCell stay null. For
			// example, three stages with the first ticked and the second locked give
			// {"Y","H","N"}.
			string[] theCategories=new string[section.Elements.Count];
			
			for (int i=0;i<section.Elements.Count;i++)
			{
				if (( section.Elements[i] ) is SelectStagesCell )
				{
					SelectStagesCell cell = ( SelectStagesCell )( section.Elements[i] );

					if ( cell.CurrentStage.Selectable )
					{
						if ( cell.CurrentStage.Selected )
						{
							theCategories[i] = "Y";
						}
						else
						{
							theCategories[i] = "N";
						}
					}
					else
					{
						theCategories[i] = "H";
					}
				}
			}
			
			Intent activity=new Intent (this, typeof(ProcessNClock));

			activity.PutExtra("employee",Employee.ToXML(""));
			activity.PutExtra("job",Job.ToXML("",false,false,false));
			activity.PutExtra("categories",theCategories);
			
			StartActivityForResult(activity,1);
		}
		
		private void FinishAction()
		{
			Finish();
		}
		
		private bool GenerateMenu()
		{
			// Reuses the existing root so that a second attach rebuilds the list instead of adding
			// a duplicate section.
			if (Root==null) Root=new RootElement(""); else Root.Clear();

			IOSStageList jobStages=Job.GetIOSJobStages();

			if (jobStages!=null)
			{
				StageList empStages=Job.GetJobStages(Employee);

				if (empStages!=null)
				{
					jobStages.MergeStageData(empStages);

					string canClock=string.Empty;
					string alertString=string.Empty;
					string checkoutString=string.Empty;

					// A null answer is handled like a network failure below, and "N" keeps every
					// stage visible but locked.
					canClock=Employee.CanClock(Employee.CurrentActivity,Job,out checkoutString,out alertString);

					if (canClock != null)
					{
						// Any alert that mentions no time remaining is replaced by a short fixed
						// header.
						if (alertString.Contains("no time remaining"))
						{
						    alertString="No Time Remaining";
						}

						section=InterfaceLayer.Section.NewSection(jobStages.Prompt,alertString);

						foreach (IOSStage stage in jobStages.Stages)
						{
							if (canClock == "N")
							{
								stage.Selectable=false;
							}
							
							SelectStagesCell cell=new SelectStagesCell(stage , new Action(UpdateControls));
							
							section.Add(cell);
						}
						
						Root.Add(section);
					}
					else
					{
						Intent browser=new Intent(this,typeof(YesNoAlert));
						browser.PutExtra("yes","OK");
						browser.PutExtra("message",SystemSettings.NetworkError);
						StartActivity(browser);

						Finish();
					}
				}
				else
				{
					Intent browser=new Intent(this,typeof(YesNoAlert));
					browser.PutExtra("yes","OK");
					browser.PutExtra("message",SystemSettings.NetworkError);
					StartActivity(browser);
					
					Finish();
				}
			}
			else
			{
				Intent browser=new Intent(this,typeof(YesNoAlert));
				browser.PutExtra("yes","OK");
				browser.PutExtra("message",SystemSettings.NetworkError);
				StartActivity(browser);

				Finish();
			}

			ListAdapter=new Android.Dialog.DialogAdapter(this,Root,ListView);
			return true;
		}
		

		private void UpdateControls()
		{
			// The button is enabled when at least one caption is "Checked", which SelectStagesCell
			// sets while its stage is selected. With no section, the button stays disabled.
			bool buttonEnabled=false;
			
			if (section!=null)
			{
				foreach ( Element element in section)
				{
					if (element.Caption=="Checked") buttonEnabled=true;
				}
			}
			
			ClockOnButton.SetEnabled(buttonEnabled);
		}
		
		
	}
}
