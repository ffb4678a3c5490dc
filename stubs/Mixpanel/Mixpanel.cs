// Stand-in for the Mixpanel analytics plug-in. It is not the plug-in: nothing is sent; each event
// is printed as "Mixpanel: <name> {k=v,...}" with the super properties merged in, and kept in Sent.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Mixpanel
{
	public class Event
	{
		public string Name;
		public Dictionary<string, object> Properties;
	}

	public static string Token { get; set; }
	public static string DistinctID { get; set; }
	public static readonly Dictionary<string, object> SuperProperties = new Dictionary<string, object>();
	public static readonly List<Event> Sent = new List<Event>();

	static Mixpanel()
	{
		Host.Resetting += Reset;
	}

	public static void SendEvent(string eventName, Dictionary<string, object> properties)
	{
		Dictionary<string, object> all = new Dictionary<string, object>(SuperProperties);
		if (properties != null)
			foreach (KeyValuePair<string, object> p in properties)
				all[p.Key] = p.Value;
		Sent.Add(new Event { Name = eventName, Properties = all });

		StringBuilder line = new StringBuilder("Mixpanel: " + eventName + " {");
		bool first = true;
		foreach (KeyValuePair<string, object> p in all)
		{
			if (!first)
				line.Append(",");
			first = false;
			line.Append(p.Key).Append("=").Append(p.Value);
		}
		Debug.Log(line.Append("}").ToString());
	}

	public static void Reset()
	{
		Token = null;
		DistinctID = null;
		SuperProperties.Clear();
		Sent.Clear();
	}
}
