// Stand-in for the native plug-in's iOS store (InAppPurchaseManager and its data classes). It is
// not the plug-in: the store knows the added product ids with a placeholder title and price (a
// test may set them with SetProduct), and it answers unpaid: every purchase fails with
// "transaction_failed", unless a test called SetNextPurchaseSucceeds, which makes the next one
// end in "product_bought". Answers come on the next frame.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class IOSProductTemplate
{
	public string id;
	public string title;
	public string price;
	public string localizedPrice;
}

public class IOSStoreKitResponce
{
	public string productIdentifier;
	public string receipt;
	public string error;
}

public class IOSStoreKitVerificationResponce
{
	public int status;
	public string orijinalJSON;
}

public class InAppPurchaseManager : EventDispatcher
{
	// What the store would tell about a product: title and price, by id.
	static readonly Dictionary<string, IOSProductTemplate> catalogue = new Dictionary<string, IOSProductTemplate>();
	static bool nextPurchaseSucceeds;
	static int receipts;

	static InAppPurchaseManager()
	{
		Host.Resetting += () =>
		{
			catalogue.Clear();
			nextPurchaseSucceeds = false;
		};
	}

	readonly List<string> productIds = new List<string>();
	readonly List<IOSProductTemplate> _products = new List<IOSProductTemplate>();

	public static InAppPurchaseManager instance
	{
		get { return Singletone<InAppPurchaseManager>.instance; }
	}

	public List<IOSProductTemplate> products
	{
		get { return _products; }
	}

	// Sets what the store answers for a product (price as "0.99"; the local price is "$" and it).
	public static void SetProduct(string id, string title, string price)
	{
		catalogue[id] = new IOSProductTemplate { id = id, title = title, price = price, localizedPrice = "$" + price };
	}

	// The next purchase, and only it, is paid.
	public static void SetNextPurchaseSucceeds()
	{
		nextPurchaseSucceeds = true;
	}

	public void addProductId(string productId)
	{
		if (!productIds.Contains(productId))
			productIds.Add(productId);
	}

	public void loadStore()
	{
		NativeQueue.Later(() =>
		{
			_products.Clear();
			foreach (string id in productIds)
				_products.Add(Describe(id));
			dispatch("store_kit_initialized");
		});
	}

	public void buyProduct(string productId)
	{
		NativeQueue.Later(() =>
		{
			IOSStoreKitResponce answer = new IOSStoreKitResponce { productIdentifier = productId };
			if (nextPurchaseSucceeds)
			{
				nextPurchaseSucceeds = false;
				answer.receipt = "receipt-" + (++receipts).ToString(CultureInfo.InvariantCulture);
				Debug.Log("Store: " + productId + " bought");
				dispatch("product_bought", answer);
			}
			else
			{
				answer.error = "Payment not made";
				Debug.Log("Store: " + productId + " not paid");
				dispatch("transaction_failed", answer);
			}
		});
	}

	static IOSProductTemplate Describe(string id)
	{
		IOSProductTemplate known;
		if (catalogue.TryGetValue(id, out known))
			return new IOSProductTemplate { id = id, title = known.title, price = known.price, localizedPrice = known.localizedPrice };
		string title = id.Substring(id.LastIndexOf('.') + 1);
		return new IOSProductTemplate { id = id, title = title, price = "0.99", localizedPrice = "$0.99" };
	}
}
