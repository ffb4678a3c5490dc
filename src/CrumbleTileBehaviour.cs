using UnityEngine;

/// <summary>
/// Floor that holds one visit: once a cube that stood on it has left, it crumbles and the cell is a
/// hole from then on.
/// </summary>
public class CrumbleTileBehaviour : MonoBehaviour {
	[HideInInspector]
	public bool crumbled;

	private bool cubeWasOnTile;

	public void UpdateTile() {
		if(crumbled) {
			return;
		}
		if(GetComponent<Grid>().GetCubeOnCell() != null) {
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
}
