// Stand-in for the GameAnalytics SDK's send queue and server field names. It is not the SDK:
// queued items are printed as "GameAnalytics: <category> {k=v,...}" and kept in Items.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class GA_Queue
{
	public class Item
	{
		public Hashtable Data;
		public GA_Submit.CategoryType Category;
	}

	public static readonly List<Item> Items = new List<Item>();

	static GA_Queue()
	{
		Host.Resetting += Items.Clear;
	}

	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool stack)
	{
		Items.Add(new Item { Data = parameters, Category = type });
		StringBuilder line = new StringBuilder("GameAnalytics: " + type + " {");
		// A Hashtable's order changes from run to run; sorted keys print the same every time.
		List<object> keys = new List<object>();
		foreach (object key in parameters.Keys)
			keys.Add(key);
		keys.Sort((a, b) => string.CompareOrdinal(a.ToString(), b.ToString()));
		for (int i = 0; i < keys.Count; i++)
			line.Append(i > 0 ? "," : "").Append(keys[i]).Append("=").Append(parameters[keys[i]]);
		Debug.Log(line.Append("}").ToString());
	}
}

public static class GA_ServerFieldTypes
{
	public enum FieldType
	{
		Gender,
		Birth_year,
		Friend_Count,
		Ios_id,
		Android_id,
		Platform,
		Device,
		Os,
		OsVersion,
		Sdk,
		InstallPublisher,
		InstallSite,
		InstallCampaign,
		InstallAdgroup,
		InstallAd,
		InstallKeyword,
		FacebookID
	}

	public static readonly Dictionary<FieldType, string> Fields = new Dictionary<FieldType, string>
	{
		{ FieldType.Gender, "gender" },
		{ FieldType.Birth_year, "birth_year" },
		{ FieldType.Friend_Count, "friend_count" },
		{ FieldType.Ios_id, "ios_id" },
		{ FieldType.Android_id, "android_id" },
		{ FieldType.Platform, "platform" },
		{ FieldType.Device, "device" },
		{ FieldType.Os, "os" },
		{ FieldType.OsVersion, "os_version" },
		{ FieldType.Sdk, "sdk" },
		{ FieldType.InstallPublisher, "install_publisher" },
		{ FieldType.InstallSite, "install_site" },
		{ FieldType.InstallCampaign, "install_campaign" },
		{ FieldType.InstallAdgroup, "install_adgroup" },
		{ FieldType.InstallAd, "install_ad" },
		{ FieldType.InstallKeyword, "install_keyword" },
		{ FieldType.FacebookID, "facebook_id" }
	};
}
