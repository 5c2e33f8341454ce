// Stand-in for the Play billing plug-in: no store is reached and nothing is paid. init reports
// billing as supported, queryInventory answers with the purchases held and purchaseProduct answers
// unpaid. Only a test's own call (testRecordPurchase) records a purchase as made.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GoogleIAB
{
	private static readonly List<GooglePurchase> purchases = new List<GooglePurchase>();

	public static void init(string publicKey)
	{
		Debug.Log("Billing: started");
		GoogleIABManager.billingSupportedEvent?.Invoke();
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("Billing: inventory asked for " + string.Join(", ", skus));
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases.ToList(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}

	public static void purchaseProduct(string sku)
	{
		GooglePurchase purchase = purchases.FirstOrDefault(p => p.productId == sku);
		if (purchase == null)
		{
			Debug.Log("Billing: " + sku + " not paid");
			GoogleIABManager.purchaseFailedEvent?.Invoke("Purchase not paid", 1);
			return;
		}
		Debug.Log("Billing: " + sku + " purchased");
		GoogleIABManager.purchaseSucceededEvent?.Invoke(purchase);
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("Billing: " + sku + " consumed");
		purchases.RemoveAll(p => p.productId == sku);
	}

	/// <summary>
	/// For tests only: records the product as paid for.
	/// </summary>
	public static void testRecordPurchase(string sku)
	{
		purchases.Add(new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
	}
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;

	public static Action<string> billingNotSupportedEvent;

	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

	public static Action<string> queryInventoryFailedEvent;

	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;

	public static Action<GooglePurchase> purchaseSucceededEvent;

	public static Action<string, int> purchaseFailedEvent;
}

public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased
	}

	public string productId;

	public GooglePurchaseState purchaseState;
}

public class GoogleSkuInfo
{
	public string productId;
}
