using System;
using System.Collections.Generic;

/// <summary>
/// Android store profile: the products AndroidInappsApiProxy registers with Google Play and returns
/// from getProducts.
/// </summary>
[Serializable]
public class AndroidInappsApiProfile : ApiProxyProfile
{
	public List<AndroidProduct>	products = new List<AndroidProduct>();
}
