// Stand-in for the Etcetera plugin for Android (EtceteraAndroid), device dialogs: progress
// dialogs, web views, the email composer and the review prompt are printed, one line a call.
// Hiding the progress dialog prints only when one is shown (the project hides it on every GUI
// pass of some screens; with none shown there is nothing to hide).
using UnityEngine;

public static class EtceteraAndroid
{
	private static bool progressDialogShown;

	public static void showProgressDialog(string title, string message)
	{
		progressDialogShown = true;
		Debug.Log("[Etcetera] progress dialog: " + title + " / " + message);
	}

	public static void hideProgressDialog()
	{
		if (!progressDialogShown)
			return;
		progressDialogShown = false;
		Debug.Log("[Etcetera] progress dialog hidden");
	}

	public static void showWebView(string title, string url)
	{
		Debug.Log("[Etcetera] web view: " + title + " " + url);
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("[Etcetera] email composer: to \"" + toAddress + "\", subject \"" + subject + "\"" + (isHTML ? " (html)" : ""));
	}

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, string reviewUrl)
	{
		Debug.Log("[Etcetera] review prompt: " + title + " / " + message + " " + reviewUrl
			+ " (after " + launchesUntilPrompt + " launches, " + hoursUntilFirstPrompt + " h, then every " + hoursBetweenPrompts + " h)");
	}
}
