using UnityEngine;

/// <summary>
/// What the hint shop and the key shop share: one buy button per pack, children "Product1".. (each
/// a tk2dUIItem with the text meshes "Price" and "Amount"), a "CloseButton" and a text mesh of what
/// is left. A purchase goes through ApiManager.BuyItem; only the store's ON_PRODUCT_BOUGHT credits
/// the pack.
/// </summary>
public abstract class ShopMenuBehaviour : MonoBehaviour {

	EventDispatcher storeDispatcher;
	string pendingProductId;

	protected abstract string[] GetProductIds();
	protected abstract string LeftTextName();
	protected abstract string LeftText();
	protected abstract void ItemBought(string productId);
	protected abstract void ShopClosed();

	void Start () {
		string[] productIds = GetProductIds();
		for(int i = 0; i < productIds.Length; i++){
			Transform product = transform.FindChild("Product" + (i+1));
			SetText(product, "Price", ApiManager.Instance.GetLocalizedPrice(productIds[i]));
			SetText(product, "Amount", ((int)ProductManager.GetProductValue(productIds[i])).ToString());
			string productId = productIds[i];
			product.GetComponent<tk2dUIItem>().OnClick += delegate { BuyProduct(productId); };
		}
		transform.FindChild("CloseButton").GetComponent<tk2dUIItem>().OnClick += CloseButtonClick;
		BoughtItem();
	}

	void SetText(Transform parent, string childName, string text){
		tk2dTextMesh textMesh = parent.FindChild(childName).GetComponent<tk2dTextMesh>();
		textMesh.text = text;
		textMesh.Commit();
	}

	public void BuyProduct(string productId){
		// One purchase at a time; the store answers later.
		if(storeDispatcher != null) return;
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		storeDispatcher = ApiManager.Instance.BuyItem(productId);
		if(storeDispatcher == null) return;
		pendingProductId = productId;
		storeDispatcher.addEventListener(ApiManager.ON_PRODUCT_BOUGHT, OnProductBought);
		storeDispatcher.addEventListener(ApiManager.ON_TRANSACTION_FAILED, OnTransactionFailed);
	}

	void OnProductBought(CEvent e){
		RemoveStoreListeners();
		// GameSettings credits the pack and calls BoughtItem while the shop is open.
		ItemBought(pendingProductId);
	}

	void OnTransactionFailed(CEvent e){
		Debug.Log(GetType().Name + "; OnTransactionFailed; " + pendingProductId);
		RemoveStoreListeners();
	}

	void RemoveStoreListeners(){
		storeDispatcher.removeEventListener(ApiManager.ON_PRODUCT_BOUGHT, OnProductBought);
		storeDispatcher.removeEventListener(ApiManager.ON_TRANSACTION_FAILED, OnTransactionFailed);
		storeDispatcher = null;
	}

	// called by GameSettings after the pack is credited
	public void BoughtItem(){
		tk2dTextMesh leftText = transform.FindChild(LeftTextName()).GetComponent<tk2dTextMesh>();
		leftText.text = LeftText();
		leftText.Commit();
	}

	void CloseButtonClick(){
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		Close();
	}

	public void Close(){
		if(storeDispatcher != null) RemoveStoreListeners();
		Destroy(gameObject);
		ShopClosed();
	}
}
