// Stand-in for the Google Play in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils). It answers unpaid: nothing is owned and a purchase fails, unless a
// test's own call has marked a product paid or owned. Events fire at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;

	public override string ToString() => "GooglePurchase " + productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price = "";

	public override string ToString() => "GoogleSkuInfo " + productId + " " + price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() => billingSupportedEvent?.Invoke();
	internal static void BillingNotSupported(string error) => billingNotSupportedEvent?.Invoke(error);
	internal static void PurchaseSucceeded(GooglePurchase p) => purchaseSucceededEvent?.Invoke(p);
	internal static void PurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);
	internal static void QuerySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) => queryInventorySucceededEvent?.Invoke(p, s);
	internal static void QueryFailed(string error) => queryInventoryFailedEvent?.Invoke(error);
	internal static void ConsumeSucceeded(GooglePurchase p) => consumePurchaseSucceededEvent?.Invoke(p);
	internal static void ConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
}

public static class GoogleIAB
{
	static bool initialised;
	static readonly HashSet<string> paid = new HashSet<string>();
	static readonly HashSet<string> owned = new HashSet<string>();

	// For tests only: the store takes the next purchase of this product as paid.
	public static void markPaid(string productId) => paid.Add(productId);

	// For tests only: the account owns this product.
	public static void markOwned(string productId) => owned.Add(productId);

	public static void init(string publicKey)
	{
		// Billing here depends only on the key being non-empty, with no connection to the Google
		// Play billing service.
		initialised = !string.IsNullOrEmpty(publicKey);
		if (initialised)
		{
			GoogleIABManager.BillingSupported();
		}
		else
		{
			GoogleIABManager.BillingNotSupported("no public key");
		}
	}

	public static void queryInventory(string[] skus)
	{
		if (!initialised)
		{
			GoogleIABManager.QueryFailed("billing is not initialised");
			return;
		}
		// Every requested SKU comes back as product info without a price, whether or not it
		// exists. The real billing service lists only products it knows, with their store prices.
		GoogleIABManager.QuerySucceeded(
			skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
			skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}

	public static void purchaseProduct(string sku)
	{
		if (!initialised || !paid.Remove(sku))
		{
			GoogleIABManager.PurchaseFailed("purchase of " + sku + " was not paid", 1);
			return;
		}
		owned.Add(sku);
		GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
	}

	public static void consumeProduct(string sku)
	{
		if (!owned.Remove(sku))
		{
			GoogleIABManager.ConsumeFailed(sku + " is not owned");
			return;
		}
		GoogleIABManager.ConsumeSucceeded(new GooglePurchase { productId = sku });
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) =>
			Debug.Log(obj is IEnumerable list && !(obj is string) ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj);
	}
}
