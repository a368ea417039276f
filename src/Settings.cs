using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Dialog;
using Android.Content;
using InterfaceLayer;
using RootElement = Android.Dialog.RootElement;
using System;
namespace uk.co.RenbeFen
{
	/// <summary>
	/// Enables user to set application settings
	/// </summary>
	/// 
	[Activity (Label = "Settings", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, WindowSoftInputMode = SoftInput.AdjustResize, AlwaysRetainTaskState = true)]
	public class Settings : Activity
	{
		/// <summary>
		/// The action connection test
		/// </summary>
		const int ACTION_CONNECTIONTEST = 0x0001;
		const int ACTION_DELETEDATA = 0x0002;

		EntryElement RepairMethodCategory = null;

		/// <summary>
		/// The default image category used
		/// </summary>
		EntryElement DefaultImageCategory = null;

		EntryElement UnknownCategory = null;
		/// <summary>
		/// The ServerAddress entry element
		/// </summary>
		EntryElement ServerAddress = null;

		/// <summary>
		/// The ServerPort entry element
		/// </summary>
		EntryElement ServerPort = null;

		BooleanElement ServerRequiresEncryption = null;

		BooleanElement DemoMode = null;

		BooleanElement DeleteRemoteData = null;

		RootElement CameraRotation = null;

		BooleanElement CameraCompatibilityMode = null;

		BooleanElement LogToServer= null;

		BooleanElement SaveImagesToLibrary = null;
		bool LastDemoModeValue;
		/// <summary>
		/// The settings section.
		/// </summary>
		/// 
		Android.Dialog.Section section = InterfaceLayer.Section.NewSection();

		Android.Dialog.Section actions = InterfaceLayer.Section.NewSection("Actions");

		RootElement Root;
		ScrollView sv;

		// Activity methods

		/// <summary>
		/// Sets up the form once the window is generated
		/// </summary>
		/// <param name="bundle">Bundle.</param>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Show the Up button and the title
			ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;
		}

		/// <summary>
		/// Sets up the form once the window is generated
		/// </summary>
		public override void OnAttachedToWindow()
		{
			// The form is rebuilt every time the window attaches, so edits that were not saved are
			// replaced with the stored configuration.
			GenerateMenu();
			Title = "Settings";
			base.OnAttachedToWindow();

		}

