// Stand-in for the Flurry analytics plugin for Android (FlurryAndroid): sessions and events
// are printed, one line a call.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey)
	{
		Debug.Log("[Flurry] start session " + apiKey);
	}

	public static void onEndSession()
	{
		Debug.Log("[Flurry] end session");
	}

	public static void logEvent(string eventName)
	{
		Debug.Log("[Flurry] event " + eventName);
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		Debug.Log("[Flurry] event " + eventName + (isTimed ? " (timed)" : ""));
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		Debug.Log("[Flurry] event " + eventName + " " + FlurryBinding.Describe(parameters) + (isTimed ? " (timed)" : ""));
	}
}
