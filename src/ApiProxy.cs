using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the service proxies (stores, ads, analytics) that sit on the ApiManager object. Each
/// proxy overrides the calls its service supports; the others do nothing or answer null, which
/// ApiManager reads as "no answer" and asks the next activated proxy.
/// </summary>
public class ApiProxy : MonoBehaviour
{
	// Set by Init when a profile with the active name was found; ApiManager only forwards to
	// activated proxies.
	public bool activated = false;

	public virtual void Init(string profileName)
	{
	}

	// Analytics
	public virtual void Track(string eventName, Dictionary<string, object> trackData)
	{
	}

	public virtual void Track(string eventName, float value)
	{
	}

	public virtual void Track(string eventName, string currency, int amount)
	{
	}

	public virtual void SetSuperProperty(string key, object value)
	{
	}

	public virtual void RemoveSuperProperty(string key)
	{
	}

	// Ads
	public virtual void ShowInterstitial(string location)
	{
	}

	public virtual void ShowMoreApps()
	{
	}

	// Store
	public virtual EventDispatcher BuyItem(string itemId)
	{
		return null;
	}

	public virtual string GetLocalizedPrice(string itemId)
	{
		return null;
	}

	public virtual string GetPrice(string itemId)
	{
		return null;
	}

	public virtual string GetTitle(string itemId)
	{
		return null;
	}

	public virtual List<Dictionary<string, object>> getProducts()
	{
		return null;
	}

	// Native
	public virtual void ShowMessage(string title, string message)
	{
	}

	public virtual EventDispatcher ShowRatePopup(string title, string message)
	{
		return null;
	}

	public virtual void OnRatePopupClose(CEvent e)
	{
	}

	public virtual void OpenFacebookAppPage()
	{
	}

	public virtual void OpenMoregamesLink()
	{
	}
}