		/// <summary>
		/// Adds the 'Save' button to the Title bar
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			IMenuItem saveItem = menu.Add("Save");
			saveItem.SetShowAsAction(ShowAsAction.Always | ShowAsAction.WithText);
			return base.OnCreateOptionsMenu(menu);
		}

		/// <summary>
		/// Saves on 'Save', otherwise closes the form
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Only the 'Save' item is added, and it gets id 0 because menu.Add without an id uses
			// 0; any other id, such as the Up button's, closes the form without saving.
			if (item.ItemId == 0)
				Save();
			else
				Finish();
			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Deletes the remote data once confirmed and saves the settings
		/// </summary>
		protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
		{
			// Only an Ok from the Yes/No delete-data prompt clears remote data and saves again.
			base.OnActivityResult(requestCode, resultCode, data);
			if (requestCode == ACTION_DELETEDATA)
			{
				if (resultCode == Android.App.Result.Ok)
				{
					ConfigMetaData.ClearRemoteData();
					// Resetting the flag before calling Save again makes that second Save store
					// the settings instead of asking for confirmation once more.
					DeleteRemoteData.Value = false;
					Save();
				}
			}
		}

		/// <summary>
		/// Constructs the Menu by creating a DialogActivity
		/// </summary>
		/// <returns><c>true</c>, if menu was generated, <c>false</c> otherwise.</returns>

		private bool GenerateMenu()
		{
			RootElement root = new RootElement("Settings");

			// The section is a field that outlives each build, so it is emptied first to avoid the
			// rows being added twice.
			section.Clear();

			TextElement e = new TextElement("Version", SystemUtils.AppVersion);
			section.Add(e);

			e = new TextElement("Build", SystemUtils.AppBuildNumber);
			section.Add(e);

			ServerAddress = new EntryElement("IP Address",ConfigMetaData.ServerIPAddress);
            ServerAddress.KeyboardType = UIKeyboardType.NumbersAndPunctuation;
			section.Add(ServerAddress);

			ServerPort = new EntryElement("Port",ConfigMetaData.ServerPort);
            ServerPort.KeyboardType = UIKeyboardType.NumberPad;
			section.Add(ServerPort);

			ServerRequiresEncryption = new BooleanElement("Server Requires Encryption",ConfigMetaData.ServerRequiresEncryption);
			section.Add(ServerRequiresEncryption);

			DemoMode = new BooleanElement("Demo Mode",ConfigMetaData.DemoMode);
			section.Add(DemoMode);
			// Recorded so that Save can tell whether demo mode was changed on this screen.
			LastDemoModeValue = ConfigMetaData.DemoMode;

			// This always starts unticked; it is a one-off request, not a stored setting.
			DeleteRemoteData =  new BooleanElement("Delete Remote Data", false);

			section.Add(DeleteRemoteData);

			CameraRotation = new RootElement("Camera Rotation", new RadioGroup("Rotation", 2));
			section.Add(CameraRotation);

			CameraCompatibilityMode = new BooleanElement("Camera Compatibility Mode", ConfigMetaData.CameraCompatibilityMode);
			section.Add(CameraCompatibilityMode);

			Android.Dialog.Section rotationSection = new Android.Dialog.Section();
			// The index stays -1, so no radio is selected, when the stored rotation is not 0, 90,
			// 180 or 270.
			int idx = -1;
			// This gives four choices, 0, 90, 180 and 270; index = degrees / 90, so 270 becomes 3.
			for (int i = 0; i < 360; i += 90)
			{
				RadioElement radio = new RadioElement(i.ToString(), "Rotation");
				if (ConfigMetaData.CameraRotation == i)
					idx = i / 90;
				rotationSection.Add(radio);
			}
			CameraRotation.Add(rotationSection);
			CameraRotation.RadioSelected = idx;

			SaveImagesToLibrary = new BooleanElement("Save To Library", ConfigMetaData.AlsoSaveImagesToImageLibrary);
			section.Add(SaveImagesToLibrary);
			LogToServer = new BooleanElement("Log To Server", ConfigMetaData.LogToServer);
			section.Add(LogToServer);

			actions = new Android.Dialog.Section("Actions");

			// The connection test and message history are offered only outside demo mode, and
			// history only while logging to the server with at least one message.
			if (!ConfigMetaData.DemoMode)
			{
				ActionElement ae;
				ae = new ActionElement("Connection Test", NetTestStub);
				actions.Add(ae);

				if (ConfigMetaData.LogToServer && ConfigMetaData.LastUploadStatus.MessageList.Count > 0)
				{
					ae = new ActionElement("View message history", ViewMessageHistoryStub);
					actions.Add(ae);
					ae = new ActionElement("Clear message history", ClearMessageHistoryStub);
					actions.Add(ae);
				}

			}

			root.Add(section);

			// An empty Actions section (demo mode, for example) is left out rather than shown as a
			// bare header.
			if (actions.Count > 0)
				root.Add(actions);

			Root = root;
			ProcessMenuToScrollView();

			return true;
		}

		/// <summary>
		/// Tests the connection.
		/// </summary>
		/// <param name="o">Sender</param>
		/// <param name="e">Arguemnts.</param>
		void NetTestStub(object o, EventArgs e)
		{
            Debug.Output("Settings: NetTestStub");
			Intent i = new Intent(this, typeof(ConnectionTest));
			StartActivityForResult(i, ACTION_CONNECTIONTEST);
        }

		/// <summary>
		/// Displays the message history
		/// </summary>
		/// <param name="o">Sender</param>
		/// <param name="e">Arguemnts.</param>
		void ViewMessageHistoryStub(object o, EventArgs e)
		{
			Intent i = new Intent(this, typeof(ViewUploadStatus));
			this.StartActivity(i);

		}
		void ClearMessageHistoryStub(object o, EventArgs e)
		{
			ConfigMetaData.LastUploadStatus.MessageList.Clear();
		}
		/// <summary>
		/// Handles 'Save' button on Title bar
		/// </summary>
		void Save()
		{
            Debug.Output("Settings: Save");
			// With Delete Remote Data ticked, nothing is stored yet; the confirmation result
			// triggers a second Save, which stores the settings.
			if (DeleteRemoteData.Value)
			{
				ClearRemoteDataStub();
				LastDemoModeValue = DemoMode.Value;
			}
			else
			{

				// A changed address or port needs a fresh login against the new server.
				if (ServerAddress.Value != ConfigMetaData.ServerIPAddress || ServerPort.Value != ConfigMetaData.ServerPort)
					ConfigMetaData.LoggedIn = false;

				//if we are using encryption and the user hasn't selected the encrypted port use it
				if (ServerRequiresEncryption.Value != ConfigMetaData.ServerRequiresEncryption)
				{
					// Toggling encryption swaps between the two paired ports, 2445 and 2446; any
					// other port is left as entered.
					if (ServerRequiresEncryption.Value && ServerPort.Value == "2445")
						ServerPort.Value = "2446";
					if (!ServerRequiresEncryption.Value && ServerPort.Value == "2446")
						ServerPort.Value = "2445";
				}


				ConfigMetaData.ServerIPAddress = ServerAddress.Value;
				ConfigMetaData.ServerPort = ServerPort.Value;
				ConfigMetaData.ServerRequiresEncryption = ServerRequiresEncryption.Value;
				ConfigMetaData.DemoMode = DemoMode.Value;
				// Turns the radio index back into degrees, so 2 becomes 180; an unselected -1
				// would give -90.
				ConfigMetaData.CameraRotation = CameraRotation.RadioSelected * 90;
				ConfigMetaData.CameraCompatibilityMode = CameraCompatibilityMode.Value;
				ConfigMetaData.AlsoSaveImagesToImageLibrary = SaveImagesToLibrary.Value;
				// Switching demo mode logs out and asks to clear remote data; the form stays open
				// for the answer, and a Yes saves again and closes it.
				bool demoModeChanged = DemoMode.Value != LastDemoModeValue;
				if (demoModeChanged)
				{
					ConfigMetaData.LoggedIn = false;
					LastDemoModeValue = DemoMode.Value;
				}

				ConfigMetaData.LogToServer = LogToServer.Value;

				ConfigMetaData.SaveConfiguration();
				SetResult(Android.App.Result.Ok);
				if (demoModeChanged)
					ClearRemoteDataStub();
				else
					Finish();
			}
		}

		/// <summary>
		/// Confirms the deletion of remote data
		/// </summary>
		void ClearRemoteDataStub()
		{
			Intent intent = new Intent(this, typeof(YesNoAlert));
			intent.PutExtra("yes", "Yes");
			intent.PutExtra("no", "No");
			intent.PutExtra("message", "Delete Remote Data?");
			// The result comes back through OnActivityResult, where Ok clears the data.
			StartActivityForResult(intent, ACTION_DELETEDATA);
		}

		/// <summary>
		/// Processes the menu to scroll view.
		/// </summary>
		private void ProcessMenuToScrollView()
		{
			// Each adapter row is inflated once into a LinearLayout inside a ScrollView instead of
			// a list, so all rows stay live and hold their edited values.
			DialogAdapter da = new DialogAdapter(this, Root);

			sv = new ScrollView(this);
			sv.SetBackgroundColor(Android.Graphics.Color.White);
			sv.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
			LinearLayout ll = new LinearLayout(this);
			ll.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
			ll.Orientation = Android.Widget.Orientation.Vertical;
			int count = da.Count;
			for (int i = 0; i < count; i++)
			{
				// No convertView is passed, so every row gets its own new view.
				View v = da.GetView(i, null, ll);
				if (v != null)
				{
					ll.AddView(v);
				}
			}
			sv.AddView(ll);
			SetContentView(sv);
		}
	}
}
