using UnityEngine;

/// <summary>
/// Floor switch: pressed while a cube stands on its cell. Doors read the pressed state right after
/// the switches are updated.
/// </summary>
public class SwitchBehaviour : MonoBehaviour {
	[HideInInspector]
	public bool pressed;

	/// <summary>
	/// initLevel is true for the first update at level start, which sets the state without counting a
	/// use.
	/// </summary>
	public void UpdateSwitch(bool initLevel) {
		bool cubeOnSwitch = GetComponent<Grid>().GetCubeOnCell() != null;
		if(cubeOnSwitch == pressed) {
			return;
		}
		pressed = cubeOnSwitch;
		if(pressed && !initLevel) {
			AchievementSettings.Instance.Trigger("SWITCH");
		}
	}
}
