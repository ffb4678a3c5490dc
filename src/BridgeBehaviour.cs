using UnityEngine;

/// <summary>
/// Bridge tile: crossed only along its direction, left/right when horizontal, up/down otherwise.
/// It limits both entering its cell and leaving it.
/// </summary>
public class BridgeBehaviour : MonoBehaviour {
	public bool horizontal = true;

	public bool CheckWalkable(string direction) {
		if(horizontal) {
			return direction == "left" || direction == "right";
		}
		return direction == "up" || direction == "down";
	}
}
