using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts the cube moves of each swipe. All cubes moved by one swipe share its moveId; when the last
/// of them has arrived the level runs its after-move update (switches, doors, portals, ...), which
/// also unlocks the cubes again.
/// </summary>
public class MoveManager {
	private static MoveManager m_Singleton;

	private Dictionary<float, int> pendingMoves = new Dictionary<float, int>();

	public static MoveManager Instance {
		get {
			if(m_Singleton == null) {
				m_Singleton = new MoveManager();
			}
			return m_Singleton;
		}
	}

	public void RegisterMove(float moveId) {
		if(pendingMoves.ContainsKey(moveId)) {
			pendingMoves[moveId]++;
		}
		else {
			pendingMoves[moveId] = 1;
		}
	}

	/// <summary>
	/// An id that was never registered (or is already done) is ignored.
	/// </summary>
	public void SetMoveComplete(float moveId) {
		if(!pendingMoves.ContainsKey(moveId)) {
			return;
		}
		pendingMoves[moveId]--;
		if(pendingMoves[moveId] > 0) {
			return;
		}
		pendingMoves.Remove(moveId);

		GameObject.Find("Level").GetComponent<LevelScript>().UpdateAfterMove();
	}
}
