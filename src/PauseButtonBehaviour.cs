using UnityEngine;

/// <summary>
/// The in-level pause button ("PauseButton", with a tk2dUIItem and the icons "PauseGraphic" and
/// "PlayGraphic"). A tap pauses or resumes the game through GameSettings, which calls Pause/UnPause
/// back here when the state really changes (also when the app loses focus), so the icon always
/// shows the game's state: the pause icon while playing, the play icon while paused.
/// </summary>
public class PauseButtonBehaviour : MonoBehaviour {

	bool paused = false;

	void Awake () {
		UpdateIcon();
	}

	void Start () {
		GetComponent<tk2dUIItem>().OnClick += OnPauseButtonClick;
	}

	void OnPauseButtonClick () {
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));
		if(paused){
			GameSettings.Instance.UnPause();
		} else {
			GameSettings.Instance.Pause();
		}
	}

	// called by GameSettings when the game got paused
	public void Pause () {
		paused = true;
		UpdateIcon();
	}

	// called by GameSettings when the game runs again
	public void UnPause () {
		paused = false;
		UpdateIcon();
	}

	void UpdateIcon () {
		transform.FindChild("PauseGraphic").gameObject.SetActive(!paused);
		transform.FindChild("PlayGraphic").gameObject.SetActive(paused);
	}
}
