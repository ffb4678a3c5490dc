using System;

/// <summary>
/// One Google Play product of an Android profile: the SKU and the amount it grants (the Android twin
/// of AppleProduct).
/// </summary>
[Serializable]
public class AndroidProduct
{
	public string	Key;
	public float	Value;
}
