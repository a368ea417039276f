/*
 * Drives one clocking exchange with the key server and shows no screen of its own. OnCreate builds
 * an NClockRecord from the employee, target job and stage categories passed in the intent. It then
 * either asks for a non-revenue reason or goes straight to StartNClock. StartNClock sends the
 * record, replaces it with the server's reply and, depending on the reply's Type and Output, opens
 * at most one popup under a request code. OnActivityResult writes the user's answer back into the
 * same record and calls StartNClock again, so the loop ends only when SequenceNumber becomes "-1"
 * (result Ok), on cancel or network failure (Canceled), or after an informational alert
 * (FirstUser).
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace uk.co.RenbeFen
{
    [Activity(Label = "ProcessNClock", Theme = "@style/Theme.Transparent", AlwaysRetainTaskState = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ProcessNClock : Activity
    {
        /// <summary>
        /// Shared by every round: fields set from popup answers go out with the next NClock call,
        /// and the reference is replaced by the server's reply each time.
        /// </summary>
        private NClockRecord Value;
        private EmployeeListEmployee Employee;
        private KeyServerJob Job;
        private string[] Categories;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Value = new NClockRecord();

            var s = Intent.GetStringExtra("job");
            if (!string.IsNullOrEmpty(s))
                Job = new KeyServerJob(s, true);

            s = Intent.GetStringExtra("employee");
            if (!string.IsNullOrEmpty(s))
                Employee = new EmployeeListEmployee(s);

            // Categories are copied into Stages by position, so category 0 becomes Stages[0];
            // Stages has to hold as many entries as the caller passed.
            Categories = Intent.GetStringArrayExtra("categories");
            for (int i = 0; i < Categories.Length; i++)
                Value.Stages[i] = Categories[i];

            // The off-job checks run in order and later ones win; for example an employee at stage
            // "On Site" who is clocked onto "LUNCH" first gets "onsite" and then "LUNCH".
            if (Employee.StageName == "On Site")
                Value.OffJobNumber = "onsite";
            else
                //We can't send the Productive job number as the Off Job as the app
                //changes it in the XML telling the keyserver it's a productive job.
                //But the consequence is that we lose the ability to report the Productive.
                Value.OffJobNumber = Employee.ClockedOntoJobNumber;
                

            //If you are on Lunch/Break, the off job should be Lunch/Break not Productive.
            if (Employee.ClockedOntoJobNumber == "LUNCH")
                Value.OffJobNumber = "LUNCH";
            if (Employee.ClockedOntoJobNumber == "BREAK")
                Value.OffJobNumber = "BREAK";
            // The match ignores case but keeps the employee's own spelling, so "OnSite" is sent as
            // "OnSite" rather than as "onsite".
            if (Employee.ClockedOntoJobNumber.ToLower() == "onsite")
                Value.OffJobNumber = Employee.ClockedOntoJobNumber;


            // "0" starts a new sequence; StartNClock treats "-1" as the signal to stop, so any
            // other value lets the first request go out.
            Value.SequenceNumber = "0";
            Value.EmployeeID = Employee.ID;
            Value.OnJobNumber = Job.JobNo;

            //Handle non-rev on the Android side
            if (Job.IsNonRev 
                && Job.JobNo.ToLower() != "onsite" 
                && Job.JobNo != "BREAK" 
                && Job.JobNo != "LUNCH"
                && !string.IsNullOrEmpty(Job.JobNo))
            {
                NonRevEnterReason();
            }
            else
            {
                StartNClock();
            }
        }

        public override void OnSaveInstanceState(Bundle outState, PersistableBundle outPersistentState)
        {
            System.Console.WriteLine("ProcessNClock: OnSaveInstanceState");
            base.OnSaveInstanceState(outState, outPersistentState);
        }

        public override void OnRestoreInstanceState(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            System.Console.WriteLine("ProcessNClock: OnRestoreInstanceState");
            base.OnRestoreInstanceState(savedInstanceState, persistentState);
        }

        /// <summary>
        /// Each request code matches one popup opened by StartNClock or NonRevEnterReason; apart
        /// from the ending cases, the handler stores the answer in Value and re-enters StartNClock
        /// so the server sees it.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            switch (requestCode)
            {
                //UIPopupEntryView - Clocking with warnings.
                case 7:
                    // Reply to a type "S" prompt: OK sends Answer "Y" with the typed text in Par,
                    // and cancel sends Answer "N" without text; both continue the exchange.
                    if (resultCode == Result.Ok)
                    {
                        Value.Answer = "Y";
                        Value.Par = data.GetStringExtra("value");
                        StartNClock();
                    }
                    else
                    {
                        Value.Answer = "N";
                        StartNClock();
                    }
                    break;

                //UIPopupEntryView - Reason for Non-Rev
                //This lets the logic stop if the user cancels out of the reason.
                case 6:
                    if (resultCode == Result.Ok)
                    {
                        // Warned ends up holding the typed reason text, which travels with the
                        // first NClock call.
                        Value.Warned = "y";
                        Value.Warned = data.GetStringExtra("value");
                        StartNClock();
                    }
                    else
                    {
                        //They cancelled out, so stop going through the NClock process
                        ConfigMetaData.LastUploadStatus.AddMessage("NClock: Exited out of clocking process after user clicked the Cancel button on the Non-Revenue reason entry.", "", MyMessageType.Warning);
                        SetResult(Result.Canceled);
                        Finish();
                    }
                    break;

                //YesNoAlert - For when we received a message from the server that was a fail state.
                case 5:
                    // Opened after a null reply from the server; dismissing it ends the activity
                    // as Canceled.
                    SetResult(Result.Canceled);
                    Finish();
                    break;

                //YesNoAlert - Receiving the message after Yes/No from the server clocking.
                case 4:
                    // Answer to a booking question (type "B"), resent to the server.
                    if (resultCode == Result.Ok)
                        Value.Answer = "Y";
                    else
                        Value.Answer = "N";

                    StartNClock();
                    break;

                //YesNoAlert - Receiving the message after Yes/No from the server clocking.
                case 3:
                    // Yes sets Warned "Y" and the request is resent; No sets SequenceNumber to
                    // "-1", so the following StartNClock call sends nothing and finishes with
                    // Result.Ok.
                    if (resultCode == Result.Ok)
                        Value.Warned = "Y";
                    else
                    {
                        //If they didn't agree, then cancel.
                        Value.SequenceNumber = "-1";
                        ConfigMetaData.LastUploadStatus.AddMessage("NClock: Exited out of clocking process after user clicked the No button on the warning.", "", MyMessageType.Warning);
                    }

                    StartNClock();
                    break;

                //YesNoAlert - On Site
                case 2:
                    // StartNClock sets SequenceNumber to "-1" before opening this alert, so the
                    // following call finishes with Result.Ok rather than contacting the server.
                    Value.Warned = data.GetStringExtra("value");
                    StartNClock();
                    break;
                    
                //JobClockSelectDepartment2.cs (this calls this activity)
                case 1:
                    // Closing the informational alert (type "E", or type "M" with empty or matched
                    // Output) reloads the employee list and returns FirstUser, which StartNClock
                    // had also set before opening the alert.
                    var employees = KeyServerInterface.GetEmployeeList(true, "0");
                    foreach (var e in employees)
                    {
                        if (e.ID == Employee.ID)
                            Employee.FromEmployeeListEmployee(e);
                        break;
                    }
                    SetResult(Result.FirstUser);
                    Finish();
                    break;

                //No action on mobile
                default:
                    // Other request codes are not opened by this activity; the exchange simply
                    // continues.
                    StartNClock();
                    break;
            }

        }

        private void StartNClock()
        {
            // Any value other than "-1" means there is still a request to send, such as the "0"
            // set in OnCreate.
            if (Value.SequenceNumber != "-1")
            {
                // The request object is replaced by the reply; a null reply is treated below as a
                // network failure.
                Value = KeyServerInterface.NClock(Value);
                var bSomethingElse = false;
                if (Value != null)
                {
                    //Handle Messages
                    if (((Value.Type == "M") & (((Value.Output == "") || Value.Output.ToLower().Contains("now clocked")) || Value.Output.ToLower().Contains("for 3.14 hours."))) || (Value.Type == "E"))
                    {
                        Intent intent = new Intent(this, typeof(YesNoAlert));
                        intent.PutExtra("yes", "OK");
                        intent.PutExtra("message", Value.Output + "\n" + Value.Message);
                        Value.SequenceNumber = "-1";
                        this.SetResult(Result.FirstUser);
                        bSomethingElse = true;
                        this.StartActivityForResult(intent, 1);
                    }
                    
                    //Critical Warning
                    if ((Value.Output != "") & ((Value.Type == "M") & (Value.SequenceNumber != "-1")))
                    {
                        //Present alert message
                        Intent intent = new Intent(this, typeof(YesNoAlert));
                        intent.PutExtra("message", Value.Output);
                        intent.PutExtra("yes", "Yes");
                        intent.PutExtra("no", "No");
                        this.StartActivityForResult(intent, 3);
                        bSomethingElse = true;
                    }
                    
                    //Generic Warning type.
                    else
                    {
                        if ((Value.Type == "M") & ((Value.OStages == Value.Stage) & (Value.SequenceNumber != "-1")))
                        {
                            Value.SequenceNumber = "-1";
                            Intent intent = new Intent(this, typeof(YesNoAlert));
                            intent.PutExtra("yes", "OK");
                            intent.PutExtra("message", Value.Message + "\n" + Value.Output);
                            this.StartActivityForResult(intent, 2);
                            bSomethingElse = true;
                        }
                    }
                    
                    //Booking Type
                    if (Value.Type == "B")
                    {
                        Intent intent = new Intent(this, typeof(YesNoAlert));
                        intent.PutExtra("message", Value.Message);
                        intent.PutExtra("yes", "Yes");
                        intent.PutExtra("no", "No");
                        this.StartActivityForResult(intent, 4);
                        bSomethingElse = true;
                    }
                    //Ask for user input if it's type "S"
                    if (Value.Type == "S") {
                        Intent intent = new Intent(this, typeof(UIPopupEntryView));
		                intent.PutExtra("message", Value.Message);
		                intent.PutExtra("ok", "Yes");
		                intent.PutExtra("cancel", "No");
		                intent.PutExtra("inputrequired", true);
		                this.StartActivityForResult(intent, 7);
		                bSomethingElse = true;
                    }
                    // A reply that needs no user input is resent straight away; for example a
                    // reply of a type other than M, E, B or S goes back unchanged, repeating until
                    // the server returns a handled type or a SequenceNumber of "-1".
                    if (!bSomethingElse)
                        StartNClock();
                }
                else
                {
		            //consider it an error
                    ConfigMetaData.LastUploadStatus.AddMessage("NClock: Exited out of clocking process because the user received a message that we don't handle (and assume it's a failure message).\n", "", MyMessageType.Warning);
		            // A null reply ends the process: the network error alert is started on request
		            // code 5 and Finish is called at once.
		            var intent = new Intent(this, typeof(YesNoAlert));
		            intent.PutExtra("yes", "OK");
		            intent.PutExtra("message", InterfaceLayer.SystemSettings.NetworkError);
		            this.StartActivityForResult(intent, 5);
		            Finish();
                }
            }
            else
            {
                // SequenceNumber "-1" is the normal end of the exchange and reports success to the
                // caller.
                SetResult(Result.Ok);
                Finish();
            }
        }
        
        
        /// <summary>
        /// Asks for the non-revenue reason before anything is sent; the result comes back as
        /// request code 6, where Cancel abandons the clocking.
        /// </summary>
        private void NonRevEnterReason()
        {
            Intent intent = new Intent(this, typeof(UIPopupEntryView));
	        intent.PutExtra("message", "Enter Reason");
	        intent.PutExtra("ok", "OK");
	        intent.PutExtra("cancel", "Cancel");
	        intent.PutExtra("inputrequired", true);
	        this.StartActivityForResult(intent, 6);
		}     
    }
}
