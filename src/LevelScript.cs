/*
 * Lays out and runs one puzzle level. On start it reads the tile children of "GameObjectHolder",
 * snaps each one to an integer grid cell, centres and scales the holder to fit the screen,
 * registers the cells with GridKeeper, drops the cubes in with staggered tweens and caches the
 * interactive elements. After each cube move, callers use UpdateAfterMove to refresh switches,
 * doors, colour changers, crumble tiles and portals and to unlock cubes. They use
 * checkLevelFinished to play the ending once all goals are complete. Grid-to-position conversion
 * depends on contentZeroX/Y, which only hold their final values after OrganizeLevel has run.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using System.Collections.Generic;
using TouchScript.Gestures;

public class LevelScript : MonoBehaviour
{
	public string levelSolution = string.Empty;

	public GameObject levelNamePrefab;
	public GameObject achievementUnlockedPrefab;
	public GameObject solutionTracePrefab;

	/// <summary>
	/// Image and footprint sizes of a tile; the step between grid cells is avgTileImageWidth -
	/// (avgTileImageWidth - avgTileWidth), which reduces to avgTileWidth, and likewise
	/// avgTileHeight vertically.
	/// </summary>
	public float avgTileImageHeight;
	public float avgTileHeight;
	public float avgTileImageWidth;
	public float avgTileWidth;

	public GameObject blueCube;
	public GameObject greedCube;
	public GameObject orangeCube;
	public GameObject pinkCube;
	public GameObject stone;
	public GameObject stoneCube;

	public float level;

	public SolutionTraceScript solutionTraceScript;

	/// <summary>
	/// Filled once by InitiateInteractiveElements and read by UpdateAfterMove, so UpdateAfterMove
	/// cannot run before that method has assigned them.
	/// </summary>
	private GameObject[] switchesArr;
	private GameObject[] doorsArr;
	private GameObject[] colorChangerArr;
	private GameObject[] crumbleTileArr;
	
	/// <summary>
	/// Grid origin in the holder's local space: first the lowest child corner, then minus half the
	/// content extents for centring, and finally the bottom corner after layout, which
	/// GridPosToScreenPos and CreateNewCube use.
	/// </summary>
	private float contentZeroY;
	private float contentZeroX;
	private float avgTileHeightDiff;
	private float avgTileWidthDiff;
	/// <summary>
	/// Stays (1,1,1) until OrganizeLevel stores the fit-to-screen scale; GlobalGridPosToScreenPos
	/// multiplies by it.
	/// </summary>
	private Vector3 gameObjectHolderScale = new Vector3(1f, 1f, 1f);
	
	/// <summary>
	/// Largest grid column and row found; they size GridKeeper and decide whether the leaf
	/// decorations are hidden.
	/// </summary>
	private float highestGridX;
	private float highestGridY;
	
	/// <summary>
	/// Ensures the level-complete sequence starts only once, even if checkLevelFinished is called
	/// again after every goal is complete.
	/// </summary>
	private bool levelFinishHandled;
	private GameObject gameObjectHolder;

	/// <summary>
	/// Only assigned when the scene holds exactly two portals; otherwise it stays null and portal
	/// updates are skipped.
	/// </summary>
	private PortalBehaviour portalBehaviour;

	void Awake()
	{
		// Awake runs before Start, so the solution trace exists before any cube move is forwarded
		// through OnCubeMoved.
		ResizeManager.Instance.RequestUpdate();

		GameSettings.Instance.OnLevelLoaded();

		// Preload solutiontrace
		GameObject solutionTraceGo = (GameObject)Instantiate(solutionTracePrefab);
		solutionTraceScript = solutionTraceGo.GetComponent<SolutionTraceScript>();
		solutionTraceScript.OnLevelLoaded();

		string levelName = GameSettings.Instance.GetLevelNameZeroes(Application.loadedLevelName);

		// Start tracking is skipped when no ApiManager instance exists.
		if(ApiManager.Instance != null)
		{
			ApiManager.Instance.Track("Level:Start:" + levelName, 1);
		}
	}

	// Use this for initialization
	void Start()
	{
		// Move count and previous-level name are reset before layout so that the level starts from
		// zero moves.
		GameSettings.Instance.ResetMoves();
		GameSettings.Instance.previousLoadedLevel = Application.loadedLevelName;

		// The order matters: OrganizeLevel assigns gridX/gridY, which FillGrid reads; cubes warp
		// in from their laid-out positions; UpdateAfterMove inside InitiateInteractiveElements
		// needs the cached arrays; depth sorting uses final positions.
		OrganizeLevel();
		FillGrid();
		InitiateCubes();
		InitiateInteractiveElements();
		SortTiles();
		
		ShowLevelName();

		// Leaves are hidden when the grid is wide. On iPad, highestGridX 4 with highestGridY 3
		// hides them, while 4 with 2 keeps them; other devices allow one more column.
		if(ResizeManager.Instance.iPadResolution)
		{
			if(highestGridX > 4 || (highestGridX == 4 && highestGridY > 2))
			{
				GameObject leavesRightGo = GameObject.Find("LeavesRightSkeletonAnimation");
				if(leavesRightGo != null)
				{
					leavesRightGo.SetActive(false);
				}
				GameObject leavesLeftGo = GameObject.Find("LeavesLeftSkeletonAnimation");
				if(leavesLeftGo != null)
				{
					leavesLeftGo.SetActive(false);
				}
				
				// Recorded so that the next scene can know whether this one showed leaves.
				GameSettings.Instance.previousSceneHadLeaves = false;
			}
			else
			{
				GameSettings.Instance.previousSceneHadLeaves = true;
			}
		}
		else
		{
			if(highestGridX > 5 || (highestGridX == 5 && highestGridY > 2))
			{
				GameObject leavesRightGo = GameObject.Find("LeavesRightSkeletonAnimation");
				if(leavesRightGo != null)
				{
					leavesRightGo.SetActive(false);
				}
				GameObject leavesLeftGo = GameObject.Find("LeavesLeftSkeletonAnimation");
				if(leavesLeftGo != null)
				{
					leavesLeftGo.SetActive(false);
				}
				
				GameSettings.Instance.previousSceneHadLeaves = false;
			}
			else
			{
				GameSettings.Instance.previousSceneHadLeaves = true;
			}
		}
	}

	// -- utils

	public void OrganizeLevel()
	{
		// The holder must exist and hold the level's tiles; every later step walks its children.
		gameObjectHolder = GameObject.Find("GameObjectHolder");

		// The first origin comes from the raw editor positions, floored so that cell indices
		// compute from whole units.
		Vector2 startPos = GetBottomCorner(gameObjectHolder);
		contentZeroX = Mathf.Floor(startPos.x);
		contentZeroY = Mathf.Floor(startPos.y);
		
		avgTileWidthDiff = avgTileImageWidth - avgTileWidth;
		avgTileHeightDiff = avgTileImageHeight - avgTileHeight;

		int len = gameObjectHolder.transform.childCount;
		Transform child;
		float valDiff, gridx, gridY;

		float highestX = 0;
		float highestY = 0;
		float lowestX = 0;
		float lowestY = 0;
		
		for (int i = 0; i < len; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);

			Grid childGrid = child.GetComponent<Grid>();
			if(childGrid)
			{
				valDiff = 50;

				// Example with avgTileImageWidth 120, avgTileWidth 100, contentZeroX 0 and a tile
				// at x 200: (200 + 50 - 0 + 120) / 100 = 3.7, floored to 3, then decremented below
				// to column 2.
				gridx = Mathf.Floor((child.localPosition.x + valDiff - contentZeroX + avgTileImageWidth) / (avgTileImageWidth - avgTileWidthDiff));
				gridY = Mathf.Floor((child.localPosition.y + valDiff - contentZeroY + avgTileImageHeight) / (avgTileImageHeight - avgTileHeightDiff));

				gridx--;
				gridY--;

				if(gridx > highestGridX)
				{
					highestGridX = gridx;
				}

				if(gridY > highestGridY)
				{
					highestGridY = gridY;
				}

				childGrid.gridX = gridx;
				childGrid.gridY = gridY;

				// Zero doubles as "not yet set", so when the running value is 0 the next tile's
				// coordinate replaces it.
				if(child.transform.localPosition.x < lowestX || lowestX == 0)
				{
					lowestX = child.transform.localPosition.x;
				}

				if(child.transform.localPosition.y < lowestY || lowestY == 0)
				{
					lowestY = child.transform.localPosition.y;
				}

				// The upper bounds add one image width or height, so the extents cover the far
				// tile's full sprite.
				if(child.transform.localPosition.x + avgTileImageWidth > highestX || highestX == 0)
				{
					highestX = child.transform.localPosition.x + avgTileImageWidth;
				}

				if(child.transform.localPosition.y + avgTileImageHeight > highestY || highestY == 0)
				{
					highestY = child.transform.localPosition.y + avgTileImageHeight;
				}
			}
		}

		float totalWidth = highestX - lowestX;
		float totalHeight = highestY - lowestY;

		// A negative half-extent origin centres the content around the holder's local origin.
		contentZeroX = -(totalWidth * 0.5f);
		contentZeroY = -(totalHeight * 0.5f);

		for (int i = 0; i < len; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);

			Grid childGrid = child.GetComponent<Grid>();
			if(childGrid)
			{
				// Second pass: each tile is moved onto its exact cell at its own startZ,
				// discarding any editor offset within the cell.
				child.transform.localPosition = new Vector3(Mathf.Floor(contentZeroX + (childGrid.gridX * (avgTileImageWidth - avgTileWidthDiff))), Mathf.Floor(contentZeroY + (childGrid.gridY * (avgTileImageHeight - avgTileHeightDiff))), childGrid.startZ);
			}
		}

		// Fit-to-screen: a border of 100 units is reserved on each side before the grid is
		// compared with the visible area.
		float screenBorder = 100;
		float verticalScreenBorder = 100;
		float widthScaleRatio = 1;
		float heightScaleRatio = 1;
		
		float totalGridWidth = totalWidth + (screenBorder * 2);
		float totalGridHeight = totalHeight + (verticalScreenBorder * 2);
		
		// Converts screen pixels to design units via the standard height. If Screen.height equals
		// standardScreenSize.y, the relation is 1 and the visible width equals Screen.width.
		float scaleRelation = Screen.height / ResizeManager.standardScreenSize.y;
		
		float widthScreenScale = Screen.width / scaleRelation;
		float heightScreenScale = Screen.height / scaleRelation;
		
		// Example: grid 1000 wide plus borders is 1200 against a visible 960, giving 0.8; if
		// height gives 0.9, both become 0.8, so scaling stays uniform.
		if(totalGridWidth > widthScreenScale || totalGridHeight > heightScreenScale)
		{
			widthScaleRatio = widthScreenScale / totalGridWidth;
			heightScaleRatio = heightScreenScale / totalGridHeight;
			
			if(widthScaleRatio < heightScaleRatio)
			{
				heightScaleRatio = widthScaleRatio;
			}
			
			if(heightScaleRatio < widthScaleRatio)
			{
				widthScaleRatio = heightScaleRatio;
			}
		}
		
		// Outside play mode the scale is kept at 1.
		if(!Application.isPlaying)
		{
			widthScaleRatio = 1;
			heightScaleRatio = 1;
		}
		
		// The holder is centred on the middle of the camera's native resolution.
		float xPos = tk2dCamera.Instance.nativeResolutionWidth * 0.5f;
		float yPos = tk2dCamera.Instance.nativeResolutionHeight * 0.5f;

		gameObjectHolder.transform.localScale = new Vector3(widthScaleRatio, heightScaleRatio, 1);
		gameObjectHolderScale = new Vector3(widthScaleRatio, heightScaleRatio, 1);
		gameObjectHolder.transform.position = new Vector3(xPos, yPos, gameObjectHolder.transform.position.z);


		// The origin is re-read from the laid-out children, so later grid-to-position calls match
		// the tiles' real local positions.
		startPos = GetBottomCorner(gameObjectHolder);
		contentZeroY = startPos.y;
		contentZeroX = startPos.x;
	}

	public Vector3 GetGOHolderScale()
	{
		return gameObjectHolderScale;
	}

	/// <summary>
	/// Must follow OrganizeLevel, because it needs highestGridX/Y and each tile's assigned cell.
	/// </summary>
	private void FillGrid()
	{
		GridKeeper.Instance.SetGridDimentions(highestGridX, highestGridY);

		int len = gameObjectHolder.transform.childCount;
		Transform child;
		
		for (int i = 0; i < len; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);

			Grid childGrid = child.GetComponent<Grid>();
			if(childGrid)
			{
				GridKeeper.Instance.AddGameObjectOnGrid(childGrid.gridX, childGrid.gridY, child.gameObject);
			}
		}
	}

	/// <summary>
	/// Returns the smallest local x and smallest local y across all children, taken independently
	/// and not only from Grid children; an empty holder returns (40000, 40000).
	/// </summary>
	private Vector2 GetBottomCorner(GameObject parent)
	{
		Vector2 bottomCorner = new Vector2(40000, 40000);
	
		int childCount = parent.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = parent.transform.GetChild(i);
			if(child.transform.localPosition.x < bottomCorner.x)
			{
				bottomCorner.x = child.transform.localPosition.x;
			}
			if(child.transform.localPosition.y < bottomCorner.y)
			{
				bottomCorner.y = child.transform.localPosition.y;
			}
		}

		return bottomCorner;
	}

	private void InitiateCubes()
	{
		Transform child;
		int amount = gameObjectHolder.transform.childCount;
		int i;

		float delay = 0.5f;
		
		for (i = 0; i < amount; i++) 
		{
			child = gameObjectHolder.transform.GetChild(i);

			// Any tag containing "Cube" qualifies; each later cube drops 0.05 s later, giving
			// delays 0.5, 0.55, 0.6, … in child order.
			if(child.tag.IndexOf("Cube") != -1)
			{	
				child.GetComponent<CubeDefault>().init();
				WarpCubeDown(child.gameObject, delay);
				delay += 0.05f;
			}
		}
	}

	private void InitiateInteractiveElements()
	{
		// -- Initiate Switches
		switchesArr = GameObject.FindGameObjectsWithTag("Switch");
		
		// -- Initiate Doors
		doorsArr = GameObject.FindGameObjectsWithTag("Door");

		// -- Initiate Door changers
		colorChangerArr = GameObject.FindGameObjectsWithTag("ColorChangeTile");
		
		// -- Initiate CrumbleTiles
		crumbleTileArr = GameObject.FindGameObjectsWithTag("CrumbleTile");

		InitPortals();

		// Make sure elements are initiated properly, go through the update loop to reflect any changes
		UpdateAfterMove(true);
	}

	/// <summary>
	/// Children without a TileDepthSorter are skipped; it runs after layout so depths use final
	/// positions.
	/// </summary>
	private void SortTiles()
	{
		Transform childTransform;
		TileDepthSorter tileDepthSorterScript;
		
		int childCount = gameObjectHolder.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			childTransform = gameObjectHolder.transform.GetChild(i);
			tileDepthSorterScript = childTransform.GetComponent<TileDepthSorter>();
			
			if(tileDepthSorterScript)
			{
				tileDepthSorterScript.UpdateDepth();	
			}
		}
	}

	private void InitPortals()
	{
		GameObject[] portals = GameObject.FindGameObjectsWithTag("Portal");
		// Portals only work as a pair: one, three or more log a warning, and none is ignored
		// silently; in both cases no PortalBehaviour is added.
		if(portals.Length != 2)
		{
			if(portals.Length > 0)
			{
				Debug.LogWarning("!!!!!!!!!!!!!! LevelScript; AMOUNT OF PORTALS IN LEVEL IS NOT 2! AMOUNT:" + portals.Length);
			}
			return;
		}

		gameObject.AddComponent<PortalBehaviour>();
		portalBehaviour = gameObject.GetComponent<PortalBehaviour>();
	}

	void Update()
	{

	}

	/// <summary>
	/// Forwards each move to the solution trace, which SaveSolution later persists when the level
	/// is complete.
	/// </summary>
	public void OnCubeMoved(LogMoveComponent action)
	{
		solutionTraceScript.OnCubeMove(action);
	}

	/// <summary>
	/// initLevel is passed only to switches, letting them set their starting state during setup.
	/// </summary>
	public void UpdateAfterMove(bool initLevel = false)
	{
		// Each cached object must carry its matching behaviour component, or GetComponent returns
		// null and the call throws.
		int len = switchesArr.Length;
		for (int i = 0; i < len; i++)
		{
			switchesArr[i].GetComponent<SwitchBehaviour>().UpdateSwitch(initLevel);
		}

		len = doorsArr.Length;
		for (int i = 0; i < len; i++)
		{
			doorsArr[i].GetComponent<DoorBehaviour>().UpdateDoor();
		}

		len = colorChangerArr.Length;
		for (int i = 0; i < len; i++)
		{
			colorChangerArr[i].GetComponent<ColorChangerBehaviour>().UpdateColorChanger();
		}

		len = crumbleTileArr.Length;
		for (int i = 0; i < len; i++)
		{
			crumbleTileArr[i].GetComponent<CrumbleTileBehaviour>().UpdateTile();
		}

		if(portalBehaviour)
		{
			portalBehaviour.UpdatePortals();
		}

		// Runs last, unlocking every cube so the next move can be made once the elements have
		// updated.
		ToggleMovableCubesOnField(false);
	}

	/// <summary>
	/// Collects Grid children once each, orders them with DepthSorting, then sets z = startZ +
	/// rank, so later-sorted objects get larger z.
	/// </summary>
	private void HandleDepthSortingForGridObjects()
	{
		// -- Handling bridges and other objects on grid for depth sorting
		List<Transform> gridArr = new List<Transform>();
		int i;
		Transform child;
		int amount = gameObjectHolder.transform.childCount;
		
		for (i = 0; i < amount; i++) 
		{
			child = gameObjectHolder.transform.GetChild(i);
			Grid childGrid = child.GetComponent<Grid>();
			if(childGrid && gridArr.IndexOf(child) == -1)
			{
				gridArr.Add(child);
			}
		}

		gridArr.Sort(new DepthSorting());
		amount = gridArr.Count;

		for (i = 0; i < amount; i++) 
		{
			child = gridArr[i];
			Grid childGrid = child.GetComponent<Grid>();

			if(childGrid)
			{
				child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, childGrid.startZ + i);
			}
		}
	}
	
	/// <summary>
	/// Returns the cell's corner in the holder's local space without flooring. Example:
	/// contentZeroX -300, cell step 100, gridX 2 gives -100.
	/// </summary>
	public Vector3 GridPosToScreenPos(float gridX, float gridY, float objectZ = 0)
	{
		Vector3 screenPos = new Vector3();
		screenPos.x = contentZeroX + (gridX * (avgTileImageWidth - avgTileWidthDiff));
		screenPos.y = contentZeroY +(gridY * (avgTileImageHeight - avgTileHeightDiff));
		screenPos.z = objectZ;
		return screenPos;
	}

	/// <summary>
	/// Applies the holder's scale and position but not its rotation. Example: local -100, scale
	/// 0.8, holder x 480 gives 400.
	/// </summary>
	public Vector3 GlobalGridPosToScreenPos(float gridX, float gridY, float objectZ = 0)
	{
		Vector3 screenPos = GridPosToScreenPos(gridX, gridY, objectZ);
		Vector3 globalPos = new Vector3(screenPos.x * gameObjectHolderScale.x, screenPos.y * gameObjectHolderScale.y, screenPos.z);
		globalPos.x += gameObjectHolder.transform.position.x;
		globalPos.y += gameObjectHolder.transform.position.y;
		return globalPos;
	}

	public void checkLevelFinished()
	{
		bool levelFinished = true;
		// A level with no GoalBehaviour children never counts as finished.
		bool goalFound = false;

		Transform child;
		int i, amount = gameObjectHolder.transform.childCount;

		for(i = 0; i < amount; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);

			GoalBehaviour goalBehaviour = child.GetComponent<GoalBehaviour>();
			if(goalBehaviour != null)
			{
				goalFound = true;
				if(goalBehaviour.IsComplete() == false)
				{
					levelFinished = false;
				}
			}
		}

		if(levelFinished && goalFound)
		{
			if(levelFinishHandled == false)
			{
				// Random.Range on ints excludes the upper bound, so this picks sound variant 1 or
				// 2.
				SoundManager.PlaySFX(SoundManager.Load("All_blocks_at_end" + UnityEngine.Random.Range(1, 3)));

				SetCubesToComplete();
				// The trace is saved and disabled before the delayed scene change.
				solutionTraceScript.SaveSolution();
				GameSettings.Instance.solutionTrace = false;
				GameSettings.Instance.SaveLastLoadedLevel(Application.loadedLevelName);

				RemoveTapGestures();
				RemoveEndspotBellyparts();

				StartCoroutine(DelayLevelCompleted());
			}
			// Set on every finished call, so the block above runs only the first time.
			levelFinishHandled = true;
		}
	}

	/// <summary>
	/// Flags every cube as disabled rather than removing components.
	/// </summary>
	private void RemoveTapGestures()
	{
		Transform child;
		int i, amount = gameObjectHolder.transform.childCount;

		for(i = 0; i < amount; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);
			CubeDefault cubeScript = child.GetComponent<CubeDefault>();
			if(cubeScript != null)
			{
				cubeScript.cubeDisabled = true;
			}
		}

	}

	/// <summary>
	/// In children whose name contains "Goal", sprites whose name contains "Item" are made fully
	/// transparent.
	/// </summary>
	private void RemoveEndspotBellyparts()
	{
		Transform child;
		int i, amount = gameObjectHolder.transform.childCount;
		
		for(i = 0; i < amount; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);
			
			if(child.name.IndexOf("Goal") != -1)
			{
				tk2dSprite[] spriteArr = child.GetComponentsInChildren<tk2dSprite>();
				foreach(tk2dSprite sprite in spriteArr)
				{
					if(sprite.name.IndexOf("Item") != -1)
					{
						sprite.color = new Color(1, 1, 1, 0);
					}
				}
			}
		}
	}

	private void SetCubesToComplete()
	{
		// Cube completions are staggered: the first runs at 0.2 s, then 0.3, 0.4, … in child
		// order.
		float firstDelay = 0.2f;
		float delayBetweenCalls = 0.1f;
		Transform child;

		int i;
		int amount = gameObjectHolder.transform.childCount;
		int cubesCompleted = 0;
		
		for(i = 0; i < amount; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);
			CubeDefault cubeScript = child.GetComponent<CubeDefault>();

			if(cubeScript != null)
			{
				// -- Disable touch
				Destroy(child.GetComponent<TapGesture>());

				// -- Set Complete -> Delayed for each cube
				StartCoroutine(ShowDelayedCubeComplete(firstDelay + (delayBetweenCalls * cubesCompleted), cubeScript));

				cubesCompleted++;
			}
		}
	}

	private IEnumerator ShowDelayedCubeComplete(float delay, CubeDefault cubeScript)
	{
		yield return new WaitForSeconds(delay);
		cubeScript.SetCompleteAnimation();
	}

	/// <summary>
	/// 2.5 s lets the completion animations play; the 0.6 s wait matches ClearLevel's tween length
	/// before the scene changes.
	/// </summary>
	private IEnumerator DelayLevelCompleted()
	{
		yield return new WaitForSeconds(2.5f);
		ClearLevel();

		yield return new WaitForSeconds(0.6f);

		// The zone is the second underscore-separated part of the scene name, so "Level_3_07"
		// loads "ResultScreen3"; a name without an underscore or with a non-numeric part throws.
		string[] levelNameArr = Application.loadedLevelName.Split('_');
		int zone = System.Convert.ToInt32(levelNameArr[1]);

		GameSettings.Instance.sceneLoadingManager.LoadNewScene("ResultScreen" + zone, false);
	}

	/// <summary>
	/// Tweens the board up by one screen height, the interface down by 300 and the star indicator
	/// up by 200, all over 0.6 s; "InterfaceElements" must exist.
	/// </summary>
	public void ClearLevel()
	{
		Vector3 newPosition = new Vector3(gameObjectHolder.transform.position.x, gameObjectHolder.transform.position.y + tk2dCamera.Instance.nativeResolutionHeight, gameObjectHolder.transform.position.z);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("position", newPosition);
		tweenParms.Ease(EaseType.EaseInBack);
		HOTween.To(gameObjectHolder.transform, 0.6f, tweenParms);

		GameObject interfaceElements = GameObject.Find("InterfaceElements");
		newPosition = new Vector3(interfaceElements.transform.position.x, interfaceElements.transform.position.y - 300, interfaceElements.transform.position.z);
		tweenParms = new TweenParms();
		tweenParms.Prop("position", newPosition);
		tweenParms.Ease(EaseType.EaseInBack);
		HOTween.To(interfaceElements.transform, 0.6f, tweenParms);

		GameObject starIndi = GameObject.Find("StarIndication");
		if(starIndi != null)
		{
			Vector3 newPosition2 = new Vector3(starIndi.transform.position.x, starIndi.transform.position.y + 200, starIndi.transform.position.z);
			TweenParms tweenParms2 = new TweenParms().Prop("position", newPosition2).Ease(EaseType.EaseInBack);
			HOTween.To(starIndi.transform, 0.6f, tweenParms2);
		}
	}

	// -- utils

	public GameObject[] GetGoOnTile(float gridX, float gridY)
	{
		// Holds at most three objects per cell; a fourth match overflows the array. Unused slots
		// stay null, and cells are matched by exact float equality.
		GameObject[] arr = new GameObject[3];

		Transform child;
		int i;
		int amount = gameObjectHolder.transform.childCount;
		int counter = 0;

		for (i = 0; i < amount; i++) 
		{
			child = gameObjectHolder.transform.GetChild(i);
			Grid childGrid = child.GetComponent<Grid>();
			if(childGrid != null && childGrid.gridX == gridX && childGrid.gridY == gridY )
			{	
				arr[counter] = child.gameObject;
				counter++;
			}
		}

		return arr;
	}

	/// <summary>
	/// Returns the first object on the cell whose tag contains "Bridge", or null.
	/// </summary>
	public GameObject GetBridgeOnTile(float gridX, float gridY)
	{
		GameObject[] arr = GetGoOnTile(gridX, gridY);
		int amount = arr.Length;

		for (int i = 0; i < amount; i++) 
		{
			GameObject go = arr[i];
			if(go && go.tag.IndexOf("Bridge") != -1)
			{
				return go;
			}
		}

		return null;
	}

	public bool PortalOnTile(float gridX, float gridY)
	{
		bool found = false;

		GameObject[] arr = GetGoOnTile(gridX, gridY);
		int amount = arr.Length;
		
		for (int i = 0; i < amount; i++) 
		{
			if(arr[i] != null && arr[i].tag.IndexOf("Portal") != -1)
			{
				found = true;
			}
		}

		return found;
	}

	/// <summary>
	/// Locking also clears handledSwipeForThisTurn, readying each cube for a new turn; unlocking
	/// leaves that flag as it is.
	/// </summary>
	public void ToggleMovableCubesOnField(bool lockCube)
	{
		Transform child;
		int amount = gameObjectHolder.transform.childCount;
		int i;
		
		for( i = 0; i < amount; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);
			CubeDefault cubeScript = child.GetComponent<CubeDefault>();
			if(cubeScript != null)
			{
				if(lockCube)
				{
					cubeScript.handledSwipeForThisTurn = false;
				}

				cubeScript.cubeLocked = lockCube;
			}
		}
	}

	public void CreateNewCube(float gridX, float gridY, string type, string startAnim, float depth = 0, bool loopAnim = true)
	{
		GameObject newCube;

		// An unknown type is logged and falls back to a blue cube, so a cube is always created.
		switch(type)
		{
		case "CubeBlue":
			newCube = (GameObject)Instantiate(blueCube);
			break;
		case "CubeGreen":
			newCube = (GameObject)Instantiate(greedCube);
			break;
		case "CubeOrange":
			newCube = (GameObject)Instantiate(orangeCube);
			break;
		case "CubePink":
			newCube = (GameObject)Instantiate(pinkCube);
			break;
		case "Stone":
			newCube = (GameObject)Instantiate(stone);
			break;
		case "CubeStone":
			newCube = (GameObject)Instantiate(stoneCube);
			break;

		default :
			Debug.Log("-- ERROR -- type " + type + " not found");
			newCube = (GameObject)Instantiate(blueCube);
			break;
		}

		newCube.transform.parent = gameObjectHolder.transform;
		// Placement uses the same floored formula as OrganizeLevel's second pass with the final
		// origin, so new cubes line up with laid-out tiles.
		newCube.transform.localPosition = new Vector3(Mathf.Floor(contentZeroX + (gridX * (avgTileImageWidth - avgTileWidthDiff))), Mathf.Floor(contentZeroY + (gridY * (avgTileImageHeight - avgTileHeightDiff))), depth);
		newCube.transform.localScale = new Vector3(1, 1, 1);

		// The prefab must carry Grid and AnimationComponent; CubeDefault is optional.
		Grid childGrid = newCube.transform.GetComponent<Grid>();	
		childGrid.gridX = gridX;
		childGrid.gridY = gridY;

		
		AnimationComponent animationComponent = newCube.GetComponent<AnimationComponent>();
		animationComponent.SetNextAnimation(startAnim, loopAnim, true, null);
		
		CubeDefault cubeDefaultScript = newCube.GetComponent<CubeDefault>();
		if(cubeDefaultScript != null)
		{
			cubeDefaultScript.init();
		}
	}

	private void ShowLevelName()
	{
		// Both the level name and the achievement banner spawn at a fixed world point and are
		// parented to this object's parent.
		GameObject levelName = (GameObject)Instantiate(levelNamePrefab, new Vector3(720, 1120, -250), Quaternion.identity);
		
		levelName.transform.parent = transform.parent;
	}

	public void ShowAchievementUnlocked(string id)
	{
		GameObject achievementObj = (GameObject)Instantiate(achievementUnlockedPrefab, new Vector3(720, 1120, -250), Quaternion.identity);
		
		achievementObj.transform.parent = transform.parent;

		achievementObj.GetComponent<AchievementUnlockedScript>().ShowAchievement(id);
	}

	public void CheckTurnedToStone()
	{
		Transform child;
		int childCount = gameObjectHolder.transform.childCount;
		int stillColored = 0;
		
		for(int i = 0; i < childCount; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);
			
			// Counts cubes other than CubeStone that are not destroyed; a zero count, including a
			// level with no cubes left, triggers the STONE achievement.
			if(child.tag.IndexOf("Cube") != -1 && child.tag != "CubeStone" && !child.GetComponent<CubeDefault>().cubeDestroyed)
			{
				stillColored++;
			}
		}

		if(stillColored == 0)
		{
			AchievementSettings.Instance.Trigger("STONE");
		}
	}

	// -- Warp cube down
	public void WarpCubeDown( GameObject cube, float delay)
	{
		// The cube starts 1100 units above its place with its first child squashed to zero width.
		// It falls and stretches to (1.5, 0.5) over 0.3 s, then settles to (1, 1).
		Vector3 endposition = new Vector3(cube.transform.position.x, cube.transform.position.y, cube.transform.position.z);
		Vector3 position = new Vector3(cube.transform.position.x, cube.transform.position.y, cube.transform.position.z);
		Vector3 startposition = new Vector3(cube.transform.position.x, cube.transform.position.y + 1100, cube.transform.position.z);
		// The extra depth offset is -250 while falling and is set to -100 at delay + 0.4, after
		// the landing tweens finish.
		cube.GetComponent<DepthSorter>().extraYDepth = -250;
		cube.transform.position = startposition;

		Transform childTr = cube.transform.GetChild(0);
		childTr.localScale = new Vector3(0, 1, 1);	

		HOTween.To(cube.transform, 0.3f, new TweenParms().Prop("position", endposition).Delay(delay));
		HOTween.To(childTr, 0.3f, new TweenParms().Prop("localScale", new Vector3(1.5f, 0.5f, 1)).Delay(delay));
		HOTween.To(childTr, 0.1f, new TweenParms().Prop("localScale", new Vector3(1f, 1f, 1)).Delay(delay + 0.3f));

		StartCoroutine(PlayFallSfx(delay));
		StartCoroutine(SetCubePosition(delay + 0.4f, cube, position));
	}

	private IEnumerator PlayFallSfx(float delay)
	{
		yield return new WaitForSeconds(delay);
		SoundManager.PlaySFX(SoundManager.Load("fall_into_screen"));
	}

	private IEnumerator SetCubePosition(float delay, GameObject cube, Vector3 position)
	{
		yield return new WaitForSeconds(delay);
		cube.GetComponent<DepthSorter>().extraYDepth = -100;
	}

	/// <summary>
	/// Only cubes with onGoal set rise 1100 units, each stretched tall, starting 0.1 s apart.
	/// </summary>
	public void WarpCubesUp()
	{
		Transform child;
		int childCount = gameObjectHolder.transform.childCount;
		int i;
		float delay = 0;
		
		for(i = 0; i < childCount; i++)
		{
			child = gameObjectHolder.transform.GetChild(i);

			CubeDefault cubeScript = child.GetComponent<CubeDefault>();
			if(cubeScript != null && cubeScript.onGoal)
			{
				Vector3 endposition = new Vector3(child.transform.position.x, child.transform.position.y + 1100, child.transform.position.z);
				
				Transform childTr = child.transform.GetChild(0);
				HOTween.To(child.transform, 0.3f, new TweenParms().Prop("position", endposition).Delay(delay));
				HOTween.To(childTr, 0.3f, new TweenParms().Prop("localScale", new Vector3(0.2f, 1.5f, 1)).Delay(delay));

				delay += 0.1f;
			}
		}
	}
}
