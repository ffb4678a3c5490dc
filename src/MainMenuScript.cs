/*
 * Drives the main menu. On wake it hooks the release events of the play, Facebook, achievements
 * and options buttons, then after a short delay tweens the logo and buttons into place. Play loads
 * the level select scene once. Achievements opens either an in-game scene or the platform
 * achievement UI. Options spawns an options menu instance that keeps a back reference to this
 * script, so it can later call one of the two close methods.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class MainMenuScript : MonoBehaviour {
	
	public tk2dSprite logo;
	public SkeletonAnimation playBtn;
	public tk2dUIItem facebookBtn;
	public tk2dUIItem achievementBtn;
	public tk2dUIItem optionsBtn;
	public GameObject optionsMenuPrefab;
	
	/// <summary>
	/// Set on the first Play tap and never cleared here, so further taps cannot start a second
	/// scene load.
	/// </summary>
	bool loadingLevelSelect;
	
	/// <summary>
	/// Instance spawned by onOptionsUp; the close methods set it back to null.
	/// </summary>
	GameObject optionsMenu;

	void Awake () {
		loadingLevelSelect = false;
		playBtn.GetComponent<tk2dUIItem>().OnUp += onPlayUp;
		facebookBtn.OnUp += onFacebookUp;
		achievementBtn.OnUp += onAchievementsUp;
		optionsBtn.OnUp += onOptionsUp;
		
		// Icon gets messed up at start!
		Invoke("LogoAnimation", 0.1f);
		ResizeManager.Instance.RequestUpdate();

	}

	/// <summary>
	/// Bounce-tweens the logo and buttons to their resting heights; delays of 0.2, 0.4, 0.5 and 0.6
	/// seconds make play arrive after the logo and the three lower buttons follow in turn.
	/// </summary>
	void LogoAnimation () {
		HOTween.To(logo.transform, 0.4f, new TweenParms().Prop("position", new Vector3(logo.transform.position.x,790.0f, -1.0f))
			.Ease(EaseType.EaseOutBounce));
		HOTween.To(logo.transform, 0.4f, new TweenParms().Prop("localScale", new Vector3(1.0f, 1.0f, 1.0f)).Ease(EaseType.EaseOutBounce));
		
		HOTween.To(playBtn.transform, 0.3f, new TweenParms().Prop("position", new Vector3(playBtn.transform.position.x, 425.0f, -2.0f))
			.Ease(EaseType.EaseOutBounce).Delay(0.2f));
		
		HOTween.To(optionsBtn.transform, 0.3f, new TweenParms().Prop("position", new Vector3(optionsBtn.transform.position.x, 115.0f, -1.0f))
			.Ease(EaseType.EaseOutBounce).Delay(0.4f));
		
		HOTween.To(achievementBtn.transform, 0.3f, new TweenParms().Prop("position", new Vector3(achievementBtn.transform.position.x, 115.0f, -1.0f))
			.Ease(EaseType.EaseOutBounce).Delay(0.5f));
		
		HOTween.To(facebookBtn.transform, 0.3f, new TweenParms().Prop("position", new Vector3(facebookBtn.transform.position.x, 115.0f, -1.0f))
			.Ease(EaseType.EaseOutBounce).Delay(0.6f));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void onPlayUp() {
		if (loadingLevelSelect) {
			return;
		}
		loadingLevelSelect = true;
		SoundManager.PlaySFX(SoundManager.Load("All_blocks_at_end1"));
		GameSettings.Instance.sceneLoadingManager.LoadNewScene("LevelSelect", false);
	}
	
	void onFacebookUp() {
		Debug.Log("MainMenuScript; onFacebookUp");
		PropertiesHelper propertiesHelper = new PropertiesHelper();
        propertiesHelper.Add("location", "mainMenu");

		if (ApiManager.Instance != null) {
        	ApiManager.Instance.Track("Click_facebook", propertiesHelper.getData());
			ApiManager.Instance.OpenFacebookAppPage();	
		}
	}
	
	void onAchievementsUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		// A profile whose name contains "android" opens the game's own achievements scene; any
		// other profile uses Unity's Social achievements UI.
		if (ApiManager.Instance.ActiveProfile.IndexOf("android") != -1) {
			GameSettings.Instance.sceneLoadingManager.LoadNewScene("AchievementsScreen", false);
		}
		else {
			Social.ShowAchievementsUI ();
		}
	}
	
	void onOptionsUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		GameSettings.Instance.ShowOptionsBg();
		
    	optionsMenu = Instantiate (optionsMenuPrefab, new Vector3(720.0f, 540.0f, -290.0f), Quaternion.identity) as GameObject;
		
		// Parented to this menu's parent, so it sits beside the main menu rather than under it.
		optionsMenu.transform.parent = transform.parent;
		
		optionsMenu.GetComponent<OptionsMenuBehaviour>().mainMenu = this;
	}
	
	public void CloseOptions() {
		if (optionsMenu != null && optionsMenu is GameObject) {
			optionsMenu.GetComponent<OptionsMenuBehaviour>().Close();
		}
		optionsMenu = null;
		GameSettings.Instance.RemoveOptionsBg();
	}
	
	/// <summary>
	/// Same as CloseOptions, except it removes the overlay instead of the options background.
	/// </summary>
	public void CloseOptionsBg() {
		if (optionsMenu != null && optionsMenu is GameObject) {
			optionsMenu.GetComponent<OptionsMenuBehaviour>().Close();
		}
		optionsMenu = null;
		GameSettings.Instance.RemoveOverlay();
	}
	
}
