/// <summary>
/// Builds a new-user analytics event. The three NewUser overloads all forward to CreateNewUser and
/// pass null for the fields they do not take. CreateNewUser puts into a Hashtable only the values
/// that were supplied, each keyed by the server field name looked up in GA_ServerFieldTypes.Fields.
/// It then hands the table to GA_Queue under the GA_User category. If no value was supplied, it
/// logs a warning and queues nothing, so a call that sets only defaults produces no event.
/// </summary>
public class GA_User {
	
	#region Public Methods
	
	/// <summary>
	/// Unknown adds no gender entry to the event.
	/// </summary>
	public enum Gender { Unknown, Male, Female };
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count) {
		CreateNewUser(gender, birth_year, friend_count, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
	}
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os,
	                    string osVersion, string sdk) {
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, null, null, null, null, null, null, null);
	}
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os,
	                    string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd,
	                    string installKeyword, string facebookID) {
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, installPublisher, installSite,
		              installCampaign, installAdgroup, installAd, installKeyword, facebookID);
	}
	
	#endregion
	
	#region Private Methods
	
	private void CreateNewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os,
	                           string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd,
	                           string installKeyword, string facebookID) {
		
		System.Collections.Hashtable eventData = new System.Collections.Hashtable();
		
		// Gender is stored as a char, 'M' or 'F', while every other value goes in as a string.
		if (gender == Gender.Male) {
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
		} else if (gender == Gender.Female) {
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');
		}
		
		// A birth year of 0 counts as absent. For example, NewUser(Gender.Unknown, 0, null) leaves
		// the table empty and reaches the warning below.
		if (birth_year !=null && birth_year != 0)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());
		
		// Unlike birth year, a friend count of 0 is still sent, as "0".
		if (friend_count !=null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());
		
		if (ios_id != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);
		
		if (android_id != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);
		
		if (platform != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);
		
		if (device != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);
		
		if (os != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);
		
		if (osVersion != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);
		
		if (sdk != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);
		
		if (installPublisher != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);
		
		if (installSite != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);
		
		if (installCampaign != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);
		
		if (installAdgroup != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);
		
		if (installAd != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);
		
		if (installKeyword != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);
		
		if (facebookID != null)
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.FacebookID], facebookID);
		
		// Reached with an empty table only when gender is Unknown, birth year is null or 0, and
		// every other argument is null.
		if (eventData.Count == 0) {
			GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
			return;
		}
		
		GA_Queue.AddItem(eventData, GA_Submit.CategoryType.GA_User, false);
	}
	
	#endregion
	
}
