using UnityEngine;

/// <summary>
/// Tile that paints a cube arriving on it in its own colour ("Blue", "Green", "Orange" or "Pink"):
/// the cube is replaced by a new cube of that colour on the same cell. Stone cubes keep their
/// colour.
/// </summary>
public class ColorChangerBehaviour : MonoBehaviour {
	public string color = "Blue";

	public void UpdateColorChanger() {
		string newTag = "Cube" + color;
		Grid grid = GetComponent<Grid>();
		GameObject go = grid.GetCubeOnCell();
		if(go == null || go.tag == newTag || go.tag == "CubeStone" || go.GetComponent<CubeDefault>().cubeDisabled) {
			return;
		}
		// The new cube jiggles once, then idles.
		GameObject.Find("Level").GetComponent<LevelScript>().CreateNewCube(grid.gridX, grid.gridY, newTag, "jiggle", go.transform.localPosition.z, false);
		go.GetComponent<CubeDefault>().DestroyCube();
		AchievementSettings.Instance.Trigger("COLOR_CHANGE");
	}
}
