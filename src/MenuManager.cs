/*
 * Controls the level select menu. On wake it picks which zone to show first from the last loaded
 * level. Its public handlers slide the level list in, open the hint or key shop, and return to the
 * main menu. The menuActive flag on the level select component is switched off while a shop is
 * open or the scene is leaving, and back on when a shop closes.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class MenuManager : MonoBehaviour {
	
	public GameObject hintShopMenuPrefab;
	public GameObject keyShopMenuPrefab;
	
	// Menu levelselect
	public Transform MenuLevelSelect;
	public LevelSelectBehaviour levelSelectBehaviour;
	
	void Awake () {
		levelSelectBehaviour = MenuLevelSelect.GetComponent<LevelSelectBehaviour>();		
		levelSelectBehaviour.menuActive = true;

		// Example: a previous level named Level_3_2 splits into Level, 3 and 2, so startZone
		// becomes 2 and the level select receives -2; without such a level it stays at zone 0.
		int startZone = 0;
		// Scroll to the last played level if any
		if (GameSettings.Instance != null && GameSettings.Instance.previousLoadedLevel != null && GameSettings.Instance.previousLoadedLevel.IndexOf("Level") != -1) {
			string[] level = GameSettings.Instance.previousLoadedLevel.Split(new char[] {'_'});
			startZone = Convert.ToInt32(level[1]) - 1;
		}
		levelSelectBehaviour.menuActive = true;
		levelSelectBehaviour.startZone = -startZone;
	}
	
	void Start () {
		ResizeManager.Instance.RequestUpdate();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void onPressedPlay(){
		levelSelectBehaviour.menuActive = true;
		MenuLevelSelect.gameObject.SetActive(true);
			
		// The target is one screen width, 1920 units, to the left, and HOTween slides the list
		// there over half a second.
		Vector3 menuLevelTarget = new Vector3(MenuLevelSelect.transform.position.x - 1920f,
				                              MenuLevelSelect.transform.position.y,
				                              MenuLevelSelect.transform.position.z);
			
		HOTween.To(MenuLevelSelect, 0.5f, "position", menuLevelTarget);
			
		ResizeManager.Instance.RequestUpdate();
	}
	
	public void onPressedHintShop(){
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		// With no network the shop is not opened and menuActive keeps its value; when ApiManager
		// exists, a native popup with localized text explains why.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			
			if (ApiManager.Instance != null) {
				ApiManager.Instance.ShowNativePopup(LanguageManager.Instance.getText("no_connection"), LanguageManager.Instance.getText("no_connection_content"));
			}
			
			return;
		}
		
		GameSettings.Instance.OpenHintShop(hintShopMenuPrefab);
		levelSelectBehaviour.menuActive = false;
	}
	
	public void onPressedKeyShop(){
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		// Same offline check as the hint shop.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			
			if (ApiManager.Instance != null) {
				ApiManager.Instance.ShowNativePopup(LanguageManager.Instance.getText("no_connection"), LanguageManager.Instance.getText("no_connection_content"));
			}
			
			return;
		}
		
		GameSettings.Instance.OpenKeyShop(keyShopMenuPrefab);
		levelSelectBehaviour.menuActive = false;
	}
	
	public void onCloseHintShop(){
		
		levelSelectBehaviour.menuActive = true;
	}
	
	/// <summary>
	/// Besides reactivating the menu, refreshes the level select popup texts once the key shop
	/// closes.
	/// </summary>
	public void onCloseKeyShop(){
		
		levelSelectBehaviour.menuActive = true;
		
		//Update levelselect text
		levelSelectBehaviour.UpdatePopupTexts();
	}
	
	public void onPressedAchievement(){
		Debug.Log("Do your achievements thing!");
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
	}
	
	public void onPressedBackLevelSelect(){
	
		// Scene management & Show startscreen
		GameSettings.Instance.sceneLoadingManager.LoadNewScene("MainMenu",false);
		
		// Deactivate 'cursor' functionality
		levelSelectBehaviour.menuActive = false;

	}
	
	/// <summary>
	/// Tween callback: expects parms[0] to be a GameObject and parms[1] a bool, and sets that
	/// object active or inactive to match; without parms it does nothing.
	/// </summary>
	public void SetMenuActive(TweenEvent evt) {
		if (evt.parms != null) {
			GameObject go = (GameObject)evt.parms[0];
			bool state = (bool)evt.parms[1];
			go.SetActive(state);
		}
	}
	
	/// <summary>
	/// Kills tweens on the level list so none keeps running after this object is destroyed.
	/// </summary>
	void OnDestroy () {
		HOTween.Kill(MenuLevelSelect);
	}
	
}
