/*
 * Represents one workshop job and converts it between two text formats: tagged elements read one
 * at a time through XML.Parse, and a delimited record whose fields are found by the private
 * JobRecord positions. Both constructor paths fill the same public properties, and ToXML writes
 * most of them back as tagged text. Adding a property therefore means updating the XML parser,
 * ToXML and CopyKeyServerJob together. The other methods pass this job or its JobNo to
 * KeyServerInterface for images, stages, notes, parts, documents and status updates, and change
 * LocationId or WorkshopId only when the server reply signals success. The derived strings and the
 * many ShouldShow properties combine the job's flags with ConfigMetaData permissions and settings
 * to decide what a job sheet shows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Android.Graphics;

namespace uk.co.RenbeFen
{
	using InterfaceLayer;

	/// <summary>
	/// Holds the job's header data as plain auto-properties. Status is the only one with a backing
	/// field, because its getter returns a shortened form of the stored text. Dispose releases
	/// Events.
	/// </summary>
	public class KeyServerJob : IDisposable
	{
		/// <summary>
		/// Zero-based positions of the fields in a delimited record after splitting. Member order
		/// is the field order, so inserting or removing a member shifts every later index. Counting
		/// through, YN01 is 81, YN16 is 96 and Year is 101, and the length checks in the
		/// constructor depend on this when they use offsets such as Year + 3 and YN16 + 21.
		/// </summary>
		private enum JobRecord
		{
			JobNumber = 0,
			RegNumber,
			Make,
			Model,
			CustomerCompanyName,
			DueOutDate,
			Collection,
			Delivery,
			CourtesyCar,
			Finished,
			CourtesyCarRegNoCurrent,
			CourtesyCarRegNoPrevious,
			CourtesyCarRegNoFuture,
			DueInDate,
			CustomerTitle,
			CustomerForename,
			CustomerSurname,
			CustomerPhoneHome,
			CustomerPhoneWork,
			CustomerPhoneMobile,
			CustomerFax,
			CustomerEmail,
			CustomerAddr1,
			CustomerAddr2,
			CustomerAddr3,
			CustomerAddr4,
			CustomerPostCode,
			BettermentVAT,
			BettermentBetterment,
			BettermentExcess,
			VehicleKeyTag,
			VehicleChassisNo,
			JobNotes,
			JobComments,
			JobStatus,
			CollDelv1Date,
			CollDelv1Man,
			CollDelv1Address,
			CollDelv2Date,
			CollDelv2Man,
			CollDelv2Address,
			OnSite,
			Collected,
			Ready,
			Valeted,
			ClockOnEarly,
			IsInvoiced,
			CarLogoFileName,
			AwaitingStageName,
			OverdueIndicator,
			TimeRemaining,
			LastInitials,
			CurrentlyActive,
			BookableOtherCharge,
			CourtesyCarDeliveryValue,
			CourtesyCarCollectionValue,
			DueInTime,
			DueOutTime,
			VIPWarning,
			CourtesyCarString,
			PaymentMethod,
			PaymentMethodDescription,
			CourtesyCarDescriptionPrevious,
			CourtesyCarDescription,
			CourtesyCarDescriptionFuture,
			Mileage,
			WorkshopCompletionDate,
			TaxExpiryDate,
			Overdue,
			Advisor,
			EstimatorName,
			PaintType,
			ColourCode,
			MOTDueDate,
			Colour,
			BodyStyle,
			Moulding,
			Transmission,
			TrimCode,
			EstimateMileage,
			Engine,
			YN01,
			YN02,
			YN03,
			YN04,
			YN05,
			YN06,
			YN07,
			YN08,
			YN09,
			YN10,
			YN11,
			YN12,
			YN13,
			YN14,
			YN15,
			YN16,
			Driveable,
			FuelType,
			FirstRegisteredDate,
			Radio,
			Year,
			EstBooking,
			Estimated,
			EstimateNo,
			VATYN,
			ClaimNo,
			PolicyNo,
			TyreDepthRHF,
			TyreDepthLHF,
			TyreDepthRHR,
			TyreDepthLHR,
			TyreDepthRHRO,
			TyreDepthLHRO,
			TyreDepthSpare,
			TyrePreAccCondition,
			TyreCondition,
			WorkshopId,
			LocationId,
			PartsLocation,
			Times,
			AllowMarketing,
			PreferredContactMethod,
			PreferredContactFrequency,
			ContactAdditionalInfo,
			AllowContactToAddress,
			AllowContactToHomePhone,
			AllowContactToWorkPhone,
			AllowContactToFax,
			AllowContactToMobile,
			AllowContactToEmail,
		}

		/// <summary>
		/// Completion source for the latest GetImagesAsync call. Each call replaces it, and
		/// GetImagesAsyncGetter completes whichever instance is stored when it runs.
		/// </summary>
		private TaskCompletionSource<PhotoList> GetImagesTask = null;
		/// <summary>
		/// Set by Dispose(bool) so that Events is released on the first real dispose call and
		/// repeated calls do nothing more.
		/// </summary>
		private bool disposed = false;

		#region Properties

		#region Header Details

		/// <summary>
		/// MinValue means no due-in date. The delimited parser adds a time of day only when the
		/// date is later than MinValue, and StringFromDate shows MinValue as (Not Set).
		/// </summary>
		public DateTime DueInDate { get; set; } = DateTime.MinValue;
		/// <summary>
		/// Has no initializer, so it starts as default(DateTime), which equals DateTime.MinValue
		/// and is treated the same way as an unset DueInDate.
		/// </summary>
		public DateTime DueOutDate { get; set; }
		/// <summary>
		/// Raw status text. The public Status getter may return only its first one or two words, so
		/// code inside the class reads this field when it needs the full text.
		/// </summary>
		private string _Status = string.Empty;
		public string CustomerTitle { get; set; } = string.Empty;
		public string CustomerForename { get; set; } = string.Empty;
		public string CustomerSurname { get; set; } = string.Empty;
		public string CustomerPhoneHome { get; set; } = string.Empty;
		public string CustomerPhoneWork { get; set; } = string.Empty;
		public string CustomerPhoneMobile { get; set; } = string.Empty;
		public string CustomerFax { get; set; } = string.Empty;
		public string CustomerEmail { get; set; } = string.Empty;
		public string CustomerAddress1 { get; set; } = string.Empty;
		public string CustomerAddress2 { get; set; } = string.Empty;
		public string CustomerAddress3 { get; set; } = string.Empty;
		public string CustomerAddress4 { get; set; } = string.Empty;
		public string CustomerPostCode { get; set; } = string.Empty;
		public string CustomerCompanyName { get; set; } = string.Empty;
		public string EstimateNo { get; set; } = string.Empty;
		public double PaymentVAT { get; set; } = 0;
		/// <summary>
		/// Tri-state VAT flag. True and false come from "Y" and "N", and null stands for any other
		/// text; VATYNString writes null back out as "U".
		/// </summary>
		public bool? VATYN { get; set; } = false;
		public string ClaimNo { get; set; } = string.Empty;
		public string PolicyNo { get; set; } = string.Empty;
		public double PaymentBetterment { get; set; } = 0;
		public double PaymentExcess { get; set; } = 0;
		public string JobNo { get; set; } = string.Empty;
		public string JobType { get; set; } = string.Empty;
		public string KeyTag { get; set; } = string.Empty;
		public string VehicleMake { get; set; } = string.Empty;
		public string VehicleModel { get; set; } = string.Empty;
		public string VehicleRegNo { get; set; } = string.Empty;
		public string VehicleVIN { get; set; } = string.Empty;
		public bool Collection { get; set; } = false;
		public bool Delivery { get; set; } = false;
		public bool JobComplete { get; set; } = false;
		public bool CourtesyCar { get; set; } = false;
		public string CourtesyCarIdent { get; set; } = string.Empty;
		public string Notes { get; set; } = string.Empty;
		public string SpecialNotes { get; set; } = string.Empty;
		public string CourtesyCarRegNoCurrent { get; set; } = string.Empty;
		public string CourtesyCarRegNoFuture { get; set; } = string.Empty;
		public string CourtesyCarRegNoPrevious { get; set; } = string.Empty;
		/// <summary>
		/// Starts as an empty list and is replaced when a JobEvents element is parsed. Within this
		/// class only Dispose sets it to null, and ToXML and GetEvent both read it without a null
		/// check.
		/// </summary>
		public EventList Events { get; set; } = new EventList();
		public double CourtesyCarCollectionValue { get; set; } = 0;
		public double CourtesyCarDeliveryValue { get; set; } = 0;
		public string PaymentMethod { get; set; } = string.Empty;
		public string PaymentMethodDescription { get; set; } = string.Empty;
		public string CourtesyCarDescription { get; set; } = string.Empty;
		public string CourtesyCarDescriptionPrevious { get; set; } = string.Empty;
		public string CourtesyCarDescriptionFuture { get; set; } = string.Empty;
		public float VehicleMileage { get; set; } = 0;
		public string Advisor { get; set; } = string.Empty;
		public string EstimatorName { get; set; } = string.Empty;
		public string PaintType { get; set; } = string.Empty;
		public string ColourCode { get; set; } = string.Empty;
		public DateTime MOTDueDate { get; set; } = DateTime.MinValue;
		/// <summary>
		/// Set from the constructor argument before parsing, so an IsEstimate element in XML data
		/// can still overwrite it.
		/// </summary>
		public bool IsEstimate { get; set; } = false;

		public bool OnSite { get; set; } = false;

		public bool Collected
		{
			get;
			set;
		} = false;

		public bool Ready
		{
			get;
			set;
		} = false;

		public bool Valeted
		{
			get;
			set;
		} = false;

		public bool Selected
		{
			get;
			set;
		} = false;

		public string CarLogoFileName
		{
			get;
			set;
		} = string.Empty;

		#region Event Stuff

		/// <summary>
		/// Two free-form event slots. They are filled either from the delimited record's first and
		/// second CollDelv fields (address, man and date) or from the Event1 and Event2 XML
		/// elements.
		/// </summary>
		public string Event1Data { get; set; } = string.Empty;
		public string Event1Man { get; set; } = string.Empty;
		public DateTime Event1Date { get; set; } = DateTime.MinValue;
		public string Event2Data { get; set; } = string.Empty;
		public string Event2Man { get; set; } = string.Empty;
		public DateTime Event2Date { get; set; } = DateTime.MinValue;

		#endregion Event Stuff

		public bool ClockOnEarly { get; set; } = false;
		public bool IsInvoiced { get; set; } = false;
		public string OverdueIndicator { get; set; } = string.Empty;
		public string AwaitingStageName { get; set; } = string.Empty;
		public double TimeRemaining { get; set; } = 0;
		public string LastInitials { get; set; } = string.Empty;
		public bool CurrentlyActive { get; set; } = false;
		public bool BookableOtherCharge { get; set; } = false;
		public string CourtesyCarString { get; set; } = string.Empty;
		public string VIPWarning { get; set; } = string.Empty;
		public DateTime WorkshopCompletionDate { get; set; } = DateTime.MinValue;
		public DateTime TaxExpiryDate { get; set; } = DateTime.MinValue;
		public bool Overdue { get; set; } = false;
		public string Colour { get; set; } = string.Empty;
		public string BodyStyle { get; set; } = string.Empty;
		public string Moulding { get; set; } = string.Empty;
		public string Transmission { get; set; } = string.Empty;
		public string TrimCode { get; set; } = string.Empty;
		public double EstimateMileage { get; set; } = 0;
		public string Engine { get; set; } = string.Empty;
		/// <summary>
		/// Sixteen one-character flags that default to "N". The XML parser writes into this array
		/// in place, while the delimited parser replaces it with a new array built from YN01 to
		/// YN16.
		/// </summary>
		public string[] Flags { get; set; } = new string[] { "N", "N", "N", "N", "N", "N", "N", "N", "N", "N", "N", "N", "N", "N", "N", "N" };
		public bool Driveable { get; set; } = false;
		public string FuelType { get; set; } = string.Empty;
		public DateTime FirstRegisteredDate { get; set; } = DateTime.MinValue;
		public string Radio { get; set; } = string.Empty;
		public int Year { get; set; } = 0;
		public DateTime EstBookingDate { get; set; } = DateTime.MinValue;
		public DateTime EstimatedDate { get; set; } = DateTime.MinValue;
		public int WorkshopId { get; set; } = 0;
		public int LocationId { get; set; } = 0;
		public string PartsLocation { get; set; } = string.Empty;
		public string Times { get; set; } = string.Empty;
		public bool AllowMarketing { get; set; } = false;
		public string PreferredContactMethod { get; set; } = string.Empty;
		public string PreferredContactFrequency { get; set; } = string.Empty;
		public string ContactAdditionalInfo { get; set; } = string.Empty;
		public bool AllowContactToAddress { get; set; } = false;
		public bool AllowContactToHomePhone { get; set; } = false;
		public bool AllowContactToWorkPhone { get; set; } = false;
		public bool AllowContactToFax { get; set; } = false;
		public bool AllowContactToMobile { get; set; } = false;
		public bool AllowContactToEmail { get; set; } = false;

		#endregion Header Details

		#endregion Properties

		#region Constructors & Destructors

		/// <summary>
		/// Creates an empty job with every property at its initializer default, for callers that
		/// set the properties themselves.
		/// </summary>
		public KeyServerJob()
		{
		}

		#region LoadKeyServerJob

		/// <summary>
		/// Builds a job from server text. With IsXML true, the data is consumed element by element
		/// and matched by name. With IsXML false, it is split into delimited fields that are read
		/// by position. SkipPhotos reaches only the EventList built from a JobEvents element.
		/// isEstimate is applied before parsing, so the data can still override it.
		/// </summary>
		public KeyServerJob(string data, bool IsXML, bool isEstimate = false, bool SkipPhotos = false)
		{
			IsEstimate = isEstimate;
			if (IsXML)
			{
				// Null or empty XML data leaves every property at its default instead of throwing.
				if (!string.IsNullOrEmpty(data))
				{
					// The value returned by XML.Parse replaces data. The loop ends only when two
					// or fewer characters remain, so it relies on each call returning a shorter
					// string than it was given.
					while (data.Length > 2)
					{
						// field is the element name and content is its inner text. The switch
						// below compares names with case-sensitive ordinal matching, so "jobno"
						// would fall through to the default branch.
						data = XML.Parse(data, out string field, out string content);

						switch (field)
						{
							// A wrapping KeyServerJob element is parsed recursively and its values
							// are copied onto this instance. The inner job is always built with
							// isEstimate and SkipPhotos false, whatever this call received.
							// CopyKeyServerJob assigns neither Events nor IsEstimate, so events
							// inside the wrapper do not reach this job.
							case "KeyServerJob":
								{
									CopyKeyServerJob(new KeyServerJob(content, true, false, false), true);
									break;
								}
							case "DueInDate":
								{
									// Parsed with SystemUtils.StringToDateTime, for the same
									// elements that ToXML writes with
									// SystemUtils.DateTimeToString.
									DueInDate = SystemUtils.StringToDateTime(content);
									break;
								}
							case "DueOutDate":
								{
									DueOutDate = SystemUtils.StringToDateTime(content);
									break;
								}
							case "Status":
								{
									// Writes the full text straight into the backing field. The
									// Status setter would store the same value.
									_Status = content;
									break;
								}
							case "CustomerTitle":
								{
									CustomerTitle = content;
									break;
								}
							case "CustomerForename":
								{
									CustomerForename = content;
									break;
								}
							case "CustomerSurname":
								{
									CustomerSurname = content;
									break;
								}
							case "CustomerPhoneHome":
								{
									CustomerPhoneHome = content;
									break;
								}
							case "CustomerPhoneWork":
								{
									CustomerPhoneWork = content;
									break;
								}
							case "CustomerPhoneMobile":
								{
									CustomerPhoneMobile = content;
									break;
								}
							case "CustomerFax":
								{
									CustomerFax = content;
									break;
								}
							case "CustomerEmail":
								{
									CustomerEmail = content;
									break;
								}
							case "CustomerAddress1":
								{
									CustomerAddress1 = content;
									break;
								}
							case "CustomerAddress2":
								{
									CustomerAddress2 = content;
									break;
								}
							case "CustomerAddress3":
								{
									CustomerAddress3 = content;
									break;
								}
							case "CustomerAddress4":
								{
									CustomerAddress4 = content;
									break;
								}
							case "CustomerPostCode":
								{
									CustomerPostCode = content;
									break;
								}
							case "CustomerCompanyName":
								{
									CustomerCompanyName = content;
									break;
								}
							case "PaymentVAT":
								{
									PaymentVAT = Parse.ToDouble(content);
									break;
								}
							case "PaymentBetterment":
								{
									PaymentBetterment = Parse.ToDouble(content);
									break;
								}
							case "PaymentExcess":
								{
									PaymentExcess = Parse.ToDouble(content);
									break;
								}
							case "JobNo":
								{
									JobNo = content;
									break;
								}
							case "JobType":
								{
									JobType = content;
									break;
								}
							case "KeyTag":
								{
									KeyTag = content;
									break;
								}
							case "VehicleMake":
								{
									VehicleMake = content;
									break;
								}
							case "VehicleModel":
								{
									VehicleModel = content;
									break;
								}
							case "VehicleRegNo":
								{
									VehicleRegNo = content;
									break;
								}
							case "VehicleVIN":
								{
									VehicleVIN = content;
									break;
								}
							case "Collection":
								{
									// Convert.ToBoolean accepts only "True" or "False", in any
									// case and with surrounding whitespace. Any other text throws
									// a FormatException, which leaves the constructor with the
									// remaining elements unread.
									Collection = Convert.ToBoolean(content);
									break;
								}
							case "Delivery":
								{
									Delivery = Convert.ToBoolean(content);
									break;
								}
							case "JobComplete":
								{
									JobComplete = Convert.ToBoolean(content);
									break;
								}
							case "CourtesyCar":
								{
									CourtesyCar = Convert.ToBoolean(content);
									break;
								}
							case "CourtesyCarIdent":
								{
									CourtesyCarIdent = content;
									break;
								}
							case "CourtesyCarRegNoCurrent":
								{
									CourtesyCarRegNoCurrent = content;
									break;
								}
							case "CourtesyCarRegNoFuture":
								{
									CourtesyCarRegNoFuture = content;
									break;
								}
							case "CourtesyCarRegNoPrevious":
								{
									CourtesyCarRegNoPrevious = content;
									break;
								}
							case "Notes":
								{
									Notes = content;
									break;
								}
							case "SpecialNotes":
								{
									SpecialNotes = content;
									break;
								}
							case "JobEvents":
								{
									// Replaces the default empty EventList with one parsed from
									// the element's content, passing SkipPhotos on unchanged.
									Events = new EventList(content, SkipPhotos);
									break;
								}
							case "OnSite":
								{
									OnSite = Convert.ToBoolean(content);
									break;
								}
							case "Collected":
								{
									Collected = Convert.ToBoolean(content);
									break;
								}
							case "Ready":
								{
									Ready = Convert.ToBoolean(content);
									break;
								}
							case "Valeted":
								{
									Valeted = Convert.ToBoolean(content);
									break;
								}
							case "ClockOnEarly":
								{
									ClockOnEarly = Convert.ToBoolean(content);
									break;
								}
							case "IsInvoiced":
								{
									IsInvoiced = Convert.ToBoolean(content);
									break;
								}
							case "Event1Man":
								{
									Event1Man = content;
									break;
								}
							case "Event1Data":
								{
									Event1Data = content;
									break;
								}
							case "Event1Date":
								{
									Event1Date = SystemUtils.StringToDateTime(content);
									break;
								}
							case "Event2Man":
								{
									Event2Man = content;
									break;
								}
							case "Event2Data":
								{
									Event2Data = content;
									break;
								}
							case "Event2Date":
								{
									Event2Date = SystemUtils.StringToDateTime(content);
									break;
								}
							case "CarLogoFileName":
								{
									CarLogoFileName = content;
									break;
								}
							case "OverdueIndicator":
								{
									OverdueIndicator = content;
									break;
								}
							case "TimeRemaining":
								{
									TimeRemaining = Parse.ToDouble(content);
									break;
								}
							case "LastInitials":
								{
									LastInitials = content;
									break;
								}
							case "CurrentlyActive":
								{
									CurrentlyActive = Convert.ToBoolean(content);
									break;
								}
							case "BookableOtherCharge":
								{
									BookableOtherCharge = Convert.ToBoolean(content);
									break;
								}
							case "CourtesyCarCollectionValue":
								{
									CourtesyCarCollectionValue = Parse.ToDouble(content);
									break;
								}
							case "CourtesyCarDeliveryValue":
								{
									CourtesyCarDeliveryValue = Parse.ToDouble(content);
									break;
								}
							case "VIPWarning":
								{
									VIPWarning = content;
									break;
								}
							case "CourtesyCarString":
								{
									CourtesyCarString = content;
									break;
								}
							case "PaymentMethod":
								{
									PaymentMethod = content;
									break;
								}
							case "PaymentMethodDescription":
								{
									PaymentMethodDescription = content;
									break;
								}
							case "AwaitingStageName":
								{
									AwaitingStageName = content;
									break;
								}
							case "CourtesyCarDescription":
								{
									CourtesyCarDescription = content;
									break;
								}
							case "CourtesyCarDescriptionPrevious":
								{
									CourtesyCarDescriptionPrevious = content;
									break;
								}
							case "CourtesyCarDescriptionFuture":
								{
									CourtesyCarDescriptionFuture = content;
									break;
								}
							case "VehicleMileage":
								{
									// Read as a double and narrowed to float, which keeps only
									// about seven significant digits.
									VehicleMileage = (float)Parse.ToDouble(content);
									break;
								}
							case "WorkshopCompletionDate":
								{
									// Convert.ToDateTime uses the current culture and throws on
									// unreadable text. ToXML writes this element with
									// DateTime.ToString(), so reading it back depends on both ends
									// formatting dates the same way.
									WorkshopCompletionDate = Convert.ToDateTime(content);
									break;
								}
							case "TaxExpiryDate":
								{
									TaxExpiryDate = Convert.ToDateTime(content);
									break;
								}
							case "Overdue":
								{
									Overdue = Convert.ToBoolean(content);
									break;
								}
							case "Advisor":
								{
									Advisor = content;
									break;
								}
							case "EstimatorName":
								{
									EstimatorName = content;
									break;
								}
							case "PaintType":
								{
									PaintType = content;
									break;
								}
							case "ColourCode":
								{
									ColourCode = content;
									break;
								}
							case "MOTDueDate":
								{
									// Uses TryParse, so unreadable text leaves MOTDueDate at
									// MinValue instead of stopping the parse. The
									// FirstRegisteredDate, EstBookingDate and EstimatedDate cases
									// below behave the same way.
									if (DateTime.TryParse(content, out DateTime date))
										MOTDueDate = date;
									break;
								}
							case "Colour":
								{
									Colour = content;
									break;
								}
							case "BodyStyle":
								{
									BodyStyle = content;
									break;
								}
							case "Moulding":
								{
									Moulding = content;
									break;
								}
							case "Transmission":
								{
									Transmission = content;
									break;
								}
							case "TrimCode":
								{
									TrimCode = content;
									break;
								}
							case "EstimateMileage":
								{
									EstimateMileage = Parse.ToFloat(content);
									break;
								}
							case "Engine":
								{
									Engine = content;
									break;
								}
							case "EstimateNo":
								{
									EstimateNo = content;
									break;
								}
							case "Flags":
								{
									// Copies one character per slot and stops at the shorter of
									// the text and the array. For example, "YYN" sets only the
									// first three flags and leaves the rest as they were, and
									// characters beyond the array's length are ignored. The
									// existing array is changed in place, so a job that shares it
									// through CopyKeyServerJob sees the change too.
									for (int count = 0; count < content.Length && count < Flags.Length; count++)
										Flags[count] = content.Substring(count, 1);
									break;
								}
							case "Driveable":
								{
									// Driveable and AllowMarketing are read with Parse.ToBool, the
									// same reader the delimited branch uses for them, instead of
									// Convert.ToBoolean.
									Driveable = Parse.ToBool(content);
									break;
								}
							case "FuelType":
								{
									FuelType = content;
									break;
								}
							case "FirstRegisteredDate":
								{
									if (DateTime.TryParse(content, out DateTime date))
										FirstRegisteredDate = date;
									break;
								}
							case "Radio":
								{
									Radio = content;
									break;
								}
							case "Year":
								{
									// Convert.ToInt32 throws FormatException on empty or
									// non-numeric text and OverflowException for values outside
									// the Int32 range.
									Year = Convert.ToInt32(content);
									break;
								}
							case "EstBookingDate":
								{
									if (DateTime.TryParse(content, out DateTime date))
										EstBookingDate = date;
									break;
								}
							case "EstimatedDate":
								{
									if (DateTime.TryParse(content, out DateTime date))
										EstimatedDate = date;
									break;
								}
							case "VATYN":
								{
									// Case-insensitive: "y" or "Y" gives true, "n" or "N" gives
									// false, and anything else gives null, including the "U" that
									// VATYNString writes. The delimited branch and the VATYNString
									// setter use the same mapping.
									switch (content.ToUpper())
									{
										case "Y":
											VATYN = true;
											break;
										case "N":
											VATYN = false;
											break;
										default:
											VATYN = null;
											break;
									}
									break;
								}
							case "ClaimNo":
								{
									ClaimNo = content;
									break;
								}
							case "PolicyNo":
								{
									PolicyNo = content;
									break;
								}
							case "IsEstimate":
								{
									// When this element is present, it overrides the isEstimate
									// constructor argument.
									IsEstimate = Convert.ToBoolean(content);
									break;
								}
							case "WorkshopId":
								{
									WorkshopId = Parse.ToInteger(content);
									break;
								}
							case "LocationId":
								{
									LocationId = Parse.ToInteger(content);
									break;
								}
							case "PartsLocation":
								{
									PartsLocation = content;
									break;
								}
							case "Times":
								{
									Times = content;
									break;
								}
							case "AllowMarketing":
								{
									AllowMarketing = Parse.ToBool(content);
									break;
								}
							case "PreferredContactMethod":
								{
									PreferredContactMethod = content;
									break;
								}
							case "PreferredContactFrequency":
								{
									PreferredContactFrequency = content;
									break;
								}
							case "ContactAdditionalInfo":
								{
									ContactAdditionalInfo = content;
									break;
								}
							case "AllowContactToAddress":
								{
									AllowContactToAddress = Convert.ToBoolean(content);
									break;
								}
							case "AllowContactToHomePhone":
								{
									AllowContactToHomePhone = Convert.ToBoolean(content);
									break;
								}
							case "AllowContactToWorkPhone":
								{
									AllowContactToWorkPhone = Convert.ToBoolean(content);
									break;
								}
							case "AllowContactToFax":
								{
									AllowContactToFax = Convert.ToBoolean(content);
									break;
								}
							case "AllowContactToMobile":
								{
									AllowContactToMobile = Convert.ToBoolean(content);
									break;
								}
							case "AllowContactToEmail":
								{
									AllowContactToEmail = Convert.ToBoolean(content);
									break;
								}
							default:
								// Unrecognised elements are only logged, so extra fields in the
								// data do not stop the parse.
								Debug.Output("LoadKeyServerJob: Unknown Parameter: " + field);
								break;
						}
					}
				}
			}
			else
			{
				// Older, delimited format
				// We need to perform conversions here
				if (data.Substring(data.Length - 6) == "|EOR\r\n")
					data = data.Substring(0, data.Length - 6);

				// Splits on a single delimiter character after any trailing record marker has been
				// removed. The marker check takes the last six characters, so the data must be at
				// least six characters long. Each field is then read by its JobRecord position.
				string[] bits = data.Split('ﾙ');

				// A record with nine or fewer fields is ignored, and the job keeps its defaults.
				// Longer records are read in blocks, and each later block has its own length
				// check, so records that end early leave the trailing properties at their
				// defaults.
				if (bits.Length > 9)
				{
					// Single quotes are removed from the job number. The status, time remaining,
					// first registration date, radio and year fields below get the same treatment.
					JobNo = bits[(int)JobRecord.JobNumber].Replace("'", "");
					VehicleRegNo = bits[(int)JobRecord.RegNumber];
					VehicleMake = bits[(int)JobRecord.Make];
					VehicleModel = bits[(int)JobRecord.Model];
					CustomerCompanyName = bits[(int)JobRecord.CustomerCompanyName];

					// Shared scratch values for the TryParse calls. A failed parse leaves the
					// target property unchanged instead of assigning the scratch value.
					DateTime tempDate = DateTime.MinValue;
					bool tempBool = false;

					// Uses the fixed pattern dd/MM/yyyy with the invariant culture, so 05/03
					// always means 5 March whatever the device locale. DueOutDate stays at
					// MinValue when the text does not match.
					if (DateTime.TryParseExact(bits[(int)JobRecord.DueOutDate], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
						DueOutDate = tempDate;

					// bool.TryParse accepts only True or False in any case, so a Y or N value here
					// leaves the property at false.
					if (bool.TryParse(bits[(int)JobRecord.Collection], out tempBool))
						Collection = tempBool;

					if (bool.TryParse(bits[(int)JobRecord.Delivery], out tempBool))
						Delivery = tempBool;

					if (bool.TryParse(bits[(int)JobRecord.CourtesyCar], out tempBool))
						CourtesyCar = tempBool;

					if (bool.TryParse(bits[(int)JobRecord.Finished], out tempBool))
						JobComplete = tempBool;

					CourtesyCarRegNoCurrent = bits[(int)JobRecord.CourtesyCarRegNoCurrent];
					CourtesyCarRegNoFuture = bits[(int)JobRecord.CourtesyCarRegNoFuture];
					CourtesyCarRegNoPrevious = bits[(int)JobRecord.CourtesyCarRegNoPrevious];

					if (DateTime.TryParseExact(bits[(int)JobRecord.DueInDate], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
						DueInDate = tempDate;

					CustomerTitle = bits[(int)JobRecord.CustomerTitle];
					CustomerForename = bits[(int)JobRecord.CustomerForename];
					CustomerSurname = bits[(int)JobRecord.CustomerSurname];
					CustomerPhoneHome = bits[(int)JobRecord.CustomerPhoneHome];
					CustomerPhoneWork = bits[(int)JobRecord.CustomerPhoneWork];
					CustomerPhoneMobile = bits[(int)JobRecord.CustomerPhoneMobile];
					CustomerFax = bits[(int)JobRecord.CustomerFax];
					CustomerEmail = bits[(int)JobRecord.CustomerEmail];
					CustomerAddress1 = bits[(int)JobRecord.CustomerAddr1];
					CustomerAddress2 = bits[(int)JobRecord.CustomerAddr2];
					CustomerAddress3 = bits[(int)JobRecord.CustomerAddr3];
					CustomerAddress4 = bits[(int)JobRecord.CustomerAddr4];
					CustomerPostCode = bits[(int)JobRecord.CustomerPostCode];

					PaymentVAT = Parse.ToDouble(bits[(int)JobRecord.BettermentVAT]);
					PaymentBetterment = Parse.ToDouble(bits[(int)JobRecord.BettermentBetterment]);
					PaymentExcess = Parse.ToDouble(bits[(int)JobRecord.BettermentExcess]);
					KeyTag = bits[(int)JobRecord.VehicleKeyTag];
					VehicleVIN = bits[(int)JobRecord.VehicleChassisNo];
					Notes = bits[(int)JobRecord.JobNotes];
					SpecialNotes = bits[(int)JobRecord.JobComments];
					// Goes through the Status setter into _Status and keeps the server's full
					// status text until the overrides further down replace it.
					Status = bits[(int)JobRecord.JobStatus].Replace("'", "");
					CarLogoFileName = bits[(int)JobRecord.CarLogoFileName];
					// Event addresses have <br> rewritten to |br| and </br> to |</br>|. For
					// example, "A<br>B" becomes "A|br|B".
					Event1Data = bits[(int)JobRecord.CollDelv1Address].Replace("<br>", "|br|").Replace("</br>", "|</br>|");
					Event1Man = Parse.ToString(bits[(int)JobRecord.CollDelv1Man]);
					Event1Date = SystemUtils.StringToDateTime(bits[(int)JobRecord.CollDelv1Date]);
					Event2Data = bits[(int)JobRecord.CollDelv2Address].Replace("<br>", "|br|").Replace("</br>", "|</br>|");
					Event2Man = Parse.ToString(bits[(int)JobRecord.CollDelv2Man]);
					Event2Date = SystemUtils.StringToDateTime(bits[(int)JobRecord.CollDelv2Date]);

					// Each of these six flags is true only for an exact uppercase "Y"; "y" or
					// "Yes" gives false.
					OnSite = (bits[(int)JobRecord.OnSite] == "Y");
					Collected = (bits[(int)JobRecord.Collected] == "Y");
					Ready = (bits[(int)JobRecord.Ready] == "Y");
					Valeted = (bits[(int)JobRecord.Valeted] == "Y");
					ClockOnEarly = (bits[(int)JobRecord.ClockOnEarly] == "Y");
					IsInvoiced = (bits[(int)JobRecord.IsInvoiced] == "Y");

					// The status overrides run in a fixed order, and each later match wins. First
					// comes a non-empty result from SpecialDates.CheckSpecialDates for the due-out
					// date, then Ready, then Valeted, then Collected. For example, a job that is
					// both Ready and Collected ends with "Collected". A Valeted job becomes
					// "Ready" when ConfigMetaData.SeparateValetAndQC is false.
					string specialStatus = SpecialDates.CheckSpecialDates(DueOutDate);

					if (specialStatus != string.Empty)
					{
						Status = specialStatus;
					}

					if (Ready)
					{
						Status = "Ready";
					}

					if (Valeted)
					{
						if (ConfigMetaData.SeparateValetAndQC)
						{
							Status = "Valeted";
						}
						else
						{
							Status = "Ready";
						}
					}

					if (Collected)
					{
						Status = "Collected";
					}

					// Records that stop before the stage fields skip this block, and the stage,
					// timing and courtesy car value properties keep their defaults.
					if (bits.Length > (int)JobRecord.AwaitingStageName)
					{
						OverdueIndicator = bits[(int)JobRecord.OverdueIndicator];
						AwaitingStageName = bits[(int)JobRecord.AwaitingStageName];
						if (bits.Length > (int)JobRecord.TimeRemaining)
						{
							TimeRemaining = Parse.ToDouble(bits[(int)JobRecord.TimeRemaining].Replace("'", ""));
							LastInitials = bits[(int)JobRecord.LastInitials];

							// CurrentlyActive is set only when the raw status text contains
							// "working in" and the CurrentlyActive field contains the letter a,
							// both compared in lower case. For example, status "Working In Body"
							// with field "A" gives true. Otherwise the property stays false.
							if (bits[(int)JobRecord.JobStatus].ToLower().Contains("working in")
								&&
								bits[(int)JobRecord.CurrentlyActive].ToLower().Contains("a"))
								CurrentlyActive = true;

							BookableOtherCharge = bits[(int)JobRecord.BookableOtherCharge] == "Y";
							CourtesyCarCollectionValue = Parse.ToDouble(bits[(int)JobRecord.CourtesyCarCollectionValue]);
							CourtesyCarDeliveryValue = Parse.ToDouble(bits[(int)JobRecord.CourtesyCarDeliveryValue]);
						}
					}

					// The due times are hours that get added to the date. A due-out date at
					// midnight with time text "13.5" becomes 13:30 that day. The text is parsed in
					// the current culture, and a date still at MinValue gets no time added.
					if (bits.Length > (int)JobRecord.VIPWarning)
					{
						if (DueInDate > DateTime.MinValue)
						{
							double tempTime = 0;
							if (double.TryParse(bits[(int)JobRecord.DueInTime], out tempTime))
								DueInDate = DueInDate.AddHours(tempTime);
						}

						if (DueOutDate > DateTime.MinValue)
						{
							double tempTime = 0;
							if (double.TryParse(bits[(int)JobRecord.DueOutTime], out tempTime))
								DueOutDate = DueOutDate.AddHours(tempTime);
						}

						CourtesyCarString = bits[(int)JobRecord.CourtesyCarString];
						VIPWarning = bits[(int)JobRecord.VIPWarning];

						PaymentMethod = bits[(int)JobRecord.PaymentMethod];
						PaymentMethodDescription = bits[(int)JobRecord.PaymentMethodDescription];

					}

					// The three courtesy car descriptions are read together, only for records that
					// reach the description fields.
					if (bits.Length > (int)JobRecord.CourtesyCarDescription)
					{
						CourtesyCarDescription = bits[(int)JobRecord.CourtesyCarDescription];
						CourtesyCarDescriptionPrevious = bits[(int)JobRecord.CourtesyCarDescriptionPrevious];
						CourtesyCarDescriptionFuture = bits[(int)JobRecord.CourtesyCarDescriptionFuture];
					}

					if (bits.Length > (int)JobRecord.TaxExpiryDate)
					{
						tempDate = DateTime.MinValue;

						// The completion date includes hours and minutes. A value equal to
						// 30/12/1899 00:00 is treated as unset and replaced by DueOutDate.
						if (DateTime.TryParseExact(bits[(int)JobRecord.WorkshopCompletionDate], "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
						{
							WorkshopCompletionDate = tempDate;
						}

						if (WorkshopCompletionDate == new DateTime(1899, 12, 30))
							WorkshopCompletionDate = DueOutDate;

						if (DateTime.TryParseExact(bits[(int)JobRecord.TaxExpiryDate], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
							TaxExpiryDate = tempDate;

						// Any tax expiry date before 1900, including 30/12/1899, is reset to
						// MinValue, so ShouldShowTaxExpiryDate reports it as absent.
						if(TaxExpiryDate < new DateTime(1900,1,1))
						{
							TaxExpiryDate = DateTime.MinValue;
                        }

						// Only an exact "Y" sets Overdue. This code never clears it, so it
						// otherwise keeps its false default.
						if (bits[(int)JobRecord.Overdue] == "Y")
							Overdue = true;
					}

					if (bits.Length > (int)JobRecord.EstimatorName)
					{
						Advisor = bits[(int)JobRecord.Advisor];
						EstimatorName = bits[(int)JobRecord.EstimatorName];
						PaintType = bits[(int)JobRecord.PaintType];
						ColourCode = bits[(int)JobRecord.ColourCode];
					}

					if (bits.Length > (int)JobRecord.MOTDueDate)
					{
						tempDate = DateTime.MinValue;

						if (DateTime.TryParseExact(bits[(int)JobRecord.MOTDueDate], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
						{
							// A MOT date of 30/12/1899 is skipped, which leaves MOTDueDate at
							// MinValue so ShouldShowMOTDueDate returns false.
							if (tempDate != new DateTime(1899, 12, 30))
							{
								MOTDueDate = tempDate;
							}
						}
					}

					if (bits.Length > (int)JobRecord.Colour)
					{
						Colour = bits[(int)JobRecord.Colour];
						BodyStyle = bits[(int)JobRecord.BodyStyle];
						Moulding = bits[(int)JobRecord.Moulding];
						Transmission = bits[(int)JobRecord.Transmission];
						TrimCode = bits[(int)JobRecord.TrimCode];
						EstimateMileage = Parse.ToDouble(bits[(int)JobRecord.EstimateMileage]);
						Engine = bits[(int)JobRecord.Engine];

						// Replaces the Flags array with a new one holding the sixteen YN fields
						// exactly as sent. Here, unlike the XML path, values are not cut to one
						// character, but ToXML still joins them with no separator.
						Flags = new string[]
						{
							bits[(int)JobRecord.YN01],
							bits[(int)JobRecord.YN02],
							bits[(int)JobRecord.YN03],
							bits[(int)JobRecord.YN04],
							bits[(int)JobRecord.YN05],
							bits[(int)JobRecord.YN06],
							bits[(int)JobRecord.YN07],
							bits[(int)JobRecord.YN08],
							bits[(int)JobRecord.YN09],
							bits[(int)JobRecord.YN10],
							bits[(int)JobRecord.YN11],
							bits[(int)JobRecord.YN12],
							bits[(int)JobRecord.YN13],
							bits[(int)JobRecord.YN14],
							bits[(int)JobRecord.YN15],
							bits[(int)JobRecord.YN16]
						};

						// Nested inside the Colour block, so these fields are read only when that
						// block was also reached.
						if (bits.Length > (int)JobRecord.Driveable)
						{
							Driveable = Parse.ToBool(bits[(int)JobRecord.Driveable]);
							FuelType = bits[(int)JobRecord.FuelType];

							// Quotes are removed before the date is matched against dd/MM/yyyy. A
							// mismatch leaves FirstRegisteredDate at MinValue.
							if (DateTime.TryParseExact(bits[(int)JobRecord.FirstRegisteredDate].Replace("'", ""), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
								FirstRegisteredDate = tempDate;

							Radio = bits[(int)JobRecord.Radio].Replace("'", "");
							Year = Parse.ToInteger(bits[(int)JobRecord.Year].Replace("'", ""));

							if (DateTime.TryParseExact(bits[(int)JobRecord.EstBooking], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
							{
								EstBookingDate = tempDate;
							}

							if (DateTime.TryParseExact(bits[(int)JobRecord.Estimated], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tempDate))
							{
								EstimatedDate = tempDate;
							}
						}
					}

					// Year is position 101, so Year + 3 is 104, the EstimateNo position. The
					// estimate number is read only when the record holds at least 105 fields.
					if (bits.Length > (int)JobRecord.Year + 3)
					{
						EstimateNo = bits[(int)JobRecord.EstimateNo];
					}

					// Year + 4 is 105, the VATYN position. The same case-insensitive Y, N or other
					// mapping as the XML branch applies.
					if (bits.Length > (int)JobRecord.Year + 4)
					{
						switch (bits[(int)JobRecord.VATYN].ToUpper())
						{
							case "Y":
								VATYN = true;
								break;

							case "N":
								VATYN = false;
								break;

							default:
								VATYN = null;
								break;
						}
					}

					if (bits.Length > (int)JobRecord.Year + 5)
					{
						ClaimNo = bits[(int)JobRecord.ClaimNo];
						PolicyNo = bits[(int)JobRecord.PolicyNo];
					}

					if (bits.Length > (int)JobRecord.YN16 + 12)
					{
						// Ignore the tyre stuff
					}

					// YN16 is position 96, so YN16 + 21 is 117, the WorkshopId position.
					if (bits.Length > (int)JobRecord.YN16 + 21)
					{
						WorkshopId = Parse.ToInteger(bits[(int)JobRecord.WorkshopId]);
						LocationId = Parse.ToInteger(bits[(int)JobRecord.LocationId]);
					}

					if (bits.Length > (int)JobRecord.YN16 + 24)
					{
						PartsLocation = bits[(int)JobRecord.PartsLocation];
						// The Times field is read as a boolean by Parse.ToBool and turned back
						// into text by Parse.FromBool, with "Confirmed" and an empty string as the
						// two outcomes.
						Times = Parse.FromBool(Parse.ToBool(bits[(int)JobRecord.Times]), "Confirmed", "");
					}

					// When the record has no contact-preference fields, marketing and every
					// contact channel are set to allowed and the preference texts are cleared.
					// This differs from the false defaults the properties start with.
					if (bits.Length > (int)JobRecord.YN16 + 26)
					{
						AllowMarketing = Parse.ToBool(bits[(int)JobRecord.AllowMarketing]);
						PreferredContactMethod = bits[(int)JobRecord.PreferredContactMethod];
						PreferredContactFrequency = bits[(int)JobRecord.PreferredContactFrequency];
						ContactAdditionalInfo = bits[(int)JobRecord.ContactAdditionalInfo];
						AllowContactToAddress = Parse.ToBool(bits[(int)JobRecord.AllowContactToAddress]);
						AllowContactToHomePhone = Parse.ToBool(bits[(int)JobRecord.AllowContactToHomePhone]);
						AllowContactToWorkPhone = Parse.ToBool(bits[(int)JobRecord.AllowContactToWorkPhone]);
						AllowContactToFax = Parse.ToBool(bits[(int)JobRecord.AllowContactToFax]);
						AllowContactToMobile = Parse.ToBool(bits[(int)JobRecord.AllowContactToMobile]);
						AllowContactToEmail = Parse.ToBool(bits[(int)JobRecord.AllowContactToEmail]);
					}
					else
					{
						AllowMarketing = true;
						PreferredContactMethod = "";
						PreferredContactFrequency = "";
						ContactAdditionalInfo = "";
						AllowContactToAddress = true;
						AllowContactToHomePhone = true;
						AllowContactToWorkPhone = true;
						AllowContactToFax = true;
						AllowContactToMobile = true;
						AllowContactToEmail = true;
					}

					// In demo mode, dates are moved relative to DateTime.Now. A job with event
					// data gets tomorrow and today as its two event dates. Event1Data also sets
					// DueInDate to now and tax expiry five months ahead. Event2Data sets
					// DueOutDate to tomorrow and tax expiry two months ahead, and when both are
					// present the Event2Data values are applied last. A job without event data
					// gets DueOutDate tomorrow if IsFinished, otherwise yesterday.
					if (ConfigMetaData.DemoMode)
					{
						if (!string.IsNullOrEmpty(Event1Data) || !string.IsNullOrEmpty(Event2Data))
						{
							if (!string.IsNullOrEmpty(Event1Data))
							{
								Event1Date = DateTime.Now.AddDays(1);
								Event2Date = DateTime.Now;
								DueInDate = DateTime.Now;
								TaxExpiryDate = DateTime.Now.AddMonths(5);
							}

							if (!string.IsNullOrEmpty(Event2Data))
							{
								Event1Date = DateTime.Now.AddDays(1);
								Event2Date = DateTime.Now;
								DueOutDate = DateTime.Now.AddDays(1);
								TaxExpiryDate = DateTime.Now.AddMonths(2);

							}
						}
						else
						{
							// IsFinished reads the Status and flags set above, so this block must
							// stay after the status overrides.
							if (IsFinished)
							{
								DueOutDate = DateTime.Now.AddDays(1);
							}
							else
							{
								DueOutDate = DateTime.Now.AddDays(-1);
							}
						}
					}
				}

				bits = null;
			}
		}

		#endregion LoadKeyServerJob

		/// <summary>
		/// Copies through CopyKeyServerJob. Events and IsEstimate therefore keep their defaults
		/// here (a new empty EventList and false), Flags is shared with the source, and a null
		/// source leaves every default in place.
		/// </summary>
		public KeyServerJob(KeyServerJob job)
		{
			CopyKeyServerJob(job, true);
		}

		/// <summary>
		/// Releases the Events reference. ToXML and GetEvent both read Events, so they must not be
		/// called after Dispose.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// The disposed flag makes repeated calls harmless: Events is cleared by the first call
		/// that passes disposing true.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			if (disposing && !disposed)
			{
				Events = null;
			}

			disposed = true;
		}

		#region CopyKeyServerJob

		/// <summary>
		/// Overwrites this job's properties with the source's values; a null source changes
		/// nothing. Every property except Events, IsEstimate and Selected is assigned. Assignments
		/// are direct, so reference types such as the Flags array end up shared rather than
		/// duplicated.
		/// </summary>
		public void CopyKeyServerJob(KeyServerJob job, bool CopyEvents = true)
		{
			if (job != null)
			{
				CarLogoFileName = job.CarLogoFileName;
				ClockOnEarly = job.ClockOnEarly;
				Collected = job.Collected;
				Collection = job.Collection;
				CourtesyCar = job.CourtesyCar;
				CourtesyCarIdent = job.CourtesyCarIdent;
				CourtesyCarRegNoCurrent = job.CourtesyCarRegNoCurrent;
				CourtesyCarRegNoFuture = job.CourtesyCarRegNoFuture;
				CourtesyCarRegNoPrevious = job.CourtesyCarRegNoPrevious;
				CustomerAddress1 = job.CustomerAddress1;
				CustomerAddress2 = job.CustomerAddress2;
				CustomerAddress3 = job.CustomerAddress3;
				CustomerAddress4 = job.CustomerAddress4;
				CustomerCompanyName = job.CustomerCompanyName;
				CustomerEmail = job.CustomerEmail;
				CustomerFax = job.CustomerFax;
				CustomerForename = job.CustomerForename;
				CustomerPhoneHome = job.CustomerPhoneHome;
				CustomerPhoneMobile = job.CustomerPhoneMobile;
				CustomerPhoneWork = job.CustomerPhoneWork;
				CustomerPostCode = job.CustomerPostCode;
				CustomerSurname = job.CustomerSurname;
				CustomerTitle = job.CustomerTitle;
				Delivery = job.Delivery;
				DueInDate = job.DueInDate;
				DueOutDate = job.DueOutDate;
				JobComplete = job.JobComplete;
				JobNo = job.JobNo;
				JobType = job.JobType;
				KeyTag = job.KeyTag;
				Notes = job.Notes;
				OnSite = job.OnSite;
				PaymentBetterment = job.PaymentBetterment;
                PaymentExcess = job.PaymentExcess;
				PaymentVAT = job.PaymentVAT;
				Ready = job.Ready;
				SpecialNotes = job.SpecialNotes;
				// Copies the shortened text from the source's Status getter, not its raw _Status.
				// A status of "Parts Ordered Monday" therefore arrives here as "Parts Ordered".
				Status = job.Status;
				Valeted = job.Valeted;
				VehicleMake = job.VehicleMake;
				VehicleModel = job.VehicleModel;
				VehicleRegNo = job.VehicleRegNo;
				VehicleVIN = job.VehicleVIN;

				Event1Data = job.Event1Data;
				Event1Man = job.Event1Man;
				Event1Date = job.Event1Date;
				Event2Data = job.Event2Data;
				Event2Man = job.Event2Man;
				Event2Date = job.Event2Date;

				IsInvoiced = job.IsInvoiced;
				OverdueIndicator = job.OverdueIndicator;
				AwaitingStageName = job.AwaitingStageName;
				TimeRemaining = job.TimeRemaining;
				LastInitials = job.LastInitials;
				CurrentlyActive = job.CurrentlyActive;
				BookableOtherCharge = job.BookableOtherCharge;
				CourtesyCarCollectionValue = job.CourtesyCarCollectionValue;
				CourtesyCarDeliveryValue = job.CourtesyCarDeliveryValue;
				CourtesyCarString = job.CourtesyCarString;
				VIPWarning = job.VIPWarning;
				PaymentMethod = job.PaymentMethod;
				PaymentMethodDescription = job.PaymentMethodDescription;
				CourtesyCarDescription = job.CourtesyCarDescription;
				CourtesyCarDescriptionPrevious = job.CourtesyCarDescriptionPrevious;
				CourtesyCarDescriptionFuture = job.CourtesyCarDescriptionFuture;
				VehicleMileage = job.VehicleMileage;
				WorkshopCompletionDate = job.WorkshopCompletionDate;
				TaxExpiryDate = job.TaxExpiryDate;
				Overdue = job.Overdue;
				Advisor = job.Advisor;
				EstimatorName = job.EstimatorName;
				PaintType = job.PaintType;
				ColourCode = job.ColourCode;
				MOTDueDate = job.MOTDueDate;
				Colour = job.Colour;
				BodyStyle = job.BodyStyle;
				Moulding = job.Moulding;
				Transmission = job.Transmission;
				TrimCode = job.TrimCode;
				EstimateMileage = job.EstimateMileage;
				Engine = job.Engine;
				// Assigns the array reference, so both jobs share one Flags array, and in-place
				// writes by the XML parser show up in both.
				Flags = job.Flags;
				Driveable = job.Driveable;
				FuelType = job.FuelType;
				FirstRegisteredDate = job.FirstRegisteredDate;
				Radio = job.Radio;
				Year = job.Year;

				EstBookingDate = job.EstBookingDate;
				EstimatedDate = job.EstimatedDate;
				EstimateNo = job.EstimateNo;
				VATYN = job.VATYN;
				ClaimNo = job.ClaimNo;
				PolicyNo = job.PolicyNo;
				WorkshopId = job.WorkshopId;
				LocationId = job.LocationId;
				PartsLocation = job.PartsLocation;
				Times = job.Times;
				AllowMarketing = job.AllowMarketing;
				PreferredContactMethod = job.PreferredContactMethod;
				PreferredContactFrequency = job.PreferredContactFrequency;
				ContactAdditionalInfo = job.ContactAdditionalInfo;
				AllowContactToAddress = job.AllowContactToAddress;
				AllowContactToHomePhone = job.AllowContactToHomePhone;
				AllowContactToWorkPhone = job.AllowContactToWorkPhone;
				AllowContactToFax = job.AllowContactToFax;
				AllowContactToMobile = job.AllowContactToMobile;
				AllowContactToEmail = job.AllowContactToEmail;
			}
		}

		#endregion CopyKeyServerJob

		#endregion Constructors & Destructors

		#region Methods / Functions

		#region ToXML

		/// <summary>
		/// Builds the tagged text line by line. Each line is prefixed with Offset and ends in a
		/// newline, all inside a KeyServerJob element that the XML constructor accepts.
		/// HeaderDetailsOnly drops the payment, courtesy car, Collected, Ready and Valeted, special
		/// notes, mileage and tax block. StripKnownContent drops the event slots, location ids,
		/// parts location, times and contact preferences. Both flags, along with PerformConversion,
		/// are also passed to Events.ToXML.
		/// </summary>
		public string ToXML(string Offset = "", bool StripKnownContent = false, bool HeaderDetailsOnly = false, bool PerformConversion = false)
		{
			string data = string.Empty;
			// Most text fields go through Parse.ToXML with PerformConversion. Booleans, numbers
			// and dates are written straight from ToString or a date format. A few strings, such
			// as FuelType, PartsLocation, Times and ContactAdditionalInfo, are also written
			// unconverted.
			data += Offset + "<KeyServerJob>\n";
			data += Offset + "\t<JobNo>" + Parse.ToXML(JobNo, PerformConversion) + "</JobNo>\n";
			data += Offset + "\t<EstimateNo>" + Parse.ToXML(EstimateNo, PerformConversion) + "</EstimateNo>\n";
			data += Offset + "\t<IsEstimate>" + Parse.ToXML(IsEstimate.ToString(), PerformConversion) + "</IsEstimate>\n";
			data += Offset + "\t<Status>" + Parse.ToXML(Status, PerformConversion) + "</Status>\n";
			data += Offset + "\t<JobType>" + Parse.ToXML(JobType, PerformConversion) + "</JobType>\n";
			data += Offset + "\t<CustomerTitle>" + Parse.ToXML(CustomerTitle, PerformConversion) + "</CustomerTitle>\n";
			data += Offset + "\t<CustomerForename>" + Parse.ToXML(CustomerForename, PerformConversion) + "</CustomerForename>\n";
			data += Offset + "\t<CustomerSurname>" + Parse.ToXML(CustomerSurname, PerformConversion) + "</CustomerSurname>\n";
			data += Offset + "\t<CustomerPhoneHome>" + Parse.ToXML(CustomerPhoneHome, PerformConversion) + "</CustomerPhoneHome>\n";
			data += Offset + "\t<CustomerPhoneWork>" + Parse.ToXML(CustomerPhoneWork, PerformConversion) + "</CustomerPhoneWork>\n";
			data += Offset + "\t<CustomerPhoneMobile>" + Parse.ToXML(CustomerPhoneMobile, PerformConversion) + "</CustomerPhoneMobile>\n";
			data += Offset + "\t<CustomerFax>" + Parse.ToXML(CustomerFax, PerformConversion) + "</CustomerFax>\n";
			data += Offset + "\t<CustomerEmail>" + Parse.ToXML(CustomerEmail, PerformConversion) + "</CustomerEmail>\n";
			data += Offset + "\t<CustomerAddress1>" + Parse.ToXML(CustomerAddress1, PerformConversion) + "</CustomerAddress1>\n";
			data += Offset + "\t<CustomerAddress2>" + Parse.ToXML(CustomerAddress2, PerformConversion) + "</CustomerAddress2>\n";
			data += Offset + "\t<CustomerAddress3>" + Parse.ToXML(CustomerAddress3, PerformConversion) + "</CustomerAddress3>\n";
			data += Offset + "\t<CustomerAddress4>" + Parse.ToXML(CustomerAddress4, PerformConversion) + "</CustomerAddress4>\n";
			data += Offset + "\t<CustomerPostCode>" + Parse.ToXML(CustomerPostCode, PerformConversion) + "</CustomerPostCode>\n";
			data += Offset + "\t<CustomerCompanyName>" + Parse.ToXML(CustomerCompanyName, PerformConversion) + "</CustomerCompanyName>\n";
			data += Offset + "\t<DueInDate>" + SystemUtils.DateTimeToString(DueInDate) + "</DueInDate>\n";
			data += Offset + "\t<DueOutDate>" + SystemUtils.DateTimeToString(DueOutDate) + "</DueOutDate>\n";
			data += Offset + "\t<KeyTag>" + Parse.ToXML(KeyTag, PerformConversion) + "</KeyTag>\n";
			data += Offset + "\t<VehicleMake>" + Parse.ToXML(VehicleMake, PerformConversion) + "</VehicleMake>\n";
			data += Offset + "\t<VehicleModel>" + Parse.ToXML(VehicleModel, PerformConversion) + "</VehicleModel>\n";
			data += Offset + "\t<VehicleRegNo>" + Parse.ToXML(VehicleRegNo, PerformConversion) + "</VehicleRegNo>\n";
			data += Offset + "\t<VehicleVIN>" + Parse.ToXML(VehicleVIN, PerformConversion) + "</VehicleVIN>\n";
			data += Offset + "\t<Notes>" + Parse.ToXML(Notes, PerformConversion) + "</Notes>\n";
			// These dates use a fixed day/month/year pattern and are written even when still at
			// MinValue. The parser reads them back with DateTime.TryParse in the current culture.
			data += Offset + "\t<EstBookingDate>" + EstBookingDate.ToString("dd/MM/yyyy") + "</EstBookingDate>\n";
			data += Offset + "\t<EstimatedDate>" + EstimatedDate.ToString("dd/MM/yyyy") + "</EstimatedDate>\n";

			data += Offset + "\t<OnSite>" + Parse.ToXML(OnSite.ToString(), PerformConversion) + "</OnSite>\n";

			data += Offset + "\t<Colour>" + Parse.ToXML(Colour, PerformConversion) + "</Colour>\n";
			data += Offset + "\t<BodyStyle>" + Parse.ToXML(BodyStyle, PerformConversion) + "</BodyStyle>\n";
			data += Offset + "\t<Moulding>" + Parse.ToXML(Moulding, PerformConversion) + "</Moulding>\n";
			data += Offset + "\t<Transmission>" + Parse.ToXML(Transmission, PerformConversion) + "</Transmission>\n";
			data += Offset + "\t<TrimCode>" + Parse.ToXML(TrimCode, PerformConversion) + "</TrimCode>\n";
			data += Offset + "\t<EstimateMileage>" + Parse.ToXML(EstimateMileage.ToString(), PerformConversion) + "</EstimateMileage>\n";
			data += Offset + "\t<Engine>" + Parse.ToXML(Engine, PerformConversion) + "</Engine>\n";

			// Flags are joined with no separator, so a default array becomes sixteen N characters,
			// which the Flags parser splits back one character per slot.
			data += Offset + "\t<Flags>";
			for (int count = 0; count < Flags.Length; count++)
				data += Flags[count];
			data += "</Flags>\n";

			data += Offset + "\t<Driveable>" + Driveable.ToString() + "</Driveable>\n";
			data += Offset + "\t<FuelType>" + FuelType.ToString() + "</FuelType>\n";
			data += Offset + "\t<FirstRegisteredDate>" + FirstRegisteredDate.ToString("dd/MM/yyyy") + "</FirstRegisteredDate>\n";
			data += Offset + "\t<Radio>" + Parse.ToXML(Radio, PerformConversion) + "</Radio>\n";

			data += Offset + "\t<JobComplete>" + JobComplete.ToString() + "</JobComplete>\n";
			data += Offset + "\t<Year>" + Year.ToString() + "</Year>\n";
			data += Offset + "\t<PaymentExcess>" + PaymentExcess.ToString() + "</PaymentExcess>\n";

			if (!HeaderDetailsOnly)
			{
				data += Offset + "\t<PaymentVAT>" + PaymentVAT.ToString() + "</PaymentVAT>\n";
				data += Offset + "\t<PaymentBetterment>" + PaymentBetterment.ToString() + "</PaymentBetterment>\n";
				data += Offset + "\t<Collection>" + Collection.ToString() + "</Collection>\n";
				data += Offset + "\t<Delivery>" + Delivery.ToString() + "</Delivery>\n";
				data += Offset + "\t<CourtesyCar>" + CourtesyCar.ToString() + "</CourtesyCar>\n";
				data += Offset + "\t<CourtesyCarIdent>" + Parse.ToXML(CourtesyCarIdent, PerformConversion) + "</CourtesyCarIdent>\n";
				data += Offset + "\t<CourtesyCarRegNoCurrent>" + Parse.ToXML(CourtesyCarRegNoCurrent, PerformConversion) + "</CourtesyCarRegNoCurrent>\n";
				data += Offset + "\t<CourtesyCarRegNoFuture>" + Parse.ToXML(CourtesyCarRegNoFuture, PerformConversion) + "</CourtesyCarRegNoFuture>\n";
				data += Offset + "\t<CourtesyCarRegNoPrevious>" + Parse.ToXML(CourtesyCarRegNoPrevious, PerformConversion) + "</CourtesyCarRegNoPrevious>\n";
				data += Offset + "\t<Collected>" + Collected.ToString() + "</Collected>\n";
				data += Offset + "\t<Ready>" + Ready.ToString() + "</Ready>\n";
				data += Offset + "\t<Valeted>" + Valeted.ToString() + "</Valeted>\n";
				data += Offset + "\t<ClockOnEarly>" + ClockOnEarly.ToString() + "</ClockOnEarly>\n";
				data += Offset + "\t<CarLogoFileName>" + Parse.ToXML(CarLogoFileName, PerformConversion) + "</CarLogoFileName>\n";
				data += Offset + "\t<SpecialNotes>" + Parse.ToXML(SpecialNotes, PerformConversion) + "</SpecialNotes>\n";
				data += Offset + "\t<VehicleMileage>" + VehicleMileage.ToString() + "</VehicleMileage>\n";
				data += Offset + "\t<TaxExpiryDate>" + TaxExpiryDate.ToString() + "</TaxExpiryDate>\n";
			}

			if (!StripKnownContent)
			{
				data += Offset + "\t<Event1Data>" + Parse.ToXML(Event1Data, PerformConversion) + "</Event1Data>\n";
				data += Offset + "\t<Event1Date>" + SystemUtils.DateTimeToString(Event1Date) + "</Event1Date>\n";
				data += Offset + "\t<Event1Man>" + Parse.ToXML(Event1Man, PerformConversion) + "</Event1Man>\n";
				data += Offset + "\t<Event2Data>" + Parse.ToXML(Event2Data, PerformConversion) + "</Event2Data>\n";
				data += Offset + "\t<Event2Date>" + SystemUtils.DateTimeToString(Event2Date) + "</Event2Date>\n";
				data += Offset + "\t<Event2Man>" + Parse.ToXML(Event2Man, PerformConversion) + "</Event2Man>\n";
				data += Offset + "\t<WorkshopId>" + WorkshopId.ToString() + "</WorkshopId>\n";
				data += Offset + "\t<LocationId>" + LocationId.ToString() + "</LocationId>\n";
				data += Offset + "\t<PartsLocation>" + PartsLocation.ToString() + "</PartsLocation>\n";
				data += Offset + "\t<Times>" + Times.ToString() + "</Times>\n";
				data += Offset + "\t<AllowMarketing>" + AllowMarketing.ToString() + "</AllowMarketing>\n";
				data += Offset + "\t<PreferredContactMethod>" + PreferredContactMethod.ToString() + "</PreferredContactMethod>\n";
				data += Offset + "\t<PreferredContactFrequency>" + Parse.ToXML(PreferredContactFrequency, PerformConversion) + "</PreferredContactFrequency>\n";
				data += Offset + "\t<ContactAdditionalInfo>" + ContactAdditionalInfo.ToString() + "</ContactAdditionalInfo>\n";
				data += Offset + "\t<AllowContactToAddress>" + AllowContactToAddress.ToString() + "</AllowContactToAddress>\n";
				data += Offset + "\t<AllowContactToHomePhone>" + AllowContactToHomePhone.ToString() + "</AllowContactToHomePhone>\n";
				data += Offset + "\t<AllowContactToWorkPhone>" + AllowContactToWorkPhone.ToString() + "</AllowContactToWorkPhone>\n";
				data += Offset + "\t<AllowContactToFax>" + AllowContactToFax.ToString() + "</AllowContactToFax>\n";
				data += Offset + "\t<AllowContactToMobile>" + AllowContactToMobile.ToString() + "</AllowContactToMobile>\n";
				data += Offset + "\t<AllowContactToEmail>" + AllowContactToEmail.ToString() + "</AllowContactToEmail>\n";
			}

			data += Offset + "\t<OverdueIndicator>" + Parse.ToXML(OverdueIndicator, PerformConversion) + "</OverdueIndicator>\n";
			data += Offset + "\t<AwaitingStageName>" + Parse.ToXML(AwaitingStageName, PerformConversion) + "</AwaitingStageName>\n";
			data += Offset + "\t<TimeRemaining>" + TimeRemaining.ToString() + "</TimeRemaining>\n";
			data += Offset + "\t<LastInitials>" + Parse.ToXML(LastInitials, PerformConversion) + "</LastInitials>\n";
			data += Offset + "\t<BookableOtherCharge>" + BookableOtherCharge.ToString() + "</BookableOtherCharge>\n";
			data += Offset + "\t<CourtesyCarCollectionValue>" + CourtesyCarCollectionValue.ToString() + "</CourtesyCarCollectionValue>\n";
			data += Offset + "\t<CourtesyCarDeliveryValue>" + CourtesyCarDeliveryValue.ToString() + "</CourtesyCarDeliveryValue>\n";
			data += Offset + "\t<CourtesyCarString>" + Parse.ToXML(CourtesyCarString, PerformConversion) + "</CourtesyCarString>\n";
			data += Offset + "\t<VIPWarning>" + Parse.ToXML(VIPWarning, PerformConversion) + "</VIPWarning>\n";
			data += Offset + "\t<PaymentMethod>" + Parse.ToXML(PaymentMethod, PerformConversion) + "</PaymentMethod>\n";
			data += Offset + "\t<PaymentMethodDescription>" + Parse.ToXML(PaymentMethodDescription, PerformConversion) + "</PaymentMethodDescription>\n";
			data += Offset + "\t<CourtesyCarDescription>" + Parse.ToXML(CourtesyCarDescription, PerformConversion) + "</CourtesyCarDescription>\n";
			data += Offset + "\t<CourtesyCarDescriptionPrevious>" + Parse.ToXML(CourtesyCarDescriptionPrevious, PerformConversion) + "</CourtesyCarDescriptionPrevious>\n";
			data += Offset + "\t<CourtesyCarDescriptionFuture>" + Parse.ToXML(CourtesyCarDescriptionFuture, PerformConversion) + "</CourtesyCarDescriptionFuture>\n";
			data += Offset + "\t<WorkshopCompletionDate>" + WorkshopCompletionDate.ToString() + "</WorkshopCompletionDate>\n";
			data += Offset + "\t<Overdue>" + Overdue.ToString() + "</Overdue>\n";
			data += Offset + "\t<Advisor>" + Parse.ToXML(Advisor, PerformConversion) + "</Advisor>\n";
			data += Offset + "\t<EstimatorName>" + Parse.ToXML(EstimatorName, PerformConversion) + "</EstimatorName>\n";
			data += Offset + "\t<PaintType>" + Parse.ToXML(PaintType, PerformConversion) + "</PaintType>\n";
			data += Offset + "\t<ColourCode>" + Parse.ToXML(ColourCode, PerformConversion) + "</ColourCode>\n";
			data += Offset + "\t<MOTDueDate>" + MOTDueDate.ToString() + "</MOTDueDate>\n";
			// VATYN is written as Y, N or U through VATYNString, and U parses back to null.
			data += Offset + "\t<VATYN>" + VATYNString + "</VATYN>\n";
			data += Offset + "\t<ClaimNo>" + Parse.ToXML(ClaimNo, PerformConversion) + "</ClaimNo>\n";
			data += Offset + "\t<PolicyNo>" + Parse.ToXML(PolicyNo, PerformConversion) + "</PolicyNo>\n";
			data += Offset + "\t<IsInvoiced>" + IsInvoiced.ToString() + "</IsInvoiced>\n";
			data += Offset + "\t<JobEvents>\n";
			// Events writes its own elements two tabs deeper, between JobEvents tags whose content
			// the XML constructor passes to the EventList constructor.
			data += Events.ToXML(Offset + "\t\t", StripKnownContent, HeaderDetailsOnly, PerformConversion);
			data += Offset + "\t</JobEvents>\n";
			data += Offset + "</KeyServerJob>\n";
			return data;
		}

		#endregion ToXML

		#region GetBookings

		/// <summary>
		/// Asks KeyServerInterface for the bookings under this JobNo and returns the list as
		/// received.
		/// </summary>
		public IList<string> GetBookings()
		{
			IList<string> Bookings = KeyServerInterface.GetBookings(JobNo);
			return Bookings;
		}

		#endregion GetBookings

		#endregion Functions

		#region Properties

		/// <summary>
		/// Both MinValue and 30/12/1899 display as (Not Set). Any other date displays as
		/// day/month/year followed by 24-hour time, so 5 March at 2:30 pm shows 05/03, the year and
		/// 14:30.
		/// </summary>
		private string StringFromDate(DateTime inputDate)
		{
			if (inputDate == DateTime.MinValue || inputDate == new DateTime(1899, 12, 30))
				return "(Not Set)";
			else
				return inputDate.ToString("dd/MM/yyyy HH:mm");
		}

		#region ToString

		public string DueInDateString
		{
			get
			{
				return StringFromDate(DueInDate);
			}
		}

		public string DueOutDateString
		{
			get
			{
				return StringFromDate(DueOutDate);
			}
		}

		#region Status

		/// <summary>
		/// The getter keeps the raw text unless its first word is a known prefix. Ready, Finished
		/// and Estimated are cut to that word, and Not, Parts and Started are cut to their first
		/// two words. For example, "Started Body 40%" gives "Started Body", "Ready for pickup"
		/// gives "Ready", and "Parts" on its own stays "Parts".
		/// </summary>
		public string Status
		{
			get
			{
				string temp = _Status;

				// An empty status splits into one empty word, so bits[0] always exists. A leading
				// space also makes the first word empty, and then no prefix matches.
				string[] bits = _Status.Split(' ');

				switch (bits[0])
				{
					case "Ready":
						temp = bits[0];
						break;

					case "Finished":
						temp = bits[0];
						break;

					case "Not":
						if (bits.Length > 1) temp = bits[0] + " " + bits[1];
						break;

					case "Estimated":
						temp = bits[0];
						break;

					case "Parts":
						if (bits.Length > 1) temp = bits[0] + " " + bits[1];
						break;

					case "Started":
						if (bits.Length > 1) temp = bits[0] + " " + bits[1];
						break;
				}

				return temp;
			}

			set
			{
				_Status = value;
			}
		}

		#endregion Status

		#endregion ToString

		/// <summary>
		/// Prefers the company name. Otherwise it joins forename and surname with a space and
		/// trims, so a forename on its own loses its trailing space. A company name made only of
		/// spaces still wins and then trims to an empty string.
		/// </summary>
		public string CustomerName
		{
			get
			{
				string temp = string.Empty;
				if (CustomerCompanyName != string.Empty)
				{
					temp = CustomerCompanyName;
				}
				else
				{
					if (CustomerForename != string.Empty)
					{
						temp = CustomerForename + " ";
					}

					if (CustomerSurname != string.Empty)
					{
						temp += CustomerSurname;
					}
				}

				return temp.Trim();
			}
		}

		#region VATYN String

		/// <summary>
		/// Maps VATYN to Y (true), N (false) or U (null). The setter reverses this
		/// case-insensitively and sends any other text, U included, to null.
		/// </summary>
		public string VATYNString
		{
			get
			{
				string retVal = "U";

				if (VATYN.HasValue)
				{
					if (VATYN.Value)
						retVal = "Y";
					else
						retVal = "N";
				}

				return retVal;
			}

			set
			{
				switch (value.ToUpper())
				{
					case "Y":
						VATYN = true;
						break;

					case "N":
						VATYN = false;
						break;

					default:
						VATYN = null;
						break;
				}
			}
		}

		#endregion VATYN String

		#region IsFinished

		/// <summary>
		/// True when Status matches one of the finished-like words, or when any of JobComplete,
		/// Ready, Valeted, Collected or IsInvoiced is set. Status here is the shortened getter
		/// value, so "Finished today" counts as Finished, while "Complete" and "Invoiced" must
		/// match exactly.
		/// </summary>
		public bool IsFinished
		{
			get
			{
				bool Finished = false;

				Finished |= Status == "Finished";
				Finished |= Status == "Ready";
				Finished |= Status == "Valeted";
				Finished |= Status == "Complete";
				Finished |= Status == "Collected";
				Finished |= Status == "Invoiced";
				Finished |= Status == "Collected";
				Finished |= JobComplete;
				Finished |= Ready;
				Finished |= Valeted;
				Finished |= Collected;
				Finished |= IsInvoiced;

				return Finished;
			}
		}

		#endregion IsFinished

		#region IsNonRev

		/// <summary>
		/// A job number whose first character is not a digit, such as "E123", counts as NonRev;
		/// "123" and an empty number do not. ShouldShowImageMenu, ShouldShowParts and
		/// ShouldShowViewSupplementaryRequests return false for NonRev jobs.
		/// </summary>
		public bool IsNonRev
		{
			get
			{
				if (this.JobNo.Length > 0)
					return !Char.IsDigit(Convert.ToChar(this.JobNo.Substring(0, 1)));
				else
					return false;
			}
		}

		#endregion IsNonRev

		#region FullCustomerName

		/// <summary>
		/// Joins title, forename and surname with single spaces, skips empty parts and trims the
		/// trailing space. Title and surname alone give "Title Surname".
		/// </summary>
		public string FullCustomerName
		{
			get
			{
				string customerName = string.Empty;

				if (!string.IsNullOrEmpty(this.CustomerTitle)) customerName += this.CustomerTitle + " ";
				if (!string.IsNullOrEmpty(this.CustomerForename)) customerName += this.CustomerForename + " ";
				if (!string.IsNullOrEmpty(this.CustomerSurname)) customerName += this.CustomerSurname + " ";

				return customerName.Trim();
			}
		}

		#endregion FullCustomerName

		#region FullCustomerAddress

		/// <summary>
		/// Appends each non-empty address line and the postcode followed by ", ", then removes the
		/// final two characters. Parts A, empty and C give "A, C", and all-empty parts give an
		/// empty string.
		/// </summary>
		public string FullCustomerAddress
		{
			get
			{
				string customerAddress = string.Empty;

				if (!string.IsNullOrEmpty(this.CustomerAddress1)) customerAddress += this.CustomerAddress1 + ", ";
				if (!string.IsNullOrEmpty(this.CustomerAddress2)) customerAddress += this.CustomerAddress2 + ", ";
				if (!string.IsNullOrEmpty(this.CustomerAddress3)) customerAddress += this.CustomerAddress3 + ", ";
				if (!string.IsNullOrEmpty(this.CustomerAddress4)) customerAddress += this.CustomerAddress4 + ", ";
				if (!string.IsNullOrEmpty(this.CustomerPostCode)) customerAddress += this.CustomerPostCode + ", ";
				if (customerAddress.Length > 0)
					customerAddress = customerAddress.Substring(0, customerAddress.Length - 2);

				return customerAddress;
			}
		}

		#endregion FullCustomerAddress

		#region FullVehicleDetails

		/// <summary>
		/// Same approach as FullCustomerAddress for make, model and registration. Make M and
		/// registration R with no model give "M, R".
		/// </summary>
		public string FullVehicleDetails
		{
			get
			{
				string vehicleDetails = string.Empty;

				if (!string.IsNullOrEmpty(this.VehicleMake)) vehicleDetails += this.VehicleMake + ", ";
				if (!string.IsNullOrEmpty(this.VehicleModel)) vehicleDetails += this.VehicleModel + ", ";
				if (!string.IsNullOrEmpty(this.VehicleRegNo)) vehicleDetails += this.VehicleRegNo + ", ";
				if (vehicleDetails.Length > 0)
					vehicleDetails = vehicleDetails.Substring(0, vehicleDetails.Length - 2);

				return vehicleDetails;
			}
		}

		#endregion FullVehicleDetails

		#region FullTelephoneNumber

		/// <summary>
		/// Uses "| " as the separator between home, mobile and work numbers, in that order, and
		/// removes the last two characters. Home 111 and work 333 with no mobile give "111| 333".
		/// </summary>
		public string FullTelephoneNumber
		{
			get
			{
				string telephoneNumber = string.Empty;

				if (!string.IsNullOrEmpty(this.CustomerPhoneHome)) telephoneNumber += this.CustomerPhoneHome + "| ";
				if (!string.IsNullOrEmpty(this.CustomerPhoneMobile)) telephoneNumber += this.CustomerPhoneMobile + "| ";
				if (!string.IsNullOrEmpty(this.CustomerPhoneWork)) telephoneNumber += this.CustomerPhoneWork + "| ";
				if (telephoneNumber.Length > 0)
					telephoneNumber = telephoneNumber.Substring(0, telephoneNumber.Length - 2);

				return telephoneNumber;
			}
		}

		#endregion FullTelephoneNumber

		#region GetKeyServerJob

		/// <summary>
		/// Static lookup of a job by number through KeyServerInterface. SetFRV uses it to read the
		/// server's current state before changing anything.
		/// </summary>
		public static KeyServerJob GetKeyServerJob(string JobNo)
		{
			KeyServerJob job = KeyServerInterface.GetKeyServerJob(JobNo);
			return job;
		}

		#endregion GetKeyServerJob

		#region GetImages

		/// <summary>
		/// Fetches the images for this job synchronously. metadataOnly is passed through, and the
		/// third argument is fixed to false.
		/// </summary>
		public PhotoList GetImages(bool metadataOnly = false)
		{
			PhotoList photos = KeyServerInterface.GetJobImages(this, metadataOnly, false);
			return photos;
		}

		#region GetImagesAsync

		/// <summary>
		/// Creates a fresh completion source and invokes the getter through a
		/// ParameterizedThreadStart delegate. Invoke runs the getter directly on the calling
		/// thread, so the fetch has finished and the task is already complete when it is returned.
		/// </summary>
		public Task<PhotoList> GetImagesAsync(bool MetaDataOnly)
		{
			GetImagesTask = new TaskCompletionSource<PhotoList>();

			System.Threading.ParameterizedThreadStart RGMethod = GetImagesAsyncGetter;
			RGMethod.Invoke(MetaDataOnly);

			return GetImagesTask.Task;
		}

		/// <summary>
		/// The argument arrives as an object, and anything other than a boxed bool is treated as
		/// false.
		/// </summary>
		private void GetImagesAsyncGetter(object o)
		{
			bool metadataonly = false;
			if (o is Boolean)
				metadataonly = (Boolean)o;
			PhotoList photos = KeyServerInterface.GetJobImages(this, metadataonly, false);
			// Completes the stored source with the fetched list. GetImagesAsync must have created
			// it first, since the field starts as null.
			GetImagesTask.SetResult(photos);
		}

		#endregion GetImagesAsync

		#endregion GetImages

		#region GetJobStages

		/// <summary>
		/// Passes the employee's ID and DepartmentID, the latter converted with Convert.ToInt32.
		/// Employee must not be null, because both values are read from it.
		/// </summary>
		public StageList GetJobStages(EmployeeListEmployee Employee)
		{
			StageList Instances = KeyServerInterface.GetJobStagesAsObject(this, Employee.ID, Convert.ToInt32(Employee.DepartmentID));
			return Instances;
		}

		#endregion GetJobStages

		#region GetIOSJobStages

		/// <summary>
		/// Fetches the stages as the IOSStageList type that ShouldShowFinished expects.
		/// </summary>
		public IOSStageList GetIOSJobStages()
		{
			IOSStageList Instances = KeyServerInterface.GetJobStagesFromIOS1_1(this);
			return Instances;
		}

		#endregion GetJobStages

		#region GetJobNotes

		public List<NotesListNote> GetJobNotes()
		{
			// The local name Notes hides the Notes property inside this method. The list comes
			// straight from KeyServerInterface.GetJobsNotes.
			List<NotesListNote> Notes = KeyServerInterface.GetJobsNotes(this);
			return Notes;
		}

		#endregion GetJobNotes

		#region GetEvent

		/// <summary>
		/// Looks for an entry with exactly this EventName in the loaded Events list. Only if one
		/// exists does it load the full event from the server by JobNo and name; otherwise it
		/// returns null without a server call. The scan continues past the first match.
		/// </summary>
		public Event GetEvent(string eventName)
		{
			Event retVal = null;
			bool found = false;

			for (int count = 0; count < this.Events.EventItems.Count; count++)
				if (this.Events.EventItems[count].EventName == eventName)
					found = true;

			if (found)
			{
				retVal = Event.LoadEvent(this.JobNo, eventName);
			}

			return retVal;
		}

		#endregion GetEvent

		#region GetParts

		public List<JobPart> GetParts()
		{
			// Returns the parts list exactly as KeyServerInterface.GetJobParts provides it for
			// this job.
			List<JobPart> retVal = KeyServerInterface.GetJobParts(this);

			return retVal;
		}

		#endregion GetParts

		#region DownloadDocument

		public byte[] DownloadDocument(string imageType)
		{
			// Returns the document bytes that KeyServerInterface.DownloadDocument provides for
			// this job and imageType.
			byte[] retVal = KeyServerInterface.DownloadDocument(this, imageType);

			return retVal;
		}

		#endregion DownloadDocument

		#region SetJob

		/// <summary>
		/// Sends this job to the server through UpdateIOSVehicle or SetKeyServerJob, depending on
		/// NewSendMethod, and returns the response text as received. The isEstimate argument is
		/// sent, not the IsEstimate property.
		/// </summary>
		public string SetJob(bool isEstimate = false, bool NewSendMethod = false)
		{
			string response = string.Empty;

			if (NewSendMethod)
				response = KeyServerInterface.UpdateIOSVehicle(this, isEstimate);
			else
				response = KeyServerInterface.SetKeyServerJob(this, isEstimate);

			return response;
		}

		#endregion SetJob

		#region SetFRV

		/// <summary>
		/// Reloads the job from the server and refuses the change while the server copy shows a
		/// technician as active; in that case it sets KeyServerInterface.LastError and returns
		/// null. The check uses the server's CurrentlyActive, but the values sent are this
		/// instance's JobComplete, Ready and Valeted. If the reload returns null, nothing is sent
		/// and null is returned.
		/// </summary>
		public string SetFRV(EmployeeListEmployee Employee)
		{
			string retVal = null;
			KeyServerJob service = GetKeyServerJob(JobNo);
			if (service != null)
			{
				if (service.CurrentlyActive)
					KeyServerInterface.LastError = "Cannot set the job status whilst a technician is still active on it.";
				else
					retVal = KeyServerInterface.SetFRV(this, Employee, JobComplete, Ready, Valeted);
			}

			return retVal;
		}

		#endregion SetFRV

		#region UpdateLocation

		/// <summary>
		/// LocationId changes only when the response contains "current location changed to", in any
		/// case. A null or different response leaves LocationId alone and is still returned to the
		/// caller.
		/// </summary>
		public string UpdateLocation(int locationId, string userName)
		{
			string response = KeyServerInterface.UpdateJobLocation(JobNo, userName, locationId);

			if (response != null && response.ToLower().Contains("current location changed to")) LocationId = locationId;

			return response;
		}

		#endregion UpdateLocation

		#region UpdateWorkshopLocation

		/// <summary>
		/// The user name comes from the employee when one is given, otherwise from
		/// ConfigMetaData.UserName. WorkshopId is updated only when the return value is 1, and
		/// outputMessage is whatever the interface call produced.
		/// </summary>
		public int UpdateWorkshopLocation(int workshopId, bool CheckedHours, out string outputMessage, EmployeeListEmployee employee = null)
		{
			string username;
			if (employee == null)
				username = ConfigMetaData.UserName;
			else
				username = employee.Name;

			int response = KeyServerInterface.UpdateJobWorkshopLocation(JobNo, username, workshopId, CheckedHours, out outputMessage);

			if (response == 1)
				WorkshopId = workshopId;

			return response;
		}

		#endregion UpdateWorkshopLocation

		#region JobSheet Visibilities

		/// <summary>
		/// The ShouldShow members below are recomputed on every read from this job's fields and
		/// ConfigMetaData. Many of them require the WorkshopControl permission in
		/// ConfigMetaData.Security, and some also require LoggedIn.
		/// </summary>
		public bool ShouldShowVIPWarning
		{
			get
			{
				return ((VIPWarning != string.Empty) && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl));
			}
		}

		public bool ShouldShowNotes
		{
			get
			{
				// Shown only when there are notes and the user holds WorkshopControl;
				// ShouldShowSpecialNotes applies the same test to SpecialNotes.
				return !string.IsNullOrEmpty(Notes) && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl);
			}
		}

		public bool ShouldShowSpecialNotes
		{
			get
			{
				return (!string.IsNullOrEmpty(SpecialNotes) && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl));
			}
		}

		public bool ShouldShowOverdue
		{
			get
			{
				// Requires a logged-in user with WorkshopControl and a job whose Overdue flag was
				// set by the server data.
				return ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) && Overdue;
			}
		}

		public bool ShouldShowCustomerDetails
		{
			get
			{
				// Requires both WorkshopControl and CanViewCustomerDetails; either one alone hides
				// the customer block.
				return ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) &&
						  ConfigMetaData.Security.Contains(Constants.Permissions.CanViewCustomerDetails);
			}
		}

		public bool ShouldShowCustomerAddressLine2
		{
			get
			{
				return !string.IsNullOrEmpty(CustomerAddress2);
			}
		}

		public bool ShouldShowCustomerAddressLine3
		{
			get
			{
				return !string.IsNullOrEmpty(CustomerAddress3);
			}
		}

		public bool ShouldShowCustomerAddressLine4
		{
			get
			{
				return !string.IsNullOrEmpty(CustomerAddress4);
			}
		}

		public bool ShouldShowCustomerPostCode
		{
			get
			{
				return !string.IsNullOrEmpty(CustomerPostCode);
			}
		}

		public bool ShouldShowCustomerPhoneHome
		{
			get
			{
				return !string.IsNullOrEmpty(CustomerPhoneHome);
			}
		}

		public bool ShouldShowCustomerPhoneMobile
		{
			get
			{
				// The mobile number is hidden when it repeats the home number, so the same number
				// is not shown twice.
				return (!string.IsNullOrEmpty(CustomerPhoneMobile)) & (CustomerPhoneMobile != CustomerPhoneHome);
			}
		}

		public bool ShouldShowCustomerPhoneWork
		{
			get
			{
				// The work number is hidden when it equals either the home or the mobile number.
				return (!string.IsNullOrEmpty(CustomerPhoneWork)) & (CustomerPhoneWork != CustomerPhoneHome) & (CustomerPhoneWork != CustomerPhoneMobile);
			}
		}

		public bool ShouldShowPreferredContactMethod
		{
			get
			{
				return !string.IsNullOrEmpty(PreferredContactMethod);
			}
		}

		public bool ShouldShowContactAdditionalInfo
		{
			get
			{
				return !string.IsNullOrEmpty(ContactAdditionalInfo);
			}
		}

		public bool ShouldShowFVRIC
		{
			get
			{
				// True when any of JobComplete, Valeted, Ready, IsInvoiced or Collected is set,
				// which are the flags that FVRIC turns into letters.
				return JobComplete || Valeted || Ready || IsInvoiced || Collected;
			}
		}

		public bool ShouldShowDueOutDate
		{
			get
			{
				// With WorkshopControl the due-out date is always shown. Without it, the due-out
				// date is shown only when the workshop completion date is hidden, so exactly one
				// of the two dates appears.
				return ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) || !ShouldShowWorkshopCompletionDate;
			}
		}

		public bool ShouldShowWorkshopCompletionDate
		{
			get
			{
				// Requires WorkshopControl or the ShowWorkshopCompletionDate setting. Dates on or
				// before 1 January 1900, including MinValue and 30/12/1899, count as unset.
				return (
					ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl)
					|| ConfigMetaData.ShowWorkshopCompletionDate
					)
					&& (WorkshopCompletionDate > new DateTime(1900, 1, 1));
			}
		}

		public bool ShouldShowWorkshopLocation
		{
			get
			{
				// Requires the workshop locations setting and WorkshopControl; ShouldShowLocation
				// applies the same test with the locations setting.
				return ConfigMetaData.IsWorkshopLocationsUsed
					&& ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl)
					&& ConfigMetaData.IsWorkshopLocationsUsed;
			}
		}

		public bool ShouldShowLocation
		{
			get
			{
				return ConfigMetaData.IsLocationsUsed
					   && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl)
					   && ConfigMetaData.IsLocationsUsed;
			}
		}

		public bool ShouldShowPartsLocation
		{
			get
			{
				// Depends only on ConfigMetaData.BusinessManager being false.
				return !ConfigMetaData.BusinessManager;
			}
		}

		public bool ShouldShowTaxExpiryDate
		{
			get
			{
				// The delimited parser resets pre-1900 tax dates to MinValue, so those dates are
				// hidden here.
				return TaxExpiryDate > DateTime.MinValue;
			}
		}

		public bool ShouldShowMOTDueDate
		{
			get
			{
				return MOTDueDate > DateTime.MinValue;
			}
		}

		public bool ShouldShowWorkProvider
		{
			get
			{
				return ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl);
			}
		}

		public bool ShouldShowStages
		{
			get
			{
				return ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl);
			}
		}

		public bool ShouldShowDueOutChange
		{
			get
			{
				// Hidden once the job is invoiced, even for logged-in users with WorkshopControl;
				// ShouldShowStaffClockOn uses the same test.
				return ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) && !IsInvoiced;
			}
		}

		public bool ShouldShowStaffClockOn
		{
			get
			{
				return ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) && !IsInvoiced;
			}
		}

		public bool ShouldShowProductiveClockOn
		{
			get
			{
				// ShouldShowProductiveClockOn and ShouldShowCurrentEmployeeClockOn are both the
				// inverse of ShouldShowStaffClockOn, so either the staff clock-on or these two
				// options are offered.
				return !ShouldShowStaffClockOn;
			}
		}

		public bool ShouldShowCurrentEmployeeClockOn
		{
			get
			{
				return !ShouldShowStaffClockOn;
			}
		}

		public bool ShouldShowEditCustomerDetails
		{
			get
			{
				return ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) && ConfigMetaData.Security.Contains(Constants.Permissions.CanEditCustomerDetails);
			}
		}

		public bool ShouldShowEditVehicleDetails
		{
			get
			{
				return ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl);
			}
		}

		public bool ShouldShowAddReminder
		{
			get
			{
				return ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.Reminders);
			}
		}

		public bool ShouldShowClockOnLiteOnly
		{
			get
			{
				// Depends only on the job not being invoiced, with no permission check.
				return !IsInvoiced;
			}
		}

		public bool ShouldShowImageMenu
		{
			get
			{
				// Requires a job number that starts with a digit (not IsNonRev) and the
				// ConfigMetaData.PhotoFunctions setting.
				return (!IsNonRev && ConfigMetaData.PhotoFunctions);
			}
		}

		public bool ShouldShowF1Comments
		{
			get
			{
				// Uses the Reminders permission, the same test as ShouldShowAddReminder.
				return ConfigMetaData.LoggedIn && ConfigMetaData.Security.Contains(Constants.Permissions.Reminders);
			}
		}

		public bool ShouldShowParts
		{
			get
			{
				return !IsNonRev;
			}
		}

		public bool ShouldShowFinished(IOSStageList jobStages, EmployeeDetails employeeDetails)
		{
			// Requires both arguments to be non-null, a finishable stage list or an already
			// complete job, no invoice and no active technician. After that, WorkshopControl alone
			// is enough; other users also need CanFinishBool and a job that IsFinished does not
			// already report as finished.
			return jobStages != null &&
				   employeeDetails != null &&
				   ((jobStages.IsFinishable || JobComplete) &&
				   !IsInvoiced &&
				   !CurrentlyActive &&
					(ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) || (employeeDetails.CanFinishBool && !IsFinished)));
		}

		public bool ShouldShowReady(EmployeeDetails employeeDetails)
		{
			// JobComplete || (!JobComplete && Ready) reduces to JobComplete or Ready. Users with
			// WorkshopControl see the option whenever that holds. Other users need CanReadyBool
			// and a job that is not yet Ready, so for them it disappears once Ready is set.
			return (employeeDetails != null
					 && (JobComplete || (!JobComplete && Ready))
					 && (ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) || (employeeDetails.CanReadyBool && !Ready)))
					 ;
		}

		public bool ShouldShowValeted(EmployeeDetails employeeDetails)
		{
			// Same shape as ShouldShowReady, applied to the Valeted flag and shown only when
			// ConfigMetaData.SeparateValetAndQC is on. A null employeeDetails gives false.
			if (employeeDetails != null)
			{
				return ConfigMetaData.SeparateValetAndQC &&
						 (JobComplete || (!JobComplete && Valeted))
						 && (ConfigMetaData.Security.Contains(Constants.Permissions.WorkshopControl) || (employeeDetails.CanValetBool && !Valeted));
			}

			return false;
		}

		public bool ShouldShowViewSupplementaryRequests
		{
			get { return !IsNonRev; }
		}

		#endregion JobSheet Visibilities

		#region FVRIC

		/// <summary>
		/// Builds a status strip of letters and padding. It starts with F for JobComplete, or three
		/// spaces. Then " V", " R" and " I" follow, each replaced by three spaces when unset, and V
		/// also requires SeparateValetAndQC. Finally " C" is added only when Collected, with
		/// nothing added otherwise. For example, a complete and ready job gives "F" plus three
		/// spaces, " R" and three more spaces, which is "F    R   ".
		/// </summary>
		public string FVRIC
		{
			get
			{
				string retVal = string.Empty;
				if (JobComplete)
					retVal = "F";
				else
					retVal = "   ";

				if (Valeted && ConfigMetaData.SeparateValetAndQC)
					retVal += " V";
				else
					retVal += "   ";

				if (Ready)
					retVal += " R";
				else
					retVal += "   ";

				if (IsInvoiced)
					retVal += " I";
				else
					retVal += "   ";

				if (Collected)
					retVal += " C";

				return retVal;
			}
		}

		#endregion FVRIC

		#endregion Properties
	}
}
