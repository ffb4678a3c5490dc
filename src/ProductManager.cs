/*
 * Central table of in-app product ids and the amount each grants, plus lookups against the
 * purchase manager's loaded product list. GetProducts supplies the ids that PaymentManager
 * registers. GetLocalizedPrice and GetTitle search the loaded products by id in order and fall
 * back to a default when none match.
 */
using UnityEngine;

public class ProductManager : MonoBehaviour
{
	public const string HINT_PACK_1 = "com.norvira.lostoddies.inapp.hintpack5";
	public const string HINT_PACK_2 = "com.norvira.lostoddies.inapp.hintpack12";
	public const string HINT_PACK_3 = "com.norvira.lostoddies.inapp.hintpack25";
	public const string HINT_PACK_4 = "com.norvira.lostoddies.inapp.hintpack50";
	public const string KEY_PACK_1 = "com.norvira.lostoddies.inapp.keypack1";
	public const string KEY_PACK_2 = "com.norvira.lostoddies.inapp.keypack3";
	public const string KEY_PACK_3 = "com.norvira.lostoddies.inapp.keypack5";
	
	/// <summary>
	/// Amount granted per pack, stored as floats; GetProductValue maps each id to one of these.
	/// </summary>
	public const float HINT_PACK_1_VALUE = 5;
	public const float HINT_PACK_2_VALUE = 12;
	public const float HINT_PACK_3_VALUE = 25;
	public const float HINT_PACK_4_VALUE = 50;
	public const float KEY_PACK_1_VALUE = 1;
	public const float KEY_PACK_2_VALUE = 3;
	public const float KEY_PACK_3_VALUE = 5;
	
	/// <summary>
	/// Builds a new array on each call, holding the four hint pack ids.
	/// </summary>
	public static string[] GetProducts()
	{
		string[] productIdentifiers = { HINT_PACK_1, HINT_PACK_2, HINT_PACK_3, HINT_PACK_4 };
		return productIdentifiers;
	}
	
	public static float GetProductValue(string itemId)
	{
		// Ids not covered by the switch keep 0, so an unknown id returns 0 rather than throwing.
		float value = 0;
		switch(itemId)
		{
		case HINT_PACK_1:
			value = HINT_PACK_1_VALUE;
			break;
		case HINT_PACK_2:
			value = HINT_PACK_2_VALUE;
			break;
		case HINT_PACK_3:
			value = HINT_PACK_3_VALUE;
			break;
		case HINT_PACK_4:
			value = HINT_PACK_4_VALUE;
			break;
		case KEY_PACK_1:
			value = KEY_PACK_1_VALUE;
			break;
		case KEY_PACK_2:
			value = KEY_PACK_2_VALUE;
			break;
		case KEY_PACK_3:
			value = KEY_PACK_3_VALUE;
			break;
		}
		return value;
	}
	
	public static string GetLocalizedPrice(string itemId)
	{
		// Stays "0" when no loaded product has this id; the first matching product wins.
		string price = "0";
		int i = 0;
		int l = InAppPurchaseManager.instance.products.Count;
		for(i=0;i<l;i++)
		{
			if(InAppPurchaseManager.instance.products[i].id == itemId)
			{
				price = InAppPurchaseManager.instance.products[i].localizedPrice;
				break;
			}
		}
		return price;
	}
	
	public static string GetTitle(string itemId)
	{
		string title = string.Empty;
		int i = 0;
		int l = InAppPurchaseManager.instance.products.Count;
		for(i=0;i<l;i++)
		{
			if(InAppPurchaseManager.instance.products[i].id == itemId)
			{
				title = InAppPurchaseManager.instance.products[i].title;
				break;
			}
		}
		return title;
	}
}
