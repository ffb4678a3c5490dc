using System.Collections.Generic;

/// <summary>
/// Property bag for analytics events. Add sums a whole number onto the one already under the key (a
/// level's "improve" or "usedHints" count goes up with every call), Set always replaces.
/// </summary>
public class PropertiesHelper
{
	private Dictionary<string, object> data = new Dictionary<string, object>();

	public void Add(string key, object value)
	{
		object current;
		if(data.TryGetValue(key, out current) && current is int && value is int)
		{
			value = (int)current + (int)value;
		}
		data[key] = value;
	}

	public void Set(string key, object value)
	{
		data[key] = value;
	}

	public Dictionary<string, object> getData()
	{
		return data;
	}
}
