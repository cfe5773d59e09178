// Stand-in for the Etcetera plugin for iOS (EtceteraBinding), device dialogs: the review prompt
// and the activity view are printed, one line a call. Email is available; the device id is
// SystemInfo's. The two queries print nothing, and hiding the activity view prints only when it
// is shown (the project hides it on every GUI pass of some screens).
using UnityEngine;

public static class EtceteraBinding
{
	private static bool activityViewShown;

	public static bool isEmailAvailable()
	{
		return true;
	}

	public static string uniqueDeviceIdentifier()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public static void askForReview(string title, string message, string reviewUrl)
	{
		Debug.Log("[Etcetera] review prompt: " + title + " / " + message + " " + reviewUrl);
	}

	public static void showActivityView()
	{
		activityViewShown = true;
		Debug.Log("[Etcetera] activity view shown");
	}

	public static void hideActivityView()
	{
		if (!activityViewShown)
			return;
		activityViewShown = false;
		Debug.Log("[Etcetera] activity view hidden");
	}
}
