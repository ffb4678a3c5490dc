using UnityEngine;

/// <summary>
/// Floor switch: pressed while a cube stands on its cell. Doors read the pressed state right after
/// the switches are updated.
/// </summary>
public class SwitchBehaviour : MonoBehaviour {
	[HideInInspector]
	public bool pressed;

	private LevelScript level;
	private Grid grid;

	void Awake () {
		level = GameObject.Find("Level").GetComponent<LevelScript>();
		grid = GetComponent<Grid>();
	}

	/// <summary>
	/// initLevel is true for the first update at level start, which sets the state without counting a
	/// use.
	/// </summary>
	public void UpdateSwitch(bool initLevel) {
		bool cubeOnSwitch = GetCubeOnTile() != null;
		if(cubeOnSwitch == pressed) {
			return;
		}
		pressed = cubeOnSwitch;
		if(pressed && !initLevel) {
			AchievementSettings.Instance.Trigger("SWITCH");
		}
	}

	private GameObject GetCubeOnTile() {
		GameObject[] goArr = level.GetGoOnTile(grid.gridX, grid.gridY);
		for(int i = 0; i < goArr.Length; i++) {
			if(goArr[i] != null && goArr[i].tag.IndexOf("Cube") == 0) {
				CubeDefault cube = goArr[i].GetComponent<CubeDefault>();
				if(cube != null && !cube.cubeDestroyed) {
					return goArr[i];
				}
			}
		}
		return null;
	}
}
