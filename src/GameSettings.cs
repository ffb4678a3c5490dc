/*
 * Keeps one persistent object that holds player progress, the hint and key wallets, pause state,
 * shop overlays and analytics for the whole run. Awake sets up the singleton and the shared black
 * overlay, and Start calls LoadData, which reads PlayerPrefs (or, when GetUseiCloud is true,
 * requests cloud values handled by RecieveiCloudData and ProcessiCloudData) and then runs
 * InitAnalytics once. Gameplay reports moves through OnCubeMoved and results through SetLevelStars
 * and SaveMoves. Purchases, new star records and answers to the like and rate popups end in
 * SaveData, which writes pipe-separated strings that LoadData parses back. The overlay sprite is
 * shared by pause, both shops and the options panel, so every place that shows or hides it sets
 * renderer, collider and alpha together.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using System.Globalization;

public class GameSettings : MonoBehaviour {
	public string version;

	[HideInInspector]
	public int zones = 4;

	/// <summary>
	/// Non-null while the hint shop is open: OpenHintShop then does nothing and UpdatePausedState
	/// reports unpaused. CloseHintsBg sets it back to null.
	/// </summary>
	[HideInInspector]
	public GameObject hintShopMenu;
	/// <summary>
	/// Same role as hintShopMenu for the key shop; OpenKeyShop sets it and CloseKeyBg clears it.
	/// </summary>
	[HideInInspector]
	public GameObject keyShopMenu;

	[HideInInspector]
	public string levelToLoad;
	/// <summary>
	/// Compared with the loaded scene name in OnLevelLoaded to count retries of the same level;
	/// ResetGameProgress clears it.
	/// </summary>
	[HideInInspector]
	public string previousLoadedLevel;
	[HideInInspector]
	public string previousLoadedScene;
	[HideInInspector]
	public bool previousSceneHadLeaves;

	/// <summary>
	/// Created on its own object in Awake, so scene loads and resets go through one manager that
	/// outlives every scene.
	/// </summary>
	[HideInInspector]
	public SceneLoadingManager sceneLoadingManager;

	/// <summary>
	/// Shared dimming sprite found by name in Awake; alpha 0.6 behind the pause screen, 0.3 behind
	/// shops and options, 0 when hidden.
	/// </summary>
	[HideInInspector]
	public tk2dSprite blackOverlay;
	/// <summary>
	/// Set through SaveLastLoadedLevel. ReloadLastLevel falls back to MainMenu while it is null,
	/// and ShowRatePopup and OnLikeGameClose split it on '_' to read pack and level numbers.
	/// </summary>
	[HideInInspector]
	public string lastLoadedLevel;

	/// <summary>
	/// Cleared when the player answers YES in the cloud reset popup.
	/// </summary>
	[HideInInspector]
	public bool iCloudSync;
	/// <summary>
	/// Mirrors the "useiCloud" preference: LoadData reads it and SaveData writes it back.
	/// </summary>
	[HideInInspector]
	public bool iCloudSyncOn;
	/// <summary>
	/// Becomes "pending" once ActivateiCloud has created the SaveAndLoad object, so later calls to
	/// ActivateiCloud return early.
	/// </summary>
	[HideInInspector]
	public string iCloudInitStatus = "notInitialised";

	// bool to see if client has seen result screen before
	[HideInInspector]
	public int resultScreenSeen = 0;
	/// <summary>
	/// Once true, ShowRatePopup returns at once; both rate popup answers set it, and cloud merges
	/// only ever turn it on.
	/// </summary>
	[HideInInspector]
	public bool rated = false;

	/// <summary>
	/// Optional; each use checks it first, so levels without a tutorial skip these calls.
	/// </summary>
	public TutorialBehaviour tutorial;

	/// <summary>
	/// Created only by ActivateiCloud, so it stays null until then, and SaveData skips the cloud
	/// writes while it is null.
	/// </summary>
	private SaveAndLoad saveAndLoad;
	/// <summary>
	/// Blocks the like popup in OnLevelLoaded once the player has accepted it.
	/// </summary>
	private bool liked = false;

	/// <summary>
	/// One property bag per level name, created on first use by TrackLevelAnalytics or
	/// SetLevelAnalytics and sent by TrackLevelStart and TrackLevelEnd.
	/// </summary>
	private Dictionary<string, PropertiesHelper> levelAnalytics = new Dictionary<string, PropertiesHelper>();
	/// <summary>
	/// Move log of the current attempt; ResetMoves replaces it with an empty list and GetMoveAmount
	/// counts only the entries that moved.
	/// </summary>
	public List<LogMoveComponent> moves = new List<LogMoveComponent>();
	[HideInInspector]
	public bool solutionTrace = false;
	[HideInInspector]
	public bool showSolution = false;

	/// <summary>
	/// Fewest non-zero move count per level name; it lives in memory only, since SaveData does not
	/// write it.
	/// </summary>
	private Dictionary<string, int> savedMoves = new Dictionary<string, int>();
	/// <summary>
	/// Best star count per level name. A key being present marks the level as reached for
	/// GetLastUnlocked, even with 0 stars, and SaveData serialises it.
	/// </summary>
	private Dictionary<string, int> levelStars = new Dictionary<string, int>();

	/// <summary>
	/// Set in Awake and cleared by the first LateUpdate; while set, UpdatePausedState stores the
	/// new state but skips overlay, sound and button changes.
	/// </summary>
	private bool firstInit; // true on the first update call
	/// <summary>
	/// Lets InitAnalytics send AppStartUp only on the first data load of a launch.
	/// </summary>
	private bool firstDataInit; // true only when app is launched
	private bool applicationFocus = true;  // is application in focus (not folded or task switched)
	private bool applicationPause = false; // is application paused
	/// <summary>
	/// Pause asked for by game code. GetPausedState also sets it when focus is lost or the app
	/// pauses, so it stays true until UnPause clears it.
	/// </summary>
	private bool gamePause = false;
	/// <summary>
	/// Last state worked out by UpdatePausedState; only a change of this value shows or hides the
	/// pause overlay.
	/// </summary>
	private bool paused = false;
	private int resetAmount = 0;
	/// <summary>
	/// Found in OnLevelLoaded; OnCubeMoved and GetSolution use it directly, so they need a level to
	/// have been loaded first.
	/// </summary>
	private LevelScript level;

	/**
	 * facebook like
	 */
	private string[] showFBLikePopupLevels = new string[]{ "Level_1_11", "Level_1_21", "Level_2_6", "Level_2_24", "Level_3_3", "Level_4_9" };
	/// <summary>
	/// Launch counter: OnAppActive, Android resumes and the cloud Session value raise it. SaveData
	/// stores it as an int in PlayerPrefs and as a float through SaveFloat.
	/// </summary>
	private float sessionId = 0;
	/// <summary>
	/// Slot zone-1 holds the zone number once the rate prompt has been tried for that zone;
	/// allocated with zones entries in Awake.
	/// </summary>
	private int[] ratePopupSeen;
	/// <summary>
	/// Consecutive loads of the same level; OnLevelLoaded resets it when it acts and when a
	/// different level loads.
	/// </summary>
	private int totalRetryAmount = 0;
	/// <summary>
	/// Lets the like popup appear at most once while the same level is being retried.
	/// </summary>
	private bool shownFBLikePopupThisLevel = false;

	//**** analytics ***/
	private bool initiatedAnalytics = false;
	/// <summary>
	/// Stays "unknown" until LoadData reads the StartVersion preference that the first SaveEmpty
	/// writes.
	/// </summary>
	private string startVersion = "unknown";

	/***** ICLOUD SYNC *****/
	private Dictionary<string, iCloudData> recievediCloudData = new Dictionary<string, iCloudData>();
	/// <summary>
	/// Keys that RecieveiCloudData waits for; a batch counts as complete only when each name is
	/// found in recievediCloudDataStr.
	/// </summary>
	private string[] expectediCloudData = new string[]{"ResetId", "DeviceDebug", "LevelStars", "Hints", "Keys", "Audio", "Achievements", "Session", "Rated", "Liked", "Language"};
	/// <summary>
	/// Received keys joined with a leading "_", for example "_Hints_Keys"; it is cleared after each
	/// processed batch.
	/// </summary>
	private string recievediCloudDataStr = string.Empty;
	/// <summary>
	/// Counts processed cloud items other than Device; InitAnalytics runs when it reaches 10.
	/// </summary>
	private int icloudKeysInitialized = 0;
	/// <summary>
	/// True while the cloud reset popup is open; incoming data is stored but not processed until
	/// OniCloudResetPopupClose clears it.
	/// </summary>
	private bool WaitForiCloudResetPopup = false;

	/// <summary>
	/// Dispatcher returned by ApiManager.ShowRatePopup; OnRatePopupClose removes its listener from
	/// this field.
	/// </summary>
	private static EventDispatcher reciever;

	SoundConnection sc;




	/// <summary>
	/// Returns the first GameSettings that ran Awake; it is null before any Awake has run.
	/// </summary>
	public static GameSettings Instance{
		get{
			return _singleton;
		}
	}

	// Singleton pattern 1
	private static GameSettings _singleton; 
	/// <summary>
	/// A second copy finds the singleton already set and destroys every AppSettings-tagged object
	/// whose children don't contain the singleton. The first copy registers itself, sets up
	/// tweening, the scene manager and the overlay, and keeps itself and its parent across scene
	/// loads.
	/// </summary>
	protected void Awake(){
		// The is-test is true for any non-null reference, so this branch runs for every copy after
		// the first.
		if( _singleton is GameSettings ){
			GameObject[] appSettings = GameObject.FindGameObjectsWithTag("AppSettings");
			foreach(GameObject o in appSettings){
				if( o.GetComponentInChildren<GameSettings>() == _singleton ) continue; // don't destroy this copy
				Destroy( o );
			}
		} else {
			_singleton = this;

			firstInit = true;
			firstDataInit = true;

			// init hotween
			HOTween.Init(true, true, false);
			
			GameObject sceneLoadingManagerObject = new GameObject();
			sceneLoadingManager = sceneLoadingManagerObject.AddComponent< SceneLoadingManager >();
			
			DontDestroyOnLoad( sceneLoadingManagerObject );

			// Needs an active object named BlackOverlay with a tk2dSprite in the first scene;
			// without one, this line throws and the rest of the setup is skipped.
			blackOverlay = GameObject.Find( "BlackOverlay" ).GetComponent< tk2dSprite >();
			blackOverlay.renderer.enabled = false;
			blackOverlay.transform.position = new Vector3( 720, 540, -250 );

			// HACK: if you do not mark your main game object (the one with all the managers you wish to keep) with DontDestroyOnLod, then expect your settings to be carried over to new scenes, and thus BREAK ALL YOU DATA
			DontDestroyOnLoad (gameObject);
			DontDestroyOnLoad (gameObject.transform.parent);
			Application.targetFrameRate = 60;

			// One slot per zone, read and written at index zone-1 by ShowRatePopup and
			// OnLikeGameClose.
			ratePopupSeen = new int[ zones ];

			// Closing a Chartboost interstitial resumes the game through
			// onDismissInterstitialEvent.
			Chartboost.CBManager.didDismissInterstitialEvent += onDismissInterstitialEvent;
		}
	}

	/// <summary>
	/// Returns false, so LoadData takes the PlayerPrefs branch and RecieveiCloudData,
	/// ProcessiCloudData and DataLoadedEmpty return at their checks.
	/// </summary>
	public bool GetUseiCloud(){
		return false;
	}

	#region Chartboost (ads)
	/// <summary>
	/// Clears the game pause once an interstitial is dismissed; focus and application pause still
	/// decide the final state in GetPausedState.
	/// </summary>
	private void onDismissInterstitialEvent( string location ){
		UnPause();
	}
	#endregion

	// init analytics after all icloud data is loaded
	private void InitAnalytics(){
		// Runs once per object: the flag stops the later calls from LoadData and from
		// ProcessiCloudData.
		if(initiatedAnalytics) return;
		initiatedAnalytics = true;
		
		bool usedIAP = false;
		// boughtIAP is true when either wallet shows at least one purchase.
		if(Hints.purchased > 0 || Keys.purchased > 0) usedIAP = true;
		// The flag is already set, so a call made while ApiManager.Instance is null still uses up
		// the single run.
		if(ApiManager.Instance == null) return;
		ApiManager.Instance.SetSuperProperty("profile", ApiManager.Instance.ActiveProfile);
		ApiManager.Instance.SetSuperProperty("device", SystemInfo.deviceName);
		ApiManager.Instance.SetSuperProperty("startVersion", startVersion);
		ApiManager.Instance.SetSuperProperty("version", version);
		ApiManager.Instance.SetSuperProperty("session", sessionId);
		ApiManager.Instance.SetSuperProperty("boughtIAP", usedIAP);
		ApiManager.Instance.SetSuperProperty("hintsTotal", Hints.amount);
		ApiManager.Instance.SetSuperProperty("keysTotal", Keys.amount);
		ApiManager.Instance.SetSuperProperty("totalStars", GetTotalStars());
		ApiManager.Instance.SetSuperProperty("lastUnlocked", GetLastUnlocked());
		ApiManager.Instance.SetSuperProperty("lastPlayed", string.Empty);
		ApiManager.Instance.SetSuperProperty("usedHintsTotal", Hints.used);
		ApiManager.Instance.SetSuperProperty("usedKeysTotal", Keys.used);
		
		// AppStartUp is sent only on the first data load after launch.
		if(firstDataInit){
			PropertiesHelper properties = new PropertiesHelper();
			ApiManager.Instance.Track("AppStartUp", properties.getData());
		}
		firstDataInit = false;
	}
	
	/// <summary>
	/// Without cloud data, the session comes from PlayerPrefs and goes up by one: a stored 0 or a
	/// missing key gives 1, and a stored 4 gives 5.
	/// </summary>
	public void OnAppActive(){
		if(GetUseiCloud() == true) {
			LoadData();
		} else {
			sessionId = PlayerPrefs.GetInt("Session");
			if(sessionId == 0) sessionId = 1; 
			else sessionId++;
		}
	}
	
	public void OnAppBackground(){
	}
	
	public void OnAppTerminate(){
		PropertiesHelper properties = new PropertiesHelper();
		ApiManager.Instance.Track("AppWillTerminate", properties.getData());
	}
	
	// Use this for initialization
	void Start(){
		// The menu sound connection is set up before LoadData, whose SetAudio then applies the
		// saved mute settings.
		sc = ScriptableObject.CreateInstance<SoundConnection>();
		sc.Initialize( "MainMenu", SoundManager.PlayMethod.ContinuousPlayThrough );
        LoadData();
	}
	
	void Update(){
	}
	
	void LateUpdate(){
		// Clearing the flag after the first frame lets later pause changes update the overlay.
		if (firstInit){
			firstInit = false;
		}
	}
	
	/// <summary>
	/// Stores the focus state and works out the pause state again from it.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
		applicationFocus = focusStatus;
		UpdatePausedState();
	}
	
	void OnApplicationPause(bool pauseStatus) {
		// On Android every resume also advances the session count.
		if(!pauseStatus && ApiManager.Instance.ActiveProfile.IndexOf("android") != -1){
			if(sessionId == 0) sessionId = 1; 
			else sessionId++;
		}
		// Stores the application pause and works out the pause state again; a resume without a
		// game pause unpauses only if focus is also held.
		applicationPause = pauseStatus;
		UpdatePausedState();
	}
	
	public void Pause(){
		gamePause = true;
		UpdatePausedState();
	}
	
	public void UnPause(){
		gamePause = false;
		UpdatePausedState();
	}
	
	/// <summary>
	/// Scenes without "Level" in their name, LevelSelect, and any scene with the hint shop open are
	/// always unpaused here, and the overlay is left as it is. Elsewhere only a change of state
	/// acts: going to paused dims the screen at 0.6 and pauses sound, and going back hides the
	/// overlay and resumes sound.
	/// </summary>
	public void UpdatePausedState(){
		// For example "MainMenu" has no "Level", so it returns here with paused false.
		if(Application.loadedLevelName.IndexOf("Level") == -1 || Application.loadedLevelName == "LevelSelect" ||  hintShopMenu != null){
			paused = false;
			return;
		}
		
		bool newState = GetPausedState();
		bool previousState = paused;
		paused = newState;
		
		if(firstInit) return;
		GameObject pauseButton = GameObject.Find ("PauseButton");
		// The click handler is removed so that tapping the pause overlay does not close the shop
		// or the options panel.
		if (newState == true && previousState == false) {

            blackOverlay.renderer.enabled = true;
			blackOverlay.collider.enabled = true;
			blackOverlay.GetComponent< tk2dUIItem >().OnClick -= blackOverlayClick;
			blackOverlay.color = new Color(1, 1, 1, 0.6f);
			
			SoundManager.Pause();
			
			// set pause button icon
			if(pauseButton) pauseButton.GetComponent<PauseButtonBehaviour>().Pause();
		} else if(newState == false && previousState == true){
			blackOverlay.renderer.enabled = false;
			blackOverlay.collider.enabled = false;
            blackOverlay.color = new Color(1, 1, 1, 0);
			
			SoundManager.UnPause();
			
			if(pauseButton) pauseButton.GetComponent<PauseButtonBehaviour>().UnPause();
		}
	}
	
	/// <summary>
	/// Any of game pause, lost focus or application pause makes the state paused and also sets
	/// gamePause, which latches it. For example, losing focus pauses the game, and regaining focus
	/// keeps it paused, because gamePause stays true until UnPause clears it.
	/// </summary>
	private bool GetPausedState(){
		bool pauseState = paused;
		
		// Update pause state based on focus and pause state
		if (gamePause || !applicationFocus || applicationPause) {
			gamePause = true;
			pauseState = true;
		}
		
		// Unpause
		if (applicationFocus && !applicationPause && !gamePause) {
			pauseState = false;
		}
		return pauseState;
	}
	
	/// <summary>
	/// Needs an object named "Level" with a LevelScript. Reloading the same scene counts as a
	/// retry; loading a different one resets the retry counters.
	/// </summary>
	public void OnLevelLoaded(){
		// get reference to level script
		GameObject l = GameObject.Find ("Level");
		level = l.GetComponent<LevelScript>();
		
		// if tutorial is enabled for this level, show
		if (tutorial) {
			tutorial.OnLevelStart ();
		}
		
		if(previousLoadedLevel == Application.loadedLevelName){
			totalRetryAmount++;
			// ask for facebook like after the player has retried a level 3 times.
			if(totalRetryAmount >= 3) {
				int likeLevelIndex = Array.IndexOf(showFBLikePopupLevels, previousLoadedLevel);

				if( (liked == false) && likeLevelIndex != -1 && shownFBLikePopupThisLevel == false)
				{ 
					shownFBLikePopupThisLevel = true;
					totalRetryAmount = 0;
					var iosFBDialog = IOSDialog.Create( LanguageManager.Instance.getText("fb_like_title"), LanguageManager.Instance.getText("fb_like_content") );
					iosFBDialog.addEventListener( "complete", OnFBLikeClose );
				} else {
					// or show a hint button
					totalRetryAmount = 0;
					GameObject hintButton = GameObject.Find ("HintButton");
					if(hintButton) hintButton.GetComponentInChildren<HintButtonBehaviour>().ShowAnimation();
				}
			}
		} else {
			// A first load of Level_1_7 draws attention to the hint button at once.
			if(Application.loadedLevelName == "Level_1_7"){
				GameObject hintButton = GameObject.Find ("HintButton");
				if(hintButton) hintButton.GetComponentInChildren<HintButtonBehaviour>().ShowAnimation();
			}

			shownFBLikePopupThisLevel = false;
			totalRetryAmount = 0;
		}
	}

	/// <summary>
	/// YES grants one received hint, marks liked, saves, and opens the Facebook page; NO changes
	/// nothing.
	/// </summary>
	private void OnFBLikeClose( CEvent e ){
		(e.dispatcher as IOSDialog).removeEventListener( "complete", OnFBLikeClose );
		
		// The dialog sends its answer as an int in e.data, which is cast to IOSDialogResult.
		IOSDialogResult result = (IOSDialogResult)((int)e.data);
		switch ( result ){ 
			case IOSDialogResult.YES:
				Hints.recieved++;
				Hints.amount++;
				liked = true;
				SaveData();
				ApiManager.Instance.OpenFacebookAppPage();
			break;
			case IOSDialogResult.NO:
			break;
		}
	}
	
	// level and scene management
	public void SaveLastLoadedLevel( string levelName ){
		lastLoadedLevel = levelName;
	}
	
	/// <summary>
	/// Records an "improve" entry and a LevelStart with origin ResultScreen_retry before reloading.
	/// For example, Level_1_11 is tracked as "ResultScreen:Retry:Levelpack01:Level011".
	/// </summary>
	public void ReloadLastLevel(){
		if(lastLoadedLevel != null){
			TrackLevelAnalytics(lastLoadedLevel, "improve", 1);
			TrackLevelStart(lastLoadedLevel, "ResultScreen_retry");
			
			string levelName = GetLevelNameZeroes(lastLoadedLevel);
			if(ApiManager.Instance != null) ApiManager.Instance.Track("ResultScreen:Retry:"+levelName, 1f);			
			sceneLoadingManager.LoadNewScene( lastLoadedLevel, false );
		} else {
			sceneLoadingManager.LoadNewScene( "MainMenu", true );
		}
	}

	// show notification if an achievement was unlocked
	public void ShowAchievementUnlocked( string id ){
		if(level != null){
			level.ShowAchievementUnlocked(id);
		}
	}
	
	// Shop functions
	// Add Hints
	public void HintShopItemBought( string itemId ){
		int amount = (int)ProductManager.GetProductValue( itemId );
		Hints.amount += amount;
		Hints.purchased += amount;
		
		PropertiesHelper properties = new PropertiesHelper();
		properties.Add("amount", amount);

		if(ApiManager.Instance != null){				
			ApiManager.Instance.Track("Purchase_hint", properties.getData() );
			
			// update super properties with the new iap
			ApiManager.Instance.SetSuperProperty("boughtIAP", true);
			ApiManager.Instance.SetSuperProperty("hintsTotal", Hints.amount);
			
			// track revenue (Revenue Tracking)
			string price = ApiManager.Instance.GetPrice(itemId).Replace("$", string.Empty).Replace(",", ".");
			string locale = "USD"; // just to make this more testable.	
			
			// Turns the store price string into cents, e.g. "$1,99" becomes "1.99" and then 199.
			// The float product is rounded, since 4.49 * 100 is 448.99997 as a float.
			int priceInt = Mathf.RoundToInt(Single.Parse(price, CultureInfo.InvariantCulture.NumberFormat)*100);
			// A pack of 5 gives the event name "HintsBought:Pack05".
			ApiManager.Instance.Track("HintsBought:Pack"+Instance.AddZeroes(amount, 2), locale, priceInt);
		}
		
		// Saving happens before the shop is notified, so the new counts are already stored when it
		// refreshes.
		SaveData();
		
		if(hintShopMenu != null) hintShopMenu.GetComponent<HintShopMenuBehaviour>().BoughtItem();
	}
	
	// Add Keys
	public void KeyShopItemBought( string itemId ){
		int amount = (int)ProductManager.GetProductValue( itemId );
		Keys.amount += amount;
		Keys.purchased += amount;
		
		PropertiesHelper properties = new PropertiesHelper();
		properties.Add("amount", amount);

		if(ApiManager.Instance != null){			
			ApiManager.Instance.Track("Purchase_key", properties.getData() );
		}
		
		// update super properties with the new iap
		ApiManager.Instance.SetSuperProperty("boughtIAP", true);
		ApiManager.Instance.SetSuperProperty("keysTotal", Keys.amount);
		
		// track revenue (Revenue Tracking)
		string price = ApiManager.Instance.GetPrice(itemId).Replace("$", string.Empty).Replace(",", ".");
		string locale = "USD"; // just to make this more testable.	
		int priceInt = Mathf.RoundToInt(Single.Parse(price, CultureInfo.InvariantCulture.NumberFormat)*100);
		ApiManager.Instance.Track("KeysBought:Pack"+Instance.AddZeroes(amount, 2), locale, priceInt);
		
		SaveData();
		
		if(keyShopMenu != null) keyShopMenu.GetComponent<KeyShopMenuBehaviour>().BoughtItem();
	}
	
	/// <summary>
	/// Opens at most one hint shop. Removing the handler before adding it leaves exactly one
	/// subscription, however often shops or options are opened.
	/// </summary>
	public void OpenHintShop( GameObject hintShopMenuPrefab ){
		if(hintShopMenu != null) return;
			
		hintShopMenu = Instantiate( hintShopMenuPrefab, new Vector3( 720, 540, -290 ), Quaternion.identity) as GameObject;		
		hintShopMenu.transform.parent = transform.parent;
		
		blackOverlay.renderer.enabled = true;
		blackOverlay.collider.enabled = true;
		blackOverlay.color = new Color(1, 1, 1, 0.3f);
		blackOverlay.GetComponent< tk2dUIItem >().OnClick -= blackOverlayClick;
		blackOverlay.GetComponent< tk2dUIItem >().OnClick += blackOverlayClick;
	}
	
	/// <summary>
	/// Only asks the shop to close; the reference and the overlay are cleared in CloseHintsBg.
	/// </summary>
	public void CloseHintShop(){
		if(hintShopMenu != null && hintShopMenu is GameObject){
			hintShopMenu.GetComponent<HintShopMenuBehaviour>().Close();
		}
	}
	
	/// <summary>
	/// Clearing the reference lets OpenHintShop open a new shop and brings back normal pause
	/// handling in UpdatePausedState.
	/// </summary>
	public void CloseHintsBg(){
		hintShopMenu = null;
        blackOverlay.renderer.enabled = false;
		blackOverlay.collider.enabled = false;
        blackOverlay.color = new Color(1, 1, 1, 0);

        // tell the menu that the shop has been closed
        GameObject menuManager = GameObject.Find("MenuManager");
        if (menuManager != null)
        {
            menuManager.GetComponent<MenuManager>().onCloseHintShop();
        }
	}
	
	/// <summary>
	/// Key shop counterpart of OpenHintShop, with the same single instance and single click
	/// handler.
	/// </summary>
	public void OpenKeyShop( GameObject keyShopMenuPrefab ){
		if(keyShopMenu != null) return;
			
		keyShopMenu = Instantiate( keyShopMenuPrefab, new Vector3( 720, 540, -290 ), Quaternion.identity) as GameObject;		
		keyShopMenu.transform.parent = transform.parent;
		
		blackOverlay.renderer.enabled = true;
		blackOverlay.collider.enabled = true;
		blackOverlay.color = new Color(1, 1, 1, 0.3f);
		blackOverlay.GetComponent< tk2dUIItem >().OnClick -= blackOverlayClick;
		blackOverlay.GetComponent< tk2dUIItem >().OnClick += blackOverlayClick;
	}
	
	public void CloseKeyShop(){
		if(keyShopMenu != null && keyShopMenu is GameObject){
			keyShopMenu.GetComponent<KeyShopMenuBehaviour>().Close();
		}
	}
	
	/// <summary>
	/// Key shop counterpart of CloseHintsBg, telling the MenuManager through onCloseKeyShop.
	/// </summary>
	public void CloseKeyBg(){
		keyShopMenu = null;
        blackOverlay.renderer.enabled = false;
		blackOverlay.collider.enabled = false;
        blackOverlay.color = new Color(1, 1, 1, 0);

        // tell the menu that the shop has been closed
        GameObject menuManager = GameObject.Find("MenuManager");
        if (menuManager != null)
        {
            menuManager.GetComponent<MenuManager>().onCloseKeyShop();
        }
	}
	
	/// <summary>
	/// Dims at 0.3 and routes overlay taps to blackOverlayClick, with one subscription.
	/// </summary>
	public void ShowOptionsBg(){
        blackOverlay.renderer.enabled = true;
		blackOverlay.collider.enabled = true;
		blackOverlay.color = new Color(1, 1, 1, 0.3f);
		blackOverlay.GetComponent< tk2dUIItem >().OnClick -= blackOverlayClick;
		blackOverlay.GetComponent< tk2dUIItem >().OnClick += blackOverlayClick;
	}
	
	public void RemoveOptionsBg(){
		blackOverlay.renderer.enabled = false;
		blackOverlay.collider.enabled = false;
		blackOverlay.color = new Color(1, 1, 1, 0);
	}
	
	/// <summary>
	/// Does nothing when no MenuMain object is in the scene.
	/// </summary>
	private void CloseOptionsBg(){
		GameObject mainMenu = GameObject.Find("MenuMain");
		if(mainMenu != null) mainMenu.GetComponent<MainMenuScript>().CloseOptionsBg();
	}
	
	public void RemoveOverlay(){
		blackOverlay.renderer.enabled = false;
		blackOverlay.collider.enabled = false;
		blackOverlay.color = new Color(1, 1, 1, 0);
	}
	
	/// <summary>
	/// A tap on the dimmed overlay closes the hint shop and the options panel.
	/// </summary>
	private void blackOverlayClick(){
		CloseHintShop();
		CloseOptionsBg();
	}
	
	/// <summary>
	/// Replaces the list rather than clearing it, so lists taken from it earlier keep their
	/// entries.
	/// </summary>
	public void ResetMoves(){
		moves = new List<LogMoveComponent>();
	}
	
	// called from the cubeMove script from game objects.
	public void OnCubeMoved( LogMoveComponent action ){
		AchievementSettings.Instance.Trigger("MOVE");
		if (tutorial) {
			tutorial.OnCubeMove (action);
		}
		
		LogMoveAction( action );
		
		level.OnCubeMoved( action );
		
		GameObject starIndication = GameObject.Find("StarIndication");
		if(starIndication != null) {
			starIndication.GetComponent<StarIndicationScript>().OnCubeMoved( GetMoveAmount(), GetSolutionCleanMoveAmount( Application.loadedLevelName ) );
			
			int stars = starIndication.GetComponent<StarIndicationScript>().starAmount;
			// Random.Range(1, 10) on ints returns 1 to 9, so with 0 or 1 stars the button grows on
			// 6 to 9 (four in nine), and with 2 stars only on 9 (one in nine).
			if(stars <= 2){
				int probability = UnityEngine.Random.Range(1, 10);
				bool bigHintButtonAnimation = false;
				if(stars <= 1 && probability > 5) bigHintButtonAnimation = true;
				else if(probability > 8) bigHintButtonAnimation = true;
				if(bigHintButtonAnimation){
					GameObject hintButton = GameObject.Find ("HintButton");
					if(hintButton) hintButton.GetComponentInChildren<HintButtonBehaviour>().TweenButtonToBig();
				}
			}
		}
	}
	
	// LogMoveAction for replay (save)
	public void LogMoveAction( LogMoveComponent action ){
		moves.Add( action );
	}
	
	/*
	 * SAVE DATA
	 */	
	public void SetLevelStars( string levelName, int stars ){
		int prevStars = 0;
		if( levelStars.ContainsKey( levelName ) ){
			prevStars = levelStars[ levelName ];
		}
		
		// A first record of 0 stars is still stored, which marks the level as reached; an equal or
		// lower score after a positive one is dropped. For example, with 2 saved, 2 returns here
		// and 3 is stored.
		if( prevStars > 0 && stars <= prevStars ){
			// don't save stars if previous score was better
			return;
		}
		
		levelStars[ levelName ] = stars;
		
		int totalStars = GetTotalStars();
		
		// ask for rating if 3 stars, if has not already been rated
		if( stars == 3 ){
			ShowRatePopup();	
		}
		
		// SUPER PROPERTIES
		if(ApiManager.Instance != null ){
			ApiManager.Instance.SetSuperProperty("totalStars", totalStars);
			ApiManager.Instance.SetSuperProperty("lastUnlocked", GetLastUnlocked());
		}
		// ACHIEVEMENTS	
		if(prevStars > 0) AchievementSettings.Instance.Trigger("IMPROVE");	
		
		// LEADERBOARD
		LeaderboardSettings.Instance.Trigger("STARS", totalStars);
		
		// achievement
		for(int i = stars-prevStars; i>0; i--){
			if( levelName.IndexOf("Level_1") != -1 ) AchievementSettings.Instance.Trigger("STARS_1");
			if( levelName.IndexOf("Level_2") != -1 ) AchievementSettings.Instance.Trigger("STARS_2");
			if( levelName.IndexOf("Level_3") != -1 ) AchievementSettings.Instance.Trigger("STARS_3");
			if( levelName.IndexOf("Level_4") != -1 ) AchievementSettings.Instance.Trigger("STARS_4");
		}

		SaveData();
	}
	
	/// <summary>
	/// Walks Level_1_1 up to Level_4_24 and returns the first missing level after at least one
	/// present one. For example, if Level_1_1 to Level_1_5 are stored it returns "Level_1_6"; it
	/// returns empty if Level_1_1 is missing or if all 96 are stored.
	/// </summary>
	public string GetLastUnlocked(){
		int levelsPerZone = 24;
		
		bool passedOne = false;
		for(int z = 0; z<zones; z++){
			for(int l = 0; l<levelsPerZone; l++){
				if(levelStars.ContainsKey("Level_"+(z+1)+"_"+(l+1))){
					passedOne = true;
				} else {
					if(passedOne) return "Level_"+(z+1)+"_"+(l+1);
					return string.Empty;
				}
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Sums the best star counts over all stored levels.
	/// </summary>
	public int GetTotalStars(){
		int totalStars = 0;
		foreach( KeyValuePair< string, int > pair in levelStars ){
			totalStars += pair.Value;
		}
		return totalStars;
	}
	
	/// <summary>
	/// Returns 0 for a level with no record.
	/// </summary>
	public int GetLevelStars( string levelName ){
		int stars = 0;
		if( levelStars.ContainsKey( levelName ) ){
			stars = levelStars[ levelName ];
		}
		return stars;
	}
	
	/// <summary>
	/// Counts only logged entries that moved, so attempted moves that didn't move a cube are not
	/// counted.
	/// </summary>
	public int GetMoveAmount(){
		int moveAmount = 0;
		int logCount = moves.Count;
		for(int i = 0; i<logCount; i++){
			if(moves[i].moved) moveAmount++;
		}
		return moveAmount;
	}
	
	/// <summary>
	/// Parses the solution string of the current level script, or returns an empty list when it has
	/// none.
	/// </summary>
	public List< LogMoveComponent > GetSolution( string solutionName ){
		if(level.levelSolution != string.Empty){ // solution path is being defined from the levelscript	
			return StringToMoveList(level.levelSolution);
		}
		return new List<LogMoveComponent>();
	}
	
	/// <summary>
	/// Builds a new list with the same elements in the same order, so adding or removing on the
	/// copy leaves the original list unchanged.
	/// </summary>
	public List< LogMoveComponent > CloneSolutionList( List<LogMoveComponent> list ){
		List< LogMoveComponent > returnList = new List< LogMoveComponent >();
		int listCount = list.Count;
		for(int i = 0; i < listCount; i++){
			returnList.Add(list[i]);
		}
		return returnList;
	}
	
	/// <summary>
	/// Counts every solution entry, including ones that didn't move; GetSolutionCleanMoveAmount
	/// counts only those that moved.
	/// </summary>
	public int GetSolutionMoveAmount( string levelName ){
		return GetSolution( levelName ).Count;
	}
	
	public int GetSolutionCleanMoveAmount( string levelName ){
		List< LogMoveComponent> solutionMoves = GetSolution( levelName );
		int moveAmount = 0;
		int logCount = solutionMoves.Count;
		for(int i = 0; i<logCount; i++){
			if(solutionMoves[i].moved) moveAmount++;
		}
		return moveAmount;
	}
	
	// save level moves to use in star indication
	public void SaveMoves(){
		int prevMoves = 0;
		if( savedMoves.ContainsKey( Application.loadedLevelName ) ){
			prevMoves = savedMoves[ Application.loadedLevelName ];
		}
		int moveAmount = GetMoveAmount();
		if((prevMoves > 0 && prevMoves < moveAmount) || moveAmount == 0){
			// don't save moves if previous score was better
			return;
		}
		savedMoves[ Application.loadedLevelName ] = moveAmount;
	}
	
	/// <summary>
	/// Returns 0 when the level has no saved count.
	/// </summary>
	public int GetSavedMoves( string levelName ){
		if( savedMoves.ContainsKey( levelName ) ){
			return savedMoves[ levelName ];
		}
		return 0;
	}
	
	// this function is called when the player wants to erase progress.
	public void ResetGameProgress(){
		CreateNewResetId();
		CloseOptionsBg();
		
		AchievementSettings.Instance.ResetAchievementProgress();
		PlayerPrefs.DeleteAll();
		previousLoadedLevel = string.Empty;
		SaveEmpty();

		levelStars = new Dictionary<string, int>();
		sceneLoadingManager.ResetLevel("resetgame");
	}

	/// <summary>
	/// Writes default save strings that keep the current hint and key counters and the unlocked
	/// keys, then reloads them through LoadData.
	/// </summary>
	public void SaveEmpty( bool firstSave = false ){
		Debug.Log("SaveEmpty; firstSave = "+firstSave);
		
		// Every known level is written with 0 stars, for example "Level_1_1=0|Level_1_2=0".
		string starString = string.Empty;
		foreach( KeyValuePair< string, int> level in levelStars ){
			if(starString != string.Empty) starString += "|";
			starString += level.Key+"="+0;
		}
		
		int keyAmount = Keys.unlocked.Length;
		string keyString = string.Empty;
		
		for(int i = 0; i < keyAmount; i++){
			if(keyString != string.Empty) keyString += "-";
			keyString += Convert.ToString(Keys.unlocked[i]);
		}
		
		if(ApiManager.Instance.ActiveProfile.IndexOf("testflight") != -1){
			Hints.purchased = 0;
			Hints.used = 0;
		}
		
		// GRANT USERS 1 FREE HINT!
		if(Hints.recieved == 0) Hints.recieved = 1;
		
		// StartVersion is written only for the first save of a fresh install.
		if(firstSave) PlayerPrefs.SetString("StartVersion", version);
		
		PlayerPrefs.SetString("LevelStars", starString);
		PlayerPrefs.SetString("Hints", Hints.purchased+"|"+Hints.used+"|"+Hints.recieved);
		PlayerPrefs.SetString("Keys", Keys.purchased+"|"+Keys.used+"|"+keyString);
		// Audio defaults to music on, sound effects on, not muted.
		PlayerPrefs.SetString("Audio", true+"|"+true+"|"+false);
		PlayerPrefs.SetString("Achievements", string.Empty);
		PlayerPrefs.SetString("Rated", Convert.ToString(rated));
		PlayerPrefs.SetString("Liked", Convert.ToString(liked));
		PlayerPrefs.SetString("Language", "none");
		
		// "true" here makes the next LoadData set iCloudSyncOn and call ActivateiCloud.
		PlayerPrefs.SetString("useiCloud", "true");
		
		// testflight builds start with 2 hints
		if(ApiManager.Instance.ActiveProfile.IndexOf("testflight") != -1) PlayerPrefs.SetString("Hints", (2)+"|"+(0));
		
		// iCloud - save empty data online
		if( GetUseiCloud() ){
			saveAndLoad.SaveString( "DeviceDebug", SystemInfo.deviceName+"_"+SystemInfo.deviceUniqueIdentifier+"_time:"+DateTime.Now );
			saveAndLoad.SaveString( "Device", SystemInfo.deviceName );
			saveAndLoad.SaveString( "LevelStars", starString );
			saveAndLoad.SaveString( "Hints", Hints.purchased+"|"+Hints.used+"|"+Hints.recieved );
			saveAndLoad.SaveString( "Keys", Keys.purchased+"|"+Keys.used+"|"+keyString );
			saveAndLoad.SaveString( "Audio", true+"|"+true+"|"+false);
			saveAndLoad.SaveString( "Achievements", string.Empty );
			saveAndLoad.SaveString( "Rated", Convert.ToString(rated) );
			saveAndLoad.SaveString( "Liked", Convert.ToString(liked) );
			saveAndLoad.SaveString( "Language", "none" );
		}
		// Reloading makes the in-memory wallets, stars and settings match what was just written.
		LoadData();
	}
	
	/// <summary>
	/// Writes the formats LoadData parses: stars as "Level_1_1=3|Level_1_2=2", hints as
	/// "purchased|used|received", keys as "purchased|used|1-0-1" with one unlocked flag per key.
	/// </summary>
	public void SaveData(){
		Debug.Log("SaveData called");
		string starString = string.Empty;
		foreach( KeyValuePair< string, int> level in levelStars ){
			if(starString != string.Empty) starString += "|";
			starString += level.Key+"="+level.Value;
		}
		
		int keyAmount = Keys.unlocked.Length;
		string keyString = string.Empty;
		
		for(int i = 0; i < keyAmount; i++){
			if(keyString != string.Empty) keyString += "-";
			keyString += Convert.ToString(Keys.unlocked[i]);
		}
		
		// loacl save data
		PlayerPrefs.SetInt("Session", (int)sessionId);
		PlayerPrefs.SetString("LevelStars", starString);
		PlayerPrefs.SetString("DeviceDebug", SystemInfo.deviceName+"_"+SystemInfo.deviceUniqueIdentifier+"_time:"+DateTime.Now);
		PlayerPrefs.SetString("Hints", Hints.purchased+"|"+Hints.used+"|"+Hints.recieved);
		PlayerPrefs.SetString("Keys", Keys.purchased+"|"+Keys.used+"|"+keyString);
		PlayerPrefs.SetString("Audio", Audio.music+"|"+Audio.sfx+"|"+Audio.mute);
		PlayerPrefs.SetString("Achievements", AchievementSettings.Instance.AchievementsToString());
		PlayerPrefs.SetString("Rated", rated.ToString());
		PlayerPrefs.SetString("Liked", liked.ToString());
		PlayerPrefs.SetString("Language", LanguageManager.Instance.getLanguage());
		
		Debug.Log("useiCloud = " + iCloudSyncOn);
		
		PlayerPrefs.SetString("useiCloud", iCloudSyncOn.ToString());
		
		// iCloud Syncing
		Debug.Log("SaveData; this.GetUseiCloud() = "+GetUseiCloud());
		// The cloud copy is written only when cloud use is on and SaveAndLoad exists.
		if( !GetUseiCloud() || saveAndLoad == null ) return;

		saveAndLoad.SaveString( "DeviceDebug", SystemInfo.deviceName+"_"+SystemInfo.deviceUniqueIdentifier+"_time:"+DateTime.Now );
		saveAndLoad.SaveString( "Device", SystemInfo.deviceName );
		saveAndLoad.SaveString( "LevelStars", starString );
		saveAndLoad.SaveString( "Hints", Hints.purchased+"|"+Hints.used+"|"+Hints.recieved );
		saveAndLoad.SaveString( "Keys", Keys.purchased+"|"+Keys.used+"|"+keyString );
		saveAndLoad.SaveString( "Audio", Audio.music+"|"+Audio.sfx+"|"+Audio.mute );
		saveAndLoad.SaveString( "Achievements", AchievementSettings.Instance.AchievementsToString() );
		saveAndLoad.SaveFloat( "Session", sessionId );
		saveAndLoad.SaveString( "Rated", rated.ToString() );
		saveAndLoad.SaveString( "Liked", liked.ToString() );
		saveAndLoad.SaveString( "Language", LanguageManager.Instance.getLanguage() );
	}

	/// <summary>
	/// Reads every saved value into the static wallets, stars, audio and settings, then starts
	/// analytics. An empty Hints string stands for a fresh install.
	/// </summary>
	public void LoadData(){
		Debug.Log("LoadData; this.GetUseiCloud() = "+GetUseiCloud());
		if ( !GetUseiCloud() ) {
			string hintStr = PlayerPrefs.GetString("Hints");
			Debug.Log("LoadData; 1 hintStr = "+hintStr);

			// empty | create empty save data and reload data
			if(hintStr == string.Empty) {
				SaveEmpty( true ); 
				return;
			}
			Debug.Log("LoadData; 2 hintStr = "+hintStr);
			
			startVersion = PlayerPrefs.GetString("StartVersion");
			Debug.Log("LoadData; startVersion = "+startVersion);
			
			// The first two fields are needed and the third is optional. For example "2|1|1" gives
			// purchased 2, used 1, received 1 and amount 2.
			string[] hintWallet = hintStr.Split('|');
			int hintsPurchased = 0;
			if(hintWallet[0] != string.Empty) hintsPurchased = Convert.ToInt16(hintWallet[0]);
			int hintsUsed = 0;
			if(hintWallet[1] != string.Empty) hintsUsed = Convert.ToInt16(hintWallet[1]);
			int hintsRecieved = 0;
			if(hintWallet.Length > 2 && hintWallet[2] != string.Empty) hintsRecieved = Convert.ToInt16(hintWallet[2]);

			Hints.purchased = hintsPurchased;
			Hints.used = hintsUsed;
			Hints.recieved = hintsRecieved;
			// A wallet with no history gets one free received hint, so "0|0|0" gives amount 1.
			if(Hints.recieved == 0 && Hints.purchased == 0 && Hints.used == 0) Hints.recieved++;
			Hints.amount = Hints.purchased+Hints.recieved-Hints.used;
			
			string keyStr = PlayerPrefs.GetString("Keys");
			Debug.Log("LoadData; keyStr = "+keyStr);
			string[] keyWallet = keyStr.Split('|');
			int keyPurchased = 0;
			if(keyWallet[0] != string.Empty) keyPurchased = Convert.ToInt16(keyWallet[0]);
			int keysUsed = 0;
			if(keyWallet[1] != string.Empty) keysUsed = Convert.ToInt16(keyWallet[1]);
			// The Keys string needs a third field holding the unlocked flags.
			string[] keysTotalUnlockedStr = keyWallet[2].Split('-');
			
			Keys.amount = keyPurchased-keysUsed;
			Keys.purchased = keyPurchased;
			Keys.used = keysUsed;
			
			int unlockArrayLength = keysTotalUnlockedStr.Length;
			int i;
			int[] keysUnlocked = new int[unlockArrayLength];
			for(i = 0; i < unlockArrayLength; i++){
				string unlockedKey = keysTotalUnlockedStr[i];
				// Entries containing a 0 or 1 are parsed and anything else becomes 0; for example
				// "3|1|1-0-1" gives amount 2 and unlocked {1,0,1}.
				if(unlockedKey.IndexOf("1") != -1 ||  unlockedKey.IndexOf("0") != -1){	
					keysUnlocked[i] = Convert.ToInt16(unlockedKey);
				} else {
					keysUnlocked[i] = 0;
				}
			}
			
			Keys.unlocked = keysUnlocked;
			
			// Testflight profiles always get 3 keys to spend.
			if(ApiManager.Instance != null && ApiManager.Instance.ActiveProfile.IndexOf("testflight") != -1){
				Keys.amount = 3;
			}
			
			levelStars = StarsStringToDict( PlayerPrefs.GetString("LevelStars") );
			Debug.Log("LoadData; levelStars = "+levelStars);
			
			string audioString = PlayerPrefs.GetString("Audio");
			Debug.Log("LoadData; audioString = "+audioString);
			// The Audio string is "music|sfx|mute" in Boolean form; SetAudio then applies it to
			// SoundManager.
			if( audioString != string.Empty ){
				string[] audio = audioString.Split('|');
				Audio.music = Convert.ToBoolean( audio[0] );
				Audio.sfx = Convert.ToBoolean( audio[1] );
				Audio.mute = Convert.ToBoolean( audio[2] );
				SetAudio();
			}
			
			AchievementSettings.Instance.LoadedAchievementsString( PlayerPrefs.GetString("Achievements"), false );
			
			rated = false;
			string ratedString = PlayerPrefs.GetString("Rated");
			Debug.Log("LoadData; ratedString = "+ratedString);
			// The stored value is compared without regard to case, so "True" and "true" both
			// count.
			if(ratedString != null && ratedString.ToLower() == "true") rated = true;
			
			liked = false;
			string likedString = PlayerPrefs.GetString("Liked");
			Debug.Log("LoadData; likedString = "+likedString);
			if(likedString != null && likedString.ToLower() == "true") liked = true;
			
			LanguageManager.Instance.setLanguage(PlayerPrefs.GetString("Language"), true);
			
			// Analytics starts only after the wallets and stars are loaded, so the super
			// properties hold the saved values.
			InitAnalytics();

			string useiCloudStr = PlayerPrefs.GetString("useiCloud");
			Debug.Log("LoadData; useiCloud = " + useiCloudStr);
			// Only an explicit "false" turns sync off; any other value, an empty one included,
			// turns it on and calls ActivateiCloud.
			if(useiCloudStr.ToLower() == "false"){
				iCloudSyncOn = false;
			} else {
				iCloudSyncOn = true; // set IOS only
				ActivateiCloud();
			}
		} else {
			// starting data
			saveAndLoad.Load( "ResetId" );
			saveAndLoad.Load( "DeviceDebug" );
			saveAndLoad.Load( "LevelStars" );
			saveAndLoad.Load( "Hints" );
			saveAndLoad.Load( "Keys" );
			saveAndLoad.Load( "Audio" );
			saveAndLoad.Load( "Achievements" );
			saveAndLoad.Load( "Session" );
			saveAndLoad.Load( "Rated" );
			saveAndLoad.Load( "Liked" );
			saveAndLoad.Load( "Language" );
		}
	}
	
	/// <summary>
	/// Only iOS profiles go on. The first call creates a persistent SaveAndLoad object and marks
	/// the status as pending; later calls reload data if cloud use is on.
	/// </summary>
	public void ActivateiCloud(){
		if(ApiManager.Instance.ActiveProfile.IndexOf("ios") == -1) return;
		if(iCloudInitStatus == "pending") return;
		
		if(saveAndLoad != null){
			if(GetUseiCloud()) LoadData();
		} else {
			iCloudInitStatus = "pending";
			GameObject g = new GameObject();
			saveAndLoad = g.AddComponent< SaveAndLoad >();
			DontDestroyOnLoad(g);
		}
		
	}
	
	/// <summary>
	/// Collects cloud items until every expected key has arrived, then checks reset ids, merges all
	/// items, saves, and clears the batch. A Device item instead asks for all keys again.
	/// </summary>
	public void RecieveiCloudData( iCloudData data ){
		Debug.Log("RecieveiCloudData; "+data.key+" = "+data.stringValue);
		if( !GetUseiCloud() ) return;

		if(data.key == "Device"){
			ReloadiCloudData();
			return;
		}
		
		// add this info to the recievediCloudDataArray
		recievediCloudDataStr = recievediCloudDataStr + "_" + data.key;
		int expectedDataLength = expectediCloudData.Length;
		int i;
		bool complete = true;
		for(i = 0; i < expectedDataLength; i++){
			if(recievediCloudDataStr.IndexOf(expectediCloudData[i]) == -1){
				complete = false;
			}
		}
		
		// save incomming data in array
		recievediCloudData[data.key] = data;
		
		// bypass if the first time this function is called, because the alert window should have been handled
		if(WaitForiCloudResetPopup){
			Debug.Log("RecieveiCloudData; WaitForiCloudResetPopup");
			return;
		} 
		
		if( complete ){
			// check if ResetId matches with the iCloud ResetId (give warning if not)
			string iCloudResetId = this.GetiCloudResetId();
			Debug.Log("RecieveiCloudData; iCloudResetId = "+iCloudResetId);
			string localResetId = GetLocalResetId();
			Debug.Log("RecieveiCloudData; localResetId = "+localResetId);
			
			if(localResetId != string.Empty){
				if(iCloudResetId != string.Empty){
					if(localResetId != iCloudResetId){
						Debug.Log("RecieveiCloudData; ResetId's do not match, show popup");
						var iosDialog = IOSDialog.Create( LanguageManager.Instance.getText("iCloudResetTitle"), LanguageManager.Instance.getText("iCloudResetText").Replace("[deviceName]", SystemInfo.deviceName), LanguageManager.Instance.getText("iCloudResetLeftBtn"), LanguageManager.Instance.getText("iCloudResetRightBtn") );
						iosDialog.addEventListener( "complete", OniCloudResetPopupClose );
						WaitForiCloudResetPopup = true;
						return;
					}
				} else {
					Debug.LogWarning("Local ResetId was found, but no iCloud ResetId. This should not be possible. Empty local ResetId.");
					EmptyLocalResetId();
				}
			} else {
				if(iCloudResetId != string.Empty){
					// ResetId is empty, but there's an iCloud reset id.
					Debug.Log("RecieveiCloudData; save iCloudId local");
					
					PlayerPrefs.SetString("ResetId", iCloudResetId);
				} else {
					// create new id, since both are empty
					Debug.Log("RecieveiCloudData; create new ResetId");
					CreateNewResetId();
				}
			}
			
			// RecieveiCloudData, thus dont save data
			Debug.Log("RecieveiCloudData; loop through all loaded data and call this.ProcessiCloudData");
			// Merging (dontMerge false) keeps the higher counters and star scores, and SaveData
			// then writes the merged result back.
			foreach( KeyValuePair< string, iCloudData> pair in recievediCloudData ){
				ProcessiCloudData(recievediCloudData[pair.Key], false);
			}
			
			SaveData();
			recievediCloudData = new Dictionary<string, iCloudData>();
			recievediCloudDataStr = string.Empty;
		}
	}
	
	/// <summary>
	/// Turns a null preference into an empty string so the comparisons above only deal with empty
	/// or set.
	/// </summary>
	private string GetLocalResetId(){
		string localResetId = PlayerPrefs.GetString("ResetId");
		if(localResetId == null) localResetId = string.Empty;
		return localResetId;
	}
	
	public void EmptyLocalResetId(){
		PlayerPrefs.SetString("ResetId", string.Empty);
	}
	
	/// <summary>
	/// Empty when the batch has no ResetId item or its value is null.
	/// </summary>
	private string GetiCloudResetId(){
		if( recievediCloudData == null || recievediCloudData.ContainsKey("ResetId") == false ){
			return string.Empty;
		} 
		
		string iCloudResetId = recievediCloudData["ResetId"].stringValue;
		if(iCloudResetId == null) iCloudResetId = string.Empty;
		return iCloudResetId;
	}
	
	/// <summary>
	/// The id joins device name, device identifier and the current time; it is stored both locally
	/// and in the cloud.
	/// </summary>
	private void CreateNewResetId(){
		if( !GetUseiCloud() ) return;

		string resetId = SystemInfo.deviceName+"_"+SystemInfo.deviceUniqueIdentifier+"_time:"+DateTime.Now;
		PlayerPrefs.SetString("ResetId", resetId);
		saveAndLoad.SaveString("ResetId", resetId);
	}
	
	/// <summary>
	/// Replaces local data with the cloud batch without merging: it adopts the cloud reset id,
	/// overwrites stars and achievements, reloads the level, saves, and clears the batch.
	/// </summary>
	private void OverwriteWithiCloudData(){
		PlayerPrefs.SetString("ResetId", GetiCloudResetId());
		
		foreach( KeyValuePair< string, iCloudData> pair in recievediCloudData ){
			ProcessiCloudData(recievediCloudData[pair.Key], true);
		}
			
		sceneLoadingManager.ResetLevel("icloudreload");
		
		SaveData();
		recievediCloudData = new Dictionary<string, iCloudData>();
		recievediCloudDataStr = string.Empty;
	}
	
	// data key has been updated from icloud, make sure to sync your own data with new data from icloud
	public void ProcessiCloudData( iCloudData data, bool dontMerge = false ){
		Debug.Log("ProcessiCloudData; iCloudSync = "+iCloudSync+", iCloudSyncOn = "+iCloudSyncOn+", dontMerge = "+dontMerge);
		
		if( !GetUseiCloud() ) return;

		Debug.Log("ProcessiCloudData; data.key = "+data.key+", data.stringValue = "+data.stringValue);
		switch(data.key){
			case "ResetId": // is used in recievediCloudData is called
			break;
			case "DeviceDebug":
			break;
			case "Device":
			ReloadiCloudData();
			break;
			case "Hints":
				string[] hintWallet = data.stringValue.Split('|');
				int hintsPurchased = 0;
				if(hintWallet[0] != string.Empty) hintsPurchased = Convert.ToInt16(hintWallet[0]);
				int hintsUsed = 0;
				if(hintWallet[1] != string.Empty) hintsUsed = Convert.ToInt16(hintWallet[1]);
				int hintsRecieved = 0;
				if(hintWallet.Length > 2 && hintWallet[2] != string.Empty) hintsRecieved = Convert.ToInt16(hintWallet[2]);
				
				// Each counter keeps the larger value: local "2|0|1" and cloud "3|1|1" become
				// "3|1|1", so the amount is 3+1-1 = 3.
				if(hintsPurchased >= Hints.purchased) Hints.purchased = hintsPurchased;
				if(hintsUsed >= Hints.used) Hints.used = hintsUsed;
				if(hintsRecieved >= Hints.recieved) Hints.recieved = hintsRecieved;
				Hints.amount = Hints.purchased + Hints.recieved - Hints.used;
			break;
			case "Keys":
				string[] keyWallet = data.stringValue.Split('|');
				int keyPurchased = Convert.ToInt16(keyWallet[0]);
				int keyUsed = Convert.ToInt16(keyWallet[1]);
				string[] keysTotalUnlockedStr = keyWallet[2].Split('-');
				
				if(keyPurchased >= Keys.purchased) Keys.purchased = keyPurchased;
				if(keyUsed >= Keys.used) Keys.used = keyUsed;
				Keys.amount = Keys.purchased - Keys.used;
				
				int unlockArrayLength = keysTotalUnlockedStr.Length;
				int i;
				int[] keysUnlocked = new int[unlockArrayLength];
				for(i = 0; i < unlockArrayLength; i++){
					keysUnlocked[i] = Convert.ToInt16(keysTotalUnlockedStr[i]);
					// Cloud flags can only unlock keys: a 1 sets the local flag, and a 0 leaves it
					// as it is.
					if(keysUnlocked[i] == 1) Keys.unlocked[i] = 1;
				}
				if(ApiManager.Instance.ActiveProfile.IndexOf("testflight") != -1){
					Keys.amount = 3;
				}
				
			break;
			// Overwrite replaces the whole table; merge raises only the levels where the cloud
			// score is higher.
			case "LevelStars":
				if( dontMerge ) OverwriteLoadedStarsScore( data.stringValue );
				else MergeLoadedStarsScore( data.stringValue );
			break;
			case "Audio":
				string[] audio = data.stringValue.Split('|');
				Audio.music = Convert.ToBoolean( audio[0] );
				Audio.sfx = Convert.ToBoolean( audio[1] );
				Audio.mute = Convert.ToBoolean( audio[2] );
				SetAudio();
			break;
			case "Achievements":
				AchievementSettings.Instance.LoadedAchievementsString( data.stringValue, dontMerge );
			break;
			case "Session":
				// Counts this launch on top of the cloud value, with the same 0-to-1 rule as
				// OnAppActive.
				sessionId = data.floatValue;
				if(sessionId == 0) sessionId = 1; 
				else sessionId++;
			break;
			case "Rated":
				// Only a true value is applied, so a cloud false never clears a local true.
				if(Convert.ToBoolean(data.stringValue)) rated = Convert.ToBoolean(data.stringValue);
			break;
			case "Liked":
				if(Convert.ToBoolean(data.stringValue)) liked = Convert.ToBoolean(data.stringValue);
			break;
			case "Language":
				LanguageManager.Instance.setLanguage(data.stringValue, true);
			break;
		}
		// Analytics starts on the tenth processed item, once most of the cloud data has been
		// applied.
		if(data.key != "Device" && icloudKeysInitialized < 10){
			icloudKeysInitialized++;
			if(icloudKeysInitialized == 10){
				// handle analytics.
				InitAnalytics();
			}
		}
	}
	
	/// <summary>
	/// Handles keys with no cloud value: an empty ResetId still counts toward the batch,
	/// DeviceDebug is written fresh, and Hints starts the wallet with one received hint.
	/// </summary>
	public void DataLoadedEmpty( iCloudData data ){
		if( !GetUseiCloud() ) return;

		switch(data.key){
			case "ResetId":
			RecieveiCloudData( data );
			break;
			case "DeviceDebug":
			saveAndLoad.SaveString("DeviceDebug", SystemInfo.deviceName+"_"+SystemInfo.deviceUniqueIdentifier+"_time:"+DateTime.Now);
			break;
			case "Hints":
				Hints.recieved = 1;
				Hints.amount = 1;
			break;
		}
		
	}
	
	/// <summary>
	/// Mute is only switched on here, never off, so loading mute false leaves any earlier mute in
	/// place.
	/// </summary>
	private void SetAudio(){
		SoundManager.MuteMusic( !Audio.music );
		SoundManager.MuteSFX( !Audio.sfx );
		if(Audio.mute){
			SoundManager.Mute( Audio.mute );
		}
	}
	
	private void SaveDataIncorrect(){
	}

	
	/// <summary>
	/// YES keeps local data: it stops sync, discards the batch and clears the local reset id. NO
	/// replaces local data with the cloud batch.
	/// </summary>
	private void OniCloudResetPopupClose( CEvent e ){
		(e.dispatcher as IOSDialog).removeEventListener( "complete", OniCloudResetPopupClose );
		
		WaitForiCloudResetPopup = false;
		IOSDialogResult result = (IOSDialogResult)((int)e.data);
		switch ( result ){ 
			case IOSDialogResult.YES:
				iCloudSync = false;
				recievediCloudData = new Dictionary<string, iCloudData>();
				recievediCloudDataStr = string.Empty;
				EmptyLocalResetId();
			break;
			case IOSDialogResult.NO:
				OverwriteWithiCloudData();
			break;
		}
	}
	
	/// <summary>
	/// Asks again for every expected key, and the answers form a new batch for RecieveiCloudData.
	/// </summary>
	public void ReloadiCloudData(){
		saveAndLoad.Load( "ResetId" );
		saveAndLoad.Load( "DeviceDebug" );
		saveAndLoad.Load( "LevelStars" );
		saveAndLoad.Load( "Hints" );
		saveAndLoad.Load( "Keys" );
		saveAndLoad.Load( "Audio" );
		saveAndLoad.Load( "Achievements" );
		
		saveAndLoad.Load( "Session" );
		
		saveAndLoad.Load( "Rated" );
		saveAndLoad.Load( "Liked" );
		saveAndLoad.Load( "Language" );
	}
	
	/// <summary>
	/// Parses "Level_1_1=3|Level_1_2=2" into a dictionary; empty segments are skipped, and a
	/// repeated level keeps the last value.
	/// </summary>
	private Dictionary< string, int > StarsStringToDict( string stars ){
		Dictionary< string, int > starDict = new Dictionary< string, int >();
		if( stars == string.Empty ) return starDict;
		string[] levels = stars.Split('|');
		foreach( string level in levels ){
			if( level == string.Empty ) continue;
			string[] values = level.Split('=');
			starDict[ values[0] ] = Convert.ToInt16( values[1] );
		}
		return starDict;
	}
	
	/// <summary>
	/// Clears the stars first, so an empty input leaves no stars at all.
	/// </summary>
	private void OverwriteLoadedStarsScore( string stars ){
		levelStars = new Dictionary<string, int>();
		if( stars == string.Empty ) return;
		string[] levels = stars.Split('|');
		foreach( string level in levels ){
			if( level == string.Empty ) continue;
			string[] values = level.Split('=');
			levelStars[ values[0] ] = Convert.ToInt16( values[1] );
		}
	}
	
	/// <summary>
	/// Raises only the levels where the loaded score is higher; levels missing from the input keep
	/// their local score.
	/// </summary>
	private void MergeLoadedStarsScore( string stars ){
		string[] levels = stars.Split('|');
		foreach( string level in levels ){
			if( level == string.Empty ) continue;
			string[] values = level.Split('=');
			
			int prevStars = 0;
			if( levelStars.ContainsKey( values[0] ) ){
				prevStars = levelStars[ values[0] ];
			}
			
			int loadedStars = Convert.ToInt16( values[1] );
			
			if( loadedStars > prevStars ){
				levelStars[ values[0] ] = loadedStars;
			}
		}
	}

	// this function is used when saving solutions, the int count will most likely increase with references to gameobjects
	public string MoveListToString( List< LogMoveComponent > list ){
		string listString = string.Empty;
		if( list.Count == 0 ) return listString;
		int listLength = list.Count;
		LogMoveComponent c;
		for(int i = 0; i<listLength; i++){
			c = list[i];
			listString += c.direction+"*"+c.gridX+"*"+c.gridY+"*"+c.moved;
			if(i < listLength-1){
				listString += "|";
			}
		}
		return listString;
	}

	/// <summary>
	/// Skips entries that don't have exactly four '*' fields or that fail to convert, logging a
	/// warning, so one bad entry leaves the rest of the solution intact.
	/// </summary>
	public List< LogMoveComponent > StringToMoveList( string solution ){
		List< LogMoveComponent > moveList = new List<LogMoveComponent>();
		if(solution == string.Empty) return moveList;
		
		string[] solutions = solution.Split('|');
		int solutionsCount = solutions.Length;
		string[] values;
		for(int i = 0; i < solutionsCount; i++){
			values = solutions[i].Split('*');
			if(values.Length < 4 || values.Length > 4){
				Debug.LogWarning("GameSettings; StringToMoveList; Couldn't split solution move into correct length; index:"+i+", string:"+solutions[i]);
				continue;
			}
			try {
				moveList.Add( new LogMoveComponent(values[0], Convert.ToSingle(values[1]), Convert.ToSingle(values[2]), Convert.ToBoolean(values[3] ))); 
			} catch {
				Debug.LogWarning("GameSettings; StringToMoveList; Couldn't set moves of solution; index:"+i+", string:"+solutions[i]);
			}
		}
		
		return moveList;
	}
	
	/**
	 * Analytics functions
	 */
	public void TrackLevelStart(string sceneName, string currentScene){
		if( sceneName.IndexOf("Level_") == -1 ) return;
		
		// keep track of these properties when level is completed or failed
		string[] levelName = sceneName.Split('_');
		SetLevelAnalytics(sceneName, "pack", levelName[1]);
		SetLevelAnalytics(sceneName, "level", levelName[2]);
		SetLevelAnalytics(sceneName, "levelName", sceneName);
		SetLevelAnalytics(sceneName, "startedFrom", currentScene);
		if(ApiManager.Instance != null) ApiManager.Instance.SetSuperProperty("lastPlayed", sceneName);
		
		TrackData("LevelStart", levelAnalytics[sceneName].getData());
	}
	
	/// <summary>
	/// The level needs an entry made earlier by TrackLevelStart or TrackLevelAnalytics, because the
	/// dictionary indexer throws for a missing key.
	/// </summary>
	public void TrackLevelEnd( string levelName ){
		TrackData("LevelEnd", levelAnalytics[levelName].getData());
	}
	
	/// <summary>
	/// Creates the level's property bag on first use, then passes the pair to PropertiesHelper.Add.
	/// </summary>
	public void TrackLevelAnalytics( string levelName, string key, System.Object value){
		if(!levelAnalytics.ContainsKey(levelName)){
			levelAnalytics[levelName] = new PropertiesHelper();
		}
		levelAnalytics[levelName].Add(key, value);
	}
	
	/// <summary>
	/// Creates the level's property bag on first use, then passes the pair to PropertiesHelper.Set.
	/// </summary>
	public void SetLevelAnalytics( string levelName, string key, System.Object value){
		if(!levelAnalytics.ContainsKey(levelName)){
			levelAnalytics[levelName] = new PropertiesHelper();
		}
		levelAnalytics[levelName].Set(key, value);
	}
	
	private void TrackData(string eventName, Dictionary<string, System.Object> data){
		if(ApiManager.Instance != null) ApiManager.Instance.Track( eventName, data );
	}
	
	private void OnApplicationQuit()
	{
		/* 
		 * make sure that all the active tweens has been destroyed since they still might be running,
		 * when another level is restarted. This will result in errors and bugs.
		 */
		HOTween.Kill();
	}

	// Format IntegerHelper
	public String AddZeroes(int value, int length){
		String s = value.ToString();
		while(s.Length < length){
			s = "0"+s;
		}
		return s;
	}
	
	// tool to account zeroes for level strings
	public String AddZeroes(String value, int length){
		String s = value;
		while(s.Length < length){
			s = "0"+s;
		}
		return s;
	}
	
	// retrun a string with zeroes added
	public String GetLevelNameZeroes(String level){
		if(level == null) return String.Empty;
		String[] levels = level.Split('_');			
		if(levels.Length != 3) return level;
		return "Levelpack"+Instance.AddZeroes(levels[1],2)+":Level"+Instance.AddZeroes(levels[2],3);
	}
		
	// start sending rating info
	public void ShowRatePopup(){
		Debug.Log ("GameSettings; ShowRatePopup; rated = "+rated);
		if(rated) return;

		string[] levelName = lastLoadedLevel.Split('_');
		Debug.Log ("GameSettings; ShowRatePopup; levelName[2] = "+levelName[2]);
		if(Convert.ToInt16(levelName[2]) < 10) return;
		
		// A session of 0 means none has been counted yet, so the stored value is used.
		if(sessionId == 0) {
			sessionId = PlayerPrefs.GetInt("Session");
		}
		Debug.Log ("GameSettings; ShowRatePopup; sessionId = "+sessionId);
		
		// hasn't played for longer than 3 sessions 
		if(sessionId < 3) return;
		
		int zone = Convert.ToInt16(levelName[1]);
		int i;
		int l = ratePopupSeen.Length;
		// ratePopupSeen holds zone numbers at index zone - 1, so a zone that already showed the
		// prompt is skipped.
		for(i = 0; i < l; i++){
			if(ratePopupSeen[i] == zone){
				return;
			}
		}
		ratePopupSeen[zone-1] = zone;
		
		Debug.Log ("GameSettings; ShowRatePopup; trying to show rate popup");
		
		// The listener is added only when ApiManager returns a dispatcher.
		reciever = ApiManager.Instance.ShowRatePopup(LanguageManager.Instance.getText("rate_title"), LanguageManager.Instance.getText("rate_content"));
		
		Debug.Log ("GameSettings; ShowRatePopup; reciever = "+reciever);
		
		if(reciever != null) reciever.addEventListener( ApiManager.ON_RATEPOPUP_CLOSED, OnRatePopupClose );
	}
	
	/// <summary>
	/// Marks the zone as prompted whatever the answer; YES then opens the iOS rate dialog, which
	/// reports to OnRatePopupClose.
	/// </summary>
	private void OnLikeGameClose( CEvent e ){
		(e.dispatcher as IOSDialog).removeEventListener( "complete", OnLikeGameClose );
		
		string[] levelName = lastLoadedLevel.Split('_');
		int levelZone = Convert.ToInt16(levelName[1]);
		ratePopupSeen[levelZone-1] = levelZone;
		
		IOSDialogResult result = (IOSDialogResult)((int)e.data);
		switch ( result ){ 
			case IOSDialogResult.YES:
				IOSRateUsPopUp iosRateUsPopUp = IOSRateUsPopUp.Create( LanguageManager.Instance.getText("rate_title"), LanguageManager.Instance.getText("rate_content") );
				iosRateUsPopUp.addEventListener( "complete", OnRatePopupClose );
            break;
            case IOSDialogResult.NO:
            break;
        }
	}
	
	// this actually is the result from ios rate us, but use it as well for chartboost
	public void OnRatePopupClose( CEvent e ){
		Debug.Log ("GameSettings; OnRatePopupClose; e.data = "+e.data);
		reciever.removeEventListener ( ApiManager.ON_RATEPOPUP_CLOSED, OnRatePopupClose );
		switch ( (PopupRespond) ((int)e.data) ){ 
			case PopupRespond.RATED:
				Debug.Log ("GameSettings; OnRatePopupClose; RATED");
				rated = true;
				Hints.recieved++;
				Hints.amount++;
				SaveData();
			break;
			case PopupRespond.DECLINED:
				Debug.Log ("GameSettings; OnRatePopupClose; DECLINED");
				rated = true;
				SaveData();
			break;
		}
	}
}
