// Stand-in for the Flurry analytics plugin for iOS (FlurryBinding): events are printed,
// one line a call.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryBinding
{
	public static void logEvent(string eventName)
	{
		Debug.Log("[Flurry] event " + eventName);
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		Debug.Log("[Flurry] event " + eventName + (isTimed ? " (timed)" : ""));
	}

	public static void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		Debug.Log("[Flurry] event " + eventName + " " + Describe(parameters) + (isTimed ? " (timed)" : ""));
	}

	// "{key=value, ...}", shared with FlurryAndroid.
	internal static string Describe(Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> pair in parameters)
			pairs.Add(pair.Key + "=" + pair.Value);
		return "{" + string.Join(", ", pairs) + "}";
	}
}
