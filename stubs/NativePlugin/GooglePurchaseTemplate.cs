// The native plug-in's own purchase record (a data class of the plug-in, moved here from the game's files).
using UnityEngine;

/// <summary>
/// Plain data holder for one purchase. The fields are public strings and are not checked.
/// </summary>
public class GooglePurchaseTemplate
{
	public string orderId;
	public string SKU;
}
