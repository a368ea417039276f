/*
 * Groups the events for one date along with collection, delivery and courtesy-car flags, and
 * converts them to and from a tagged text form. The constructor reads the text one tag at a time
 * through XML.Parse, parsing a nested Events block recursively. ToXML writes the header fields and
 * then each Event's own ToXML, indented one extra tab. Lookups and the progress and status
 * properties scan _Items in a straight line. Add and AddRange append only when an existing item
 * already matches, so a list built empty never grows through them.
 */
using System;
using uk.co.RenbeFen;
using InterfaceLayer;
using System.Collections.Generic;
using System.Linq;


namespace uk.co.RenbeFen
{
	public class EventList
	{
		//Each EventList contains all TS/FO and CC Events for a specified date
		//An EventList.Item is used for each employee.
		//We only report/store one EventList per employee per date
		//Therefore a dictionary, EventDateWindow.Events of EventLists
		//should store a single EventList for each employee per date

		List<Event> _Items = new List<Event>();

		private DateTime _EventDate = DateTime.MinValue;
		private String _EventMan = String.Empty;
		private Boolean _Collection = false;
		private Boolean _Delivery = false;
		private Boolean _CourtesyCar = false;

		public EventList() { }

		public EventList(String data, Boolean SkipPhotos = false)
		{
			// Parsing ends once two characters or fewer remain. Each XML.Parse call returns the
			// rest of the text after the tag it consumed.
			while (data.Length > 2)
			{
				String paramName;
				String param;
				data = XML.Parse(data, out paramName, out param);
				switch (paramName)
				{
					// An Events tag replaces _Items instead of appending to it, so any Event tags
					// read before it are dropped.
					case "Events": _Items = new EventList(param, SkipPhotos).EventItems; break;
					case "Event": _Items.Add(new Event(param,null,SkipPhotos)); break;
					case "EventDate": _EventDate = param.StringToDateTime(); break;
					// Convert.ToBoolean accepts only "True" or "False" (in any case). Any other
					// text throws a FormatException.
					case "Collection": _Collection = Convert.ToBoolean(param); break;
					case "Delivery": _Delivery = Convert.ToBoolean(param); break;
					case "CourtesyCar": _CourtesyCar = Convert.ToBoolean(param); break;
					case "AllEventsProgress": _AllEventsProgress = Convert.ToDouble(param); break;
					case "EventMan": _EventMan = param; break;
					// An empty tag name is skipped without logging. Any other unknown name is only
					// reported, and parsing carries on.
					default: if (paramName.Length > 0) Debug.Output("EventList: FromXML: Unknown ParameterName: " + paramName); break;
				}
			}
		}

		public void DebugOutputList(string title)
		{
			foreach (Event x in _Items)
				Debug.Output(title, x.ReportName);
		}

		public String ToXML(String Offset, Boolean StripKnownContent, Boolean HeaderDetailsOnly=false, Boolean PerformConversion = false)
		{
			String res = String.Empty;
            // An empty list gives an empty string, with no header fields written at all.
            if (_Items.Count > 0)
			{
                res += Offset + "<EventDate>" + InterfaceLayer.SystemUtils.DateTimeToString(_EventDate) + "</EventDate>\n";
				res += Offset + "<EventMan>" + _EventMan.ToXML(PerformConversion) + "</EventMan>\n";
				res += Offset + "<Collection>" + _Collection.ToString() + "</Collection>\n";
				res += Offset + "<Delivery>" + _Delivery.ToString() + "</Delivery>\n";
				res += Offset + "<CourtesyCar>" + _CourtesyCar.ToString() + "</CourtesyCar>\n";
				// This writes the stored field, which the constructor and SetEventProgress
				// maintain, not the value the AllEventsProgress property computes.
				res += Offset + "<AllEventsProgress>" + _AllEventsProgress.ToString() + "</AllEventsProgress>\n";
                res += Offset + "<Events>\n";
				foreach (Event item in _Items)
				{
                    res += item.ToXML(Offset +"\t", StripKnownContent, HeaderDetailsOnly, PerformConversion);
				}
                res += Offset + "</Events>\n";
			}
            return res;
		}

