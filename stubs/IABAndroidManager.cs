// Stand-in for the Android in-app billing plugin's manager component (IABAndroidManager). In
// the plugin it receives the native callbacks and raises these static events; here IABAndroid
// raises them through it when the stand-in answers (see IABAndroid.cs).
using System;
using UnityEngine;

public class IABAndroidManager : MonoBehaviour
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;     // product id
	public static event Action<string> purchaseFailedEvent;        // error
	public static event Action transactionsRestoredEvent;

	// The project subscribes to these too; this stand-in never answers that way.
#pragma warning disable 0067
	public static event Action<string, string> purchaseSignatureVerifiedEvent; // signed data, signature
	public static event Action<string> purchaseCancelledEvent;                 // error
	public static event Action<string> transactionRestoreFailedEvent;          // error
#pragma warning restore 0067

	internal static void RaiseBillingSupported(bool isSupported)
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent(isSupported);
	}

	internal static void RaisePurchaseSucceeded(string productId)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId);
	}

	internal static void RaisePurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}

	internal static void RaiseTransactionsRestored()
	{
		if (transactionsRestoredEvent != null)
			transactionsRestoredEvent();
	}
}
