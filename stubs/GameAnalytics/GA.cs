// Stand-in for the GameAnalytics SDK's entry point GA. It is not the SDK: nothing is sent; the
// events are printed and kept in GA_Queue.Items.
using UnityEngine;

public static class GA
{
	public static readonly GA_API API = new GA_API();
	public static readonly GA_Settings SettingsGA = new GA_Settings();

	static GA()
	{
		Host.Resetting += Reset;
	}

	public static void LogWarning(string message)
	{
		Debug.LogWarning(message);
	}

	// Back to the start: no keys, no settings, an empty queue.
	public static void Reset()
	{
		API.Submit.GameKey = null;
		SettingsGA.Build = null;
		SettingsGA.DebugMode = false;
		GA_Queue.Items.Clear();
	}
}

public class GA_API
{
	public readonly GA_Design Design = new GA_Design();
	public readonly GA_Business Business = new GA_Business();
	public readonly GA_Submit Submit = new GA_Submit();
}

public class GA_Settings
{
	public string Build;
	public bool DebugMode;
}
