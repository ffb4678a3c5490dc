// Stand-in for the GameAnalytics SDK's event makers and submit settings. It is not the SDK: each
// event goes into the stand-in queue (GA_Queue).
using System.Collections;

public class GA_Design
{
	public void NewEvent(string eventName, float eventValue)
	{
		Hashtable data = new Hashtable();
		data["event_id"] = eventName;
		data["value"] = eventValue;
		GA_Queue.AddItem(data, GA_Submit.CategoryType.GA_Event, false);
	}

	public void NewEvent(string eventName)
	{
		Hashtable data = new Hashtable();
		data["event_id"] = eventName;
		GA_Queue.AddItem(data, GA_Submit.CategoryType.GA_Event, false);
	}
}

public class GA_Business
{
	public void NewEvent(string eventName, string currency, int amount)
	{
		Hashtable data = new Hashtable();
		data["event_id"] = eventName;
		data["currency"] = currency;
		data["amount"] = amount;
		GA_Queue.AddItem(data, GA_Submit.CategoryType.GA_Purchase, false);
	}
}

public class GA_Submit
{
	public enum CategoryType
	{
		GA_User,
		GA_Event,
		GA_Purchase
	}

	public string GameKey;

	public void SetupKeys(string gameKey, string secretKey)
	{
		GameKey = gameKey;
	}
}
