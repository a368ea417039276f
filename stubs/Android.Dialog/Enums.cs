// Stand-in for the MonoDroid.Dialog library: the iOS-style enums of the fork the app was built against.
namespace Android.Dialog
{
	public enum UITableViewCellAccessory
	{
		None,
		DisclosureIndicator
	}

	public enum UIKeyboardType
	{
		Default,
		NumbersAndPunctuation,
		NumberPad
	}

	public enum UIReturnKeyType
	{
		Default,
		Search
	}
}
