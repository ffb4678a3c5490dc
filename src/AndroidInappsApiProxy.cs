/*
 * Bridges the game's store API to Android in-app billing. Init picks the named profile and
 * registers each product key with the purchase manager singleton. It then subscribes to the
 * purchase, consume and setup events and loads the store with the assembled key. A successful
 * billing setup requests product details, and their successful arrival sets the static init flag
 * that GetLocalizedPrice checks. BuyItem remembers the product id and starts a purchase;
 * OnProductBought consumes the bought or already-owned item and reports the outcome through the
 * static dispatcher returned to callers. Init must run first, since the other calls rely on
 * ActiveProfile and dispatcher.
 */
using UnityEngine;
using System.Collections.Generic;

public class AndroidInappsApiProxy : ApiProxy
{
	public const string base64EncodedPublicGooglePlayKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	public const bool created = false;
	public List<AndroidInappsApiProfile> Profiles;
	AndroidInappsApiProfile ActiveProfile;
	public static EventDispatcher dispatcher;
	
	/// <summary>
	/// Fixed dollar prices that GetPrice returns without asking the store; ids missing from this
	/// table give "0".
	/// </summary>
	private Dictionary<string, string> InappHardcodedDollarPrices = new Dictionary<string, string>()
	{
		{"com.norvira.lostoddies.inapp.hintpack5", "0.99"},   
		{"com.norvira.lostoddies.inapp.hintpack12", "1.99"},   
		{"com.norvira.lostoddies.inapp.hintpack25", "2.69"},
		{"com.norvira.lostoddies.inapp.hintpack50", "4.49"},
		{"com.norvira.lostoddies.inapp.keypack1", "0.99"},
		{"com.norvira.lostoddies.inapp.keypack3", "1.99"},
		{"com.norvira.lostoddies.inapp.keypack5", "2.99"}
	};
	
	private	string kPart1 = "YOUR_GOOGLE_PLAY_KEY_PART1";                             
	private	string kPart2 = "YOUR_GOOGLE_PLAY_KEY_PART2";                           
	private	string kPart3 = "YOUR_GOOGLE_PLAY_KEY_PART3";                    
	/// <summary>
	/// Key passed to loadStore in Init; the parts are joined in the order 1, 3, 2, so changing that
	/// order or any part changes the key sent.
	/// </summary>
	public string base64EncodedPublicKey
	{
		get
		{
			return kPart1 + kPart3 + kPart2;
		}
	}
	
	//Fb
	private string facebookAppLink = "fb://page/000000000000000";
	private string facebookUrl = "https://www.facebook.com/examplegame";
	//MoreGames link
	private string moreGamesLink = "market://search?q=norvira";

	/// <summary>
	/// Id of the purchase in flight, set by BuyItem and cleared after each purchase result; used to
	/// consume an item the store reports as already owned.
	/// </summary>
	private string currProcessingProductId;

    public AndroidInappsApiProxy() { 
		
	}

	/// <summary>
	/// With no matching profile it returns before activation, so the listeners, store loading and
	/// dispatcher are never set up.
	/// </summary>
	public override void Init(string _profileName)
	{
		ActiveProfile		= FindProfileByName(_profileName, Profiles);
		
		if (ActiveProfile == null)
		{
			Debug.LogError("AndroidInappsApiProxy Did not found a profile to use and will not be activated");
			return;
		}
		
		activated			= true;
		
		List<AndroidProduct>	_products	= ActiveProfile.products;

		// Every profile product key is registered before loadStore so the manager has the full
		// list when the store loads.
		for (int i=0, lenght=_products.Count; i<lenght; ++i)
		{
			Singletone<AndroidInAppPurchaseManager>.instance.addProduct(_products[i].Key);
		}
		
		Singletone<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_purchased", OnProductBought);
		Singletone<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", OnProductConsumed);
		Singletone<AndroidInAppPurchaseManager>.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);
		Singletone<AndroidInAppPurchaseManager>.instance.loadStore(base64EncodedPublicKey);
		
