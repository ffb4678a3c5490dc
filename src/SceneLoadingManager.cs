/*
 * Loads scenes asynchronously, optionally through a loading screen, and holds activation until two
 * signals arrive. The first is the async load reaching 0.9 progress, seen in Update. The second is
 * a "graphic" signal, sent by a timer, by a fade-in, or straight away when the target differs from
 * the previous scene. Only when both are set does ActivateScene allow activation, clear isLoading
 * and call OnSceneLoaded, which fades the black overlay out and unpauses. The object persists
 * across scenes, so its fields carry state from one load into the next.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class SceneLoadingManager : MonoBehaviour {

	string levelName;
	string loadingScene;
	string prevLoadedScene = null;
	
	AsyncOperation asyncOperation = null;
	private bool doneLoading = false;
	private bool readyToActivate = false;
	private tk2dSprite blackOverlay;
	
	private bool isLoading=false;
	
	void Start () 
	{
		DontDestroyOnLoad(this);
		blackOverlay = GameSettings.Instance.blackOverlay;
	}

	public void LoadNewScene(string levelName, bool loadingScreen = false) {
		// After two or more result screens, an interstitial is shown, but only to players who have
		// bought no hints or keys, and the counter restarts.
		if(GameSettings.Instance.resultScreenSeen >= 2 && Hints.purchased == 0 && Keys.purchased == 0)
		{
			GameSettings.Instance.resultScreenSeen = 0;
			ApiManager.Instance.ShowInterstitial("default");
		}
		GameSettings.Instance.previousLoadedScene = Application.loadedLevelName;
		GameSettings.Instance.solutionTrace = false;
		GameSettings.Instance.showSolution = false;
		// The scene requested last time becomes prevLoadedScene. Load sets loadingScene before its
		// first yield, which runs during StartCoroutine, so the comparison below sees the new
		// value.
		prevLoadedScene = loadingScene;
		loadingScene = string.Empty;
		asyncOperation = null;
		isLoading = true;
		GameSettings.Instance.levelToLoad = levelName;
		this.levelName = levelName;
		StartLoading (loadingScreen);
		if(prevLoadedScene == "LoadingScreen") {
			StartCoroutine(MinimalLoadingScreenTime());
		} else if(loadingScene != prevLoadedScene) {
			ActivateScene("graphic");
		}
	}
	
	public void ResetLevel(string calledFrom = "retry")
	{
		GameSettings.Instance.ResetMoves();
		GameSettings.Instance.solutionTrace = false;
		GameSettings.Instance.showSolution = false;
		
		LoadNewScene(Application.loadedLevelName);
		FadeIn();
	}

	public void StartLoading(bool loadingScreen)
	{
		doneLoading = false;
		readyToActivate = false;
		StartCoroutine(Load(loadingScreen));
		if(!Application.isLoadingLevel) {
			Debug.LogError("Failed to load scene");
			LoadNewScene("MainMenu", true);
		}
	}
	
	IEnumerator Load(bool loadingScreen) {
		// switch between the loading screen and the scene
		if(loadingScreen) {
			loadingScene = "LoadingScreen";
			asyncOperation = Application.LoadLevelAsync("LoadingScreen");
			SetSceneActivation(true);
		} else {
			loadingScene = levelName;
			asyncOperation = Application.LoadLevelAsync(levelName);
			SetSceneActivation(false);
		}
		yield return asyncOperation;
	}



	void Update() {
		// if we display a loading screen, update the progress
		if (asyncOperation != null && isLoading && !doneLoading) {
			// While allowSceneActivation is false, Unity's progress stops at 0.9, so reaching 0.9
			// counts as loaded.
			if(asyncOperation.progress >= 0.9f) {
				ActivateScene("async");
			}
			if(prevLoadedScene == "LoadingScreen") {
				GameObject script = GameObject.Find("Script");
				if(script != null) {
					script.GetComponent<LoadingScreenBehaviour>().UpdateProgress(asyncOperation.progress);
				}
			}
		}
	}

	public void ActivateScene(string location) {
		if(isLoading) {
			if(location == "async") {
				doneLoading = true;
			} else if (location == "graphic") {
				readyToActivate = true;
			}
			if(doneLoading && readyToActivate) {
				SetSceneActivation(true);
				isLoading = false;
				OnSceneLoaded();
			}
		}
	}

	private void SetSceneActivation(bool active) {
		// allowSceneActivation is only set under a Pro license; otherwise the scene activates as
		// soon as it finishes loading.
		if(Application.HasProLicense()) {
			asyncOperation.allowSceneActivation = active;
		}
	}

	IEnumerator MinimalLoadingScreenTime() {
		yield return new WaitForSeconds(1);
		ActivateScene("graphic");
	}

	public void OnSceneLoaded()
	{
		// Fades out only when reloading the same scene (for example after ResetLevel) or on the
		// first load of MainMenu.
		if(loadingScene == prevLoadedScene || (loadingScene == "MainMenu" && prevLoadedScene == null)) {
			FadeOut();
		}
		GameSettings.Instance.UnPause();
	}
	
	private void FadeIn()
	{
		StartCoroutine (DoneFading ("fadeIn"));
		HOTween.Kill(blackOverlay);
		blackOverlay.renderer.enabled = true;
		HOTween.To(blackOverlay, 0.2f, new TweenParms().Prop("color", new Color(1,1,1,1)));
	}

	private void FadeOut()
	{
		StartCoroutine (DoneFading ("fadeOut"));
		HOTween.Kill(blackOverlay);
		blackOverlay.renderer.enabled = true;
		blackOverlay.color = new Color(1,1,1,1);
		HOTween.To(blackOverlay, 0.2f, new TweenParms().Prop("color", new Color(1,1,1,0)));
	}

	IEnumerator DoneFading(string tweenType) {
		yield return new WaitForSeconds(0.2f);
		if(tweenType == "fadeOut") {
			blackOverlay.renderer.enabled = false;
		} else if(tweenType == "fadeIn") {
			ActivateScene("graphic");
		}
	}
}
