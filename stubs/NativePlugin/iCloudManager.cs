// Stand-in for the native plug-in's iCloud key-value store (iCloudManager, iCloudData). It is not
// the plug-in: the "cloud" is a table in memory. Answers come on the next frame. A test may make
// the cloud unavailable (Available) or change a value as another device would (ChangeFromElsewhere).
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iCloudData
{
	readonly string _key;
	readonly string _value;

	public iCloudData(string key, string value)
	{
		_key = key;
		_value = value;
	}

	public string key
	{
		get { return _key; }
	}

	public string stringValue
	{
		get { return _value; }
	}

	public float floatValue
	{
		get
		{
			float f;
			return float.TryParse(_value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
		}
	}

	public bool IsEmpty
	{
		get { return string.IsNullOrEmpty(_value); }
	}
}

public class iCloudManager : EventDispatcher
{
	static readonly Dictionary<string, string> cloud = new Dictionary<string, string>();

	// Whether the player is signed in to iCloud; if not, init fails.
	public static bool Available = true;

	static iCloudManager()
	{
		Host.Resetting += () =>
		{
			cloud.Clear();
			Available = true;
		};
	}

	public static iCloudManager instance
	{
		get { return Singletone<iCloudManager>.instance; }
	}

	// Another device writes a value: it is stored and "cloud_data_changed" is dispatched.
	public static void ChangeFromElsewhere(string key, string value)
	{
		cloud[key] = value;
		NativeQueue.Later(() => instance.dispatch("cloud_data_changed"));
	}

	public static void Clear()
	{
		cloud.Clear();
	}

	public void init()
	{
		NativeQueue.Later(() => dispatch(Available ? "store_kit_initialized" : "cloud_initialize_failed"));
	}

	public void setString(string key, string value)
	{
		cloud[key] = value;
	}

	public void setFloat(string key, float value)
	{
		cloud[key] = value.ToString("R", CultureInfo.InvariantCulture);
	}

	public void requestDataForKey(string key)
	{
		NativeQueue.Later(() =>
		{
			string value;
			cloud.TryGetValue(key, out value);
			dispatch("cloud_data_receive", new iCloudData(key, value));
		});
	}
}
