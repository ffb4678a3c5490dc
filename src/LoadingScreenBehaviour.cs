/*
 * Starts loading the configured level when this scene starts, and shows load progress by clipping
 * the bar sprite's width.
 */
using UnityEngine;

public class LoadingScreenBehaviour : MonoBehaviour {
	
	public tk2dClippedSprite loadingBar;
	
	// Use this for initialization
	void Start () {
		GameSettings.Instance.sceneLoadingManager.LoadNewScene(GameSettings.Instance.levelToLoad,false);
	}
	
	public void UpdateProgress(float progress){
		loadingBar.ClipRect = new Rect(0f,0f,progress,1f);
	}
	
}
