using UnityEngine;

/// <summary>
/// End spot tagged "Goal" + colour: complete while a cube tagged "Cube" + the same colour stands on
/// its cell.
/// </summary>
public class GoalBehaviour : MonoBehaviour {
	private LevelScript level;
	private Grid grid;

	void Awake () {
		level = GameObject.Find("Level").GetComponent<LevelScript>();
		grid = GetComponent<Grid>();
	}

	public bool IsComplete() {
		// "GoalBlue" wants "CubeBlue".
		string cubeTag = tag.Replace("Goal", "Cube");
		GameObject[] goArr = level.GetGoOnTile(grid.gridX, grid.gridY);
		for(int i = 0; i < goArr.Length; i++) {
			if(goArr[i] != null && goArr[i].tag == cubeTag) {
				CubeDefault cube = goArr[i].GetComponent<CubeDefault>();
				if(cube != null && !cube.cubeDestroyed) {
					return true;
				}
			}
		}
		return false;
	}
}
