using System;

/// <summary>
/// Base of every proxy profile. A proxy picks the profile whose Name equals the ApiManager's
/// active profile, so one scene can hold the settings of several builds (ios, android, testflight).
/// </summary>
[Serializable]
public class ApiProxyProfile
{
	public string Name = string.Empty;
}
