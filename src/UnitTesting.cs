/*
 * Shows a screen of manual test rows. OnCreate builds sections that query job lists, open the
 * camera flow, show header layouts and display sample elements of each kind, then assigns the tree
 * to Root. Taps start other activities under request code 1 (check box selection) or 90210
 * (camera), and OnActivityResult routes those results back by code. The camera result is passed on
 * to a photo details screen under 90211. Several tap handlers have empty bodies, and AddLineBreaks
 * is a static text helper.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Dialog;
using Android.OS;
using Android.Graphics;

using System;

using Android.Widget;
using Android.Content;
using Android.Views;

using InterfaceLayer;
using RootElement = Android.Dialog.RootElement;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Unit testing.
	/// </summary>
	[Activity (Label = "UnitTesting", ScreenOrientation = ScreenOrientation.Sensor, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
	public class UnitTesting : DialogActivity
	{
        protected override void OnCreate(Bundle bundle)
		{
			// The base call comes first, so the activity is set up before the action bar and title
			// are changed.
			base.OnCreate(bundle);
 
			// Show the Up button and the title
			ActionBar.DisplayOptions = ActionBarDisplayOptions.HomeAsUp | ActionBarDisplayOptions.ShowTitle;
			
			Title = "Unit Testing";

			var root = new RootElement("");

            // All three job list rows pass the same first argument to GetJobsList. The As-Is and
            // -1 rows both pass "-1" and differ only in what they print.
            var GetIOSJobsListSection = InterfaceLayer.Section.NewSection("IOSJobsList Workstations Tests");
			GetIOSJobsListSection.Add(new TextElement("Test As-Is","",TestIOSJobsListAsIsStub));
			GetIOSJobsListSection.Add (new TextElement("Test Workstation -1","",TestIOSJobsListWorkstation1Stub));
			GetIOSJobsListSection.Add(new TextElement("Test Workstation 0", "",TesIOSJobsListWorkstation0Stub));
			GetIOSJobsListSection.Add(new TextElement("Deliberately Crash App","",DeliberatelyCrashAppStub));

			root.Add(GetIOSJobsListSection);

			var CameraSection = InterfaceLayer.Section.NewSection("Imaging");
			CameraSection.Add(new TextElement("Camera2 Test","",TestCameraV2Stub));
			CameraSection.Add(new TextElement("GetIOSImgListUplCheck Test","",IOSImgListUplCheckStub));
			root.Add(CameraSection);

			SectionHeaderFooter s1head = new SectionHeaderFooter("Test Header", "Right", true);
			var section1 = InterfaceLayer.Section.NewSection(s1head, null);
			root.Add (section1);

            // Labels and fractions are paired by index, with the fractions evenly spaced from 0.0
            // to 1.0. So n labels use steps of 1/(n-1): four labels give 0, 0.33, 0.66 and 1.0,
            // and six give steps of 0.2.
            s1head = new SectionHeaderFooter(new string[] { "Left", "Middle", "Right" }, new float[] { 0.0f, 0.5f, 1.0f });
            section1 = InterfaceLayer.Section.NewSection(s1head);
            root.Add(section1);

			var s2 = new SectionHeaderFooter(new string[] { "Item 1", "Item 2", "Item 3", "Item 4" }, new float[] { 0.0f, 0.33f, 0.66f, 1.0f });
						
			var section2 = InterfaceLayer.Section.NewSection(s2);
			root.Add(section2);

			var s3 = new SectionHeaderFooter(new string[] { "Item 1", "Item 2", "Item 3","Item 4","Item 5" }, new float[] { 0.0f, 0.25f, 0.5f, 0.75f, 1.0f });
			var section3 = InterfaceLayer.Section.NewSection(s3);
			root.Add(section3);

			var s4 = new SectionHeaderFooter(new string[] { "Item 1", "Item 2", "Item 3","Item 4","Item 5","Item 6" }, new float[] { 0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f });
			var section4 = InterfaceLayer.Section.NewSection(s4);
			root.Add(section4);

            var section5 = InterfaceLayer.Section.NewSection("RootElement Test");
            // The RadioGroup starts with index 1, the second radio item, selected.
            var rad = new RootElement("RootElement", new RadioGroup (1)) {
				new Android.Dialog.Section () {
                    new RadioElement("Item 1"),
                    new RadioElement("Item 2"),
                    new RadioElement("Item 3"),
                    new RadioElement("Item 4"),
				}
			};
			section5.Add(rad);

            section5.Add(new FloatElement("test no fuel background"));

            var ae = new ActionElement("ActionElement test", TestTappedStub);
            section5.Add(ae);

            var sae = new StringElement("ViewAcceptTest test", TestTappedStub2);
            section5.Add (sae);

			ae = new ActionElement("Estimate Details Test",TestEstimateDetailsStub);
			section5.Add(ae);

			var se = new StringElement("Hello World PDF", HelloWorldPDFStub);
			section5.Add(se);

			var te = new TextElement("TextElement test","TextElement Caption", TestTappedStub);
            section5.Add (te);

			se = new StringElement("stringelement test 2", "stringElement Value", TestTappedStub);
			section5.Add(se);

			se = new StringElement("Checkbox Element Test", "Select Some", CheckBoxElementTappedStub);

            section5.Add(se);

			var element3 = new IconListElement ("test icon list element",0,new BuiltInImage[]{ImageStore.CheckYes,ImageStore.CheckNo,ImageStore.IconPadLock});
            section5.Add(element3);
            
            root.Add(section5);


            var de = new Android.Dialog.Section ("Date Element Test");
            // DateTime.Now carries the current time of day, while DateTime.Today is today at
            // midnight.
            var te0 = new DateTimeElement ("DateTimeElement", DateTime.Now);
            de.Add(te0);
            var de1 = new DateElement ("DateElement", DateTime.Today);
            de.Add(de1);
            var de2 = new TimeElement ("TimeElement", DateTime.Now);
            de.Add(de2);
            root.Add(de);

			// Assigning Root hands the finished tree to the DialogActivity for display.
			Root = root;
		}

		protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
		{
			// Request code 1 comes from CheckBoxElementTappedStub. Only an Ok result is read, as
			// the string list under the "result" key.
			if (requestCode == 1 && resultCode == Android.App.Result.Ok)
			{
				IList<string> selected = data.GetStringArrayListExtra("result");
				CheckBoxElementCallBackStub(selected);
			}

			// Code 90210 is forwarded whatever the result, because TestCameraV2CallBack checks for
			// Ok itself. Other codes, including 90211, reach only the base handler.
			if (requestCode == 90210)
				TestCameraV2CallBack(requestCode, resultCode, data);

			base.OnActivityResult(requestCode, resultCode, data);
		}

		/// <summary>
		/// Offers eight items with "seven" and "four" preselected. Request code 1 ties the answer
		/// back to OnActivityResult.
		/// </summary>
		private void CheckBoxElementTappedStub(object o, EventArgs e)
		{
			List<string> available = new List<string>();
			available.Add("one");
			available.Add("two");
			available.Add("three");
			available.Add("four");
			available.Add("five");
			available.Add("six");
			available.Add("seven");
			available.Add("eight");

			List<string> previouslySelected = new List<string>();
			previouslySelected.Add("seven");
			previouslySelected.Add("four");

			Intent i = new Intent(this, typeof(CheckBoxSelector));
			i.PutExtra("title", "Test Title");
			i.PutStringArrayListExtra("selecteditems", previouslySelected);
			i.PutStringArrayListExtra("availableitems", available);

			this.StartActivityForResult(i, 1);
		}

		private void CheckBoxElementCallBackStub(IList<string> NewSelectedItems)
		{
 		}

        private void TestTappedStub(object o, EventArgs e)
        {
        }

		/// <summary>
		/// Any menu item, including the Up button, closes the screen.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			this.Finish();
			return base.OnOptionsItemSelected(item);
		}
		private void RadioSelectorCallBack(RadioSelector input)
		{
		}

		private void TestEstimateDetailsStub(object o, EventArgs e)
		{
			string[] lineitems = new string[2];
			lineitems[0] = "Test Line 1";
			lineitems[1] = "Test Line 2";
		}

        private void TestIOSJobsListAsIsStub(object Sender, EventArgs e)
        {

            KeyServerJobList List = KeyServerInterface.GetJobsList(31415927, "-1"); // Ignores ID passed and uses value from file.

            if (List == null)
            {
                System.Console.WriteLine("Workstation Default, which is " + ConfigMetaData.CurrentWorkshopId + ": Jobs List Was Null");
            }
            else
            {
                System.Console.WriteLine("Workstation Default, which is " + ConfigMetaData.CurrentWorkshopId + ": Qty of Jobs returned: " + List.Count.ToString());
            }
        }

        private void TestIOSJobsListWorkstation1Stub(object Sender, EventArgs e)
        {

            KeyServerJobList List = KeyServerInterface.GetJobsList(31415927, "-1");

            if (List == null)
            {
                System.Console.WriteLine("Workstation -1: Jobs List Was Null");
            }
            else
            {
                System.Console.WriteLine("Workstation -1: Qty of Jobs returned: " + List.Count.ToString());
            }
        }

        private void TesIOSJobsListWorkstation0Stub(object Sender, EventArgs e)
        {

            KeyServerJobList List = KeyServerInterface.GetJobsList(31415927, "0");

            if (List == null)
            {
                System.Console.WriteLine("Workstation  0: Jobs List Was Null");
            }
            else
            {
                System.Console.WriteLine("Workstation  0: Qty of Jobs returned: " + List.Count.ToString());
            }
        }

        void DeliberatelyCrashAppStub(object sender, EventArgs e)
        {
            // Setting a property through the null reference throws NullReferenceException inside
            // the tap handler.
            KeyServerJob job = null;
            job.AllowContactToAddress = true;
        }

        private void TestCameraV2Stub(object Sender,EventArgs e)
        {
            
            // The job travels as XML text under the "job" extra. Request code 90210 links the
            // camera result back to OnActivityResult.
            Intent intent = new Intent(this, typeof(ImageTakerV2));
            KeyServerJob k = new KeyServerJob();
            k.JobNo = "Kwyjibo";
            intent.PutExtra("job", k.ToXML("",false,false,false));

            StartActivityForResult(intent, 90210);
        }

		private void TestCameraV2CallBack(int requestCode, Android.App.Result resultCode, Intent data)
        {
			
            if (resultCode == Android.App.Result.Ok)
            {
                // The returned photo list and job arrive as XML strings. They are parsed into
                // objects and serialized again before being sent to JobPhotoDetails under request
                // code 90211.
                PhotoList pl = new PhotoList(data.GetStringExtra("photolist"),false);
                KeyServerJob k = new KeyServerJob(data.GetStringExtra("job"),true,false,false);

                Intent intent = new Intent(this, typeof(JobPhotoDetails));
                intent.PutExtra("photolist", pl.ToXML("", false));
                intent.PutExtra("job", k.ToXML("", false,false,false));

                StartActivityForResult(intent, 90211);


            }
        }

        private void IOSImgListUplCheckStub(object sender, EventArgs e)
        {
			
			string IL = "J|72900|20190130153515.jpg";

			string answer = KeyServerInterface.GetIOSImgListUplCheck(IL);
        }

		void TestTappedStub2(object o, EventArgs e)
		{
		}

		/// <summary>
		/// Inserts CRLF after each full 80-character chunk. A 200-character input becomes 80 + CRLF
		/// + 80 + CRLF + 40, an empty string comes back empty, and a null input throws.
		/// </summary>
		public static String AddLineBreaks(String input)
		{

			String output = String.Empty;
			int idx = 0;
			int length = 80;

			// The strict comparison leaves the final chunk to the line after the loop, so a
			// 160-character input gets one CRLF and no trailing break.
			while (idx + length < input.Length)
			{
				output += input.Substring(idx, length);
				output += "\r\n";
				idx += length;
			}
			output += input.Substring(idx);

			return output;
		}


		/// <summary>
		/// Empty handler: the Hello World PDF row does nothing when tapped.
		/// </summary>
		void HelloWorldPDFStub(object o, EventArgs e)
		{
		}
    }
}
