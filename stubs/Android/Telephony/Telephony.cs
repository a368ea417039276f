// Stand-in for the Android platform (Mono.Android): Android.Telephony (TelephonyManager, PhoneType, PhoneStateListener).
namespace Android.Telephony
{
    /// <summary>
    /// Android also defines Cdma and Sip; only None and Gsm exist here.
    /// </summary>
    public enum PhoneType
    {
        None = 0,
        Gsm = 1,
    }

    public class TelephonyManager : Java.Lang.Object
    {
        readonly PhoneType phoneType;

        internal TelephonyManager(PhoneType phoneType)
        {
            this.phoneType = phoneType;
        }

        public PhoneType PhoneType
        {
            get { return phoneType; }
        }
    }

    public class PhoneStateListener : Java.Lang.Object
    {
    }
}
