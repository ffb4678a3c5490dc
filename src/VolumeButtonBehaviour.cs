/*
 * Flips the global mute flag when its UI button is released and shows the matching on or off
 * graphic; Start finds both graphics and subscribes the handler before any toggle.
 */
using UnityEngine;

public class VolumeButtonBehaviour : MonoBehaviour {
	GameObject audioOffGraphic;
	GameObject audioOnGraphic;

	// Use this for initialization
	void Start () {

		// Both objects must exist by these names, else Find returns null.
		audioOffGraphic = GameObject.Find ("AudioOffButtonGraphic");
		audioOnGraphic = GameObject.Find ("AudioOnButtonGraphic");
		GetComponent<tk2dUIItem>().OnUp += HandleStateChanged;

		if(Audio.mute){
			audioOffGraphic.SetActive(true);
			audioOnGraphic.SetActive(false);
		}else{
			audioOffGraphic.SetActive(false);
			audioOnGraphic.SetActive(true);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void HandleStateChanged() {

		SoundManager.Mute ();
		if (Audio.mute) {
			Audio.mute = false;
			audioOffGraphic.SetActive (false);
			audioOnGraphic.SetActive (true);
		} else {
			Audio.mute = true;
			audioOffGraphic.SetActive (true);
			audioOnGraphic.SetActive (false);
		}

	}

}