		// The dispatcher is static, so a later Init replaces the component that every caller
		// receives.
		dispatcher			= gameObject.AddComponent<EventDispatchProxy>();
	}
																								
	/// <summary>
	/// Linear search in which the first profile with an equal Name wins; later duplicates are
	/// ignored, and null means no match.
	/// </summary>
	public AndroidInappsApiProfile FindProfileByName(string _name, List<AndroidInappsApiProfile> _profiles) 
	{
		for (int i=0, lenght=_profiles.Count; i<lenght; ++i)
		{
			AndroidInappsApiProfile profile  = _profiles[i];	
			
			if (profile.Name == _name) 
			{			
				return profile;
			}
		}
		return null;
	}
	
	/// <summary>
	/// One-shot handler: it unregisters itself and, only on success, requests product details and
	/// listens for their completion.
	/// </summary>
	static void OnBillingConnected(CEvent e) 
	{
		BillingResult result = e.data as BillingResult;	
		Singletone<AndroidInAppPurchaseManager>.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);
		
		if (result.isSuccess) 
		{		
			Singletone<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();	
			Singletone<AndroidInAppPurchaseManager>.instance.addEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);
		}
	}
	
	/// <summary>
	/// Last stage of setup; if retrieval fails, _isInited stays false and GetLocalizedPrice keeps
	/// returning its placeholder.
	/// </summary>
	static void OnRetriveProductsFinised(CEvent e) 
	{		
		BillingResult result = e.data as BillingResult;	
		Singletone<AndroidInAppPurchaseManager>.instance.removeEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);

		if (result.isSuccess) 
		{		
			_isInited = true;
		} 
	}		

    /// <summary>
    /// Static, so it is shared by all instances; it becomes true only after product details have
    /// been retrieved.
    /// </summary>
    private static bool _isInited = false;
    public static bool isInited
    {
        get
        {
            return _isInited;
        }
    }

	public override EventDispatcher BuyItem(string _itemId)
	{
		Debug.Log("AndroidInappsApiProxy; BuyItem; _itemId = " + _itemId);
		currProcessingProductId = _itemId;
		Singletone<AndroidInAppPurchaseManager>.instance.purchase(_itemId);
		
		Debug.Log("AndroidInappsApiProxy; BuyItem; called purchase");
		return dispatcher;
	}

	/// <summary>
	/// Both branches dispatch the same PurchageResponds, which on failure carries no product id or
	/// receipt.
	/// </summary>
	void OnProductBought(CEvent e) 
	{
		Debug.Log("AndroidInappsApiProxy; OnProductBought; called");
		BillingResult result = e.data as BillingResult;	
		
		PurchageResponds data = new PurchageResponds();
		Debug.Log("AndroidInappsApiProxy; OnProductBought; result.code = " + result.response);
		Debug.Log("AndroidInappsApiProxy; OnProductBought; result = " + result);
		Debug.Log("AndroidInappsApiProxy; OnProductBought; data = " + data);
		Debug.Log("AndroidInappsApiProxy; OnProductBought; result.isSuccess = " + result.isSuccess);
		if (result.isSuccess)
		{
			Debug.Log("AndroidInappsApiProxy; OnProductBought; result.purchase = " + result.purchase);
			data.productIdentifier = result.purchase.SKU;
			Debug.Log("AndroidInappsApiProxy; OnProductBought; result.purchase.SKU = " + result.purchase.SKU);
			data.receipt = result.purchase.orderId;
			Debug.Log("AndroidInappsApiProxy; OnProductBought; result.purchase.orderId = " + result.purchase.orderId);
			
			// Consuming right away lets the same product be bought again; the success event is
			// dispatched after the consume request.
			consume(result.purchase.SKU);
			dispatcher.dispatch(ApiManager.ON_PRODUCT_BOUGHT, data);
		} else {
			
			Debug.Log("AndroidInappsApiProxy; OnProductBought; currProcessingProductId = " + currProcessingProductId);
			// An already-owned response means an earlier purchase was not consumed, so consuming
			// the remembered id clears it for the next BuyItem.
			if (result.response == (int)BillingResponses.ITEM_ALREADY_OWNED
				&& currProcessingProductId != string.Empty){
				consume(currProcessingProductId);
			}
			dispatcher.dispatch(ApiManager.ON_TRANSACTION_FAILED, data);
		}
		// Cleared after every result so a later already-owned response cannot consume a stale id.
		currProcessingProductId = string.Empty;
	}
	
	public static void	consume(string SKU)
	{
		Singletone<AndroidInAppPurchaseManager>.instance.consume(SKU);
	}
	
	void OnProductConsumed(CEvent e) 
	{
	}

	/// <summary>
	/// Until setup has finished it returns a fixed placeholder instead of querying the inventory.
	/// </summary>
	public override string GetLocalizedPrice(string _itemId)
	{
		if (!_isInited)
		{
			return "0,-";
		}
		AndroidInventory inventory  = Singletone<AndroidInAppPurchaseManager>.instance.inventory;                            
        GoogleProductTemplate product = inventory.GetProductDetails(_itemId);
        return product.price;
	}

	/// <summary>
	/// For example, the keypack3 id gives "1.99"; any id that is not in the table gives "0".
	/// </summary>
	public override string GetPrice(string _itemId)
	{
		if (InappHardcodedDollarPrices.ContainsKey(_itemId))
		{
			return InappHardcodedDollarPrices[_itemId];
		}
		return "0";
	}	

	/// <summary>
	/// No store title is looked up here; the id itself serves as the title.
	/// </summary>
	public override string GetTitle(string _itemId)
	{
		return _itemId;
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
		AndroidMessage.Create(title, message);
	}

	/// <summary>
	/// The player's choice reaches callers later as ON_RATEPOPUP_CLOSED on the returned dispatcher,
	/// forwarded by OnRatePopupClose.
	/// </summary>
	public override EventDispatcher ShowRatePopup(string title, string message)
	{
		Debug.Log("AndroidInappsApiProxy; ShowRatePopup; title = " + title);
		Debug.Log("AndroidInappsApiProxy; ShowRatePopup; message = " + message);
		AndroidRateUsPopUp pop = AndroidRateUsPopUp.Create(title, message,"market://details?id=com.norvira.lostoddies",LanguageManager.Instance.getText("rateApp"),LanguageManager.Instance.getText("later"),LanguageManager.Instance.getText("noThanks"));		
		pop.addEventListener("complete", OnRatePopupClose);		
		return dispatcher;
	}
	public override void OnRatePopupClose(CEvent e) 
	{
		Debug.Log("AndroidInappsApiProxy; OnRatePopupClose; e.data = " + e.data);
		dispatcher.dispatch(ApiManager.ON_RATEPOPUP_CLOSED, e.data);
	}

	public override void OpenFacebookAppPage()
	{
		Application.OpenURL(facebookUrl);
	}

	public override void OpenMoregamesLink()
	{
		Application.OpenURL(moreGamesLink);
	}
}
