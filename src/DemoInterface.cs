/*
 * Supplies fixed demo data in place of live workshop-server calls, through a class of mostly
 * static methods that return hard-coded values. Results come in several shapes: typed objects such
 * as employee details, stages, photos and timesheets; delimited strings with '|' fields and EOR,
 * '¬', '\r' or '\n' record ends; HTML-like markup laid out with &#09; tab entities; and text or
 * bytes read from Android resources through ConfigMetaData.MainActivity.Resources, plus one text
 * file read from a relative path. Most arguments do not change the result, but employee IDs,
 * usernames, passwords, document kinds, report file names and timesheet dates do. The only shared
 * state is the two static fields and the time GetPermissions writes to
 * ConfigMetaData.UserNameLastUsed.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// Demo specific interface methods are stored here.
	/// </summary>
	public class DemoInterface
	{
		/// <summary>
		/// Static, so one value is shared by every caller in the process; setNewReminder resets it
		/// to an empty string before returning, so a caller that reads it after that call finds no
		/// error text.
		/// </summary>
		static public string LastError = "";

		/// <summary>
		/// Static like LastError, so a change made through any caller is seen by all others.
		/// </summary>
		static public int Timeout = 10000;

		/// <summary>
		/// Builds a fresh list on every call, so a caller can add or remove entries without
		/// affecting later calls. Five name and colour pairs are added in a fixed order, each
		/// colour made by InterfaceLayer.Color.ColorFromRGB from red, green and blue parts in the 0
		/// to 255 range; for example the second entry is (255, 0, 0), pure red, and the fourth is
		/// (255, 255, 0), red plus green.
		/// </summary>
		public static List<DamageType> GetDamageTypes ()
		{
			var iDamageTypes = new List<DamageType> ();

			iDamageTypes.Add (new DamageType ("Scratch", InterfaceLayer.Color.ColorFromRGB (0, 0, 0)));
			iDamageTypes.Add (new DamageType ("Rust  ", InterfaceLayer.Color.ColorFromRGB (255, 0, 0)));
			iDamageTypes.Add (new DamageType ("Damage", InterfaceLayer.Color.ColorFromRGB (0, 255, 0)));
			iDamageTypes.Add (new DamageType ("Chip", InterfaceLayer.Color.ColorFromRGB (255, 255, 0)));
			iDamageTypes.Add (new DamageType ("Extensive Damage", InterfaceLayer.Color.ColorFromRGB (0, 0, 255)));

			return iDamageTypes;
		}

		/// <summary>
		/// Returns the whole PDFTest drawable resource as a byte array. The resource stream is
		/// first copied into a MemoryStream because that stream has a known Length, which sizes the
		/// result array exactly; the bytes are then read back out of it in one call.
		/// </summary>
		public static byte[] GetDemoPDF()
		{
			var stream = ConfigMetaData.MainActivity.Resources.OpenRawResource (Resource.Drawable.PDFTest);
			var mem = new System.IO.MemoryStream ();

			stream.CopyTo (mem);
			// CopyTo leaves the position at the end of the copied data; without this rewind the
			// Read below would start at the end, return 0 bytes and leave the array all zeros.
			mem.Position = 0;

			System.IO.StreamReader sr = new System.IO.StreamReader (mem);

			var bytes = new byte[mem.Length];

			// MemoryStream.Read returns the smaller of the requested count and the bytes left, and
			// after the rewind that is the full length, so the array is filled completely; the
			// (int) cast bounds the copy to the int range.
			mem.Read (bytes, 0, (int)mem.Length);

			return bytes;
		}


		/// <summary>
		/// Starts from one set of values given to every employee, then branches on the ID string:
		/// "701" gets the non-production profile and any other value, including null or empty, gets
		/// the paint profile with five previous jobs and a current and next job. A final check
		/// clears ClockPwd for three IDs. Example: "201" takes the else branch, so Department is
		/// "Paint" and Efficiency "120%", and then ClockPwd becomes "" at the last check; "999"
		/// keeps ClockPwd "test".
		/// </summary>
		public static EmployeeDetails GetEmployeeDetails (string employeeName)
		{
			EmployeeDetails ed = new EmployeeDetails ();


			// These defaults hold for both branches below; the branches only overwrite ClockPwd or
			// add fields, so every permission flag set here stays "Y" for every ID.
			ed.Status = "";
			ed.CanNonRev = "Y";
			ed.NonProd = "";
			ed.TimeStarted = "30/11/2011 14:00:00";
			ed.TimeRemaining = "6.2";
			ed.TSheetPwd = "test";
			ed.ClockPwd = "test";
			ed.NStage = "1";
			ed.CanWholeJob = "Y";
			ed.CanCtrl = "Y"; 	//can mark job finished
			ed.CanFinish = "Y";
			ed.CanReady = "Y"; 	//can mark job Ready for collection
			ed.CanValet = "Y";
			ed.CanSupp = "Y";

			// Exact, case-sensitive string comparison; "0701" or "701 " with a space fall to the
			// else branch and get the paint profile.
			if (employeeName == "701") {
				ed.Department = "non prod";
				ed.ClockPwd = "";
				// This branch sets no previous, current or next job and no Highlight flags, so
				// those keep whatever defaults EmployeeDetails gives them.
				ed.Efficiency = "100%";	
			} else {
				ed.Department = "Paint";
				// Each PrevJobN pairs with the description JDn of the same number, so a change to
				// one slot needs the matching change to the other.
				ed.PrevJob1 = "34712";
				ed.PrevJob2 = "34574";
				ed.PrevJob3 = "32777";
				ed.PrevJob4 = "26581";
				ed.PrevJob5 = "25649";
				ed.JD1 = "Ford Transit Ft";
				ed.JD2 = "Fiat Punto Acti";
				ed.JD3 = "Peugeot 307GLx";
				ed.JD4 = "Mercedes Benz SL55AMG";
				ed.JD5 = "Peugeot Boxster";
				ed.CurrentJob = "34930";
				ed.Efficiency = "120%";
				ed.CurrentStage = "3";
				ed.NextStage = "4";
				ed.NextJob = "35007";
				// Only slots 1 and 4 of the five previous-job slots have their Highlight flag set
				// here; slots 2, 3 and 5 keep their defaults.
				ed.Highlight1 = true;
				ed.Highlight4 = true;

			}
			// Runs after the branch so it can override the "test" password set at the start; "701"
			// has already had its ClockPwd cleared in its own branch, so this check only matters
			// for IDs that took the else branch.
			if (employeeName == "101" || employeeName == "201" || employeeName == "300") {
				ed.ClockPwd = "";		//user does NOT need job-specific clock password
			}

			return ed;
		}

		/// <summary>
		/// Builds eight employees in a fresh list. The first digit of each ID equals its
		/// DepartmentID, so "302" sits in department "3" and "700" in department "7"; NClock tests
		/// the first character of an ID for "7", which matches the two department-7 entries here.
		/// Entries with a ClockedOntoJobNumber, either a job number or a word such as "BREAK",
		/// mostly also get a StartTime, while the others carry a one-letter OtherActivity code
		/// instead.
		/// </summary>
		public static List<EmployeeListEmployee> GetEmployeeList ()
		{
			var eList = new List<EmployeeListEmployee> ();

			// One variable is reused for all eight entries, but a new EmployeeListEmployee is
			// created before each block fills it in.
			var e = new EmployeeListEmployee ();
			e.Name = "Alan Holloway";
			e.ID = "100";
			e.OtherActivity = "A";
			e.DepartmentID = "1";
			e.DepartmentDescription = "Panel";
			eList.Add (e);

			e = new EmployeeListEmployee ();
			e.Name = "Chris Marsh";
			e.ID = "101";
			e.Efficiency = 120.0F;
			e.ClockedOntoJobNumber = "35892";
			// Computed from the device clock at the moment of the call, in local time because
			// DateTime.Now is used, so repeated calls give different start times that are always
			// one hour back.
			e.StartTime = System.DateTime.Now.AddHours (-1);
			e.DepartmentID = "1";
			e.DepartmentDescription = "Panel";
			eList.Add (e);

			e = new EmployeeListEmployee ();
			e.Name = "Jason Fenwick";
			e.OtherActivity = "C";
			e.ID = "200";
			e.DepartmentID = "2";
			e.DepartmentDescription = "Paint";
			eList.Add (e);

			e = new EmployeeListEmployee ();
			e.Name = "Tom Hartley";
			e.ID = "201";
			e.DepartmentID = "2";
			e.DepartmentDescription = "Paint";
			e.ClockedOntoJobNumber = "BREAK";
			e.StartTime = System.DateTime.Now.AddHours (-1);
			e.Efficiency = 110.0F;
			eList.Add (e);

			e = new EmployeeListEmployee ();
			e.Name = "Eric Holloway";
			e.ID = "302";
			e.DepartmentID = "3";
			e.DepartmentDescription = "MET";
			e.OtherActivity = "E";
			eList.Add (e);

			e = new EmployeeListEmployee ();
			e.Name = "Simon Thornby";
			e.ID = "303";
			e.DepartmentID = "3";
			e.DepartmentDescription = "MET";
			e.ClockedOntoJobNumber = "35937";
			e.StartTime = System.DateTime.Now.AddHours (-1);
			eList.Add (e);

			e = new EmployeeListEmployee ();
			e.Name = "Rob Gresley";
			e.ID = "700";
			e.DepartmentID = "7";
			e.DepartmentDescription = "Non Prod";
			e.ClockedOntoJobNumber = "ONSITE";
			e.StartTime = System.DateTime.Now.AddHours (-1);
			eList.Add (e);

			e = new EmployeeListEmployee ();
			e.Name = "Paul Rowland";
			e.ID = "701";
			e.DepartmentID = "7";
			e.DepartmentDescription = "Non Prod";
			// This entry has a ClockedOntoJobNumber but no StartTime, so its StartTime keeps the
			// default that EmployeeListEmployee gives it.
			e.ClockedOntoJobNumber = "LUNCH";
			eList.Add (e);

			return eList;
		}

		/// <summary>
		/// Returns four records joined by carriage returns ('\r'), each made of five '|'-separated
		/// fields; the last record has no trailing '\r', so splitting on '\r' gives exactly four
		/// items with no empty one at the end. JobNo does not change the result.
		/// </summary>
		public static string GetIOSParts(string JobNo)
		{
			string Result = string.Empty;

			Result += "Parts|BADGEBOX|R/R Bumper Rubber|0051826660|1" + '\r';
			Result += "Parts|Service|Car Care Kit|STOCK|1" + '\r';
			Result += "Parts|Service|Sundries|SUND|1" + '\r';
			// The char '\r' is appended to a string on the lines above, which C# turns into string
			// concatenation; this last record is left without it.
			Result += "Other|Service|E.P.A. Charge       Specialist|EPA|1";

			return Result;
		}

		/// <summary>
		/// Builds an image server configuration holding two category lists of four entries each.
		/// Every category is a display name, a two-letter code and a flag; in the estimate list
		/// only "ME" has the flag set to true, while the job list repeats "ME" with false. The "IM"
		/// passed to the constructor is also the code of the first category in both lists and the
		/// category of every photo from GetJobImages.
		/// </summary>
		public static ImageServerConfig GetImageServerConfig()
		{
			ImageServerConfig Config = new ImageServerConfig ("", "", false, "IM");

			Config.AutoName = false;

			// Fresh lists are assigned before the adds below, so each list holds exactly the four
			// entries added here and nothing else.
			Config.EstimateCategories = new ImageServerCategoryList ();
			Config.JobCategories = new ImageServerCategoryList ();

			Config.EstimateCategories.Items.Add (new ImageServerCategory ("Image", "IM", false));
			Config.EstimateCategories.Items.Add (new ImageServerCategory ("Documents", "DO", false));
			Config.EstimateCategories.Items.Add (new ImageServerCategory ("Methodologies", "ME", true));
			Config.EstimateCategories.Items.Add (new ImageServerCategory ("Archiology", "AR", false));

			Config.JobCategories.Items.Add (new ImageServerCategory ("Image", "IM", false));
			Config.JobCategories.Items.Add (new ImageServerCategory ("Documents", "DO", false));
			Config.JobCategories.Items.Add (new ImageServerCategory ("Methodologies", "ME", false));
			Config.JobCategories.Items.Add (new ImageServerCategory ("Workshop Images", "WI", false));

			return Config;
		}

		/// <summary>
		/// Returns four photos loaded from the Image01 to Image04 drawable resources, each with
		/// matching notes and file name and the category "IM". PhotoDate is read from the clock as
		/// each photo is built, so the four dates can differ by a few milliseconds. The Job
		/// argument does not change the result.
		/// </summary>
		public static PhotoList GetJobImages(KeyServerJob Job)
		{
			var Photos = new PhotoList ();

			Photo p = new Photo ();

			// InterfaceLayer.Image is built from the resource ID, so renaming or removing a
			// drawable changes which image appears here or breaks the build through the generated
			// Resource class.
			p.Image = new InterfaceLayer.Image(Resource.Drawable.Image01 );
			p.Notes = "Image01";
			p.Category = "IM";
			p.PhotoDate = System.DateTime.Now;
			p.PhotoFileName = "Image01.jpg";

			Photos.Add (p);

			// A new Photo is created before each block fills it, so every entry in the list is its
			// own object.
			p = new Photo ();

			p.Image = new InterfaceLayer.Image(Resource.Drawable.Image02 );
			p.Notes = "Image02";
			p.Category = "IM";
			p.PhotoDate = System.DateTime.Now;
			p.PhotoFileName = "Image02.jpg";

			Photos.Add (p);

			p = new Photo ();

			p.Image = new InterfaceLayer.Image(Resource.Drawable.Image03 );
			p.Notes = "Image03";
			p.Category = "IM";
			p.PhotoDate = System.DateTime.Now;
			p.PhotoFileName = "Image03.jpg";

			Photos.Add (p);

			p = new Photo ();

			p.Image = new InterfaceLayer.Image(Resource.Drawable.Image04 );
			p.Notes = "Image04";
			p.Category = "IM";
			p.PhotoDate = System.DateTime.Now;
			p.PhotoFileName = "Image04.jpg";

			Photos.Add (p);

			return Photos;

		}

		/// <summary>
		/// Reads the whole of GetJobInfo.txt from Core/DemoData and returns it unchanged; JobNo and
		/// Department do not change the result. Path.Combine inserts the platform's separator, and
		/// the path is relative, so it resolves against the process's current directory. A missing
		/// file makes the StreamReader constructor throw FileNotFoundException or
		/// DirectoryNotFoundException.
		/// </summary>
		public static string GetJobInfo(string JobNo, int Department)
		{
			var stream = new System.IO.StreamReader(System.IO.Path.Combine("Core", "DemoData", "GetJobInfo.txt"));

			var x = stream.ReadToEnd();
			// Close runs only after ReadToEnd returns; if ReadToEnd throws, the exception leaves
			// the method before this line.
			stream.Close();
			return x;

		}

		/// <summary>
		/// Builds one Base64 text from many literal chunks, decodes it to bytes and turns the bytes
		/// into a string with ASCII, where any byte above 127 becomes '?'. The chunks are split
		/// only to keep lines short; their order matters and the joined text must stay valid
		/// Base64, with a length that is a multiple of four and '=' padding only at the end, or
		/// Convert.FromBase64String throws FormatException. The result is the input that
		/// GetJobStagesAsIOSStageList parses.
		/// </summary>
		public static string GetJobStages()
		{
			var s = string.Empty;
			// Chunk boundaries fall at arbitrary points inside the encoded text, so a chunk cannot
			// be edited on its own; any change means re-encoding the whole string.
			s += "e1xydGYxXGFuc2lcYW5zaWNwZzEyNTJcY29jb2FydGYxMDM4XGNvY29hc3VicnRmMzYwDQp7XGZvbnR0YmxcZjBcZ";
			s += "nN3aXNzXGZjaGFyc2V0MCBIZWx2ZXRpY2E7fQ0Ke1xjb2xvcnRibDtccmVkMjU1XGdyZWVuMjU1XGJsdWUyNTU7fQ";
			s += "0KXHBhcGVydzExOTAwXHBhcGVyaDE2ODQwXG1hcmdsMTQ0MFxtYXJncjE0NDBcdmlld3c5MDAwXHZpZXdoODQwMFx";
			s += "2aWV3a2luZDANClxwYXJkXHR4NTY2XHR4MTEzM1x0eDE3MDBcdHgyMjY3XHR4MjgzNFx0eDM0MDFcdHgzOTY4XHR4";
			s += "NDUzNVx0eDUxMDJcdHg1NjY5XHR4NjIzNlx0eDY4MDNccWxccW5hdHVyYWxccGFyZGlybmF0dXJhbA0KDQpcZjBcZ";
			s += "nMyNCBcY2YwIDx0ZXh0Zm9ybWF0IHRhYnN0b3BzPSdbMTAwLDIzMCwzMzAsNDIwLDQ4MF0nPjxmb250IHNpemU9Jz";
			s += "EwJz48Yj5Kb2IgTnVtYmVyPC9iPiYjMDk7IDI1NjQ5ICYjMDk7PGI+UmVnIE5vPC9iPiYjMDk7IEFCMTJDREUgJiM";
			s += "wOTs8YnI+PGI+Q3VzdG9tZXI8L2I+JiMwOTsgRnJlZCBGbGludHN0b25lICYjMDk7PGI+S2V5IFRhZzwvYj4mIzA5";
			s += "OyAwICYjMDk7PGJyPjxiPk1ha2U8L2I+JiMwOTsgUGV1Z2VvdCAmIzA5OzxiPkR1ZSBPdXQgRGF0ZTwvYj4mIzA5O";
			s += "yAxNS8xMS8yMDEyIDE3LjAwICYjMDk7PGJyPjxiPk1vZGVsPC9iPiYjMDk7IEJveGVyIEF1dG9zbGVlcGVyIEx1eG";
			s += "9yICYjMDk7PGI+UGFydHMgTG9jYXRpb248L2I+JiMwOTsgICYjMDk7PGJyPjxiPkxvY2F0aW9uPC9iPiYjMDk7IE1";
			s += "haW4gU2l0ZSAmIzA5Ozxicj48Yj5Db21tZW50cyYjMDk7IDwvYj4gJiMwOTs8YnI+PGI+JiMwOTsgPC9iPiAmIzA5";
			s += "Ozxicj48Yj5UaW1lczwvYj4mIzA5O0NvbmZpcm1lZCAmIzA5OzxiPlN0YXR1czwvYj4mIzA5Ozxicj48YnI+PC90Z";
			s += "Xh0Zm9ybWF0Pjx0ZXh0Zm9ybWF0IHRhYnN0b3BzPSdbMjAsMTAwLDIwMCwzMDAsNDAwLDUwMF0nPiYjMDk7PGI+RG";
			s += "VwYXJ0bWVudHMmIzA5OzwvYj48Zm9udCBjb2xvcj0nI0ZGMDAwMCc+UGFuZWwgJiMwOTsgPC9mb250PiA8Zm9udCB";
			s += "jb2xvcj0nIzAwMDBGRic+UGFpbnQgJiMwOTsgPC9mb250PiA8Zm9udCBjb2xvcj0nIzAwQUEwMCc+TWV0ICYjMDk7";
			s += "IDwvZm9udD4gPGJyPiYjMDk7PGI+QWxsb3dlZCAmIzA5OzwvYj48Zm9udCBjb2xvcj0nI0ZGMDAwMCc+IDAuMDAgJ";
			s += "iMwOTsgPC9mb250PiA8Zm9udCBjb2xvcj0nIzAwMDBGRic+IDAuMDAgJiMwOTsgPC9mb250PiA8Zm9udCBjb2xvcj";
			s += "0nIzAwQUEwMCc+IDAuMDAgJiMwOTsgPC9mb250PiA8YnI+JiMwOTs8Yj5Cb29rZWQgJiMwOTs8L2I+PGZvbnQgY29";
			s += "sb3I9JyNGRjAwMDAnPiAwLjAwICYjMDk7IDwvZm9udD4gPGZvbnQgY29sb3I9JyMwMDAwRkYnPiAwLjAwICYjMDk7";
			s += "IDwvZm9udD4gPGZvbnQgY29sb3I9JyMwMEFBMDAnPiAwLjAwICYjMDk7IDwvZm9udD4gPGJyPjxicj48L3RleHRmb";
			s += "3JtYXQ+PHRleHRmb3JtYXQgdGFic3RvcHM9J1syMCw1NSw5NSwxMzUsMTc1LDIxNSwyNTUsMjk1LDMzNSwzNzUsND";
			s += "E1LDQ1NSw0OTUsNTM1LDU3NSw2MTVdJz4mIzA5OzxiPlN0YWdlczwvYj48Zm9udCBjb2xvcj0nIzAwQUEwMCc+JiM";
			s += "wOTsgR2VvPC9mb250PiZuYnNwOzxmb250IGNvbG9yPScjMDBBQTAwJyBzaXplPSc2Jz4mIzA5OyBNZXQgSW5pdGlh";
			s += "PC9mb250PiZuYnNwOzxmb250IGNvbG9yPScjRkYwMDAwJyBzaXplPSc4Jz48Yj48aT4mIzA5OyBQYW5lbDwvaT48L";
			s += "2I+IDwvZm9udD4mbmJzcDs8Zm9udCBjb2xvcj0nIzAwMDBGRicgc2l6ZT0nOSc+JiMwOTsgUGFpbnQ8L2ZvbnQ+Jm";
			s += "5ic3A7PGZvbnQgY29sb3I9JyMwMEFBMDAnIHNpemU9JzYnPiYjMDk7IE1ldCBGaW5hbDwvZm9udD4mbmJzcDs8Zm9";
			s += "udCBjb2xvcj0nIzAwQUEwMCc+JiMwOTsgTWVjaDwvZm9udD4mbmJzcDs8Zm9udCBjb2xvcj0nIzAwMDAwMCc+JiMw";
			s += "OTsgPC9mb250PiZuYnNwOzxmb250IGNvbG9yPScjMDAwMDAwJz4mIzA5OyA8L2ZvbnQ+Jm5ic3A7PGZvbnQgY29sb";
			s += "3I9JyMwMDAwMDAnPiYjMDk7IDwvZm9udD4mbmJzcDs8Zm9udCBjb2xvcj0nIzAwMDAwMCc+JiMwOTsgPC9mb250Pi";
			s += "ZuYnNwOzxmb250IGNvbG9yPScjMDAwMDAwJz4mIzA5OyA8L2ZvbnQ+Jm5ic3A7PGZvbnQgY29sb3I9JyMwMDAwMDA";
			s += "nPiYjMDk7IDwvZm9udD4mbmJzcDs8YnI+JiMwOTs8Yj5SZW1haW5pbmc8L2I+PGZvbnQgY29sb3I9JyMwMEFBMDAn";
			s += "ID4mIzA5OyAwLjAwIDwvZm9udD4mbmJzcDs8Zm9udCBjb2xvcj0nIzAwQUEwMCcgPiYjMDk7IDIuMDAgPC9mb250P";
			s += "iZuYnNwOzxmb250IGNvbG9yPScjRkYwMDAwJyA+PGI+PGk+JiMwOTsgMC4wMCA8L2k+PC9iPjwvZm9udD4mbmJzcD";
			s += "s8Zm9udCBjb2xvcj0nIzAwMDBGRicgPiYjMDk7IDAuMDAgPC9mb250PiZuYnNwOzxmb250IGNvbG9yPScjMDBBQTA";
			s += "wJyA+JiMwOTsgMC4wMCA8L2ZvbnQ+Jm5ic3A7PGZvbnQgY29sb3I9JyMwMEFBMDAnID4mIzA5OyAwLjAwIDwvZm9u";
			s += "dD4mbmJzcDs8YnI+JiMwOTs8Yj5TdGF0dXM8L2I+PGZvbnQgY29sb3I9JyMwMEFBMDAnID4mIzA5OyAtIDwvZm9ud";
			s += "D4mbmJzcDs8Zm9udCBjb2xvcj0nIzAwQUEwMCcgPiYjMDk7IC0gPC9mb250PiZuYnNwOzxmb250IGNvbG9yPScjRk";
			s += "YwMDAwJyA+PGI+PGk+JiMwOTsgLSA8L2k+PC9iPjwvZm9udD4mbmJzcDs8Zm9udCBjb2xvcj0nIzAwMDBGRicgPiY";
			s += "jMDk7IC0gPC9mb250PiZuYnNwOzxmb250IGNvbG9yPScjMDBBQTAwJyA+JiMwOTsgLSA8L2ZvbnQ+Jm5ic3A7PGZv";
			s += "bnQgY29sb3I9JyMwMEFBMDAnID4mIzA5OyAtIDwvZm9udD4mbmJzcDs8YnI+PGJyPjxicj48Zm9udCBjb2xvcj0nI";
			s += "0ZGRkZGRic+Tm8gVGltZTwvZm9udD48L3RleHRmb3JtYXQ+PGJyPjxicj48YnI+VGljayB3aGljaCBzdGFnZShzKS";
			s += "B5b3Ugd2FudCB0byBjbG9jayBvbiB0byAgPC9mb250Pjxmb250IHNpemU9JzgnIGNvbG9yPScjRkZGRkZGJz4gbnN";
			s += "0YWdlcz1ERENEREROTk5OTk5OTk5OTk5OTk5OTk4gPC9mb250Pn0=";

			// Decoding happens on every call; nothing is cached, so each call pays for the full
			// concatenation and decode again.
			return System.Text.ASCIIEncoding.ASCII.GetString (System.Convert.FromBase64String (s));
		}

		/// <summary>
		/// Feeds the decoded text from GetJobStages through
		/// KeyServerInterface.ConvertStringToIOSStageList, so the stages returned depend entirely
		/// on that converter's parsing of the text; GetJobStagesFromIOS gives a list built directly
		/// in code instead.
		/// </summary>
		public static IOSStageList GetJobStagesAsIOSStageList()
		{
			var s = GetJobStages();

			var sl = KeyServerInterface.ConvertStringToIOSStageList(s);

			return sl;

		}

		/// <summary>
		/// Builds four IOSStage objects by hand, reusing the ios1 variable for each new stage only
		/// after the previous one has been added to Stages. Department and OriginalDepartment carry
		/// the same code for every stage, and the codes match GetEmployeeList's departments: "1" is
		/// Panel, "2" Paint and "3" MET, so the first stage, "MET Initial", is in department "3".
		/// </summary>
		public static IOSStageList GetJobStagesFromIOS()
		{
			var iosList = new IOSStageList();

			var ios1 = new IOSStage();
			ios1.AllocatedTo = "Jason Fenwick";
			// Hours are doubles in the same units for allowed, booked and worked time; the first
			// stage has 3.1 allowed against 2.1 worked.
			ios1.AllowedHours = 3.1;
			ios1.BookedHours = 1.2;
			ios1.WorkedHours = 2.1;
			ios1.Complete = false;
			ios1.Continue = true;
			ios1.Department = "3";
			ios1.Description = "MET Initial";
			ios1.OperativeInitials = "JF";
			ios1.OriginalDepartment = "3";
			ios1.ProductiveFinish = true;
			ios1.StageName = "MET Initial";
			ios1.Used = true;

			iosList.Stages.Add(ios1);

			// A new object is created here rather than reusing the one already added, so changes
			// to this stage cannot alter the first entry in Stages.
			ios1 = new IOSStage();
			ios1.AllocatedTo = "Tom Hartley";
			ios1.AllowedHours = 10.3;
			ios1.BookedHours = 2.2;
			ios1.WorkedHours = 2.2;
			ios1.AllowedHours = 5.2;
			ios1.Complete = false;
			ios1.Continue = true;
			ios1.Department = "1";
			ios1.Description = "Panel";
			ios1.OperativeInitials = "JF";
			ios1.OriginalDepartment = "1";
			ios1.ProductiveFinish = true;
			ios1.StageName = "Panel";
			ios1.Used = true;

			iosList.Stages.Add(ios1);

			ios1 = new IOSStage();
			ios1.AllocatedTo = "Paul Rowland";
			ios1.AllowedHours = 3.1;
			ios1.BookedHours = 5.2;
			ios1.Complete = false;
			ios1.Continue = true;
			ios1.Department = "2";
			ios1.Description = "Paint";
			ios1.OperativeInitials = "BR";
			ios1.OriginalDepartment = "2";
			ios1.ProductiveFinish = true;
			ios1.StageName = "Paint";
			ios1.Used = true;

			iosList.Stages.Add(ios1);


			ios1 = new IOSStage();
			ios1.AllocatedTo = "Alan Holloway";
			ios1.AllowedHours = 3.1;
			ios1.BookedHours = 5.2;
			ios1.Complete = false;
			ios1.Continue = true;
			ios1.Department = "3";
			ios1.Description = "MET Final";
			ios1.OperativeInitials = "JF";
			ios1.OriginalDepartment = "3";
			ios1.ProductiveFinish = true;
			ios1.StageName = "MET Final";

			iosList.Stages.Add(ios1);

			return iosList;
		}

		/// <summary>
		/// Returns thirteen job records in one string. Each record is a run of '|'-separated fields
		/// ending in the marker EOR and a newline, so splitting on '\n' leaves an empty string
		/// after the last record. Most values are wrapped in single quotes, but the logo file name
		/// field is not, so a reader has to strip quotes only when they are present. Several values
		/// hold HTML-like markup with &lt;b&gt; and &lt;br&gt; tags.
		/// </summary>
		public static string GetJobsList ()
		{
			var record = string.Empty;

			//Job, Reg, Make, Model, Surname, DueIn, Ready, Collection, Finished, OutDateTime, BookedIn,
			//Estimated, Authorised, Invoiced, Title, Forename, Surname, Tel, History, Locations, DriversVIPMessage
			//Comments, VIPMessage, OnSite, DueDateTime, CustomerAddr, Email, Addr1, Addr2, Addr3, Addr4,
			//PostCode, Betterment, VAT, Excess, JobProgressStatus, CheckedOut, ValetVIPMessage, CCarVIPMessage,
			//CoCheckedOut, EightWeekVIPMessage, PartsOrderPhoned, PartsOrderFaxed, PartsOrderSent, PreferPartsOrderByPhone,
			//PreferPartsOrderByFax, PreferPartsOrderByEmail, PreferPartsSupplierLogo, PreferPartsSupplierDescription,
			//PreferPartsSupplierFreeHeldStock PreferPartsSupplierFreeHeldStockComment, PartsOrderFinalQuoteHours,
			//PreferPartsSupplierShortCode, TrackingNumber, CarCareKitLeftVehicle, ServiceDateTime, IsCarInWorkshop,
			//JobCurrentLocationID,PartsCurrentLocationID, Plugin55VIPMessage, wipChangeCode, wipChangeComment,
			//OverrideAccountID, AccountName

			record += "'35937'|'AD31XYZ'|'B M W'|'3'|'Granger'|'19/04/2011'|'True'|'True'|'True'|'True'|''|''|''|";
			// A record is spread over several += lines only to keep the lines short; a record ends
			// only where EOR\n appears, not at the end of each source line.
			record += "'19/04/2011'|'Mr'|'James'|'Granger'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|";
			record += "'Mill Lane'|'Eastbridge'|'Northshire'|'ZZ991AA'|'0.0'|'0.0'|'0'|''|''|''|''|'Finished'|";
			record += "'30/12/1899 00:00:00'|''|''|'30/12/1899 00:00:00'|''|''|'N'|'N'|'N'|'N'|'N'|'N'|CAR_LOGO.JPG|";
			record += "'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|'CHECK CUSTOMER INSURANCE DETAILS'|";
			record += "'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35938'|'T1EST'|'Ford'|'focus'|'Test'|'14/05/2011'|'False'|'False'|'False'|'False'|''|''|''|'13/05/2011'|";
			record += "'Mr'|''|'Andy'|''|'01632960123'|''|''|''|'Test Customer'|''|''|''|''|'0.0'|'0.0'|'0'|''|''|''|";
			record += "'aii lad'|'Parts Ordered'|'30/12/1899 00:00:00'|''|''|'30/12/1899 00:00:00'|''|''|'N'|'N'|'N'|'Y'|'N'|'N'|";
			record += "CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35939'|'TEST12'|'Daimler'|'eee'|'Tester'|'09/05/2011'|'False'|'False'|'False'|'False'|''|''|''|'06/05/2011'|''|";
			record += "''|''|'01632960123'|''|''|''|''|'Tester Rd'|''|''|''|''|'0.0'|'0.0'|'0'|''|''|''|''|'Started Work'|";
			record += "'30/12/1899 00:00:00'|''|''|'30/12/1899 00:00:00'|''|''|'Y'|'N'|'N'|'N'|'N'|'N'|CAR_LOGO.JPG|'Met Strip'|";
			record += "''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			// The record continues on the following lines; the space before the semicolon adds
			// nothing to the string.
			record += "'35941'|'X104GXH'|'Volkswagen'|'Passat'|'Holloway'|'17/05/2011'|'True'|'True'|'True'|'True'|''|''|" ;
			record += "''|'08/04/2011'|'Mr'|'Dean'|'Holloway'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|";
			record += "''|'ZZ991AA'|'0.0'|'0.0'|'0'|''|''|''|''|'Finished'|'30/12/1899 00:00:00'|''|''|'17/05/2011 09:30:00'|";
			record += "'James Granger'|'<b>From :</b> <br>Mr Dean Holloway<br>Unit 4<br>Mill Lane<br>Eastbridge<br>ZZ991AA<br><br>";
			record += "<b>Telephone </b> 01632960123  <br><b>Vehicle </b> VW Passat X104GNH<br><b>Courtesy Car</b> Yes<br><b>Key Tag</b> " ;
			record += " <br><b>Payment Method</b> Cash / Credit Card <br>'|'N'|'Y'|'N'|'N'|'Y'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|" ;
			record += "'Y'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35942'|'X104GNF'|'Volkswagen'|'passat'|'Holloway'|'17/05/2011'|'True'|'False'|'False'|'True'|''|''|''|'05/05/2011'|";
			record += "'Mr'|'Dean'|'Holloway'|'01632 960123'|''|''|''|''|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ991AA'|'0.0'|'0.0'|";
			record += "'0'|'110'|''|''|''|'Finished'|'17/05/2011 10:30:00'|'Dean Holloway'|'<b>To   :</b><br>Mr Dean Holloway<br>";
			record += "Unit 4<br>Mill Lane<br>Eastbridge<br><br>ZZ991AA<br><b>Vehicle </b> VW passat X104GNH<br><b>Telephone</b>";
			record += " 01632 960123  <br><b>Courtesy Car</b> Yes <br><b>Key Tag</b> 100 <br><b>Payment Method</b> Cash / Credit Card";
			record += "<br><br><br>'|''|''|''|'N'|'Y'|'Y'|'Y'|'N'|'Y'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|";
			record += "'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35943'|'X104GDH'|'Volkswagen'|'Passat'|'Walton'|'23/05/2011'|'False'|'True'|'True'|'False'|''|''|''|'02/05/2011'|'Mr'|";
			record += "'Darren'|'Walton'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ991AA'|'0.0'|";
			record += "'0.0'|'0'|'100'|''|''|''|'Not Estimated'|''|''|''|'17/05/2011 15:00:00'|'Dean Holloway'|'<b>From   :</b><br>";
			record += "Mr Darren Walton<br>Unit 4<br>Mill Lane<br>Eastbridge<br><br>ZZ991AA<br><b>Vehicle </b> VW Passat X104GNH<br><b>Telephone</b> 01632960123  <br><b>Courtesy Car</b> No <br><b>Key Tag</b> 100 <br><b>Payment Method</b> Cash / Credit Card<br><br>'|'Y'|'N'|'N'|'N'|'N'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35944'|'X104GNH'|'Volkswagen'|'Passat'|'Hartley'|'19/05/2011'|'True'|'False'|'False'|'True'|''|''|''|'19/05/2011'|'Miss'|'Melissa'|'Holloway'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ991AA'|'0.0'|'0.0'|'0'|'100'|''|''|''|'Finished'|'30/12/1899 00:00:00'|''|''|'19/05/2011 09:00:00'|'James Granger'|'<b>From   :</b><br>Miss Audrey Hepburn<br>Unit 4<br>Mill Lane<br>Eastbridge<br><br>ZZ991AA<br><b>Vehicle </b> VW Passat X104GNH<br><b>Telephone</b> 01632960123  <br><b>Courtesy Car</b> No <br><b>Key Tag</b> 100 <br><b>Payment Method</b> Cash / Credit Card<br><br><br><br>'|'N'|'Y'|'N'|'N'|'N'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35945'|'KM04NFR'|'Audi'|'A4 Avant Sport'|'Hartley'|'27/05/2011'|'False'|'False'|'True'|'False'|''|''|'FE12TVR'|'19/05/2011'|'Mr'|'Tom'|'Hartley'|''|'01632 960123'|''|''|'office@garage.example'|'Unit 4 Mill Lane'|'Eastbridge'|'Northshire'|''|'ZZ99 1AA'|'0.0'|'0.0'|'0'|'100'|''|''|''|'Estimated'|'30/12/1899 00:00:00'|''|''|'30/12/1899 00:00:00'|''|''|'Y'|'N'|'N'|'Y'|'N'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35946'|'T3EST'|'Volkswagen'|'Passat'|'Rabbit'|'12/11/2022'|'True'|'False'|'False'|'False'|''|''|''|'31/05/2011'|'Miss'|'Jessica'|'Rabbit'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ991AA'|'0.0'|'0.0'|'0'|''|''|''|''|'Not Estimated'|'30/12/1899 00:00:00'|''|''|'31/05/2011 14:00:00'|'Dean Holloway'|'<b>From   :</b><br>Miss Audrey Hepburn<br>Unit 4<br>Mill Lane<br>Eastbridge<br><br>ZZ991AA<br><b>Vehicle </b> VW Passat X104GNH<br><b>Telephone</b> 01632960123  <br><b>Courtesy Car</b> Yes <br><b>Key Tag</b>  <br><b>Payment Method</b> Adt Security<br><br>'|'N'|'N'|'Y'|'Y'|'N'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|'ORDER PARTS FROM OEM ONLY'|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35947'|'X104GEH'|'Volkswagen'|'Passat'|'Hopburn'|'11/11/2022'|'True'|'False'|'False'|'False'|''|''|''|'31/05/2011'|";
			// The literal breaks inside a quoted value here, and the += joins the two pieces with
			// nothing between them, so the value reads as one word in the result.
			record += "'Miss'|'Audrey'|'Hopburn'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'East";
			record += "bridge'|''|'ZZ991AA'|'0.0'|'0.0'|'0'|''|''|''|''|'Not Estimated'|'30/12/1899 00:00:00'|''|''|'31/05/2011 11:30:00'|'Dean Holloway'|'<b>From :</b> <br>Miss Jessica Rabbit<br>Unit 4<br>";
			record += "Mill Lane<br>Eastbridge<br>ZZ991AA<br><br><b>Telephone </b> 01632960123  <br><b>Vehicle </b> VW Passat X104GNH<br><b>Courtesy Car</b> No<br><b>Key Tag</b>  <br><b>Payment Method</b> Adt Security <br>'|'N'|'N'|'N'|'N'|'N'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35948'|'X104VHH'|'Volkswagen'|'Passat'|'Holloway'|'13/11/2022'|'True'|'False'|'False'|'False'|''|''|''|'31/05/2011'|'Mr'|''|'Holloway'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ991AA'|'0.0'|'0.0'|'0'|''|''|''|''|'Not Estimated'|'30/12/1899 00:00:00'|''|''|'31/05/2011 12:30:00'|'Dean Holloway'|'<b>From :</b><br>Tester<br>Unit 4<br>Mill Lane<br>Eastbridge<br><br>ZZ991AA<br><b>Vehicle </b> VW Passat X104GNH<br><b>Telephone</b> 01632960123  <br><b>Courtesy Car</b> No <br><b>Key Tag</b>  <br><b>Payment Method</b> Countrywide Accident A<br><br>'|'N'|'N'|'Y'|'N'|'N'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35949'|'X104IJH'|'Volkswagen'|'Passat'|'Rabbit'|'15/11/2022'|'True'|'False'|'False'|'False'|''|''|''|'31/05/2011'|'Miss'|'Melissa'|'Rabbit'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ991AA'|'0.0'|'0.0'|'0.01'|''|''|''|''|'Not Estimated'|'30/12/1899 00:00:00'|''|''|'31/05/2011 10:30:00'|'Dean Holloway'|'<b>From :</b> <br>Miss Jessica Rabbit<br>Unit 4<br>Mill Lane<br>Eastbridge<br>ZZ991AA<br><br><b>Telephone </b> 01632960123  <br><b>Vehicle </b> VW Passat X104GNH<br><b>Courtesy Car</b> No<br><b>Key Tag</b>  <br><b>Payment Method</b> Allianz Cornhill Ins <br>'|'N'|'N'|'N'|'N'|'Y'|'N'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|'DONT CALL CUSTOMER TILL AFTER 9th'|'N'|'TESCO'|'Tesco Insurance'|EOR\n";
			record += "'35950'|'X104AUH'|'Volkswagen'|'Passat'|'Holloway'|'12/11/2022'|'True'|'False'|'False'|'False'|''|''|''|'31/05/2011'|'Mr'|'Dean'|'Holloway'|'01632960123'|''|''|''|'office@garage.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ991AA'|'0.0'|'0.0'|'0.01'|''|''|''|''|'Not Estimated'|'30/12/1899 00:00:00'|''|''|'31/05/2011 15:00:00'|'Dean Holloway'|'<b>From   :</b><br>Tester<br>Unit 4<br>Mill Lane<br>Eastbridge<br><br>ZZ991AA<br><b>Vehicle </b> VW Passat X104GNH<br><b>Telephone</b> 01632960123  <br><b>Courtesy Car</b> No <br><b>Key Tag</b>  <br><b>Payment Method</b> Allianz Cornhill Ins<br><br>'|'N'|'N'|'N'|'N'|'N'|'Y'|CAR_LOGO.JPG|'Met Strip'|''|'1.4'|''|''|'N'|'0'|'0'|'9'|'17'|''|'N'|'TESCO'|'Tesco Insurance'|EOR\n";

			return record;
		}

		/// <summary>
		/// Returns 72 note lines, each ending in '\n' including the last, so splitting on '\n'
		/// gives a trailing empty entry. Every line has six single-quoted values separated by
		/// commas: a running number from 1 to 72, a user name, a date, a decimal number, a
		/// one-letter code and the note text. A long note is split across consecutive numbered
		/// lines that share the user, date and code, as notes 5 and 6 do.
		/// </summary>
		public static string GetJobsNotes ()
		{
			var notes = string.Empty;

			// Note texts can contain commas (note 5) and '|' (note 36), so a reader must split on
			// the quote-comma-quote sequence rather than on bare commas.
			notes += "'1','TRACEY','23/11/2010','10.8','S','Job Created'\n";
			notes += "'2','TRACEY','23/11/2010','10.8','S','Current location set to Main Site'\n";
			notes += "'3','TRACEY','23/11/2010','10.8','S','Start work early set to N'\n";
			notes += "'4','TRACEY','23/11/2010','10.8','B','Courtesy car required changed from  to ?   : Wants A Courtesy Car'\n";
			notes += "'5','CAPS','23/11/2010','10.8','X','Update from CAPS: Work Provider Ref = TBA, Claimwatch ref = 12345, Claimwatch'\n";
			notes += "'6','CAPS','23/11/2010','10.8','X','code = 2494'\n";
			// Both cases of some code letters appear, such as 'd' and 'D' or 'f' and 'F', so
			// comparing codes case-insensitively would merge them.
			notes += "'7','TRACEY','23/11/2010','11','f','Due In Date Changed from 11/11/2022 to 23/11/2010'\n";
			notes += "'8','TRACEY','23/11/2010','12.1','B','Courtesy car bookings for this job :-'\n";
			notes += "'9','TRACEY','23/11/2010','12.1','B','Courtesy Car AB01CDE Combo from 23/11/10 to 24/11/10'\n";
			notes += "'10','TRACEY','23/11/2010','12.1','F','Due In Time changed from 9.00 to 13.00'\n";
			notes += "'11','TRACEY','23/11/2010','12.1','S','Job flagged as On-Site, assigned Key tag 50'\n";
			notes += "'12','TRACEY','23/11/2010','12.1','S','Set as On Site on 23/11/2010'\n";
			notes += "'13','TRACEY','23/11/2010','12.9','B','Courtesy car bookings for this job :-'\n";
			notes += "'14','TRACEY','23/11/2010','12.9','B','Courtesy Car AB01CDE Combo from 23/11/10 to 08/12/10'\n";
			notes += "'15','ROB','23/11/2010','13.9','C','Mileage changed from 0 to 83918'\n";
			notes += "'16','ROB','23/11/2010','14.7','L','New image added to Job Documents  : 34930.pdf with caption  : 34930-1'\n";
			notes += "'17','ROB','23/11/2010','14.8','C','Model updated from Combo to Combo 2000'\n";
			notes += "'18','ROB','23/11/2010','14.8','I','Claim Reference updated from  to 654321'\n";
			notes += "'19','ROB','23/11/2010','14.8','I','Excess updated from 0.01 to 0'\n";
			notes += "'20','ROB','23/11/2010','14.8','E','Customer and vehicle details merged with estimate 12456'\n";
			notes += "'21','ROB','23/11/2010','14.8','d','Due Out Date Changed from 11/11/2022 to 12/11/2022'\n";
			notes += "'22','ROB','23/11/2010','14.8','D','Reason Due Out Date Changed : Changed From Special Date (CS)'\n";
			notes += "'23','ROB','23/11/2010','14.8','E','Linked to Estimate 12456. Hours on Estimate:'\n";
			notes += "'24','ROB','23/11/2010','14.8','E','Panel:24.50  Paint:10.90  Met:0.00'\n";
			notes += "'25','ROB','23/11/2010','14.8','S','Times set as provisional'\n";
			notes += "'26','ROB','23/11/2010','14.8','I','Labour value changed from 0 to 814.2'\n";
			notes += "'27','ROB','23/11/2010','14.8','I','Paint value changed from 0 to 510.55'\n";
			notes += "'28','ROB','23/11/2010','14.8','S','VIP Message switched on'\n";
			notes += "'29','ROB','23/11/2010','14.8','S','VIP Message set to I WILL IMPORT THE ESTIMATE WHEN/IF AGREED & AUTHORISED BY'\n";
			notes += "'30','ROB','23/11/2010','14.8','S','ENGINEER - TOM'\n";
			// This text and the next begin with the non-ASCII character '«', which an ASCII-only
			// encoding would turn into '?' if the string is encoded that way downstream.
			notes += "'31','ROB','23/11/2010','14.8','H','«Panel Time decreased from 19.60 to 0.00'\n";
			notes += "'32','ROB','23/11/2010','14.8','H','«Paint Time decreased from 8.17 to 0.00'\n";
			notes += "'33','ROB','23/11/2010','14.8','I','Labour value changed from 814.20 to 0.00'\n";
			notes += "'34','ROB','23/11/2010','14.8','I','Paint value changed from 510.55 to 0.00'\n";
			notes += "'35','ROB','23/11/2010','14.9','R','Set reminder #153454 for ROB - E-SCRIBE APPLIED FOR'\n";
			notes += "'36','ROB','26/11/2010','8.2','S','VIP Message changed to Hello Bob,| Please do not order any parts or start the'\n";
			notes += "'37','ROB','26/11/2010','8.2','S','repairs at the moment I will get back to you shortly.| Thanks| |'\n";
			notes += "'38','ROB','26/11/2010','8.2','S','01234 567890.'\n";
			notes += "'39','IAN','01/12/2010','8.7','M','spoke to Gareth @ Zenith - claim under discussion with Howard as there'\n";
			notes += "'40','IAN','01/12/2010','8.7','M','are other issues  with it -- awaiting response'\n";
			notes += "'41','IAN','01/12/2010','8.7','R','Set reminder #123456 for ROB - please call gareth if this hasn t been'\n";
			notes += "'42','IAN','01/12/2010','8.7','R','authorised and chase , thanks, Ian S'\n";
			notes += "'43','ROB','03/12/2010','9.9','R','Reminder #123456 set as actioned by  ROB'\n";
			notes += "'44','KAREN','03/12/2010','14.4','I','VAT Registered changed from Y to N'\n";
			notes += "'45','TRACEY','06/12/2010','10.6','B','Courtesy car bookings for this job :-'\n";
			notes += "'46','TRACEY','06/12/2010','10.6','B','Courtesy Car AB01CDE Combo from 23/11/10 to 17/12/10'\n";
			notes += "'47','TRACEY','09/12/2010','9.9','S','Current location changed to Birstall'\n";
			notes += "'48','TRACEY','13/12/2010','8.2','B','Courtesy car bookings for this job :-'\n";
			notes += "'49','TRACEY','13/12/2010','8.2','B','Courtesy Car AB01CDE Combo from 23/11/10 to 24/12/10'\n";
			notes += "'50','KAREN','14/12/2010','11.8','B','Courtesy car bookings for this job :-'\n";
			notes += "'51','KAREN','14/12/2010','11.8','B','Courtesy Car AB01CDE Combo from 23/11/10 to 14/12/10'\n";
			notes += "'52','KAREN','14/12/2010','13.8','M','Howard came to view vehicle 13th, does not want repair'\n";
			notes += "'53','KAREN','14/12/2010','13.8','S','Set as Total Loss on 13/12/2010'\n";
			notes += "'54','KAREN','14/12/2010','13.8','d','Due Out Date Changed from 12/11/2022 to 14/11/2022'\n";
			notes += "'55','TONY','16/12/2010','9.9','d','Due Out Date Changed from 14/11/2022 to 16/11/2022'\n";
			notes += "'56','ROB','21/12/2010','14.8','S','VIP Message changed to SEE F1 NOTES....'\n";
			notes += "'57','ROB','21/12/2010','14.8','M','Hi Chaps.'\n";
			notes += "'58','ROB','21/12/2010','14.8','M','Please see the copy email sent to Howard Hughes today as  below.'\n";
			notes += "'59','ROB','21/12/2010','14.8','M','Good Morning Howard,'\n";
			notes += "'60','ROB','21/12/2010','14.8','M','This mail serves to confirm our conversation last week regarding the above'\n";
			notes += "'61','ROB','21/12/2010','14.8','M','vehicle.'\n";
			notes += "'62','ROB','21/12/2010','14.8','M','We understand that you now wish to deal with this vehicle on a t/loss basis'\n";
			notes += "'63','ROB','21/12/2010','14.8','M','however do not want the vehicle collected by Delta Salvage until  you have'\n";
			notes += "'64','ROB','21/12/2010','14.8','M','arranged for some re-useable parts to be removed for use as donor parts for'\n";
			notes += "'65','PAUL','21/12/2010','14.8','M','potential fitment to other aspects of the fleet.  I understand that these'\n";
			notes += "'66','JAMES','21/12/2010','14.8','M','arrangements may take a few weeks to execute therefore I have also advised'\n";
			notes += "'67','ROB','21/12/2010','14.8','M','the repairer of the current position.'\n";
			notes += "'68','ROB','21/12/2010','14.8','M','I will diary to follow up the collection of the vehicle in three weeks time.'\n";
			notes += "'69','ROB','21/12/2010','14.8','M','Many thanks,Kind Regards,Gareth Someone'\n";
			notes += "'70','TOM','21/12/2010','14.8','S','VIP Message changed to SEE F1 NOTES.... LINE 57...'\n";
			notes += "'71','MORTY','12/04/2011','15.2','d','Due Out Date Changed from 16/11/2022 to 16/11/2022'\n";
			notes += "'72','MORTY','12/04/2011','15.2','D','Reason Due Out Date Changed   : Await Authority (AA)'\n";

			return notes;
		}

		/// <summary>
		/// Builds one fixed KeyServerJob as a new object on each call. The payment amounts are
		/// doubles, with an excess of 250.0, a betterment of 10.0 and VAT of 0.0, and the
		/// collection, delivery and courtesy car flags are all true while JobComplete is false.
		/// </summary>
		public static KeyServerJob GetKeyServerJob ()
		{
			var job = new KeyServerJob ();

			job.JobNo = "35931";
			job.CustomerTitle = "Mr";
			job.CustomerForename = "Jason";
			job.CustomerSurname = "Fenwick";
			job.CustomerPhoneHome = "01632 960123";
			job.CustomerAddress1 = "Unit 4";
			job.CustomerAddress2 = "Mill Lane";
			job.CustomerAddress3 = "Eastbridge";
			job.CustomerAddress4 = "";
			job.CustomerPostCode = "ZZ99 1AA";
			job.PaymentBetterment = 10.0;
			job.PaymentVAT = 0.0;
			job.PaymentExcess = 250.0;
			job.KeyTag = "15";
			job.VehicleMake = "FORD";
			job.VehicleModel = "Focus";
			job.VehicleRegNo = "AB12CDE";
			job.VehicleVIN = "JALMX6AB4V12A123456";
			job.Collection = true;
			job.Delivery = true;
			job.JobComplete = false;
			job.CourtesyCar = true;
			job.CourtesyCarIdent = "554";
			job.Notes = "Demo Data";
			job.SpecialNotes = "Demo Data";

			return job;
		}

		/// <summary>
		/// Checks only that password equals username, exactly and case-sensitively; on a mismatch
		/// it returns null and changes nothing, so callers must test for null. On a match it
		/// records the current time in ConfigMetaData.UserNameLastUsed, grants two base permissions
		/// and then adds more for three names. Example: "FRED"/"FRED" ends with five items,
		/// "GLOBAL"/"GLOBAL" with six and "ABC"/"ABC" with just the two base items. Two null
		/// strings also compare equal, giving a descriptor whose EmployeeID is null.
		/// </summary>
		public static SecurityDescriptor GetPermissions (string username, string password)
		{
			SecurityDescriptor sd = null;

			if (password == username) {
				// Written only on a successful match, so a failed attempt leaves the earlier value
				// in place.
				ConfigMetaData.UserNameLastUsed = System.DateTime.Now;

				sd = new SecurityDescriptor ();
				sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.ProductiveClockOn, "Y"));
				sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.Reminders, "Y"));
				sd.EmployeeName = "John Doe";
				// Set for every match; the IAN and FRED cases overwrite it with the same text, and
				// any other name keeps the username as given.
				sd.EmployeeID = username;

				// Case labels match exactly, so "fred" or "Global" fall through with only the two
				// base permissions and the default EmployeeName.
				switch (username) {
				case "IAN":
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.WorkshopControl, "Y"));
					sd.EmployeeName = "IAN";
					sd.EmployeeID = "IAN";
					break;
				case "FRED":
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.VehicleCollection, "Y"));
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.VehicleCheckIn, "Y"));
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.Estimates, "Y"));
					sd.EmployeeName = "FRED";
					sd.EmployeeID = "FRED";
					break;
				// Unlike the other two cases, this one does not set EmployeeID again; it keeps the
				// username assigned above, which is the same text.
				case "GLOBAL":
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.WorkshopControl, "Y"));
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.VehicleCollection, "Y"));
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.VehicleCheckIn, "Y"));
					sd.EmployeeName = "GLOBAL";
					sd.AllowedItems.Add (new KeyValuePair (Constants.Permissions.Estimates, "Y"));
					break;
				}
			}

			return sd;
		}

		/// <summary>
		/// Returns ten reminder records in one string, each ended by '¬' including the last, so a
		/// split on '¬' gives an empty final element. Each record starts with a quoted reminder
		/// number and keeps its values in single quotes. The username argument filters nothing;
		/// every caller gets the same ten records.
		/// </summary>
		public static string GetReminders (string username)
		{
			var reminders = string.Empty;

			reminders += "'140850'|'DAVEM'|'Please order parts thnks','Ian Sutton'|'J'|'35921'|'IANO'|'30/03/2012 11:00:00'¬'140866'|'DAVEM'|'please order additional lines','Ian Sutton'|'J'|''|'IANO'|'30/03/2012 11:00:00'¬'140877'|'DAVEM'|'CHECK FOR EXCESS PARTS - SPEAK TO FITTER'|'J'|'35802'|'TRACEY'|'30/03/2012 11:00:00'¬'140881'|'DAVEM'|'CHECK FOR EXCESS PARTS - SPEAK TO FITTER'|'J'|'35775'|'RICHARD'|'30/03/2012 11:00:00'¬'140885'|'DAVEM'|'PLEASE ORDER PARTS, ON SITE, THANKS BOB.'|'J'|'35848'|'ROB'|'30/03/2012 11:00:00'¬'140892'|'DAVEM'|'CHECK FOR EXCESS PARTS - SPEAK TO FITTER'|'J'|'35868'|'TRACEY'|'30/03/2012 11:00:00'¬'140897'|'DAVEM'|'CHECK FOR EXCESS PARTS - SPEAK TO FITTER'|'J'|'35710'|'RICHARD'|'30/03/2012 11:00:00'¬'140916'|'DAVEM'|'CHECK FOR EXCESS PARTS - SPEAK TO FITTER'|'J'|'35873'|'SUTTON'|'30/03/2012 11:00:00'¬'140930'|'DAVEM'|'CHECK FOR EXCESS PARTS - SPEAK TO FITTER'|'J'|'35898'|'SUTTON'|'30/03/2012 11:00:00'¬'141134'|'DAVEM'|'CHECK FOR EXCESS PARTS - SPEAK TO FITTER'|'J'|'35743'|'PAUL'|'30/03/2012 11:00:00'¬";

			return reminders;
		}

		/// <summary>
		/// Returns the same markup for any JobNo: a heading, then a header row and two request
		/// rows. The quote variable holds one double-quote character so that font size attributes
		/// are written in double quotes while tabstops uses single quotes. Each row switches to
		/// font size 7 for the request text and back to size 8 for the status column.
		/// </summary>
		public static string GetSuppJob (string JobNo)
		{
			string quote = "\"";
			string result = string.Empty;

			// Markup with &#09; tab entities aligned by the tabstops list. The column order is
			// Employee, Date, Request, Status.
			result += "Requests for Job 35925 : <br> <br><textformat tabstops='[80,120,440,500]'><font size=" + quote + "8" + quote;
			result += "><b>Employee &#09; Date &#09; Request &#09; Status</b> <br>Chris Marsh &#09; 16/02/12 <font size=";
			result += quote + "7" + quote + "> &#09; Labour Request: Need extra hour on MET Initial as the bolts are all siezed </font>";
			result += "<font size=" + quote + "8" + quote + "> &#09; Unread <br>Tom Hartley &#09; 16/02/12 <font size=" + quote + "7" + quote;
			result += "> &#09; Parts Request: Need 2 extra 50mm no8 bolts as 2 have sheared </font><font size=" + quote + "8" + quote;
			result += "> &#09; Unread <br></font></textformat>";

			return result;
		}

		/// <summary>
		/// Returns twelve request rows for any EmpID, in the same four-column layout as GetSuppJob
		/// but with a job number in the first column and tabstops starting at 60. Every job number
		/// is wrapped in an anchor whose href holds 'asfunction:_global.myFunctionSupp,' followed
		/// by the same number, so the link target and the visible text must change together. Lines
		/// are split in the middle of tags and attribute values; only the joined string has to be
		/// well formed.
		/// </summary>
		public static string GetSuppMan (string EmpID)
		{
			string quote = "\"";
			string result = string.Empty;

			result += "Current Requests : <br> <br><textformat tabstops='[60,100,440,500]'><font size=" + quote;
			result += "8" + quote + "><b>Job &#09; Date &#09; Request &#09; Status</b> <br>";
			result += "<a href='asfunction:_global.myFunctionSupp,35925'>35925</a> &#09; 16/02/12 <font size=";
			result += quote + "7" + quote + "> &#09; Labour Request: Need extra hour on MET Initial as the bolts are all siezed ";
			result += "</font><font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,";
			result += "35925'>35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Parts Request: Need 2 extra ";
			result += "50mm no8 bolts as 2 have sheared </font><font size=" + quote + "8" + quote + "> &#09; Unread <br>";
			result += "<a href='asfunction:_global.myFunctionSupp,35925'>35925</a> &#09; 16/02/12 <font size=" + quote;
			result += "7" + quote + "> &#09; Parts Request: test line 1 </font><font size=" + quote + "8" + quote;
			result += "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,35925'>35925</a> &#09; ";
			result += "16/02/12 <font size=" + quote + "7" + quote + "> &#09; Parts Request: Need new bolts, these have sheared ";
			result += "</font><font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,";
			result += "35925'>35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Other Request: Valet </font>";
			result += "<font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,35925'>";
			result += "35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Other Request: Clean Engine Bay </font>";
			result += "<font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,35925'>";
			result += "35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Other Request: Refurb Wheels </font>";
			result += "<font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,35925'>";
			result += "35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Labour Request: Wheel Test Needs More ";
			result += "time </font><font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,";
			result += "35925'>35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Parts Request: Need Lacquer ";
			result += "</font><font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,";
			result += "35925'>35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Parts Request: Black Shine ";
			result += "Spray </font><font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,";
			result += "35925'>35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Other Request: MAF Test ";
			result += "</font><font size=" + quote + "8" + quote + "> &#09; Unread <br><a href='asfunction:_global.myFunctionSupp,";
			result += "35925'>35925</a> &#09; 16/02/12 <font size=" + quote + "7" + quote + "> &#09; Other Request: Prep </font>";
			// This closes the size-8 font opened by the last row and the textformat opened at the
			// start, ending the markup.
			result += "<font size=" + quote + "8" + quote + "> &#09; Unread <br></font></textformat>";

			return result;
		}

		/// <summary>
		/// Returns one TimeSheetList with two TimeSheets, one dated fromDate and one dated toDate;
		/// the Employee argument does not change the result and no sheet is made for any day in
		/// between. Start and End are decimal hours, and every item's Work equals End minus Start,
		/// so 8.5 to 11.1 gives 2.6. Each sheet's totals are the sums of its items, and the list
		/// totals are the sums of the sheets.
		/// </summary>
		public static TimeSheetList GetTimes (EmployeeDetails Employee, System.DateTime fromDate, System.DateTime toDate)
		{
			var times = new TimeSheetList ();

			// Totals across both sheets: booked 7.0 + 4.97 = 11.97 and worked 7.0 + 8.2 = 15.2.
			// The percentage equals 11.97 / 15.2 × 100 = 78.75. A change to any item means
			// updating the sheet sums, these totals, their Calculated copies and the percentage by
			// hand.
			times.RevenueHoursBook = 11.97;
			times.RevenueHoursPercent = 78.75;
			times.RevenueHoursWork = 15.2;
			times.TotalBook = 11.97;
			times.TotalWork = 15.2;
			times.TotalBookCalculated = 11.97;
			times.TotalWorkCalculated = 15.2;

			// First sheet: Book 2.6 + 1.9 + 2.5 = 7.0, and Work is the same, because Book equals
			// Work for each of its items.
			var sheet = new TimeSheet ();
			sheet.TimesheetDate = fromDate;
			sheet.TotalBook = 7.0;
			sheet.TotalWork = 7.0;

			var item = new TimeSheetItem ();
			item.Book = 2.6;
			item.End = 11.1;
			item.Job = "35940";
			item.Make = "Honda Civic EX 1.8";
			item.Reg = "E11ACS";
			item.Start = 8.5;
			item.Work = 2.6;
			sheet.TimeSheetItems.Add (item);

			item = new TimeSheetItem ();
			item.Book = 1.9;
			item.End = 13.0;
			item.Job = "35944";
			item.Make = "Audi A4 2.0i";
			item.Reg = "E17ACS";
			item.Start = 11.1;
			item.Work = 1.9;
			sheet.TimeSheetItems.Add (item);

			item = new TimeSheetItem ();
			item.Book = 2.5;
			item.End = 16.0;
			item.Job = "35945";
			item.Make = "Mazda 6";
			item.Reg = "AB12CDE";
			item.Start = 13.5;
			item.Work = 2.5;
			sheet.TimeSheetItems.Add (item);

			times.TimeSheets.Add (sheet);

			// Second sheet: Book 1.2 + 1.07 + 0.0 + 0.3 + 2.4 = 4.97 and Work 1.2 + 3.5 + 1.1 +
			// 0.0 + 2.4 = 8.2; here Book and Work differ for three items.
			sheet = new TimeSheet ();
			sheet.TimesheetDate = toDate;
			sheet.TotalBook = 4.97;
			sheet.TotalWork = 8.2;

			item = new TimeSheetItem ();
			item.Book = 1.2;
			item.End = 9.7;
			item.Job = "35945";
			item.Make = "Mazda 6";
			item.Reg = "AB12CDE";
			item.Start = 8.5;
			item.Work = 1.2;
			sheet.TimeSheetItems.Add (item);

			item = new TimeSheetItem ();
			item.Book = 1.07;
			item.End = 13.2;
			item.Job = "35940";
			item.Make = "Honda Civic EX 1.8";
			item.Reg = "E11ACS";
			// Starts where the previous item ended at 9.7, so the two spans are back to back; Work
			// 3.5 is 13.2 minus 9.7, while Book is only 1.07.
			item.Start = 9.7;
			item.Work = 3.5;
			sheet.TimeSheetItems.Add (item);

			item = new TimeSheetItem ();
			item.Book = 0.0;
			item.End = 14.6;
			item.Job = "35940";
			item.Make = "Honda Civic EX 1.8";
			item.Reg = "E11ACS";
			item.Start = 13.5;
			item.Work = 1.1;
			sheet.TimeSheetItems.Add (item);

			item = new TimeSheetItem ();
			item.Book = 0.3;
			item.End = 14.6;
			item.Job = "35940";
			item.Make = "Honda Civic EX 1.8";
			item.Reg = "E11ACS";
			// A zero-length span: Start equals End at 14.6, so Work is 0.0 even though Book is
			// 0.3.
			item.Start = 14.6;
			item.Work = 0.0;
			sheet.TimeSheetItems.Add (item);

			item = new TimeSheetItem ();
			item.Book = 2.4;
			item.End = 17.0;
			item.Job = "35945";
			item.Make = "Mazda 6";
			item.Reg = "AB12CDE";
			item.Start = 14.6;
			item.Work = 2.4;
			sheet.TimeSheetItems.Add (item);

			times.TimeSheets.Add (sheet);

			return times;
		}

		/// <summary>
		/// Sets four fixed fields on input and returns that same input. The branch depends on
		/// OnJobNumber: an empty string means clocking off, and then an ID starting with "7" gets
		/// on-site text in Output while any other ID gets clock-off text in Message, not Output; a
		/// non-empty value gets clock-on text in Output. Example: OnJobNumber "" with EmployeeID
		/// "101" and OffJobNumber "35892" gives Message "Employee is now clocked off job 35892". A
		/// null OnJobNumber is not equal to "" and takes the clock-on branch.
		/// </summary>
		public static NClockRecord NClock (NClockRecord input)
		{
			input.Type = "M";
			input.SequenceNumber = "1";
			input.Stage = "1";
			input.Warned = "Y";

			if (input.OnJobNumber == "") {
				// Needs EmployeeID to have at least one character: an empty ID makes Substring(0,
				// 1) throw ArgumentOutOfRangeException and a null one throws
				// NullReferenceException.
				if (input.EmployeeID.Substring (0, 1) == "7") {
					input.Output = "Employee had been on-site, not clocked onto a job for 3.14 hours.";
				} else {
					input.Message = "Employee is now clocked off job " + input.OffJobNumber;
				}
			} else {
				input.Output = "Employee is now clocked on to the job " + input.OnJobNumber;
			}

			return input;
		}

		/// <summary>
		/// Grants every request: returns "Y" and sets CanGoOff to "Y" and Line to "", whatever the
		/// employee and jobs. Both out parameters must be assigned before the method returns, which
		/// the two assignments here do.
		/// </summary>
		public static string CanClock (string EmployeeNo, string JobOff, string JobOn, out string CanGoOff, out string Line)
		{
			CanGoOff = "Y";
			Line = "";
			return "Y";
		}

		/// <summary>
		/// Gives the same three answers as CanClock for every input.
		/// </summary>
		public static string can_clock (string EmployeeNo, string JobOff, string JobOn, out string CanGoOff, out string Line)
		{
			CanGoOff = "Y";
			Line = "";
			return "Y";
		}

		/// <summary>
		/// An instance method, so it needs a DemoInterface object built with the public
		/// constructor. Returns two records with '|'-separated fields and a '\n' between them; the
		/// second has no trailing newline. Each record's last field lists one or more courtesy cars
		/// separated by ", ".
		/// </summary>
		public string getCCarChangeoverList ()
		{
			var record = string.Empty;

			record += "35937" + '|';		//JobID				//
			record += "" + '|';				//AccountID			//
			record += "" + '|';				//AccountName		//		
			record += "" + '|';				//NotifyFullName	//
			record += "AB11CDE" + '|';		//Reg				//
			// DateTime.Today.ToString() uses the current culture's format and includes a midnight
			// time part, so whatever parses this field must use the same culture.
			record += System.DateTime.Today.ToString() + '|';		//ChangeOverDate	//
			record += "N" + '|';			//Provisional		//
			record += "New Car AM" + '|';	//ClaimantRef		//
			record += "DS11GXR Corsa value 11000 from 03/08/2012 to 13/08/2012" + '\n';	//Courtesy cars		//

			record += "35938" + '|';		//JobID				//
			record += "ZY11XWV" + '|';		//Reg				//
			record += System.DateTime.Today.ToString() + '|';		//ChangeOverDate	//
			record += "Y" + '|';			//Provisional		//
			record += "" + '|';				//ClaimantRef		//
			record += "" + '|';				//AccountID			//
			record += "" + '|';				//AccountName		//
			record += "Ends Tomorrow" + '|';//Description		//
			record += "WM11FBB Fiat 500 White value 10000 from 06/06/2012 to 08/06/2012, WM11HAE Fiat 500 White value 10000 from 09/06/2012 to 03/08/2012";	//Courtesy cars		//

			return record;

		}

		/// <summary>
		/// Fills six out values with three fixed job numbers and three descriptions, each descN
		/// describing allocN. source is passed by ref but is neither read nor assigned, so the
		/// caller's string stays as it was.
		/// </summary>
		public static void getallocated (ref string source, out string alloc1,
			out string alloc2, out string alloc3, out string desc1, out string desc2,
			out string desc3)
		{

			alloc1 = "34712";
			alloc2 = "34930";
			alloc3 = "35931";

			desc1 = "Fiat Punto XF";
			desc2 = "Jaguar XJ220";
			desc3 = "Toyota Sera";
		}

		/// <summary>
		/// Produces the same six values as getallocated for every call.
		/// </summary>
		public static void GetAllocated(ref string source, out string alloc1, out string alloc2, out string alloc3, out string desc1, out string desc2, out string desc3)
		{
			alloc1 = "34712";
			alloc2 = "34930";
			alloc3 = "35931";

			desc1 = "Fiat Punto XF";
			desc2 = "Jaguar XJ220";
			desc3 = "Toyota Sera";
		}

		/// <summary>
		/// Extends GetAllocated to five slots: slots 1 to 3 hold the same jobs and descriptions,
		/// slots 4 and 5 add two more, and each highlightN belongs to slot N. Only slots 2 and 5
		/// are highlighted. source is neither read nor assigned.
		/// </summary>
		public static void GetAllocated_Highlight(ref string source, out string alloc1, out string alloc2, out string alloc3, out string alloc4, out string alloc5, out string desc1, out string desc2, out string desc3, out string desc4, out string desc5, out bool highlight1, out bool highlight2, out bool highlight3, out bool highlight4, out bool highlight5)
		{
			alloc1 = "34712";
			alloc2 = "34930";
			alloc3 = "35931";

			alloc4 = "36014";
			alloc5 = "36254";

			desc1 = "Fiat Punto XF";
			desc2 = "Jaguar XJ220";
			desc3 = "Toyota Sera";
			
			desc4 = "Lancia Beta";
			desc5 = "Chrysler Crossfire";

			highlight1 = false;
			highlight2 = true;
			highlight3 = false;
			highlight4 = false;
			highlight5 = true;
		}

		/// <summary>
		/// Returns fixed markup with three entries for any JobNo. Each entry opens with "&lt;font
		/// &gt;", the concatenation of "&lt;font " and " &gt;" giving an empty attribute list, then
		/// the word Active, two tab entities, a name and one more tab entity; the last two entries
		/// are the same.
		/// </summary>
		public static string getbookings2 (string JobNo)
		{
			return "<font " + " >Active&#09;&#09;Tom Hartley&#09;<font " + " >Active&#09;&#09;Darren Holloway&#09;<font " + " >Active&#09;&#09;Darren Holloway&#09;";

		}

		/// <summary>
		/// Returns a new two-item list for any JobNo; these are the two distinct names from
		/// getbookings2's text, without its repeat.
		/// </summary>
		public static List<string> GetBookings (string JobNo)
		{
			var myBookings = new List<string>();
			myBookings.Add ("Tom Hartley");
			myBookings.Add ("Darren Holloway");
			return myBookings;

		}

		/// <summary>
		/// Clears LastError and returns an empty string; none of the arguments are used, so callers
		/// that read LastError after this call always find it empty.
		/// </summary>
		public static string setNewReminder(string RemindUser, string SetByUser, string Note, string RType, string Ident, bool Escalate, string ShowFrom)
		{
			LastError = "";

			return "";
		}

		//Reserved for demo use only downloads text from internal "drawables"
		public static string DownloadText(KeyServerJob Job, string DocumentKind, bool image)
		{
			// Picks the returned text from DocumentKind and image. Any two-character kind returns
			// "False,False" in both modes; a longer kind returns an encoded image in image mode,
			// or the text of one of two raw resources otherwise. Job does not change the result.
			var path = string.Empty;

			if(image)
			{
				// Two-character kinds include category codes such as "IM" and "ME" from
				// GetImageServerConfig. A null DocumentKind throws NullReferenceException here.
				if(DocumentKind.Length == 2)
					path = "False,False";
					else
					path = ImageStore.Hedgehog.ToBase64(0.7f);
			}
			else
			{
				if(DocumentKind.Length == 2)
					path = "False,False";
				else
				{

					// Exact, case-sensitive match; any other kind of three or more characters,
					// including "question", reads csample instead.
					if(DocumentKind == "Question")
					{
						var stream = ConfigMetaData.MainActivity.Resources.OpenRawResource(Resource.Raw.qsample);
						var reader = new System.IO.StreamReader(stream);

						// StreamReader decodes the resource as UTF-8 unless the bytes start with a
						// byte order mark naming another encoding, and ReadToEnd returns all of
						// it.
						path = reader.ReadToEnd();
					}
					else
					{
						var stream = ConfigMetaData.MainActivity.Resources.OpenRawResource(Resource.Raw.csample);
						var reader = new System.IO.StreamReader(stream);

						path = reader.ReadToEnd();
					}
				}
			}

			return path;
		}

		/// <summary>
		/// A private instance method, so it can only be called from inside this class on an object.
		/// Lower-casing the file name makes the match case-insensitive, so
		/// "CustomerAgreementPickup.XML" reads the pickup resource; any other name returns an empty
		/// string, and a null FileName throws NullReferenceException.
		/// </summary>
		private string GetReport(string FileName)

		{
			var report = string.Empty;
			
			if(FileName.ToLower() == "customeragreementpickup.xml")
			{
				var stream = ConfigMetaData.MainActivity.Resources.OpenRawResource(Resource.Raw.pickup);
				var reader = new System.IO.StreamReader(stream);

				report = reader.ReadToEnd();
			}
			
			// A second separate if rather than else if; since the two names differ, at most one
			// branch reads a resource.
			if(FileName.ToLower() == "customeragreementdropoff.xml")
			{
				var stream = ConfigMetaData.MainActivity.Resources.OpenRawResource(Resource.Raw.dropoff);
				var reader = new System.IO.StreamReader(stream);

				report = reader.ReadToEnd();
			}

			return report;
		}

		/// <summary>
		/// Returns one estimate record in the same '|'-separated, EOR-terminated form as
		/// GetJobsList, ending in a newline. Unlike the job records, empty values appear both as ''
		/// and as nothing between two bars, and one value is an unquoted -1, so a reader has to
		/// treat both empty forms alike and strip quotes only when present.
		/// </summary>
		public static string GetEstimateList()
		{
			//Estimate record	        (Built incrementally in version 5.3)
			//  0		EstimateNumber
			//	1		RegNo
			//	2		Make
			//	3		Model
			//	4		KeyTag
			//	5		DueInTime			
			//	6		Ready
			//	7		Collection
			//	8		Finished				
			//	9		Invoiced
			//	10		OutDateTime
			//	11		BookedIn
			//	12		Estimated
			//	13		Authorised
			//	14 		DateCreated
			//	15  	Title
			//	16		Forename
			//	17		Surname
			//	18		Tel (H)
			//	19		Tel (W)
			//	20		Tel (M)
			//	21		DriversName				(Most Recent Customer Name, Estimate System was made for)
			//	22		DriversEmail			(Most Recent Customer Email, Estimate System was made for)
			//	23		CustomerAddr1			(Most Recent Customer Address, Estimate System was made for)
			//	24		CustomerAddr2			(Ditto)
			//	25		CustomerAddr3			(Ditto)
			//	26		CustomerAddr4			(Ditto)
			//  27		CustomerPCOde			(Ditto)
			//	28		BetterMent
			//	29		VAT
			//  30		Excess
			//	31		EstimateStatus
			//	32		LinkedJobNo
			//	33		VINNumber                     (Can also be fetched from Linked Job)
			//	34		LabourRate
			//	35		PartsSupplierA
			//	36		PartsSupplierB
			//	37		FreeHeldStock
			//	38		CurrentLocationID		   
			//	39		VehicleLocationID		
			//	40		OffHire
			//	41 		IsPartiallyRegistered
			//	42		IsRefusedAcceptance
			//	43		IsRepairCompleted
			//  44      IsPostAppointment
			//	45		IsPartsAppearFinal,
			//	46		IsEstimateFaxed,
			//	47		IsEstimatePhoned,
			//	48		IsEstimateEmailed
			//	49		Images ImageName,Images ParameterA,Images ParameterB, Images SupplementaryInformation,                             
			//	50		Images CategoryPairsCommaDelimited, 
			//	51		Estimate ColourCode,Estimate Colour,
			//	52		EstimateGroup,EstimateGroup ImageIconPath,IsInsurance,
			//  53      Estimate VehicleModelID,Estimate InformerModelID, Estimate ModelDescription,
			//  54      Informer ManufacturerID,Informer ManufacturerName,
			//  55      Estimate Gearbox
			//  56      Estimate RegistrationDate
			//	57		Estimate TransmissionType,Estimate EngineDescription,Estimate EngineCapacity,Estimate FuelType,
			//	58		Estimate BodyType,Estimate DoorConfiguration, Estimate DriveConfiguration,
			//  59		Estimate NextServiceDate,Estimate NextServiceMileage,Estimate YearOfManufacture, Estimate LastUpdated
			//	60		Estimate NCDMVPosition
			//  61      Estimate RegistrattionWillBecome
			//  62		AccountName

			var record = string.Empty;

			// Appended to the empty string above, so the whole result is this single line with its
			// trailing newline.
			record += "'35980'|'E11ACS'|'Audi'|'A4'|''|'16/11/2022'||||||||'08/11/2013'|'Mr'|'Tom'|'Hartley'|'01632960123'|'01632960123'|'01632960123'|''|'info@bodyshop.example'|'Unit 4'|'Mill Lane'|'Eastbridge'|''|'ZZ99 1AA'|'0.0'|'0.0'|'250'|'101'|'DF0AXXGBBAYC01055'|''|''||||||||'N'|'N'|'N'|'N'|'N'|'N'||||||||||'15'|'16'|||'ESURE'|'Esure Insurance'||||-1||'30/12/1899'|||'Tom Hartley'|'TWO COAT METALLIC'|''|'30/12/1899'|'Blue'|'5-Door Hatch/Estate'|''|'Manual'|''|'101560'|'2.0 LTR'|''|''|''|''|''|''|''|''|''|''|''|''|''|''|''|''|'N'|''|'30/12/1899'|''|''|'30/12/1899'|'11/11/2013'|'35980'|EOR\n";

			return record;
		}

		/// <summary>
		/// Takes no arguments and sets nothing. Only getCCarChangeoverList and the private
		/// GetReport need an instance; every other member is static and can be used without one.
		/// </summary>
		public DemoInterface ()
		{
		}
	}
}
