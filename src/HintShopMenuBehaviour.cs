using UnityEngine;

/// <summary>
/// The hint shop GameSettings.OpenHintShop instantiates: the hint packs of ProductManager.GetProducts
/// ("Product1".."Product4") and a "HintsLeft" text mesh.
/// </summary>
public class HintShopMenuBehaviour : ShopMenuBehaviour {

	protected override string[] GetProductIds(){
		return ProductManager.GetProducts();
	}

	protected override string LeftTextName(){
		return "HintsLeft";
	}

	protected override string LeftText(){
		return LanguageManager.Instance.getText("hints_left") + " " + Hints.amount;
	}

	protected override void ItemBought(string productId){
		GameSettings.Instance.HintShopItemBought(productId);
	}

	protected override void ShopClosed(){
		GameSettings.Instance.CloseHintsBg();
	}
}
