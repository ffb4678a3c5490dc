using UnityEngine;
using System.Collections.Generic;
using Chartboost;

public class ChartboostApiProxy : ApiProxy 
{
	public List<ChartboostApiProxyProfile> Profiles;
	ChartboostApiProxyProfile ActiveProfile;
	
	public ChartboostApiProxy() { 
		
	}
	
	public override void Init(string _profileName)
	{
		ActiveProfile		= FindProfileByName(_profileName, Profiles);
		
		if (ActiveProfile == null)
		{
			Debug.LogError("ChartboostApiProxy Did not found a profile to use and will not be activated");
			return;
		}
		
		Debug.Log("ChartboostApiProxy activated");
		activated			= true;

		#if UNITY_ANDROID
		Debug.LogWarning("ChartboostApiProxy; Remember to set the Android app ID and signature in the file `/Plugins/Android/res/values/strings.xml`");
		#endif

		CBBinding.init();
	}
	
	public ChartboostApiProxyProfile FindProfileByName(string _name, List<ChartboostApiProxyProfile> _profiles) 
	{
		for (int i=0, lenght=_profiles.Count; i<lenght; ++i)
		{
			ChartboostApiProxyProfile profile  = _profiles[i];	
			
			if (profile.Name == _name) 
			{			
				return profile;
			}
		}
		return null;
	}

	// some additional methods
	public override void ShowInterstitial(string location = "default")
	{
		Debug.Log("ShowInterstitial");
		CBBinding.showInterstitial(location);
	}
	public override void ShowMoreApps()
	{
		CBBinding.showMoreApps();
	}
	
	#region MONOBEHAVIOUR METHODS
	public void ApplicationBecameActive()
	{
		Init(ActiveProfile.Name);
	}
	#endregion
}

[System.Serializable]
public class ChartboostApiProxyProfile : ApiProxyProfile 
{
	public string AppId = string.Empty;
	public string AppSignature = string.Empty;
}
