using UnityEngine;

/// <summary>
/// The result screen ("ResultScreen" + zone) LevelScript loads after a finished level. It scores the
/// level with the star indicator's rule, saves the stars, counts the screen for the interstitial
/// rule, tracks the level's end and offers a retry and the way back to the level select.
/// </summary>
public class ResultScreenBehaviour : MonoBehaviour {

	// the earned-star graphics, one to three
	public GameObject[] stars;
	public tk2dUIItem retryButton;
	public tk2dUIItem levelSelectButton;

	void Start () {
		GameSettings settings = GameSettings.Instance;
		// SaveLastLoadedLevel ran when the level was finished; its moves are still logged.
		string levelName = settings.lastLoadedLevel;
		int starAmount = StarIndicationScript.GetStarAmount(settings.GetMoveAmount(), settings.GetSolutionCleanMoveAmount(levelName));

		settings.resultScreenSeen++;
		settings.SetLevelStars(levelName, starAmount);
		settings.TrackLevelEnd(levelName);

		for(int i = 0; i < stars.Length; i++){
			stars[i].SetActive(i < starAmount);
		}

		retryButton.OnClick += settings.ReloadLastLevel;
		levelSelectButton.OnClick += OnLevelSelectClick;
	}

	void OnLevelSelectClick () {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		GameSettings.Instance.sceneLoadingManager.LoadNewScene("LevelSelect", false);
	}
}
