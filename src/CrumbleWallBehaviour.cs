using UnityEngine;

/// <summary>
/// Wall that blocks until a cube bumps into it; the bump crumbles it and its cell is walkable from
/// then on. wallGraphic, if set, shows while the wall stands.
/// </summary>
public class CrumbleWallBehaviour : MonoBehaviour, ICollidable {
	public GameObject wallGraphic;

	[HideInInspector]
	public bool crumbled;

	public void OnCollision(string collFromDir, GameObject collidedGo) {
		if(crumbled) {
			return;
		}
		crumbled = true;
		if(wallGraphic != null) {
			wallGraphic.SetActive(false);
		}
		AchievementSettings.Instance.Trigger("CRUMBLE_WALL");
	}
}
