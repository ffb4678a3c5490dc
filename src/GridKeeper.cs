using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the board's size and the pieces placed on each cell when the level is filled. A new
/// board size starts a new, empty board.
/// </summary>
public class GridKeeper {
	private static GridKeeper m_Singleton;

	private float maxGridX;
	private float maxGridY;
	private List<GameObject>[,] cells = new List<GameObject>[0, 0];

	public static GridKeeper Instance {
		get {
			if(m_Singleton == null) {
				m_Singleton = new GridKeeper();
			}
			return m_Singleton;
		}
	}

	/// <summary>
	/// maxGridX/maxGridY are the highest zero-based indices.
	/// </summary>
	public void SetGridDimentions(float maxGridX, float maxGridY) {
		this.maxGridX = maxGridX;
		this.maxGridY = maxGridY;
		cells = new List<GameObject>[(int)maxGridX + 1, (int)maxGridY + 1];
	}

	public void AddGameObjectOnGrid(float gridX, float gridY, GameObject go) {
		if(gridX < 0 || gridY < 0 || gridX > maxGridX || gridY > maxGridY) {
			Debug.LogWarning("GridKeeper; AddGameObjectOnGrid; " + go.name + " at " + gridX + "," + gridY + " is off the board");
			return;
		}
		int x = (int)gridX;
		int y = (int)gridY;
		if(cells[x, y] == null) {
			cells[x, y] = new List<GameObject>();
		}
		if(cells[x, y].IndexOf(go) == -1) {
			cells[x, y].Add(go);
		}
	}
}
