using UnityEngine;

/// <summary>
/// Tile that paints a cube arriving on it in its own colour ("Blue", "Green", "Orange" or "Pink"):
/// the cube is replaced by a new cube of that colour on the same cell. Stone cubes keep their
/// colour.
/// </summary>
public class ColorChangerBehaviour : MonoBehaviour {
	public string color = "Blue";

	private LevelScript level;
	private Grid grid;

	void Awake () {
		level = GameObject.Find("Level").GetComponent<LevelScript>();
		grid = GetComponent<Grid>();
	}

	public void UpdateColorChanger() {
		string newTag = "Cube" + color;
		GameObject[] goArr = level.GetGoOnTile(grid.gridX, grid.gridY);
		for(int i = 0; i < goArr.Length; i++) {
			GameObject go = goArr[i];
			if(go == null || go.tag.IndexOf("Cube") != 0 || go.tag == newTag || go.tag == "CubeStone") {
				continue;
			}
			CubeDefault cube = go.GetComponent<CubeDefault>();
			if(cube == null || cube.cubeDestroyed || cube.cubeDisabled) {
				continue;
			}
			// The new cube jiggles once, then idles.
			level.CreateNewCube(grid.gridX, grid.gridY, newTag, "jiggle", go.transform.localPosition.z, false);
			cube.DestroyCube();
			AchievementSettings.Instance.Trigger("COLOR_CHANGE");
		}
	}
}
