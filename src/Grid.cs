using UnityEngine;

/// <summary>
/// Grid cell of a board piece. LevelScript works out gridX/gridY from the piece's position when the
/// level is organised; cubes change them as they move.
/// </summary>
public class Grid : MonoBehaviour {
	public float gridX;
	public float gridY;
	// The authored depth, read in Awake; LevelScript snaps the piece to its cell with this z.
	[HideInInspector]
	public float startZ;

	void Awake () {
		startZ = transform.localPosition.z;
	}
}
