/*
 * Manages the one in-app purchase that removes ads. Awake subscribes to the billing manager's
 * events and starts the billing service. When billing is reported as supported, the inventory is
 * queried. Either an owned purchase found there or a new successful purchase sets GameVar.NO_ADS
 * and saves it. BuyRemoveAds starts a purchase of the product held in ListSkus.
 */
using System.Collections.Generic;
using UnityEngine;

public class InApps : MonoBehaviour
{
	public string[] ListSkus = new string[1];

	public static InApps instance = null;

	public static bool BillingNotSupported = false;

	private void Awake()
	{
		// A duplicate destroys itself before subscribing, so the event handlers are attached only
		// once.
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		ListSkus[0] = "com.prilara.minichase.noads";
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		Debug.Log("Initializing IAB Service");
		GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");
		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
	}

	public static void BuyRemoveAds()
	{
		// The flag starts out false, so a purchase is attempted until a not-supported event sets
		// it.
		if (!BillingNotSupported)
		{
			GoogleIAB.purchaseProduct(instance.ListSkus[0]);
		}
	}

	private void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
		BillingNotSupported = false;
		GoogleIAB.queryInventory(ListSkus);
	}

	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
		BillingNotSupported = true;
	}

	private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		// Only the first returned purchase is compared with the product id.
		if (purchases.Count > 0 && purchases[0].productId == ListSkus[0])
		{
			Debug.Log("YA COMPRO NOADS");
			GameVar.NO_ADS = true;
			GameVar.Save();
		}
	}

	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
	}

	private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		Debug.Log("purchaseCompleteAwaitingVerificationEvent");
	}

	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase.productId);
		if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased && purchase.productId == ListSkus[0])
		{
			Debug.Log("Inside com.prilara.minichase.noads");
			// A consumed product no longer shows up in later inventory queries, so from here on
			// the ad-free state rests on the NO_ADS value that Save writes.
			GoogleIAB.consumeProduct(ListSkus[0]);
			GameVar.NO_ADS = true;
			GameVar.Save();
		}
	}

	private void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
	}
}