        /// <summary>
        /// Returns an event in the EventList with a matching name
        /// </summary>
        /// <param name="EventName"></param>
        /// <returns></returns>
        public Event GetEvent(String EventName)
		{
			// The loop does not stop at the first hit, so when several events share a name the
			// last one is returned.
			Event res = null;
			foreach(Event evt in _Items)
			{ 
				if (evt.EventName == EventName)
					res = evt; 
			}
			return res;
		}

        public Event GetEvent(Event eventHeader)
        {
            Event res = null;
            foreach (Event evt in _Items)
            {
                // An event must match on both EventName and ReportName. As with the name-only
                // overload, the last match wins.
                if ((evt.EventName == eventHeader.EventName) && (evt.ReportName == eventHeader.ReportName))
                {
                    res = evt;
                }
            }
            return res;
        }



		public List<Event> GetCCEvents(DateTime eventDate, String eventName)
		{
			List<Event> CCEvents = new List<Event>();
			foreach (Event evt in this.EventItems)
			{
				// Only the date parts are compared, so an event at 14:00 matches an eventDate of
				// that day at midnight.
				if (evt.EventName == eventName && evt.EventDate.Date == eventDate.Date)
				{
					CCEvents.Add(evt);
				}
			}
			return CCEvents;
		}

		/// <summary>
		/// Returns the Courtesy Car Event if found, or null if not found
		/// </summary>
		/// <returns></returns>
		public Event CCEvent()
		{
			Event cc = null;
			foreach (Event evt in this.EventItems)
			{
				// Unlike GetEvent, this stops at the first courtesy-car event.
				if (evt.CourtesyCar)
				{
					cc = evt;
					break;
				}
			}
			return cc;
		}

        /// <summary>
        /// EventLists can contain multiple events for an employee for a given date a collection or Delivery or CC event. 
        ///Add it to an EventList.Event item relating to the employee
       ///Store it in the appropriate EventList.Event item and EventList.
        /// </summary>
        /// <param name="e"></param>
        public void Add(Event e)
        {
            bool canAdd = false;
            foreach (Event evt in _Items)
            {
                // An event is accepted only if an existing item has the same calendar date,
                // EventType and EmployeeName. Otherwise it is silently ignored.
                if (e.EventDate.Date == evt.EventDate.Date && e.EventType == evt.EventType && e.EmployeeName == evt.EmployeeName)
                        canAdd = true;
            }
            if (canAdd)
            {
                 _Items.Add(e);
            }
        }
		        /// <summary>
		/// EventLists can contain multiple events for an employee for a given date a collection or Delivery or CC event. 
		///Add it to an EventList.Event item relating to the employee
		///Store it in the appropriate EventList.Event item and EventList.
		/// </summary>
		/// <param name="source"></param>
		public void AddRange(List<Event> source)
		{

			foreach (Event sourceEvent in source)
			{
				Boolean canAdd = false;
				foreach (Event evt in _Items)
				{
					// This compares the full EventDate including time, plus Collection,
					// EmployeeName and CourtesyCar. Events appended earlier in the same call count
					// as matches for later ones.
					if ((sourceEvent.EventDate == evt.EventDate) && (sourceEvent.Collection == evt.Collection) && (sourceEvent.EmployeeName == evt.EmployeeName))
						if (sourceEvent.CourtesyCar == evt.CourtesyCar)
						canAdd = true;
				}
				if (canAdd)
				{
					_Items.Add(sourceEvent);
				}
			}
		}

		#region Properties


		public List<Event> EventItems
		{
			get { return _Items; }
			set { _Items = value; }
		}

		public DateTime EventDate
		{
			get { return _EventDate; }
			set { _EventDate = value; }
		}

		public Boolean Collection
		{
			get { return _Collection; }
			set { _Collection = value; }
		}

		public Boolean Delivery
		{
			get { return _Delivery; }
			set { _Delivery = value; }
		}

