// Stand-in for the native plug-in's Google Play store (AndroidInAppPurchaseManager,
// AndroidInventory, BillingResult, BillingResponses). It is not the plug-in: the store describes
// each added SKU with a placeholder price, and it answers unpaid: every purchase ends in
// "on_product_purchased" with a failed BillingResult, unless a test called SetNextPurchaseSucceeds,
// which makes the next one succeed. Answers come on the next frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class BillingResponses
{
	public const int OK = 0;
	public const int USER_CANCELED = 1;
	public const int ITEM_ALREADY_OWNED = 2;
	public const int ITEM_NOT_OWNED = 3;
}

public class BillingResult
{
	readonly int _response;
	readonly string _message;
	readonly GooglePurchaseTemplate _purchase;

	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		_response = response;
		_message = message;
		_purchase = purchase;
	}

	public int response
	{
		get { return _response; }
	}

	public bool isSuccess
	{
		get { return _response == BillingResponses.OK; }
	}

	// A GooglePurchaseTemplate (SKU, orderId), or null.
	public GooglePurchaseTemplate purchase
	{
		get { return _purchase; }
	}

	public override string ToString()
	{
		return "BillingResult " + _response + " " + _message;
	}
}

public class AndroidInventory
{
	readonly Dictionary<string, GoogleProductTemplate> details = new Dictionary<string, GoogleProductTemplate>();
	readonly List<string> owned = new List<string>();

	// The GoogleProductTemplate of a SKU the store has described, or null.
	public GoogleProductTemplate GetProductDetails(string SKU)
	{
		GoogleProductTemplate product;
		return details.TryGetValue(SKU, out product) ? product : null;
	}

	public bool IsProductPurchased(string SKU)
	{
		return owned.Contains(SKU);
	}

	internal void Describe(string SKU, GoogleProductTemplate product)
	{
		details[SKU] = product;
	}

	internal void SetOwned(string SKU, bool isOwned)
	{
		owned.Remove(SKU);
		if (isOwned)
			owned.Add(SKU);
	}
}

public class AndroidInAppPurchaseManager : EventDispatcher
{
	static bool nextPurchaseSucceeds;
	static int orders;

	static AndroidInAppPurchaseManager()
	{
		Host.Resetting += () => nextPurchaseSucceeds = false;
	}

	readonly List<string> skus = new List<string>();
	readonly AndroidInventory _inventory = new AndroidInventory();

	public AndroidInventory inventory
	{
		get { return _inventory; }
	}

	// The next purchase, and only it, is paid.
	public static void SetNextPurchaseSucceeds()
	{
		nextPurchaseSucceeds = true;
	}

	public void addProduct(string SKU)
	{
		if (!skus.Contains(SKU))
			skus.Add(SKU);
	}

	public void loadStore(string base64EncodedPublicKey)
	{
		NativeQueue.Later(() => dispatch("on_billing_setup_finished", new BillingResult(BillingResponses.OK, "store ready")));
	}

	public void retrieveProducDetails()
	{
		NativeQueue.Later(() =>
		{
			foreach (string sku in skus)
				_inventory.Describe(sku, new GoogleProductTemplate { price = "$0.99" });
			dispatch("on_retrieve_produc_finished", new BillingResult(BillingResponses.OK, "products described"));
		});
	}

	public void purchase(string SKU)
	{
		NativeQueue.Later(() =>
		{
			BillingResult result;
			if (nextPurchaseSucceeds)
			{
				nextPurchaseSucceeds = false;
				_inventory.SetOwned(SKU, true);
				string order = "order-" + (++orders).ToString(CultureInfo.InvariantCulture);
				Debug.Log("Store: " + SKU + " bought");
				result = new BillingResult(BillingResponses.OK, "paid", PurchaseTemplate(SKU, order));
			}
			else
			{
				Debug.Log("Store: " + SKU + " not paid");
				result = new BillingResult(BillingResponses.USER_CANCELED, "Payment not made");
			}
			dispatch("on_product_purchased", result);
		});
	}

	public void consume(string SKU)
	{
		NativeQueue.Later(() =>
		{
			BillingResult result;
			if (_inventory.IsProductPurchased(SKU))
			{
				_inventory.SetOwned(SKU, false);
				result = new BillingResult(BillingResponses.OK, "consumed", PurchaseTemplate(SKU, null));
			}
			else
				result = new BillingResult(BillingResponses.ITEM_NOT_OWNED, "not owned");
			dispatch("on_product_consumed", result);
		});
	}

	static GooglePurchaseTemplate PurchaseTemplate(string SKU, string orderId)
	{
		return new GooglePurchaseTemplate { SKU = SKU, orderId = orderId };
	}
}

public static class AndroidMessage
{
	public static void Create(string title, string message)
	{
		Host.ShowDialog(title, message, new string[] { "Ok" }, answer => { });
	}
}

// The Google Play rate pop-up: the answer is the button index (0 rate, 1 later, 2 no); rate also
// opens the store page.
public class AndroidRateUsPopUp : NativePopUp
{
	string url;

	public static AndroidRateUsPopUp Create(string title, string message, string url, string yes, string later, string no)
	{
		AndroidRateUsPopUp popUp = Show<AndroidRateUsPopUp>(title, message, new string[] { yes, later, no });
		popUp.url = url;
		return popUp;
	}

	protected override void Answered(int button)
	{
		if (button == 0)
			Application.OpenURL(url);
		// The pop-up's result: rate 0 (RATED), no 1 (DECLINED), later 2 (ask again).
		base.Answered(new int[] { 0, 2, 1 }[button]);
	}
}
