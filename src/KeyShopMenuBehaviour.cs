using UnityEngine;

/// <summary>
/// The key shop GameSettings.OpenKeyShop instantiates: the key packs KEY_PACK_1..3 of
/// ProductManager ("Product1".."Product3") and a "KeysLeft" text mesh.
/// </summary>
public class KeyShopMenuBehaviour : ShopMenuBehaviour {

	protected override string[] GetProductIds(){
		return new string[]{ ProductManager.KEY_PACK_1, ProductManager.KEY_PACK_2, ProductManager.KEY_PACK_3 };
	}

	protected override string LeftTextName(){
		return "KeysLeft";
	}

	protected override string LeftText(){
		return LanguageManager.Instance.getText("keys_left") + Keys.amount;
	}

	protected override void ItemBought(string productId){
		GameSettings.Instance.KeyShopItemBought(productId);
	}

	protected override void ShopClosed(){
		GameSettings.Instance.CloseKeyBg();
	}
}
