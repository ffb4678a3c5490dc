using UnityEngine;

/// <summary>
/// Anything a cube can bump into. collFromDir is the swipe of the cube that bumped.
/// </summary>
public interface ICollidable {
	void OnCollision(string collFromDir, GameObject collidedGo);
}
