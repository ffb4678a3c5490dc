using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The one door to the outside services. It holds the ApiProxy components on its object and its
/// children, starts each with the active profile and forwards every call to the proxies that were
/// activated by it. It is also the app's lifecycle hub: it tells GameSettings (and Chartboost) when
/// the app becomes active, goes to the background and quits.
/// </summary>
public class ApiManager : MonoBehaviour
{
	// event names dispatched by the store proxies' dispatcher
	public const string ON_PRODUCT_BOUGHT = "on_product_bought";
	public const string ON_TRANSACTION_FAILED = "on_transaction_failed";
	public const string ON_RATEPOPUP_CLOSED = "on_ratepopup_closed";

	// The build profile, e.g. "ios", "android" or "ios_testflight". Proxies activate only with a
	// profile of this name.
	public string activeProfile = string.Empty;

	public string ActiveProfile
	{
		get { return activeProfile; }
	}

	private ApiProxy[] proxies = new ApiProxy[0];
	private bool started = false;
	private bool inBackground = false;

	private static ApiManager m_Singleton;

	public static ApiManager Instance
	{
		get { return m_Singleton; }
	}

	protected void Awake()
	{
		// A second copy, from loading the first scene again, removes itself.
		if(m_Singleton != null && m_Singleton != this)
		{
			Destroy(gameObject);
			return;
		}
		m_Singleton = this;

		// Keep the whole hierarchy the manager sits in, so the proxies and their dispatchers live on.
		Transform root = transform;
		while(root.parent != null)
		{
			root = root.parent;
		}
		DontDestroyOnLoad(root.gameObject);
	}

	void Start()
	{
		if(m_Singleton != this) return;
		StartServices();
	}

	void OnDestroy()
	{
		if(m_Singleton == this) m_Singleton = null;
	}

	/// <summary>
	/// The launch: starts each proxy with the active profile and tells GameSettings the app is
	/// active (this counts the session). Runs once, at Start or at the first forwarded call, whichever
	/// comes first: every object has woken by then (GameAnalytics reads GameSettings' version), and
	/// GameSettings' analytics start, from its own Start, already reaches the services with the
	/// session counted.
	/// </summary>
	private void StartServices()
	{
		if(started) return;
		started = true;

		proxies = GetComponentsInChildren<ApiProxy>();
		Debug.Log("ApiManager; profile = " + activeProfile + ", proxies = " + proxies.Length);

		for(int i = 0; i < proxies.Length; i++)
		{
			proxies[i].Init(activeProfile);
		}

		if(GameSettings.Instance != null)
		{
			GameSettings.Instance.OnAppActive();
		}
	}

	// the proxies that accepted the active profile
	private List<ApiProxy> GetActivatedProxies()
	{
		StartServices();

		List<ApiProxy> activatedProxies = new List<ApiProxy>();
		for(int i = 0; i < proxies.Length; i++)
		{
			if(proxies[i] != null && proxies[i].activated)
			{
				activatedProxies.Add(proxies[i]);
			}
		}
		return activatedProxies;
	}

	#region Lifecycle
	// Unity sends both focus and pause on a switch; the flag makes each return and each leave count
	// once. The first focus at launch finds the app not in the background and is skipped: Start
	// handles the launch.
	void OnApplicationFocus(bool focusStatus)
	{
		if(focusStatus) AppBecameActive();
		else AppWentToBackground();
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus) AppWentToBackground();
		else AppBecameActive();
	}

	void OnApplicationQuit()
	{
		if(m_Singleton != this) return;
		if(GameSettings.Instance != null)
		{
			GameSettings.Instance.OnAppTerminate();
		}
	}

	private void AppBecameActive()
	{
		if(m_Singleton != this || !inBackground) return;
		inBackground = false;

		if(GameSettings.Instance != null)
		{
			GameSettings.Instance.OnAppActive();
		}

		// Chartboost starts a new session each time the app comes back.
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			ChartboostApiProxy chartboost = activatedProxies[i] as ChartboostApiProxy;
			if(chartboost != null)
			{
				chartboost.ApplicationBecameActive();
			}
		}
	}

	private void AppWentToBackground()
	{
		if(m_Singleton != this || inBackground) return;
		inBackground = true;

		if(GameSettings.Instance != null)
		{
			GameSettings.Instance.OnAppBackground();
		}
	}
	#endregion

	#region Analytics
	public void Track(string eventName, Dictionary<string, object> trackData)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			activatedProxies[i].Track(eventName, trackData);
		}
	}

	public void Track(string eventName, float value)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			activatedProxies[i].Track(eventName, value);
		}
	}

	public void Track(string eventName, string currency, int amount)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			activatedProxies[i].Track(eventName, currency, amount);
		}
	}

	public void SetSuperProperty(string key, object value)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			activatedProxies[i].SetSuperProperty(key, value);
		}
	}
	#endregion

	#region Ads
	public void ShowInterstitial(string location)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			activatedProxies[i].ShowInterstitial(location);
		}
	}
	#endregion

	#region Store
	// Value-returning calls answer with the first activated proxy that has an answer, so an item is
	// bought, or a pop-up shown, only once.

	/// <summary>
	/// Starts a purchase; the returned dispatcher fires ON_PRODUCT_BOUGHT or ON_TRANSACTION_FAILED.
	/// Null when no store is active.
	/// </summary>
	public EventDispatcher BuyItem(string itemId)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			EventDispatcher dispatcher = activatedProxies[i].BuyItem(itemId);
			if(dispatcher != null) return dispatcher;
		}
		Debug.LogWarning("ApiManager; BuyItem; no store for " + itemId);
		return null;
	}

	public string GetLocalizedPrice(string itemId)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			string price = activatedProxies[i].GetLocalizedPrice(itemId);
			if(price != null) return price;
		}
		return string.Empty;
	}

	/// <summary>
	/// The dollar price. Without a store it is "0", the stores' own answer for an unknown item, so
	/// GameSettings' revenue parsing still works.
	/// </summary>
	public string GetPrice(string itemId)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			string price = activatedProxies[i].GetPrice(itemId);
			if(price != null) return price;
		}
		return "0";
	}

	/// <summary>
	/// The active store profile's products as {"Key": id, "Value": amount}; empty without a store.
	/// </summary>
	public List<Dictionary<string, object>> getProducts()
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			List<Dictionary<string, object>> products = activatedProxies[i].getProducts();
			if(products != null) return products;
		}
		return new List<Dictionary<string, object>>();
	}
	#endregion

	#region Native
	/// <summary>
	/// A native message box (the proxies' ShowMessage).
	/// </summary>
	public void ShowNativePopup(string title, string message)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		if(activatedProxies.Count == 0)
		{
			Debug.Log("ApiManager; ShowNativePopup; no native proxy: " + title + " - " + message);
			return;
		}
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			activatedProxies[i].ShowMessage(title, message);
		}
	}

	/// <summary>
	/// Shows the store's rate pop-up; the returned dispatcher fires ON_RATEPOPUP_CLOSED with a
	/// PopupRespond. Null when no proxy shows one.
	/// </summary>
	public EventDispatcher ShowRatePopup(string title, string message)
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			EventDispatcher dispatcher = activatedProxies[i].ShowRatePopup(title, message);
			if(dispatcher != null) return dispatcher;
		}
		return null;
	}

	public void OpenFacebookAppPage()
	{
		List<ApiProxy> activatedProxies = GetActivatedProxies();
		for(int i = 0; i < activatedProxies.Count; i++)
		{
			activatedProxies[i].OpenFacebookAppPage();
		}
	}
	#endregion
}
