/*
 * Wires in-app purchasing. init registers the product ids from ProductManager with the purchase
 * manager, subscribes three static handlers and loads the store. After that, BuyItem starts a
 * purchase. The handlers read the event data, credit key packs through GameSettings, log the
 * receipt and show a native message. init must run before BuyItem so that the ids and listeners
 * are in place.
 */
using UnityEngine;
using Prime31;

public class PaymentManager : MonoBehaviour
{
	public static void init()
	{		
		// get the itemIds from here to avoid declaring them twice
		string[] productIdentifiers = ProductManager.GetProducts();
		
		//add items from runtime manager
		int i = 0;
		int l = productIdentifiers.Length;
		for(i=0;i<l;i++ ) 
		{
			InAppPurchaseManager.instance.addProductId( productIdentifiers[i] );
		}	

		InAppPurchaseManager.instance.addEventListener( "product_bought", OnProductBought );
		InAppPurchaseManager.instance.addEventListener( "transaction_failed", OnTransactionFailed );
		InAppPurchaseManager.instance.addEventListener( "verification_responce", OnVerificationResponce );
		InAppPurchaseManager.instance.loadStore();
	}
	
	public static void BuyItem(string itemId)
	{
		InAppPurchaseManager.instance.buyProduct( itemId );
	}
	
	static void OnProductBought( CEvent e )
	{
		IOSStoreKitResponce buyData = e.data as IOSStoreKitResponce;
		Debug.Log("STORE KIT GOT BUY: " + buyData.productIdentifier);

		Debug.Log("RECEIPT: " + buyData.receipt);

		// Hint pack ids match here but take no action. Key pack ids are passed to GameSettings to
		// be credited, and unknown ids skip both.
		switch (buyData.productIdentifier)
		{
			case ProductManager.HINT_PACK_1:
			case ProductManager.HINT_PACK_2:
			case ProductManager.HINT_PACK_3:
			case ProductManager.HINT_PACK_4:
			break;
			case ProductManager.KEY_PACK_1:
			case ProductManager.KEY_PACK_2:
			case ProductManager.KEY_PACK_3:
				GameSettings.Instance.KeyShopItemBought(buyData.productIdentifier);
			break;
		}
		// The message title comes from the loaded product list, so it is empty when that list has
		// no product with this id.
		IOSNative.showMessage( "Success", "Purchased " + ProductManager.GetTitle(buyData.productIdentifier) );
	}

	
	static void OnTransactionFailed( CEvent e )
	{	
		IOSStoreKitResponce data = e.data as IOSStoreKitResponce;
		IOSNative.showMessage( "Fail", data.error );
	}
	
	
	static void OnVerificationResponce( CEvent e )
	{
		IOSStoreKitVerificationResponce response = e.data as IOSStoreKitVerificationResponce;
		
		IOSNative.showMessage("Verification", "Transaction verification status: " + response.status.ToString());
		Debug.Log("ORIJINAL JSON ON: " + response.orijinalJSON);
	}
}
