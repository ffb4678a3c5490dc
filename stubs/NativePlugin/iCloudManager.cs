// Stand-in for the native plug-in's iCloud key-value store (iCloudManager, iCloudData). It is not
// the plug-in: the "cloud" is a table in memory. Answers come on the next frame.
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
	/// <summary>
	/// Values live only in this table and are cleared on host reset, unlike iCloud's key-value
	/// store, which keeps them across launches.
	/// </summary>
	static readonly Dictionary<string, string> cloud = new Dictionary<string, string>();

	static iCloudManager()
	{
		Host.Resetting += () => cloud.Clear();
	}

	public static iCloudManager instance
	{
		get { return Singletone<iCloudManager>.instance; }
	}

	public void init()
	{
		NativeQueue.Later(() => dispatch("store_kit_initialized"));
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
