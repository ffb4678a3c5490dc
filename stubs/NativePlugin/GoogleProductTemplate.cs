// The native plug-in's own product record (a data class of the plug-in, moved here from the game's files).
using UnityEngine;

/// <summary>
/// Plain data holder for one store product. Every field is a string, price included.
/// </summary>
public class GoogleProductTemplate
{
	public string price;
}