		public Boolean CourtesyCar
		{
			get { return _CourtesyCar; }
			set { _CourtesyCar = value; }
		}

		public String EventMan
		{
			get { return _EventMan; }
			set { _EventMan = value; }
		}

		public Boolean DigitalBasedEvent
		{
			get
			{
				Boolean res = true;
				// An empty or null list gives true.
				if (_Items != null) foreach (Event item in _Items)
						if (!item.DigitalBasedEvent)
							res = false;
				return res;
			}
		}

		private double _AllEventsProgress = 0;

		public double AllEventsProgress
		{
			get
			{
				// -1 means no list. An empty list counts as fully done (1). Otherwise the result
				// is the mean StatusPercent, e.g. items at 0.2 and 0.6 give 0.4.
				double res = -1;
				if (_Items != null)
				{
					res = 0;
					if (_Items.Count > 0)
					{
						foreach (Event evt in _Items)
						{
							res += evt.StatusPercent;
						}
						res /= _Items.Count;
					}
					else
						res = 1;
				}
				return res;
			}
		}

		public Boolean SetEventProgress(Event e)
		{
			Boolean res = false;
			Event evt = GetEvent(e.EventName);
			if (evt != null)
			{
				// Swaps the old event's share of the stored average for the new one. For example,
				// with 4 items, a stored value of 0.5, an old value of 0.2 and a new value of 0.6:
				// 0.5 - 0.05 + 0.15 = 0.6.
				_AllEventsProgress = (_AllEventsProgress - evt.StatusPercent / (double) EventItems.Count) +(e.StatusPercent / (double) EventItems.Count);
				res = true;
			}
			return res;
		}

		public String AllEventsProgressString
		{
			get
			{
				String res = "";
				Double minimum = AllEventsProgress;
				// A negative value (no list) gives an empty string. For example, 0.427 becomes
				// "43% Complete", while anything under 0.05 or over 0.98 uses the fixed wording.
				if (minimum >= 0)
				{
					if (minimum < 0.05)
						res = "Not Started";
					else if (minimum > 0.98)
						res = "Complete";
					else
						res = (minimum * 100).ToString("#0") + "% Complete";
				}
				return res;
			}

		}

		public Boolean AllEventsComplete
		{
			get
			{
				Boolean res = true;
				// Any item with Status under 51 makes the result false. An empty or null list
				// gives true.
				if (_Items != null) foreach (Event item in _Items)
						if ((item.Status < 51) || ((item.EventType == "Estimate") && (item.Status < 40)))
							res = false;
				return res;
			}
		}

		public List<String> AllNotes
		{
			get
			{
				List<String> res = new List<string>();
				foreach (Event evt in this.EventItems)
				{
					// Each distinct non-empty note is listed once, in the order it first appears.
					if (!String.IsNullOrEmpty(evt.Notes))
					{
						if (res.IndexOf(evt.Notes) < 0)
							res.Add(evt.Notes);
					}
				}
				return res;
			}
		}

		public List<String> AllSpecialNotes
		{
			get
			{
				List<String> res = new List<string>();
				foreach (Event evt in this.EventItems)
				{
					if (!String.IsNullOrEmpty(evt.SpecialNotes))
					{
						// Duplicates are removed by exact string match, keeping the first
						// occurrence.
						if (res.IndexOf(evt.SpecialNotes) < 0)
							res.Add(evt.SpecialNotes);
					}
				}
				return res;
			}
		}

		public Boolean AllFinished
		{
			get
			{
				Boolean res = true;
				foreach (Event evt in this.EventItems)
				{
					// Estimate events count as finished from Status 30. All other events need at
					// least 60.
					if (evt.EventType == "Estimate")
					{
						if (evt.Status < 30)
							res = false;
					}
					else
					{
						if (evt.Status < 60)
							res = false;
						if ((evt.Status < 50) && (evt.HasTermsAndConditions))
							res = false;
					}
				}
				return res;
			}
		}

		#endregion //Properties

	}
}
