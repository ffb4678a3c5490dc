using UnityEngine;

/// <summary>
/// End spot tagged "Goal" + colour: complete while a cube tagged "Cube" + the same colour stands on
/// its cell.
/// </summary>
public class GoalBehaviour : MonoBehaviour {
	public bool IsComplete() {
		GameObject cube = GetComponent<Grid>().GetCubeOnCell();
		// "GoalBlue" wants "CubeBlue".
		return cube != null && cube.tag == tag.Replace("Goal", "Cube");
	}
}
