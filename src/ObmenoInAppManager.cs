/*
 * Drives Google Play billing through the Prime31 plugin. Start initializes with
 * OBMENOInApps.Instance.key, subscribes the handlers and queries inventory for allSkus. Each
 * successful purchase, and each owned item that the inventory query returns, is consumed. Only a
 * successful consume passes the purchase to OBMENOInApps.purchaseSucessEvent, so rewards are
 * granted after consumption. A failed purchase queries inventory again, so anything that is owned
 * goes through the same consume path.
 */
using UnityEngine;
using System.Collections.Generic;
public class OBMENOInAppManager : MonoBehaviour {

	
	public static List<GoogleSkuInfo> storeProducts;
	
	
	void Start () {
		
		// An empty key skips init, but the subscriptions and the inventory query still run. An
		// OBMENOInApps must be in the scene, because Instance is dereferenced here.
		if(string.IsNullOrEmpty(OBMENOInApps.Instance.key) == false)
		{
			GoogleIAB.init (OBMENOInApps.Instance.key);
	
		}
		
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);	

		print ("InApp initialize the store");
	}

	void billingSupportedEvent ()
	{
		Debug.Log ("InApp billingSupportedEvent");
	}
	
	void billingNotSupportedEvent (string error)
	{
		
		Debug.Log ("InApp billingNotSupportedEvent: " + error);
	}
	
	void purchaseSucceededEvent (GooglePurchase purchase)
	{

		Debug.Log ("InApp purchased Item=" + purchase.productId);
		GoogleIAB.consumeProduct(purchase.productId);

	}
	
	void purchaseFailedEvent (string error, int response)
	{
		
		Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);

		GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);
	}
	
	void queryInventoryFailedEvent (string error)
	{
	}

	void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		
	
		// This is static, so the latest SKU list, with prices, can be read without a reference to
		// this component.
		storeProducts = skus;
		
		
		Debug.Log (string.Format ("queryInventorySucceededEvent.=="));
		Prime31.Utils.logObject (purchases);
		Prime31.Utils.logObject (skus);
		
		foreach (GooglePurchase purchaseItems in purchases) {
			
			Debug.Log ("InApp found owned Item Warning..###" + purchaseItems.productId);	

			// Consuming an owned item raises consumePurchaseSucceededEvent, which grants its
			// reward, so owned items are granted again on each inventory query.
			GoogleIAB.consumeProduct(purchaseItems.productId);

		}
		
		
		foreach (GoogleSkuInfo prices in skus) {
			
			Debug.Log ("InApp found items and price =" + prices.price);	
			
		}
		
		
	}
	
	void consumePurchaseSucceededEvent (GooglePurchase purchase)
	{
		
		Debug.Log ("consumePurchaseSucceededEvent: " + purchase.productId);
		OBMENOInApps.Instance.purchaseSucessEvent(purchase);
		
	}
	
	void consumePurchaseFailedEvent (string error)
	{
		
		Debug.Log ("consumePurchaseFailedEvent: " + error);
		
	}
	
}
