/*
 * Bridges game saves to the cloud key-value manager. Awake initialises the manager and subscribes
 * the handlers, SaveString and SaveFloat write keys, and Load requests a key whose value arrives
 * later through OnDataReceive. The init results update GameSettings' cloud status, and a
 * successful init triggers GameSettings.LoadData.
 */
using UnityEngine;

public class SaveAndLoad : MonoBehaviour 
{
	void Awake()
	{
		iCloudManager.instance.init();
		iCloudManager.instance.addEventListener( "store_kit_initialized", OnInit );
		iCloudManager.instance.addEventListener( "cloud_initialize_failed", OnInitFailed );
		iCloudManager.instance.addEventListener( "cloud_data_changed", OnDataChanged );
		iCloudManager.instance.addEventListener( "cloud_data_receive", OnDataReceive );
	}
	
	public void SaveString(string key, string saveValue)
	{
		iCloudManager.instance.setString(key,saveValue);
	}
	
	public void SaveFloat(string key, float saveValue)
	{
		iCloudManager.instance.setFloat(key,saveValue);
	}
	
	public void Load(string key)
	{
		iCloudManager.instance.requestDataForKey(key);
	}
	
	private void OnInit()
	{
		GameSettings.Instance.iCloudInitStatus = "initialised";
		GameSettings.Instance.iCloudSync = true;
		GameSettings.Instance.LoadData();
	}

	private void OnInitFailed()
	{
		GameSettings.Instance.iCloudInitStatus = "failed";
		GameSettings.Instance.iCloudSync = false;
	}

	private void OnDataChanged()
	{
		// Remote changes are ignored unless the player has cloud use turned on; otherwise the
		// "Device" key is requested again.
		if(!GameSettings.Instance.GetUseiCloud())
		{
			return;
		}
		Load("Device");
	}
	
	private void onDialogClose( CEvent e )
	{
		( e.dispatcher as IOSDialog ).removeEventListener( "complete", onDialogClose );
		
		IOSDialogResult result = (IOSDialogResult)(int)e.data;
		switch( result )
		{
		case IOSDialogResult.YES:
			Debug.Log( "Yes button pressed" );
			break;
		case IOSDialogResult.NO:
			Debug.Log( "No button pressed" );
			break;
		}
	}

	private void OnDataReceive(CEvent e)
	{
		iCloudData data = e.data as iCloudData;

		// Empty results go to DataLoadedEmpty, and any other data goes to RecieveiCloudData.
		if(data.IsEmpty)
		{
			GameSettings.Instance.DataLoadedEmpty(data);
		}
		else
		{
			GameSettings.Instance.RecieveiCloudData(data);
		}
	}
}
