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

	/// <summary>
	/// The cube (tag "Cube...") standing on this piece's cell, or null; a destroyed cube counts as
	/// gone.
	/// </summary>
	public GameObject GetCubeOnCell() {
		GameObject[] goArr = GameObject.Find("Level").GetComponent<LevelScript>().GetGoOnTile(gridX, gridY);
		for(int i = 0; i < goArr.Length; i++) {
			if(goArr[i] != null && goArr[i].tag.IndexOf("Cube") == 0 && !goArr[i].GetComponent<CubeDefault>().cubeDestroyed) {
				return goArr[i];
			}
		}
		return null;
	}
}
