using UnityEngine;

/// <summary>
/// Added by LevelScript to the Level object when the level holds exactly two "Portal" objects. A
/// cube that arrives on one portal comes out of the other, if no cube stands there. The cube that
/// came out does not go back until it has left the portal and arrived again.
/// </summary>
public class PortalBehaviour : MonoBehaviour {
	private LevelScript level;
	private GameObject[] portals;
	// The cube standing on each portal after the last update.
	private GameObject[] cubesOnPortals = new GameObject[2];
	private bool initialized;

	void Awake () {
		level = GetComponent<LevelScript>();
		portals = GameObject.FindGameObjectsWithTag("Portal");
	}

	/// <summary>
	/// The first update, at level start, only notes which cubes already stand on the portals.
	/// </summary>
	public void UpdatePortals() {
		if(portals.Length != 2) {
			return;
		}
		for(int i = 0; i < 2; i++) {
			GameObject cube = GetCubeOnPortal(portals[i]);
			if(initialized && cube != null && cube != cubesOnPortals[i]) {
				int other = 1 - i;
				if(GetCubeOnPortal(portals[other]) == null) {
					WarpCube(cube, portals[other]);
					cubesOnPortals[other] = cube;
					cube = null;
				}
			}
			cubesOnPortals[i] = cube;
		}
		initialized = true;
	}

	private void WarpCube(GameObject cube, GameObject toPortal) {
		Grid cubeGrid = cube.GetComponent<Grid>();
		Grid portalGrid = toPortal.GetComponent<Grid>();
		cubeGrid.gridX = portalGrid.gridX;
		cubeGrid.gridY = portalGrid.gridY;
		cube.transform.localPosition = level.GridPosToScreenPos(cubeGrid.gridX, cubeGrid.gridY, cube.transform.localPosition.z);
		AchievementSettings.Instance.Trigger("PORTAL");
	}

	private GameObject GetCubeOnPortal(GameObject portal) {
		Grid portalGrid = portal.GetComponent<Grid>();
		GameObject[] goArr = level.GetGoOnTile(portalGrid.gridX, portalGrid.gridY);
		for(int i = 0; i < goArr.Length; i++) {
			if(goArr[i] != null && goArr[i].tag.IndexOf("Cube") == 0) {
				CubeDefault cube = goArr[i].GetComponent<CubeDefault>();
				if(cube != null && !cube.cubeDestroyed) {
					return goArr[i];
				}
			}
		}
		return null;
	}
}
