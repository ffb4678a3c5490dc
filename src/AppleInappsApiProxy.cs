/*
 * Connects the game's store API to iOS store purchases. Init selects the named profile, registers
 * each product id, subscribes to the bought, failed and verification events, and loads the store.
 * Store results are copied into PurchageResponds and sent through a static dispatcher, which
 * BuyItem and ShowRatePopup return to callers. Price, localized price and title come from a linear
 * scan of the manager's loaded product list and fall back to "0" or an empty string on a miss.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Key is the store product id registered in Init; Value is only passed through by getProducts.
/// </summary>
[Serializable]
public class AppleProduct
{
	public string	Key;
	public float	Value;
}

[Serializable]
public class AppleInappsApiProfile : ApiProxyProfile
{
	public List<AppleProduct>	products;
}

public class AppleInappsApiProxy : ApiProxy
{

	public List<AppleInappsApiProfile> Profiles;
	AppleInappsApiProfile ActiveProfile;
	public static EventDispatcher dispatcher;
	
	//Fb
	private string facebookAppLinkId = "fb://profile/000000000000000";
	private string facebookUrl = "https://www.facebook.com/examplegame";
	//MoreGames link
	private string moreGamesLink = "http://appstore.com/Fensavik";

	public AppleInappsApiProxy() { 
		
	}
	
	/// <summary>
	/// With no matching profile it returns before activation, leaving the listeners, store loading
	/// and dispatcher unset.
	/// </summary>
	public override void Init(string _profileName)
	{
		ActiveProfile		= FindProfileByName(_profileName, Profiles);
		
		if (ActiveProfile == null)
		{
			Debug.LogError("AppleInappsApiProxy Did not found a profile to use and will not be activated");
			return;
		}
		Debug.Log("AppleInappsApiProxy activated");
		activated			= true;
		int i=0, lenght=ActiveProfile.products.Count;
		
		// loading product list
		for (i=0; i<lenght; ++i)
		{
			InAppPurchaseManager.instance.addProductId (ActiveProfile.products[i].Key);
		}

		InAppPurchaseManager.instance.addEventListener("product_bought", OnProductBought);
		InAppPurchaseManager.instance.addEventListener("transaction_failed", OnTransactionFailed);
		InAppPurchaseManager.instance.addEventListener("verification_responce", OnVerificationResponce);
		
		// getting product list	
		InAppPurchaseManager.instance.loadStore ();
		
		// The dispatcher is static, so a later Init replaces the component every caller receives.
		dispatcher			= gameObject.AddComponent<EventDispatchProxy>();
	}
	
	/// <summary>
	/// First profile with an equal Name wins; null means no match.
	/// </summary>
	public AppleInappsApiProfile FindProfileByName(string _name, List<AppleInappsApiProfile> _profiles) 
	{
		for (int i=0, lenght=_profiles.Count; i<lenght; ++i)
		{
			AppleInappsApiProfile profile  = _profiles[i];	
			
			if (profile.Name == _name) 
			{			
				return profile;
			}
		}
		return null;
	}

	/// <summary>
	/// The outcome arrives asynchronously through OnProductBought or OnTransactionFailed on the
	/// returned dispatcher.
	/// </summary>
	public override EventDispatcher BuyItem(string _itemId)
	{
		InAppPurchaseManager.instance.buyProduct (_itemId);
		return dispatcher;
	}
	
	/// <summary>
	/// Copies the id, error and receipt into the same response type the Android proxy dispatches,
	/// so listeners can handle both platforms alike.
	/// </summary>
	static void OnProductBought(CEvent e) 
	{
		Debug.Log("OnProductBought");
		IOSStoreKitResponce responce = e.data as IOSStoreKitResponce;
		Debug.Log("STORE KIT GOT BUY: " + responce.productIdentifier);

		PurchageResponds data = new PurchageResponds();
		data.productIdentifier = responce.productIdentifier;
		data.error = responce.error;
		data.receipt = responce.receipt;
	
		dispatcher.dispatch(ApiManager.ON_PRODUCT_BOUGHT, data);		
	}
	
	/// <summary>
	/// Shows the error to the player, then dispatches the failure with only the product id filled
	/// in.
	/// </summary>
	static void OnTransactionFailed(CEvent e) 
	{
		IOSStoreKitResponce responce = e.data as IOSStoreKitResponce;
		IOSNative.showMessage("Fail", responce.error);
		Debug.Log("error:"+ responce.error);
		
		PurchageResponds data = new PurchageResponds();
		data.productIdentifier = responce.productIdentifier;
		
		dispatcher.dispatch(ApiManager.ON_TRANSACTION_FAILED, data);		
	}
	
	/// <summary>
	/// Only displays and logs the status; nothing is dispatched to listeners.
	/// </summary>
	static void OnVerificationResponce(CEvent e) 
	{
		IOSStoreKitVerificationResponce verificationResponce = e.data as IOSStoreKitVerificationResponce;
		IOSNative.showMessage("Verification", "Transaction verification status: " + verificationResponce.status.ToString() );
		
		Debug.Log("ORIJINAL JSON ON: "+ verificationResponce.orijinalJSON);
	}
	
	/// <summary>
	/// Returns "0" when the product list is not loaded yet or the id is absent; the first matching
	/// entry wins.
	/// </summary>
	public override string GetLocalizedPrice(string _itemId)
	{	
		string retVal = "0";
		for (int i=0, k=InAppPurchaseManager.instance.products.Count; i<k; ++i) 
		{
			if (InAppPurchaseManager.instance.products[i].id == _itemId) 
			{
				retVal = InAppPurchaseManager.instance.products[i].localizedPrice;
				break;
			}
		}
		return retVal;
	}

	public override string GetPrice(string _itemId)
	{
		string retVal = "0";
		for (int i=0, k=InAppPurchaseManager.instance.products.Count; i<k; ++i) 
		{
			if (InAppPurchaseManager.instance.products[i].id == _itemId) 
			{
				retVal = InAppPurchaseManager.instance.products[i].price;
				break;
			}
		}
		return retVal;
	}	
	
	/// <summary>
	/// Unlike the price lookups, a miss here gives an empty string.
	/// </summary>
	public override string GetTitle(string _itemId)
	{
		string retVal = string.Empty;
		for (int i=0, k=InAppPurchaseManager.instance.products.Count; i<k; ++i) 
		{
			if (InAppPurchaseManager.instance.products[i].id == _itemId) 
			{
				retVal = InAppPurchaseManager.instance.products[i].title;
				break;
			}
		}
		return retVal;
	}	

	/// <summary>
	/// Builds one Key/Value dictionary per profile product, in profile order; this needs Init to
	/// have found a profile.
	/// </summary>
	public override List<Dictionary<string, object>> getProducts()
	{
		List<Dictionary<string, object>>	retVal	= new List<Dictionary<string,object>>();

		for (int i=0, k=ActiveProfile.products.Count; i<k; ++i)
		{
			Dictionary<string, object>	prod	= new Dictionary<string, object>();

			prod["Key"]		= ActiveProfile.products[i].Key;
			prod["Value"]	= ActiveProfile.products[i].Value;
			
			retVal.Add(prod);
		}

		return retVal;
	}

	public override void ShowMessage(string title, string message)
	{
		IOSNative.showMessage(title, message);
	}

	/// <summary>
	/// The dialog's close event is forwarded as ON_RATEPOPUP_CLOSED on the returned dispatcher.
	/// </summary>
	public override EventDispatcher ShowRatePopup(string title, string message)
	{
		IOSDialog dialog = 	IOSDialog.Create(title, message);
		dialog.addEventListener("complete", OnRatePopupClose);
		return dispatcher;
	}

	public override void OnRatePopupClose(CEvent e) 
	{
		dispatcher.dispatch(ApiManager.ON_RATEPOPUP_CLOSED, e.data);
	}

	public override void OpenFacebookAppPage()
	{
		IOSNative.openFacebookAppPage(facebookAppLinkId, facebookUrl);
	}

	public override void OpenMoregamesLink()
	{
		Application.OpenURL(moreGamesLink);
	}
}
