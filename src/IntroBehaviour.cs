using UnityEngine;

/// <summary>
/// The intro ("Intro_spine") the level select plays before the first level. When the intro has run
/// its length, or on a tap, it leads on to Level_1_1 through GameSettings' scene loading.
/// </summary>
public class IntroBehaviour : MonoBehaviour {

	// seconds
	public float introDuration = 3;

	float startTime;
	bool leaving = false;

	void Start () {
		startTime = Time.time;
	}

	void Update () {
		if(leaving) return;
		if(Input.GetMouseButtonDown(0) || Time.time - startTime >= introDuration){
			leaving = true;
			GameSettings.Instance.sceneLoadingManager.LoadNewScene("Level_1_1", false);
		}
	}
}
