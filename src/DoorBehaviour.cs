using UnityEngine;

/// <summary>
/// Door tile: open, and walkable, while its switch is pressed. Without a switch set in the
/// inspector it follows the level's first switch. closedGraphic, if set, shows while the door is
/// closed.
/// </summary>
public class DoorBehaviour : MonoBehaviour {
	public SwitchBehaviour switchBehaviour;
	public GameObject closedGraphic;

	[HideInInspector]
	public bool open;

	void Awake () {
		if(switchBehaviour == null) {
			GameObject[] switches = GameObject.FindGameObjectsWithTag("Switch");
			if(switches.Length > 0) {
				switchBehaviour = switches[0].GetComponent<SwitchBehaviour>();
			}
			else {
				Debug.LogWarning("DoorBehaviour; Awake; " + name + " has no switch");
			}
		}
		ShowOpen();
	}

	/// <summary>
	/// Runs after the switches in LevelScript.UpdateAfterMove, so it sees this move's switch state.
	/// </summary>
	public void UpdateDoor() {
		bool switchPressed = switchBehaviour != null && switchBehaviour.pressed;
		if(switchPressed == open) {
			return;
		}
		open = switchPressed;
		ShowOpen();
	}

	private void ShowOpen() {
		if(closedGraphic != null) {
			closedGraphic.SetActive(!open);
		}
	}
}
