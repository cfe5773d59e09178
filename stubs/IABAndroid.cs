// Stand-in for the Android in-app billing plugin (IABAndroid). Billing is supported; a purchase
// answers unpaid (purchaseFailedEvent) and a restore finds nothing (transactionsRestoredEvent).
// Each call prints one line; the answer's event is raised at once, from inside the call.
using UnityEngine;

public static class IABAndroid
{
	public enum TestAnswer
	{
		Unpaid,      // the service as described: supported, purchases unpaid
		Paid,        // supported, purchaseProduct raises purchaseSucceededEvent with the product id
		Unsupported  // startCheckBillingAvailableRequest raises billingSupportedEvent(false)
	}

	// Test hook: only a test's own call sets this (and sets it back to Unpaid when done).
	public static TestAnswer testAnswer = TestAnswer.Unpaid;

	public static void init(string publicKey)
	{
		Debug.Log("[Billing] init");
	}

	public static void startCheckBillingAvailableRequest()
	{
		bool supported = testAnswer != TestAnswer.Unsupported;
		Debug.Log("[Billing] billing " + (supported ? "supported" : "not supported"));
		IABAndroidManager.RaiseBillingSupported(supported);
	}

	public static void purchaseProduct(string productId)
	{
		if (testAnswer == TestAnswer.Paid)
		{
			Debug.Log("[Billing] purchase " + productId + ": paid");
			IABAndroidManager.RaisePurchaseSucceeded(productId);
		}
		else
		{
			string error = testAnswer == TestAnswer.Unsupported ? "billing not supported" : "not paid";
			Debug.Log("[Billing] purchase " + productId + ": " + error);
			IABAndroidManager.RaisePurchaseFailed(error);
		}
	}

	public static void restoreTransactions()
	{
		Debug.Log("[Billing] restore transactions: none found");
		IABAndroidManager.RaiseTransactionsRestored();
	}

	public static void stopBillingService()
	{
		Debug.Log("[Billing] service stopped");
	}
}
