/*
 * Builds and runs a paged options menu. Start looks up its buttons and labels by scene name, wires
 * their release events, lays out one flag button per available language, then hides every sub-page
 * and shows the default page. The language, game progress, about and yes/no confirmation sub-pages
 * are shown one at a time. Navigation is by method name: backFunction, confirmationYesFunction and
 * confirmationNoFunction each hold the name of a method on this component, which the back, yes and
 * no buttons run through Invoke. Music, sound effect and iCloud choices are written to shared
 * settings and saved at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OptionsMenuBehaviour : MonoBehaviour {

	#region Elements
	
	// Navigatie
	public tk2dUIItem backButton;
	public tk2dUIItem closeButton;
	
	//Version
	public tk2dTextMesh version;

	#endregion

	#region Variables

	/// <summary>
	/// Name of the method the back button runs; each Show method other than ShowDefault sets it, so
	/// these strings must match existing method names.
	/// </summary>
	string backFunction;
	
	/// <summary>
	/// Set by the main menu right after instantiation; the close button calls back through it.
	/// </summary>
	[HideInInspector]
	public MainMenuScript mainMenu;
	
	#endregion
	
	#region Default

	public GameObject defaultPage;
	
	// Buttons
	tk2dUIItem defaultLanguage;
	tk2dUIItem defaultGameProgress;
	tk2dUIItem defaultAbout;
	tk2dUIItem defaultMusic;
	GameObject defaultMusicOn;
	GameObject defaultMusicOff;
	tk2dUIItem defaultSFX;
	GameObject defaultSFXOn;
	GameObject defaultSFXOff;
	
	#endregion
	
	#region Language
	
	public GameObject languagePage;
	
	public tk2dUIItem languagePrefab;
	
	/// <summary>
	/// One entry per available language, filled by PlaceLanguageButtons in the same order as the
	/// language list.
	/// </summary>
	tk2dUIItem[] languageButtons;
	
	#endregion

	#region GameProgress

	public GameObject gameProgressPage;
	
	// Buttons
	tk2dUIItem gameProgressReset;
	tk2dUIItem gameProgressiCloud;
	tk2dUIItem gameProgressRestore;

	#endregion
	
	#region Confirmation
	
	public GameObject confirmationPage;
	
	tk2dTextMesh confirmationSubTitle_reset;
	tk2dTextMesh confirmationSubTitle_icloud;
	
	// Buttons
	tk2dUIItem confirmationYes;
	tk2dUIItem confirmationNo;
	
	/// <summary>
	/// Method names chosen by ShowConfirmation for the yes and no buttons.
	/// </summary>
	string confirmationYesFunction;
	string confirmationNoFunction;
	
	#endregion
	
	#region About
	
	public GameObject aboutPage;
	
	// Buttons
	tk2dTextMesh aboutText;
	
	#endregion
	
	#region Methods
	
	// Initialization
	void Start () {
		
		version.text = "v" + GameSettings.Instance.version;
		version.Commit();
		
		// Register Default
		defaultLanguage = GameObject.Find("DefaultLanguage").GetComponent<tk2dUIItem>();
		defaultGameProgress = GameObject.Find("DefaultGameProgress").GetComponent<tk2dUIItem>();
		defaultAbout = GameObject.Find("DefaultAbout").GetComponent<tk2dUIItem>();
		defaultMusic = GameObject.Find("DefaultMusic").GetComponent<tk2dUIItem>();
		defaultSFX = GameObject.Find("DefaultSFX").GetComponent<tk2dUIItem>();
		
		defaultLanguage.OnUp += defaultLanguageUp;
		defaultGameProgress.OnUp += defaultGameProgressUp;
		defaultAbout.OnUp += defaultAboutUp;
		defaultMusic.OnUp += defaultMusicUp;
		defaultSFX.OnUp += defaultSFXUp;
		
		defaultMusicOn = GameObject.Find("MusicOn");
		defaultMusicOff = GameObject.Find("MusicOff");
		defaultSFXOn = GameObject.Find("SFXOn");
		defaultSFXOff = GameObject.Find("SFXOff");
		
		// Register Language
		GameObject.Find("DefaultGameProgress").SetActive(false);
		
		// Enable android version and set listener
		GameObject defaultGameProgressAndroid = defaultGameProgress.transform.parent.FindChild("GameProgressResetAndroid").gameObject;
		defaultGameProgressAndroid.SetActive(true);
		defaultGameProgressAndroid.GetComponent<tk2dUIItem>().OnUp += gameProgressResetAndroidUp;
		
		List<string> languages = LanguageManager.Instance.GetAvailableLanguages();
		
		// Sized before PlaceLanguageButtons runs, because that method fills each slot by index.
		languageButtons = new tk2dUIItem[languages.Count];
		
		PlaceLanguageButtons(languages);

		// Register Gameprogress
		gameProgressReset = GameObject.Find("GameProgressReset").GetComponent<tk2dUIItem>();
		gameProgressiCloud = GameObject.Find("GameProgressiCloud").GetComponent<tk2dUIItem>();
		gameProgressRestore = GameObject.Find("GameProgressRestore").GetComponent<tk2dUIItem>();
		
		gameProgressReset.OnUp += gameProgressResetUp;
		gameProgressiCloud.OnUp += gameProgressiCloudUp;
		gameProgressRestore.OnUp += gameProgressRestoreUp;
		
		// Shows only the On or Off marker that matches the saved iCloud setting.
		if (GameSettings.Instance.iCloudSyncOn) {
			gameProgressiCloud.transform.FindChild("Off").gameObject.SetActive(false);
		}
		else{
			gameProgressiCloud.transform.FindChild("On").gameObject.SetActive(false);
		}
		
		// Register Confirmation
		confirmationSubTitle_reset = GameObject.Find("ConfirmationSubTitle_reset").GetComponent<tk2dTextMesh>();
		confirmationSubTitle_icloud = GameObject.Find("ConfirmationSubTitle_icloud").GetComponent<tk2dTextMesh>();
		confirmationYes = GameObject.Find("ConfirmationYes").GetComponent<tk2dUIItem>();
		confirmationNo = GameObject.Find("ConfirmationNo").GetComponent<tk2dUIItem>();
		
		confirmationYes.OnUp += confirmationYesUp;
		confirmationNo.OnUp += confirmationNoUp;
		
		// Register navigation
		backButton.gameObject.SetActive(true);
		
		// The close button listens to OnClick, while the other buttons use OnUp.
		closeButton.OnClick += CloseButtonUp;
		
		backButton.OnUp += BackButtonUp;
		
		languagePage.SetActive(false);
		
		gameProgressPage.SetActive(false);
		
		confirmationPage.SetActive(false);
		
		aboutPage.SetActive(false);
		
		ShowDefault();
	}

	void CloseButtonUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		mainMenu.CloseOptions();
	}
	
	void BackButtonUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		languagePage.SetActive(false);
		
		gameProgressPage.SetActive(false);
		
		confirmationPage.SetActive(false);
		
		aboutPage.SetActive(false);
		
		// Runs the page named in backFunction after every sub-page has been hidden, so only that
		// page ends up visible.
		Invoke(backFunction, 0.0f);
	}
	
	public void Close () {
		Destroy(gameObject);
	}
	
	// Page control
	
	void ShowDefault() {
		
		TweenIn(defaultPage);
		
		// The default page is the root, so it has no back button and leaves backFunction
		// unchanged.
		backButton.gameObject.SetActive(false);
		
		defaultPage.SetActive(true);
		
		// Update selected options
		Debug.Log("Audio.music:" + Audio.music);
		// The markers are refreshed from the Audio flags on every visit rather than cached.
		if (Audio.music) {
			defaultMusicOn.SetActive(true);
			defaultMusicOff.SetActive(false);
		}
		else {
			defaultMusicOn.SetActive(false);
			defaultMusicOff.SetActive(true);
		}
		if (Audio.sfx) {
			defaultSFXOn.SetActive(true);
			defaultSFXOff.SetActive(false);
		}
		else {
			defaultSFXOn.SetActive(false);
			defaultSFXOff.SetActive(true);
		}
	}
	
	void ShowLanguage() {
		
		TweenIn(languagePage);
		
		backFunction = "ShowDefault";
		
		languagePage.SetActive(true);
		
		backButton.gameObject.SetActive(true);
	}
	
	void ShowGameProgress() {
		
		TweenIn(gameProgressPage);
		
		backFunction = "ShowDefault";
		
		gameProgressPage.SetActive(true);
		
		backButton.gameObject.SetActive(true);
	}
	
	void ShowAbout() {
		
		TweenIn(aboutPage);
		
		backFunction = "ShowDefault";
		
		aboutPage.SetActive(true);
		
		backButton.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// type selects the text and the actions. With reset, yes calls ResetGameProgress and no
	/// returns to calledFrom. With icloud, yes calls SyncOn and no calls SyncOff. Any other type
	/// keeps the previous yes and no names. The back button also returns to calledFrom.
	/// </summary>
	void ShowConfirmation(string type, string calledFrom) {
		
		TweenIn(confirmationPage);
		
		backFunction = calledFrom;
		
		confirmationPage.SetActive(true);
		
		backButton.gameObject.SetActive(true);
		
		if (type == "reset") {
			confirmationSubTitle_reset.gameObject.SetActive(true);
			confirmationSubTitle_icloud.gameObject.SetActive(false);
			confirmationNoFunction = calledFrom;
			confirmationYesFunction = "ResetGameProgress";
			confirmationSubTitle_reset.Commit();
		}
		else if (type == "icloud") {
			confirmationSubTitle_reset.gameObject.SetActive(false);
			confirmationSubTitle_icloud.gameObject.SetActive(true);
			confirmationNoFunction = "SyncOff";
			confirmationYesFunction = "SyncOn";
			confirmationSubTitle_icloud.Commit();
		}
		
	}
	
	// Listeners
	
	void defaultLanguageUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		TweenIn(defaultPage);
		
		defaultPage.SetActive(false);
		
		ShowLanguage ();
	}
	
	void defaultGameProgressUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		TweenIn(defaultPage);

		defaultPage.SetActive(false);
		
		ShowGameProgress ();
	}
	
	void defaultAboutUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		TweenIn(defaultPage);

		defaultPage.SetActive(false);
		
		ShowAbout ();
	}
	
	/// <summary>
	/// Calls SoundManager.MuteMusic, then flips Audio.music and its On/Off markers; switching music
	/// on also clears Audio.mute. The new state is saved immediately.
	/// </summary>
	void defaultMusicUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		SoundManager.MuteMusic();
		
		if (Audio.music) {
			Audio.music = false;
			defaultMusicOn.SetActive(false);
			defaultMusicOff.SetActive(true);
		}
		else {
			Audio.music = true;
			Audio.mute = false;
			defaultMusicOn.SetActive(true);
			defaultMusicOff.SetActive(false);
		}
		GameSettings.Instance.SaveData();
	}
	
	/// <summary>
	/// Same toggle for sound effects; when switching them back on, it plays the click again after
	/// the flags change.
	/// </summary>
	void defaultSFXUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		SoundManager.MuteSFX();

		if (Audio.sfx) {
			Audio.sfx = false;
			defaultSFXOn.SetActive(false);
			defaultSFXOff.SetActive(true);
		}
		else {
			Audio.sfx = true;
			Audio.mute = false;
			defaultSFXOn.SetActive(true);
			defaultSFXOff.SetActive(false);
			SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		}
		GameSettings.Instance.SaveData();
	}
	
	void LanguageButtonUp(tk2dUIItem target) {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		// The comparison ignores case, so tapping the language already in use changes nothing. A
		// button's name is the language string set in PlaceLanguageButtons.
		if (LanguageManager.Instance.getLanguage().ToLower() == target.name.ToLower()){return;}
				
		deselectLanguages();
		
		target.transform.FindChild("LanguageSelected").gameObject.SetActive(true);
		
		LanguageManager.Instance.setLanguage(target.name, false);
	}
	
	void gameProgressResetUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		TweenOut(gameProgressPage);

		gameProgressPage.SetActive(false);
		
		// Answering no returns to the game progress page.
		ShowConfirmation("reset", "ShowGameProgress");
	}
	
	void gameProgressResetAndroidUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		TweenIn(defaultPage);

		defaultPage.SetActive(false);

		// The Android reset entry lives on the default page, so no and back both return there.
		ShowConfirmation("reset", "ShowDefault");
	}
	
	void gameProgressiCloudUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		TweenOut(gameProgressPage);
		
		gameProgressPage.SetActive(false);
		
		ShowConfirmation("icloud", "ShowGameProgress");
	}
	
	/// <summary>
	/// If sync is already on, it only returns to the progress page. Otherwise the flag is set and
	/// saved before ActivateiCloud runs, and then the progress page is shown.
	/// </summary>
	void SyncOn() {
		
		if (GameSettings.Instance.iCloudSyncOn) {
			ShowGameProgress();
			return;
		}
		
		GameSettings.Instance.iCloudSyncOn = true;
		
		gameProgressiCloud.transform.FindChild("On").gameObject.SetActive(true);
		gameProgressiCloud.transform.FindChild("Off").gameObject.SetActive(false);
		
		Debug.Log("OptionsMenuBehaviour; SyncOn; calling SaveData");
		GameSettings.Instance.SaveData();
		
		Debug.Log("OptionsMenuBehaviour; SyncOn; calling ActivateiCloud");
		GameSettings.Instance.ActivateiCloud();
		
		Debug.Log("OptionsMenuBehaviour; SyncOn; calling ShowGameProgress");
		ShowGameProgress();
	}
	
	/// <summary>
	/// Runs as the iCloud confirmation's no answer. Besides clearing the flag and switching the
	/// markers, it empties the local reset id before saving.
	/// </summary>
	void SyncOff() {
		
		GameSettings.Instance.iCloudSyncOn = false;

		gameProgressiCloud.transform.FindChild("On").gameObject.SetActive(false);
		gameProgressiCloud.transform.FindChild("Off").gameObject.SetActive(true);
		
		GameSettings.Instance.EmptyLocalResetId();
		
		GameSettings.Instance.SaveData();
		
		ShowGameProgress();
	}
	
	void gameProgressRestoreUp() {
		Debug.Log("OptionsMenuBehaviour; gameProgressRestoreUp; called!");
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
	}
	
	void confirmationYesUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		confirmationPage.SetActive(false);
		
		// Both answers hide the confirmation first, then run the method name that ShowConfirmation
		// stored.
		Invoke(confirmationYesFunction, 0.0f);
	}
	
	void confirmationNoUp() {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		
		confirmationPage.SetActive(false);

		Invoke(confirmationNoFunction, 0.0f);	
	}
	
	void ResetGameProgress() {
		GameSettings.Instance.ResetGameProgress();
	}
	
	/// <summary>
	/// Hides the selected marker on every language button before the new one is marked.
	/// </summary>
	void deselectLanguages() {
		int i = 0;
		
		int size = languageButtons.Length;
		
		for (i = 0; i < size; i++) {
			languageButtons[i].transform.FindChild("LanguageSelected").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Lays out buttons left to right, 200 units apart from x 600, three per row, each new row 150
	/// units lower starting from y 670. Example: index 3 goes to (600, 520) and index 4 to (800,
	/// 520). Each button sits one unit in front of the language page in z and takes its flag sprite
	/// from the lowercased language name. Its selected marker is shown only for the current
	/// language.
	/// </summary>
	void PlaceLanguageButtons(List<string> languages) {
		
		int i = 0;
		
		int size = languages.Count;

		int x = 600;

		int y = 670;
		
		for (i = 0; i < size; i++) {
			
			// -150 y-pos every three buttons
			if (i > 0 && i % 3 == 0) {
				
				x = 600;
				
				y = y - 150;
				
			}
			
			languageButtons[i] = Instantiate (languagePrefab, new Vector3(x, y, languagePage.transform.position.z - 1), Quaternion.identity) as tk2dUIItem;
			
			languageButtons[i].transform.parent = languagePage.transform;
			
			languageButtons[i].name = languages[i];
			
			languageButtons[i].GetComponent<tk2dSprite>().SetSprite("int_settings_language_flag_" + languages[i].ToLower());
			
			languageButtons[i].OnUpUIItem += LanguageButtonUp;
			
			// check selected
			if (languages[i].ToLower() == LanguageManager.Instance.getLanguage().ToLower()) {
				languageButtons[i].transform.FindChild("LanguageSelected").gameObject.SetActive(true);
			}
			else {
				languageButtons[i].transform.FindChild("LanguageSelected").gameObject.SetActive(false);
			}
			
			x = x + 200;
		}
		
	}	
	
	#endregion

	#region Private Methodes

	private void TweenIn(GameObject go) {
	}

	private void TweenOut(GameObject go) {
	}
	
	#endregion
	
}
