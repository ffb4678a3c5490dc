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
		for(int i = 0; i < 2; i++) {
			GameObject cube = portals[i].GetComponent<Grid>().GetCubeOnCell();
			if(initialized && cube != null && cube != cubesOnPortals[i]) {
				int other = 1 - i;
				if(portals[other].GetComponent<Grid>().GetCubeOnCell() == null) {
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
}
