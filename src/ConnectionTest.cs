/*
 * Runs a connection diagnostic screen. A Start action launches a background thread that checks
 * Wi-Fi state, server identity, server validity, licence and document server. Each step appends
 * one JobNotesTableCell row to the Results section and calls ReloadData, so rows appear as the
 * test progresses. Failure rows use the "C" code and other rows use "M". The Actions and Results
 * sections are created once as fields and attached to Root by GenerateMenu when the window
 * attaches, and the ConnectionTestRunning flag makes a run started while another is in progress
 * return without doing anything.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Dialog;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content.PM;
using Android.Net;

namespace uk.co.RenbeFen
{
	[Activity (Label = "Connection Test", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]			
	public class ConnectionTest : DialogActivity
	{
		/// <summary>
		/// Both sections live as long as the activity: GenerateMenu re-adds these same instances to
		/// Root, and each test run clears Results rather than replacing it.
		/// </summary>
		private Section Results = InterfaceLayer.Section.NewSection("Results", null);
		private Section Actions = InterfaceLayer.Section.NewSection("Actions", null);
		
		/// <summary>
		/// Set for the duration of RunConnectionTestStub, so a thread started while a test is
		/// running exits at once.
		/// </summary>
		private bool ConnectionTestRunning=false;
		private bool ConnectedToWifi = false;

		private System.Threading.Thread ConnectionTestThread=null;
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
		    this.ActionBar.DisplayOptions = Android.App.ActionBarDisplayOptions.HomeAsUp | Android.App.ActionBarDisplayOptions.ShowTitle;
			// Root starts empty; the sections are attached later by GenerateMenu from
			// OnAttachedToWindow.
			Root = new RootElement("Kwyjibo");
		    
			// Each tap of Start starts a new thread through RunConnectionTest.
			Actions.Add(new ActionElement("Start", new EventHandler(RunConnectionTest)));
		}
		
		public override void OnAttachedToWindow()
		{
			GenerateMenu();
			base.OnAttachedToWindow();
		}
		
		/// <summary>
		/// Any menu item, including the home/up button enabled in OnCreate, cancels and closes the
		/// screen.
		/// </summary>
		public override bool OnMenuItemSelected (int featureId, IMenuItem item)
		{
			SetResult(Result.Canceled);
			Finish();
			return true;
		}
		
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }
		
		/// <summary>
		/// Clearing first keeps the sections from being added twice if the window attaches again;
		/// Actions is added before Results so Start sits above the output.
		/// </summary>
		private bool GenerateMenu()
		{
			// Rebuild the menu tree
			
			Root.Clear();
			Root.Add(Actions);
			Root.Add(Results);

			return true;
		}

		private void RunConnectionTest(object o, EventArgs e)
		{
			// A background thread keeps the network calls off the UI thread, and IsBackground lets
			// the process exit without waiting for it.
			ConnectionTestThread = new System.Threading.Thread(RunConnectionTestStub);
			ConnectionTestThread.IsBackground = true;
			ConnectionTestThread.Start();
		}
		
		private void RunConnectionTestStub()
		{
			if (!ConnectionTestRunning)
			{
				ConnectionTestRunning=true;
				ConnectivityManager connectivityManager = (ConnectivityManager) GetSystemService(Android.Content.Context.ConnectivityService);
				// Only the Connected state counts; Connecting, Disconnected or any other state
				// leaves ConnectedToWifi false, and the run ends after the two error rows.
				NetworkInfo.State wifi = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi).GetState();
			
				ConnectedToWifi = false;
				if (wifi == NetworkInfo.State.Connected)
				{
					ConnectedToWifi=true;
				}
				
				// Rows from the previous run are removed before any new ones are added.
				Results.Clear();
				ReloadData();
				
				JobNotesTableCell t = new JobNotesTableCell("Start","M","Current Server: "+ConfigMetaData.URL);
				Results.Add(t); ReloadData();				
				
				t = new JobNotesTableCell("001","M","starting reachability test..");
				Results.Add(t); ReloadData();
				
				if (!ConnectedToWifi)
				{
					t = new JobNotesTableCell("101","C","ERROR: This device is not connected to any Wi-Fi connection.");
					Results.Add(t); ReloadData();
					t = new JobNotesTableCell("102","C","please connect it to a wireless access point that provides access to your server");
					Results.Add(t); ReloadData();
				}
				else
				{
					if (ConnectedToWifi)
					{
						// Connected to WiFi
						t = new JobNotesTableCell("103","M","Checking identity of server...");
						Results.Add(t); ReloadData();
						
						// If CheckServerResponse fails, a non-empty NetworkError means the request
						// itself failed, while an empty one means a host answered but the response
						// was rejected. Either way the run goes on to the ServerValid step.
						if (KeyServerInterface.CheckServerResponse())
						{
							t = new JobNotesTableCell("103","M","Server host reached is ELROMEX KeyServer");
						}
						else
						{
							if (!string.IsNullOrEmpty(InterfaceLayer.SystemSettings.NetworkError))
							{
								t = new JobNotesTableCell("103","C","An error happened when checking the identity of the server:\r\n"+ InterfaceLayer.SystemSettings.NetworkError + "\r\nCheck that the server address is correct, this might also happen randomly because of Wi-Fi issues etc try retrying the test\r\n");							}
							else
							{
								t = new JobNotesTableCell("103","C","A server host was reached but it was NOT an ELROMEX KeyServer\r\nCheck the server address is correct\r\nIs the Wi-fi network allowing connections to the ELROMEX Server?\r\n");
							}
						}
						Results.Add(t); ReloadData();
						
						t = new JobNotesTableCell("103","M","Testing server connection...");
						Results.Add(t); ReloadData();
						
						// The finally block reports the outcome even if ServerValid throws; RetVal
						// is then still null, so the error branch runs before the exception leaves
						// the method.
						ServerDescriptor RetVal = null;
						try
						{
							RetVal = ServerDescriptor.ServerValid();
						}
						finally
						{
							if (RetVal != null)
							{
								string Message = "SUCCESS: Connection to server established\r\n";
                                // Fields are zero-padded: Day 5, Month 3, Hours 9, Mins 4 and Secs
                                // 2 give "05/03/", then the four-digit year, then " 09:04:02".
                                Message += "Server Time: " + RetVal.Day.ToString("00") + "/";
								Message += RetVal.Month.ToString("00") + "/" + RetVal.Year.ToString("0000");
								Message += " " + RetVal.Hours.ToString("00") + ":" + RetVal.Mins.ToString("00");
								Message += ":" + RetVal.Secs.ToString("00") + "\r\n";
								
								if (RetVal.PhotoFunctions) Message += "Document Server: Should be Present.\r\n";
								else Message += "Document Server: Should Not be Present.\r\n";
								
								if (RetVal.Load) Message += "Load: Y\r\n";
								else Message += "Load: N\r\n";

								if (RetVal.SeparateValetAndQC) Message += "Allow Valet: Y\r\n";
								else Message += "Allow Valet: N\r\n";
								
							    // The server's own message is appended only when it is not empty.
							    if (RetVal.ErrorMessage != string.Empty) Message += "Server Message: " + RetVal.ErrorMessage;

                                t = new JobNotesTableCell("103","M",Message);
								Results.Add(t); ReloadData();
								
								// The licence and document server checks run only after
								// ServerValid succeeds; the document server check is told, through
								// PhotoFunctions, whether that server should exist.
								LicenceTestStub();
								
								DocServerStub(RetVal.PhotoFunctions);
							}
							else
							{
								// Known NetworkError constants are replaced with longer guidance
								// text; any other value is shown unchanged.
								string ErrorResult = InterfaceLayer.SystemSettings.NetworkError;
								if (ErrorResult == Constants.ConnectionError)
								{
									ErrorResult = "No Response from server, is this IP address running a server on the correct port?";
								}
								if (ErrorResult == Constants.ConnectionFailure) ErrorResult = "No Response from server.\r\nPossible Solutions:\r\nIs this IP address running a server on the correct port?\r\nIs The IP Address Correct?\r\nIs this device connected to the correct WiFi Network?";
								if (ErrorResult == Constants.TimeoutError) ErrorResult = "Server responded and then didnt give RenbeFen the requested information in a timely manner.\r\nPossible solutions:\r\nIs the server heavily loaded?\r\nIs the IP Address and Port Number correct?\r\nIs the device connected to the correct Wi-Fi?";
								if (ErrorResult == Constants.ServerNotReadyError) ErrorResult = "Server responded but is 'not ready', is likely in the process of starting up or shutting down.";
								
								t = new JobNotesTableCell("ERROR","C","Server Valid call failed, returned message:\r\n" + ErrorResult);
								Results.Add(t); ReloadData();
								
							}
						}
					}
					else
					{
						t = new JobNotesTableCell("ERROR:","C","The Wifi network we are connected to indicates the host is not available");
						Results.Add (t); ReloadData();
					}
				}
				Console.WriteLine("Connection Test Ended");
				ConnectionTestRunning = false;
			}
		}
		
        private void LicenceTestStub()
        {
            JobNotesTableCell t = new JobNotesTableCell("105", "M", "Testing RenbeFen Licence on Server...");
            Results.Add(t); ReloadData();

            // The fixed arguments are passed unchanged and only whether a list comes back is used;
            // null means failure, with details in NetworkError.
            KeyServerJobList JobList = KeyServerJobList.GetJobsList(31415927, "-2");

            if (JobList != null)
            {
                t = new JobNotesTableCell("105", "M", "SUCCESS. Server is Licenced For RenbeFen.");
                Results.Add(t); ReloadData();
            }
            else
            {
                t = new JobNotesTableCell("105", "C", "ERROR. Server call failed with error\n" + InterfaceLayer.SystemSettings.NetworkError);
                Results.Add(t); ReloadData();
            }
        }
		
		private void DocServerStub(bool DocServerShouldBePresent)
		{
			JobNotesTableCell t = new JobNotesTableCell("105","M","Testing Document Server");
			// Added without ReloadData, so it appears when the result row below triggers the next
			// reload.
			Results.Add(t); 			
			string Message = string.Empty;
			string Colour = "M";
			
			if (DocServerShouldBePresent)
			{
                Message = "Document Server Should be Available.\r\n";
			}
			else
			{
				Message = "Document Server Should Not be Available.\r\n";
			}
			
			// A null result means the test call failed, and NetworkError is shown instead.
			string RetVal = ImageServerConfig.TestDocServer();

            if (RetVal != null)
            {
                Message = Message + "Document Server Test: " + RetVal + "\r\n";
				if (DocServerShouldBePresent)
				{
					// The match ignores case. When the server should be present, any result
					// containing "not" counts as a mismatch. For example, "Not Installed" lowers
					// to "not installed": that is a mismatch here, but a match in the else branch,
					// which requires exactly that phrase.
					if (RetVal.ToLower().Contains("not"))
					{
						Message += "ERROR: Document Server Status Mismatch";
						Colour = "C";
					}
					else
					{
						Message += "SUCCESS: Document Server Status Match";
					}
				}
				else
				{
					if (RetVal.ToLower().Contains("not installed"))
					{
						Message += "SUCCESS: Document Server Status Match";
					}
					else
					{
						Message += "ERROR: Document Server Status Mismatch";
						Colour = "C";
					}
				}
                t = new JobNotesTableCell("105",Colour,Message);
                Results.Add(t);
                ReloadData();
            }
            else
            {

                t = new JobNotesTableCell("105","C", "ERROR while testing Doc Server: \r\n" + InterfaceLayer.SystemSettings.NetworkError);
                Results.Add(t);
                ReloadData();
            }
		}
	}
}
