using UnityEngine;

/// <summary>
/// Plain data holder for one store product. Every field is a string, price included.
/// </summary>
public class GoogleProductTemplate
{
	public string SKU;
	public string price;
	public string title;
	public string description;
}
