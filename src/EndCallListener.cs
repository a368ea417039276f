/*
 * Subclasses the Android PhoneStateListener. It keeps a phone number and a completion callback
 * from its constructor and a success flag that starts false, with both timing fields at
 * DateTime.MinValue and the ringing flag false.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Telephony;
using Android.Views;
using Android.Widget;


namespace uk.co.RenbeFen
{
	internal class EndCallListener : PhoneStateListener
	{
		Action<bool> CallBack;
		String PhoneNumber;

		public bool CompletedSuccessfully { get; set; }

		public EndCallListener(String phoneNumber, Action<bool> callBack)
		{
			PhoneNumber = phoneNumber;
			CallBack = callBack;
			CompletedSuccessfully = false;
		}

		DateTime initiatedTime = DateTime.MinValue;
		DateTime completedTime = DateTime.MinValue;
		bool isRinging = false;

		public void onCallStateChanged(int state, string incomingNumber)
		{
		}
	}
}
