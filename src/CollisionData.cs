using UnityEngine;

/// <summary>
/// What a cube finds on the cell it wants to move to: whether it may move, what it bumps into
/// (null for nothing) and the goal of its colour, if one is there.
/// </summary>
public class CollisionData {
	public bool canMove;
	public GameObject objectCollided;
	public GameObject endTile;
}
