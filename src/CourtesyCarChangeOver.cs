/*
 * Turns the key server's changeover text into records and matches them against jobs. The list's
 * FromKeyServerData splits the text into lines and hands each line to the record's parser, keeping
 * only the lines that parse. FindMatchingCourtesyCarEvent then compares each record's two car
 * dates with a job's due-in date. Every hit becomes an Event, and the matched car slot is blanked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using InterfaceLayer;

namespace uk.co.RenbeFen
{
	public class CourtesyCarChangeOverList
	{
		private List<CourtesyCarChangeOver> _Items = new List<CourtesyCarChangeOver>();
		
		public List<CourtesyCarChangeOver> Items
		{
			get { return _Items; }
			set { _Items = value; }
		}

		/// <summary>
		/// Returns an empty EventList when Items is null or nothing matches; a record whose two car
		/// dates both fall on the due-in day adds two events.
		/// </summary>
		public EventList FindMatchingCourtesyCarEvent(KeyServerJob job)
		{
			EventList returnEvents = new EventList();
			
			// Do actually checking etc...
			if (_Items != null)
			{
				foreach (CourtesyCarChangeOver itm in _Items)
				{
					// Only the date parts are compared, so the 14:00 or 10:00 time added to
					// Car1Date while parsing does not stop a match.
					if (itm.JobNo == job.JobNo && itm.Car1Date.Date == job.DueInDate.Date)
					{
						returnEvents.EventItems.Add(new Event(job,itm,ConfigMetaData.EmployeeID,true));
						// Blank this record
			            itm.Car1Date = DateTime.MinValue;
			            // Together with the MinValue date above, clearing the slot stops this car
			            // from matching again on a later call.
			            itm.Car1RegNo = "";
					}
					
					if (itm.JobNo == job.JobNo && itm.Car2Date.Date == job.DueInDate.Date)
					{
						returnEvents.EventItems.Add(new Event(job,itm,ConfigMetaData.EmployeeID,true));
						// Blank this record
			            itm.Car2Date = DateTime.MinValue;
			            itm.Car2RegNo = "";
					}
				}
			}
            
			return returnEvents;
		}
		
		
		public static CourtesyCarChangeOverList FromKeyServerData(string input)
		{
			CourtesyCarChangeOverList rList = new CourtesyCarChangeOverList();
			// Lines are split on CRLF only; an empty trailing line gives a single field, fails the
			// field-count check and is dropped.
			string[] itms = input.Split(new[]{"\r\n"}, StringSplitOptions.None);
			
			foreach (string itm in itms)
			{
				CourtesyCarChangeOver ccc =	CourtesyCarChangeOver.FromKeyServerData(itm);
                if (ccc != null)
                {
				    rList._Items.Add(CourtesyCarChangeOver.FromKeyServerData(itm));
                }
			}
			
			return rList;
		}
	}
	
	public class CourtesyCarChangeOver
	{
		private string _JobNo;
		private string _Car1RegNo;
		private DateTime _Car1Date;
		private bool _Car1PM;
		private string _Car2RegNo;
		private DateTime _Car2Date;
		private bool _Car2PM;
		private string _Description;
		private string _FullDescription;
		
		
		public string JobNo
		{
			get { return _JobNo; }
			set { _JobNo = value; }
		}
		
		public string Car1RegNo
		{
			get { return _Car1RegNo; }
			set { _Car1RegNo = value; }
		}
		
		public DateTime Car1Date
		{
			get { return _Car1Date; }
			set { _Car1Date = value; }
		}
		
		public bool Car1PM
		{
			get { return _Car1PM; }
			set { _Car1PM = value; }
		}
		
		public string Car2RegNo
		{
			get { return _Car2RegNo; }
			set { _Car2RegNo = value; }
		}
		
		public DateTime Car2Date
		{
			get { return _Car2Date; }
			set { _Car2Date = value; }
		}
		
		public bool Car2PM
		{
			get { return _Car2PM; }
			set { _Car2PM = value; }
		}
		
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		
		public string FullDescription
		{
			get { return _FullDescription; }
			set { _FullDescription = value; }
		}
		
		/// <summary>
		/// Expects nine '|'-separated fields, each possibly wrapped in single quotes, which are
		/// stripped. Dates must be dd/MM/yyyy and the PM flags must read True or False in any case,
		/// otherwise ParseExact or ToBoolean throws.
		/// </summary>
		public static CourtesyCarChangeOver FromKeyServerData(string input)
		{
			// KS returns  "'jobno'|'car1' |'date1'|'pm1'|'car2'|'date2' |'pm2'|'description1'|'description2'|"
			CourtesyCarChangeOver cCRes = null;
			
			string[] content = input.Split('|');
			
			// Any line without exactly 9 '|'-separated fields, plus an optional trailing separator, gives null.
			if (content.Length == 9 || (content.Length == 10 && content[9].Length == 0))
			{
				cCRes = new CourtesyCarChangeOver();
				
				cCRes.JobNo = content[0].Replace("\'","");
				cCRes.Car1RegNo = content[1].Replace("\'","");
				// A quoted empty value such as '' is two characters long, so the length test skips
				// it and the date stays MinValue.
				if (content[2].Length > 3)
				{
					cCRes.Car1Date = DateTime.ParseExact(content[2].Replace("\'",""),"dd/MM/yyyy",System.Globalization.CultureInfo.InvariantCulture);
				}
				if (content[3].Length > 3)
				{
					cCRes.Car1PM = Convert.ToBoolean(content[3].Replace("\'",""));
				}
                // Car1Date gets 14:00 when the first car is flagged PM and 10:00 otherwise, even
                // when no date was given.
                if (cCRes.Car1PM)
                {
                    cCRes.Car1Date = cCRes.Car1Date.AddHours(14);
                }
                else
                {
                    cCRes.Car1Date = cCRes.Car1Date.AddHours(10);
                }
				
				cCRes.Car2RegNo = content[4].Replace("\'","");            
				if (content[5].Length > 3)
				{				
					cCRes.Car2Date = DateTime.ParseExact(content[5].Replace("\'",""),"dd/MM/yyyy",System.Globalization.CultureInfo.InvariantCulture);
				}
				if (content[6].Length > 3)
				{
					cCRes.Car2PM = Convert.ToBoolean(content[6].Replace("\'",""));
				}
      
				cCRes.Description = content[7].Replace("\'","");
				cCRes.FullDescription = content[8].Replace("\'","");				
			}
			
			return cCRes;
		}
	}

}
