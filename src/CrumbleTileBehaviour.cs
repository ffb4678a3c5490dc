using UnityEngine;

/// <summary>
/// Floor that holds one visit: once a cube that stood on it has left, it crumbles and the cell is a
/// hole from then on.
/// </summary>
public class CrumbleTileBehaviour : MonoBehaviour {
	[HideInInspector]
	public bool crumbled;

	private bool cubeWasOnTile;
	private LevelScript level;
	private Grid grid;

	void Awake () {
		level = GameObject.Find("Level").GetComponent<LevelScript>();
		grid = GetComponent<Grid>();
	}

	public void UpdateTile() {
		if(crumbled) {
			return;
		}
		if(CubeOnTile()) {
			cubeWasOnTile = true;
		}
		else if(cubeWasOnTile) {
			crumbled = true;
			if(renderer != null) {
				renderer.enabled = false;
			}
			AchievementSettings.Instance.Trigger("CRUMBLE_TILE");
		}
	}

	private bool CubeOnTile() {
		GameObject[] goArr = level.GetGoOnTile(grid.gridX, grid.gridY);
		for(int i = 0; i < goArr.Length; i++) {
			if(goArr[i] != null && goArr[i].tag.IndexOf("Cube") == 0) {
				CubeDefault cube = goArr[i].GetComponent<CubeDefault>();
				if(cube != null && !cube.cubeDestroyed) {
					return true;
				}
			}
		}
		return false;
	}
}
