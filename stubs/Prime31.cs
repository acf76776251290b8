// Stands in for Prime31's Etcetera (alerts and activity views print), StoreKit (a restore finishes
// with nothing to restore) and Google In-App Billing plug-ins. Billing reports itself supported and
// every purchase fails as unpaid; only a test's own call (GoogleIAB.PayNextPurchase) makes one succeed.
using System;
using UnityEngine;

public static class EtceteraBinding
{
	public static void showActivityView() => Debug.Log("Activity view shown");
	public static void showBezelActivityViewWithLabel(string label) => Debug.Log("Activity view shown: " + label);
	public static void hideActivityView() { }
	public static void showAlertWithTitleMessageAndButton(string title, string message, string buttonTitle) =>
		Debug.Log("Alert: " + title + " | " + message + " | " + buttonTitle);
}

public static class StoreKitManager
{
	public static event Action<string, string, int> purchaseSuccessful;
	public static event Action<string> purchaseCancelled, purchaseFailed, restoreTransactionsFailed;
	public static event Action restoreTransactionsFinished;
	internal static void RestoreFinished() => restoreTransactionsFinished?.Invoke();
}

public static class StoreKitBinding
{
	public static void restoreCompletedTransactions() => StoreKitManager.RestoreFinished();
}

public class GooglePurchase
{
	public string productId;
	public override string ToString() => "purchase of " + productId;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent, purchaseFailedEvent, consumePurchaseFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;

	internal static void BillingSupported() => billingSupportedEvent?.Invoke();
	internal static void Purchased(string sku) => purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
	internal static void PurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error);
}

public static class GoogleIAB
{
	static int paid;

	/// <summary>For tests only: the next purchase is paid for.</summary>
	public static void PayNextPurchase() => paid++;
	internal static void Reset() => paid = 0;

	public static void init(string publicKey) => GoogleIABManager.BillingSupported();

	public static void purchaseProduct(string sku)
	{
		Debug.Log("Google billing: buy " + sku);
		if (paid > 0) { paid--; GoogleIABManager.Purchased(sku); }
		else GoogleIABManager.PurchaseFailed("The purchase of " + sku + " was not paid.");
	}
}
