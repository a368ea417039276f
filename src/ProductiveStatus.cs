/*
 * Shows employees grouped by department and lets the user pick one, either to return that employee
 * to the caller or to open their productive view. Once attached, RefreshList shows a working alert
 * and loads the list on a background task through GetEmployeesAsync. GenerateMenu then turns the
 * list into one section of SelectProductiveTableCell rows per department. Tapping a row calls
 * SelectedEmployeeCallBack. In return mode it hands back the employee's XML; otherwise it asks for
 * a clocking password through UIPopupEntryView when one is needed, and SelectedEmployeeStage3 then
 * opens ViewProductive. Child results come back through OnActivityResult, where FirstUser closes
 * this screen too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
using Rect = Android.Graphics.Rect;
using RootElement = Android.Dialog.RootElement;

using Color = Android.Graphics.Color;

namespace uk.co.RenbeFen
{
	[ Activity( Label = "Productives", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation|global::Android.Content.PM.ConfigChanges.ScreenSize)]
	public class ProductiveStatus : DialogActivity
	{
		/// <summary>
		/// Request codes: ACTION_STANDARDRETURN is used for ViewProductive and ACTION_CLOCKPASSWORD
		/// for the password popup.
		/// </summary>
		const int ACTION_STANDARDRETURN=1;
		const int ACTION_CLOCKPASSWORD=2;
		
		/// <summary>
		/// Filled by RefreshList and set to null by GenerateMenu once the rows are built, so it is
		/// non-null only between those two steps.
		/// </summary>
		private List<EmployeeListEmployee> employees;
		private EmployeeListEmployee SelectedEmployee;
		/// <summary>
		/// Kept between SelectedEmployeeCallBack and the password result, so SelectedEmployeeStage2
		/// and SelectedEmployeeStage3 can use it after the popup returns.
		/// </summary>
		private EmployeeDetails SelectedEmployeeDetails;
		private IMenuItem RefreshButton;
		/// <summary>
		/// Set from the "returnresult" extra. When true, picking an employee ends this screen with
		/// that employee instead of opening ViewProductive.
		/// </summary>
		private bool ReturnResult=false;
		
		private int test=0;
		protected override void OnCreate(Bundle bundle)
		{
			ReturnResult=Intent.GetBooleanExtra("returnresult",false);
			string tempTitle=Intent.GetStringExtra("title");
			if (!string.IsNullOrEmpty(tempTitle)) Title=tempTitle;
			base.OnCreate(bundle);
			ActionBar.DisplayOptions=Android.App.ActionBarDisplayOptions.HomeAsUp|Android.App.ActionBarDisplayOptions.ShowTitle;
			test=1;
		}
		
		public override async void OnAttachedToWindow()
		{
			
			Debug.Output("OnCreate: About To RefreshList");
			// The await comes before base.OnAttachedToWindow, so the base call runs only after
			// loading has finished or failed.
			await RefreshList();
			Debug.Output("OnCreate: Finished Refreshing List");
			
			Debug.Output("OnAttachedToWindow: About To GenerateMenu");
			Debug.Output("OnAttachedToWindow: Finished GenerateMenu");
			
			base.OnAttachedToWindow();
			
		}
		
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			RefreshButton=menu.Add("Refresh");
			RefreshButton.SetShowAsActionFlags(ShowAsAction.Always|ShowAsAction.WithText);
			
			return base.OnCreateOptionsMenu(menu);
		}
		
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			
			if (item==RefreshButton)
			{
				// The refresh started from the menu is not awaited, so this handler returns at
				// once while loading goes on.
				RefreshList();
			}
			else
			{
				Finish();
			}
			return base.OnOptionsItemSelected(item);
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{

			// A FirstUser result from any child is passed straight on, so a whole chain of screens
			// can close together.
			if (resultCode==Result.FirstUser)
			{
				SetResult(Result.FirstUser);
				Finish();
			}
			else
			{
				if (requestCode == ACTION_STANDARDRETURN)
				{
					// Coming back from ViewProductive clears the user name set in
					// SelectedEmployeeStage3, and an Ok result closes this screen as well.
					ConfigMetaData.UserNameView="";
					if (resultCode==Result.Ok) Finish();
				}
				if (requestCode == ACTION_CLOCKPASSWORD)
				{
					if (resultCode==Result.Ok)
					{
						// The popup returns the typed text in its "value" extra.
						SelectedEmployeeStage2(data.GetStringExtra("value"));
					}
				}
			}
			
		}

		protected override void OnResume()
		{
			
			Console.WriteLine("OnResume");

			base.OnResume();
		}

		protected override void OnStop()
		{
			
			Console.WriteLine("OnStop");

			base.OnStop();
		}

		private bool GenerateMenu()
		{
			Debug.Output("Start Of GenerateMenu");
			Debug.Output("Employee Count="+employees.Count.ToString());

			bool ReturnBoolean = false;

			// The new root is assigned to Root only at the end, so when employees is null the
			// previous list stays on screen.
			RootElement newElement = new RootElement("Productives");
			Android.Dialog.Section newSection = null;

			List<string> lastEmployees=new List<string>();

			if (employees!=null && lastEmployees!=null)
			{
				string lastDepartment="kwyjibo";

				Debug.Output("Entering Loop");

				foreach (EmployeeListEmployee employee in employees)
				{
					Debug.Output("Start Of Loop");
					// A new section starts whenever the department differs from the previous
					// employee's. The list must therefore arrive sorted by department for each
					// department to get a single section; for example, departments A, A, B, A
					// produce three sections.
					if (employee.DepartmentDescription!=lastDepartment)
					{
						Debug.Output("Department Description!=lastDepartment");
						if (newSection!=null)
						{
							Debug.Output("Section not Null");
							newElement.Add(newSection);
						}
					
						Debug.Output("Added Section");
					
						newSection=InterfaceLayer.Section.NewSection(employee.DepartmentDescription,null);
						Debug.Output("Created New Section");
					
						lastDepartment=employee.DepartmentDescription;
					}

					// The second argument is whether the name is in lastEmployees, and it is
					// stored as the cell's ClockedOn.
					SelectProductiveTableCell thisCell=new SelectProductiveTableCell(employee,lastEmployees.Contains(employee.Name),new Action(UpdateMenu),new Action<EmployeeListEmployee>(SelectedEmployeeCallBack));
					newSection.Add(thisCell);

					Debug.Output("Added newElement to Section");
				}

				Debug.Output("Setting Employees to Null");

				// Released once the rows exist, since each cell keeps its own employee reference.
				employees=null;

				if (newSection!=null) newElement.Add(newSection);

				Debug.Output("Added Last Section");

				Root=newElement;

				Debug.Output("Set root=root1");

				ReturnBoolean = true;
			}

			Debug.Output("End Of GenerateMenu");

			return ReturnBoolean;
		}
		
		private void SelectedEmployeeCallBack(EmployeeListEmployee employee)
		{
			SelectedEmployee=employee;
			
			if (ReturnResult)
			{
				Intent intent=new Intent();
				// In return mode the chosen employee goes back as XML in the "value" extra, with
				// Ok.
				intent.PutExtra("value",employee.ToXML(""));
				SetResult(Result.Ok,intent);
				Finish();
			}
			else
			{
				// A null details result is handled as a network failure, and this screen closes.
				SelectedEmployeeDetails=employee.GetEmployeeDetails();
				
				if (SelectedEmployeeDetails!=null)
				{
					if (SelectedEmployeeDetails.ShouldCheckClockPassword())
					{
						Intent intent=new Intent(this,typeof(UIPopupEntryView));
						
						intent.PutExtra("message","Enter clocking password");
						intent.PutExtra("type","P");
						intent.PutExtra("cancel","Cancel");
						intent.PutExtra("hint","Clocking Password");
						intent.PutExtra("ok","OK");
						
						StartActivityForResult(intent,ACTION_CLOCKPASSWORD);
					}
					else
					{
						SelectedEmployeeStage3();
					}
				}
				else
				{
					Intent intent=new Intent(this,typeof(YesNoAlert));
					intent.PutExtra("yes","OK");
					intent.PutExtra("message",SystemSettings.NetworkError);
					StartActivity(intent);
					
					Finish();
				}
			}
		}
		
		private void SelectedEmployeeStage2(string password)
		{
			// A wrong password only shows an alert; the user stays on this list and can tap again.
			if (SelectedEmployeeDetails.CheckClockPassword(password)) SelectedEmployeeStage3();
			else
			{
				Intent intent=new Intent(this,typeof(YesNoAlert));
				intent.PutExtra("yes","OK");
				intent.PutExtra("message","Incorrect Password");
				StartActivity(intent);
			}
		}
		
		private void SelectedEmployeeStage3()
		{
			Intent intent=new Intent (this,typeof(ViewProductive));
			intent.PutExtra("employee",SelectedEmployee.ToXML(""));
			intent.PutExtra("employeedetails",SelectedEmployeeDetails.ToXML(""));
			ConfigMetaData.UserNameView=SelectedEmployee.Name;
			StartActivityForResult(intent,ACTION_STANDARDRETURN);
		}

		private void UpdateMenu()
		{
		}

		/// <summary>
		/// Holds the latest completion source; each call to GetEmployeesAsync replaces it.
		/// </summary>
		private TaskCompletionSource<List<EmployeeListEmployee>> GetEmployeesTask;

		private async Task<Boolean> RefreshList()
		{
			Debug.Output("RefreshList: Enter");

			try
			{
				// The alert is tied to the list view's context and is hidden on both the null path
				// and the success path before any other UI appears.
				WorkingAlert working = new WorkingAlert();
				working.Context=ListView.Context;
				await working.Show("Syncing Data, Please Wait.",null);

				List<EmployeeListEmployee> newEmployees=await GetEmployeesAsync();
				
				if (newEmployees==null)
				{
					Debug.Output("NewEmployees==null");
				}
				else
				{
					Debug.Output("NewEmployees Employee Count="+newEmployees.Count.ToString());
				}

				if (newEmployees==null)
				{
					await working.Hide();
					Intent intent=new Intent(this,typeof(YesNoAlert));
					intent.PutExtra("yes","OK");
					intent.PutExtra("message",SystemSettings.NetworkError);
					StartActivity(intent);
				}
				else
				{
					await working.Hide();
					employees=newEmployees;
					Debug.Output("Refresh: Employee Count="+employees.Count().ToString());
					GenerateMenu();
				}
			}
			catch (Exception e)
			{
				Debug.Output(e.Message);
				Debug.Output(e.StackTrace);
				Debug.Output("RefreshList: Error");
			}

			Debug.Output("RefreshList: Exit");
			
			return false;
		}

		private Task<List<EmployeeListEmployee>> GetEmployeesAsync()
		{
			// The blocking GetEmployeeList call runs inside a started Task so the caller's thread
			// is not held. The completion source turns the call's result into a task that
			// RefreshList can await.
			TaskCompletionSource<List<EmployeeListEmployee>> thisTask=new TaskCompletionSource<List<EmployeeListEmployee>>();
			GetEmployeesTask=thisTask;

			Task task=new Task(()=>GetEmployeesAsyncGetter(thisTask));
			task.Start();

			return GetEmployeesTask.Task;
		}

		private void GetEmployeesAsyncGetter(TaskCompletionSource<List<EmployeeListEmployee>> task)
		{
			// Whatever the server call returns, null included, becomes the task's result.
			List<EmployeeListEmployee> tempEmployees=KeyServerInterface.GetEmployeeList(true,"0");
			task.SetResult(tempEmployees);
		}
		
		/// <summary>
		/// List element for one employee row. It only stores what ProductiveTableCellView needs and
		/// binds that data to new or recycled views.
		/// </summary>
		public class SelectProductiveTableCell:Element
		{
			public EmployeeListEmployee Employee {get;set;}
			public bool ClockedOn {get;set;}
			public Action UpdateAction {get;set;}
			public Action<EmployeeListEmployee> SelectedCallBack {get;set;}

			public SelectProductiveTableCell(EmployeeListEmployee employee,bool clockedOn,Action updateAction,Action<EmployeeListEmployee> selectedCallBack):base(employee.Name)
			{
				Employee=employee;
				ClockedOn=clockedOn;
				UpdateAction=updateAction;
				SelectedCallBack=selectedCallBack;
			}

			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
			}

			protected override void JavaFinalize()
			{
				Employee=null;
				UpdateAction=null;
				SelectedCallBack=null;

				base.JavaFinalize();
			}
			
			public override View GetView(Context context, View convertView, ViewGroup parent)
			{
				ProductiveTableCellView cellView=null;
			    if (convertView!=null)
				{
					if (convertView is ProductiveTableCellView) cellView=(ProductiveTableCellView)convertView;
				}

				// Recycled views get their fields and background reset here, because Initialize
				// runs only from the constructor.
				if (cellView==null) cellView=new ProductiveTableCellView(parent.Context,Employee,ClockedOn,UpdateAction,SelectedCallBack);
				else
				{
					cellView.Employee=Employee;
					cellView.ClockedOn=ClockedOn;
					cellView.UpdateAction=UpdateAction;
					cellView.SelectedCallBack=SelectedCallBack;
					// DepartmentColor holds four 0–1 components, with the fourth used as alpha;
					// for example, {1, 0.5, 0, 1} gives (255, 127, 0, 255).
					cellView.NormalBackgroundColor=new Color((int)(Employee.DepartmentColor[0]*255f),(int)(Employee.DepartmentColor[1]*255f),(int)(Employee.DepartmentColor[2]*255f),(int)(Employee.DepartmentColor[3]*255f));
					cellView.SetBackgroundColor(cellView.NormalBackgroundColor);
				}

				cellView.SoundEffectsEnabled=true;

				return cellView;
			}

			/// <summary>
			/// Custom-drawn row that paints the employee's name, current activity and icon, and
			/// highlights itself while pressed.
			/// </summary>
			private class ProductiveTableCellView:View
			{
				private Paint textPainter1;
				private Paint textPainter2;

				public Color NormalBackgroundColor =Color.White;
				public Color SelectedBackgroundColor=Color.Cyan;
				private Color lastColorState = Color.White;

				public EmployeeListEmployee Employee {get;set;}
				public bool ClockedOn {get;set;}
				public Action UpdateAction {get;set;}
				public Action<EmployeeListEmployee> SelectedCallBack {get;set;}
				
				public ProductiveTableCellView(Context c,EmployeeListEmployee employee,bool clockedOn,Action updateAction,Action<EmployeeListEmployee> selectedCallBack):base(c)
				{
					Employee=employee;
					ClockedOn=clockedOn;
					UpdateAction=updateAction;
					SelectedCallBack=selectedCallBack;
					Initialize();
				}

				private void Initialize()
				{
					// The minimum height is set from a size in inches, so rows keep the same
					// physical height on screens of different density.
					SetMinimumHeight(InterfaceLayer.VisualElements.InchesToPixels(Constants.StandardCellHeightInches));
					SetMinimumWidth(100);

					textPainter1=new Paint();
					textPainter1.Color=Color.Black;
					textPainter1.SubpixelText=true;
					textPainter1.FilterBitmap=true;
					textPainter1.Dither=true;
					textPainter1.AntiAlias=true;
					
					textPainter2=new Paint();
					textPainter2.Color=Color.DimGray;
					textPainter2.AntiAlias=true;

					NormalBackgroundColor=new Color((int)(Employee.DepartmentColor[0]*255f),(int)(Employee.DepartmentColor[1]*255f),(int)(Employee.DepartmentColor[2]*255f),(int)(Employee.DepartmentColor[3]*255f));

					SetBackgroundColor(NormalBackgroundColor);

					// Dispose removes this handler again.
					Touch+=TouchedStub;
				}
				
				protected override void Dispose(bool disposing)
				{
					
					Touch-=TouchedStub;

					Employee=null;
					UpdateAction=null;
					SelectedCallBack=null;

					textPainter1=null;
					textPainter2=null;

					base.Dispose(disposing);
				}
				
				protected override void JavaFinalize()
				{
					base.JavaFinalize();
				}
				
				private void TouchedStub(object o,Android.Views.View.TouchEventArgs e)
				{
					// Starting from lastColorState means actions other than Down, Up and Cancel,
					// such as Move, leave the colour as it is.
					Color tempColor=new Color();
					tempColor=lastColorState;

					switch (e.Event.Action)
					{
					case Android.Views.MotionEventActions.Down:
						tempColor=SelectedBackgroundColor;
						break;

					case Android.Views.MotionEventActions.Up:
						// The selection callback runs on Up, before the normal colour is restored.
						if (SelectedCallBack!=null) SelectedCallBack(Employee);
						tempColor=NormalBackgroundColor;
						break;

					case Android.Views.MotionEventActions.Cancel:
						tempColor=NormalBackgroundColor;
						break;
					}


					// The row is repainted only when the colour changes. The override below
					// records every colour that is set, which keeps lastColorState current.
					if (tempColor!=lastColorState) SetBackgroundColor(tempColor);
				}
				
				public override void SetBackgroundColor (Color color)
				{
					lastColorState=color;
					base.SetBackgroundColor (color);
				}

				public override void Draw(Canvas canvas)
				{
					base.Draw(canvas);
					
					// Draws a dividing line along the bottom edge of the row.
					canvas.DrawLine(Left,Height,Right,Height,textPainter1);

					// Text sizes follow the row height: in a 100-pixel row, the name is 45 px and
					// the activity line is 30 px.
					textPainter1.TextSize=Height*0.45f;
					textPainter2.TextSize=Height*0.3f;
					
					BuiltInImage activityIcon=Employee.ActivityIcon;

					
					// An employee with no current activity gets one name line, centred vertically.
					// With Height 100 and text size 45, the baseline is 100-(100-45)/2 = 72.5.
					if (Employee.CurrentActivity=="")
					{
						canvas.DrawText(Employee.Name,Height*1.2f,Height-(Height-textPainter1.TextSize)/2,textPainter1);	
					}
					else
					{
						// The icon is scaled into a square inset by 10% of the height. Text starts
						// at 1.2×Height to leave room for it.
						if (activityIcon!=null)
						{
							Bitmap srcImage=activityIcon.Value;

							RectF destRect=new RectF(Height*0.1f,Height*0.1f,Height*0.9f,Height*0.9f);

							Rect srcRect=new Rect(0,0,srcImage.Width,srcImage.Height);

							canvas.DrawBitmap(srcImage,srcRect,destRect,textPainter1);
						}

						// Name and activity are cut to fit Width minus 1.5×Height, on baselines at
						// 45% and 85% of the height.
						canvas.DrawText(Parse.ToLimitedString(Employee.Name,textPainter1,Width-Height*1.5f),Height*1.2f,Height*0.45f,textPainter1);
						canvas.DrawText(Parse.ToLimitedString(Employee.CurrentActivity,textPainter2,Width-Height*1.5f),Height*1.2f,Height*0.85f,textPainter2);
					}
					
					// The accessory indicator is drawn last, on top of the row.
					BuiltInImage.DrawAccessory(this,canvas,null);
				}
			}

		}
	}

}
