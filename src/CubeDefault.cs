/*
 * Base behaviour for a grid cube: it turns a press-and-drag into a swipe, checks the target cell
 * through the level, and then moves, bumps or pushes the cube. init has to run first, so that
 * level, grid and moveComp are set and the tk2d press and release handlers are attached. The
 * swiped cube makes the original move with a fresh random move id. After 0.1 s, every other cube
 * with its tag, plus CubeStone cubes, is sent the same swipe and id, and handledSwipeForThisTurn
 * keeps a cube from acting twice. MoveObject updates onGoal, which OnMoveComplete turns into
 * animations and a level-finished check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CubeDefault : MonoBehaviour, IMovable
{		
	protected LevelScript level;	
	protected Grid grid;
	protected MoveComponent moveComp;
	public float traceId;
  private Vector3 startTouch;
  private Vector2 startTouch2;
	private bool touchBeginDetected;
	[HideInInspector]
  public bool onGoal;
  /// <summary>
  /// Set only when a move brings the cube onto its goal from off it, so the end sound in
  /// OnMoveComplete plays once per arrival.
  /// </summary>
  private bool onGoalUnique;
  /// <summary>
  /// Distance, in the pixel units of Input.mousePosition, that the pointer must travel from the
  /// press point along one axis before a swipe counts.
  /// </summary>
  public float swipeSence = 29f;
  public float swipeTimeout = 60f;
	/// <summary>
	/// Move id this cube last registered with MoveManager; it is reported and reset to 0 in
	/// OnMoveComplete.
	/// </summary>
	private float currMoveId;
	private AnimationComponent animationComp;
  private bool completeAnimationStarted;

	[HideInInspector]
	public bool handledSwipeForThisTurn;
  [HideInInspector]
  public bool cubeDisabled;
  [HideInInspector]
  public bool cubeLocked;
  [HideInInspector]
  public bool cubeDestroyed;

	// Use this for initialization
	void Start () {
	}

  /// <summary>
  /// Must run before the cube gets input, since presses use level and swipes use grid and moveComp.
  /// It ends by working out the starting goal state.
  /// </summary>
  public void init() {
    GameObject levelGo = GameObject.Find("Level");
    level = levelGo.GetComponent<LevelScript>();
    
    grid = gameObject.GetComponent("Grid") as Grid;
    moveComp = gameObject.GetComponent("MoveComponent") as MoveComponent;
    gameObject.GetComponent<tk2dUIItem>().OnDownUIItem += this.OnCubeDown;                
    gameObject.GetComponent<tk2dUIItem>().OnReleaseUIItem += this.OnCubeRelease;                
    IsCubeOnGoal();
  }

	/// <summary>
	/// The AnimationComponent is looked up once and cached; without one, the request is only
	/// logged.
	/// </summary>
	public virtual void ChangeAnimation(string animationName, bool loop, bool snap = true, string[] animationArr = null) {
		if(!animationComp) {
			animationComp = GetComponent<AnimationComponent>();
		}
		if(animationComp != null) {
    	animationComp.SetNextAnimation(animationName, loop, snap, animationArr);
		}
		else {
			Debug.LogWarning("CubeDefault ChangeAnimation: animationComp is null for animationName=" + animationName);
		}
    
  }

	/// <summary>
	/// Starts tracking a press at the pointer position. A second press while one is being tracked
	/// is ignored, as is any press while the cube is locked or disabled.
	/// </summary>
	public virtual void OnCubeDown(tk2dUIItem currUIItem)
	{		
		if(cubeLocked) {
			return;
		}
		if(touchBeginDetected) {
			return;
		}
    if(cubeDisabled) {
      return;
    }
		startTouch = Input.mousePosition;		
		touchBeginDetected = true;
		ChangeAnimation("press", false);
		level.ToggleMovableCubesOnField(true);
	}

	/// <summary>
	/// Stops tracking; the level toggle is switched back off here only if no move is running.
	/// </summary>
	public void OnCubeRelease(tk2dUIItem currUIItem)
	{
		touchBeginDetected = false;
		if(!moveComp.isMoving()) {
			level.ToggleMovableCubesOnField(false);
		}
	}

	void Update () 
	{
		if(!touchBeginDetected) {
			return;
		}

    if(cubeDisabled) {
      return;
    }
		
		if(cubeLocked && !touchBeginDetected) {
			return;
		}
    Vector3 currTouch = Input.mousePosition;                            
    string swipeType = string.Empty;

    // Horizontal drags win over vertical ones. With swipeSence 29, a press at (100,100) and the
    // pointer at (60,150) give dx 40 > 29, so the swipe is "left" although y moved 50. Screen y
    // grows upward, so a larger current y means "up".
    if(startTouch.x - currTouch.x > swipeSence) {
      swipeType = "left";
    }
    else if(startTouch.x - currTouch.x < -swipeSence) {
      swipeType = "right";
    }
    else if(startTouch.y - currTouch.y < -swipeSence) {
      swipeType = "up";
    }
    else if(startTouch.y - currTouch.y > swipeSence) {
      swipeType = "down";
    }

		if(swipeType != string.Empty) {
			Vector2 startGridPos = new Vector2(grid.gridX, grid.gridY);
      // Tracking ends before the moving check, so a swipe made while the cube is still moving is
      // dropped and needs a new press.
      touchBeginDetected = false;
			if(moveComp.isMoving()) {			
				return;
			}
			
			bool moved = HandleSwipe(swipeType);			
			// Logged with the position before the move and whether the cube moved.
			OnCubeMoved(swipeType, startGridPos, moved);
			
		}
	}
	
	/// <summary>
	/// A moveId of 0 marks the player's own swipe on this cube (original); it draws a new id from 1
	/// to 999999, which the group move passes on. pushed is true when CubeOrangeBehaviour shoves
	/// this cube. The method returns true if the cube moves, and false if it bumps or is disabled.
	/// </summary>
	public virtual bool HandleSwipe(string swipeType, float moveId = 0, bool pushed = false)
	{
    if(cubeDisabled) {
      return false;
    }

    bool original = false;
		if(moveId == 0) {
			original = true;
			if(moveId == 0) {
				moveId = Random.Range(1, 1000000);
			}
		}
		float moveX = 0;
		float moveY = 0;
		switch(swipeType) {
			case "left":
				moveX = -1;
			break;
			case "right":
				moveX = 1;
			break;
			case "down":
			  moveY = -1;
			break;
			case "up":
				moveY = 1;
			break;
		}		
		
		CollisionData collisionData = GetCollisionInfoFromPos(this.gameObject, moveX, moveY, swipeType, original);		
		HandleCubeAudio(collisionData.canMove, original, pushed);
		if(!collisionData.canMove) {
			// A cube in the way, when this one isn't itself being pushed, gets a chance to move
			// out first through OnCollisionWithCube.
			if(collisionData.objectCollided != null && collisionData.objectCollided.tag.IndexOf("Cube") != -1 && !pushed) {
				collisionData.canMove = OnCollisionWithCube(collisionData, swipeType, moveX, moveY, moveId, original);
			}
			if(!collisionData.canMove) {
				// Still blocked: play a fake move and the bump animation, then notify the object
				// hit through ICollidable, or play a bump sound if nothing was hit.
				moveComp.fakeMove(moveX, moveY, grid.gridX, grid.gridY);
				ChangeAnimation(GetAnimationNameFromSwipe(swipeType), false);
				if(collisionData.objectCollided != null) {
					ICollidable behav = collisionData.objectCollided.GetComponent("ICollidable") as ICollidable;
					behav.OnCollision(swipeType, this.gameObject);
					if(collisionData.objectCollided.tag.IndexOf("Cube") != -1) {
						AchievementSettings.Instance.Trigger("COLLISION");
					}
				}
				else {
          string effect = "block_bumps_into_another_block_var" + Random.Range(1,5);
					SoundManager.PlaySFX(SoundManager.Load(effect));
				}

				handledSwipeForThisTurn = true;
        if(original) {
          // A bump ends the player's own move, so the level toggle is switched off at once.
          level.ToggleMovableCubesOnField(false);
        }
        return false;
      }
		}
    else {
			moveId = MoveObject(moveX, moveY, moveId, swipeType, collisionData, original);

			if(pushed) {
				// A pushed cube shows the bump from the opposite side: pushed "left" plays
				// "bump_right".
				var bumpAnimationName = GetAnimationNameFromSwipe(GetOppositSwipeType(swipeType));
				ChangeAnimation(bumpAnimationName, false);			
			}
			else {
				ChangeAnimation("release", false);
			}
		}
		if(original) {		  
			// Only the swiped cube starts the delayed group move; followers never start their own.
			StartCoroutine(DelayMoveAllObjects(swipeType, moveId));
		}
    handledSwipeForThisTurn = true;
		return true;
  }

  /// <summary>
  /// Blocked moves are silent here. The swiped cube plays a move sound, a pushed cube plays a bump
  /// plus an others-move sound, and a follower plays a move sound.
  /// </summary>
  private void HandleCubeAudio(bool move, bool original, bool pushed) {
    if(move) {
      if(original) {
        string effect = "move_block_var" + Random.Range(1,5);
        SoundManager.PlaySFX(SoundManager.Load(effect));
      }
      else if(pushed) {
        SoundManager.PlaySFX(SoundManager.Load("block_bumps_into_another_block_var" + Random.Range(1,5)));
        SoundManager.PlaySFX(SoundManager.Load("other_blocks_move_var" + Random.Range(1,5)));
      }
      else {
        SoundManager.PlaySFX(SoundManager.Load("move_block_var" + Random.Range(1,5)));
      }
    }
  }
  /// <summary>
  /// An unknown swipe type yields "none".
  /// </summary>
  private string GetAnimationNameFromSwipe(string swipeType) {
    string animationName = "none";
    switch(swipeType) {
      case "left":
        animationName = "bump_left";
      break;
      case "right":
        animationName = "bump_right";
      break;
      case "down":
        animationName = "bump_bottom";
      break;
      case "up":
        animationName = "bump_top";
      break;
    }
    return animationName;
  }
  /// <summary>
  /// The player's own swipe never pushes: it plays a bump sound and fails. A follower blocked by a
  /// cube with its tag, or by a CubeStone, first sends that cube the same swipe; if it moves, this
  /// cube follows into the freed cell. For example, two same-tag cubes sit side by side, the swipe
  /// is right, and the left cube is handled first. The right cube moves, then the left follows with
  /// canMove forced true, because its collision data was built before the cell was freed.
  /// </summary>
  public virtual bool OnCollisionWithCube(CollisionData currCollisionData, string swipeType, float moveX, float moveY, float moveId, bool original)
  {
    bool moveable = false;
    string effect = "block_bumps_into_another_block_var" + Random.Range(1,5);
		if(original) {
			SoundManager.PlaySFX(SoundManager.Load(effect));
			return false;
		}
    if(currCollisionData.objectCollided.tag == gameObject.tag || currCollisionData.objectCollided.tag == "CubeStone") {
			CubeDefault currCubeBehav = currCollisionData.objectCollided.GetComponent<CubeDefault>();
			// A cube already handled this turn isn't moved again, so this one stays blocked.
			if(currCubeBehav.handledSwipeForThisTurn) {
				return moveable;		
			}
			moveable = currCubeBehav.HandleSwipe(swipeType, moveId, false);
      if(moveable) { 				
        currCollisionData.canMove = true;
        MoveObject(moveX, moveY, moveId, swipeType, currCollisionData, original);
        ChangeAnimation("release", false);
      }
      else {
				SoundManager.PlaySFX(SoundManager.Load(effect));
      }
    }
    else {
			SoundManager.PlaySFX(SoundManager.Load(effect));
    }
    return moveable;
	}

  public IEnumerator DelayMoveAllObjects(string swipeType, float moveId) {
    yield return new WaitForSeconds(0.1f);
    MoveAllObjectsInTag(swipeType, moveId);
  }  
  /// <summary>
  /// Gathers cubes with this cube's tag, followed by all CubeStone cubes, and sends each one not
  /// yet handled the same swipe and move id. Every gathered object must carry a CubeDefault.
  /// </summary>
  public virtual void MoveAllObjectsInTag(string swipeType, float moveId) { 
    GameObject[] currGos = GameObject.FindGameObjectsWithTag(tag);
    GameObject[] currGosEnemy = GameObject.FindGameObjectsWithTag("CubeStone");
    GameObject[] currGosCombined = new GameObject[currGos.Length + currGosEnemy.Length];
    currGos.CopyTo(currGosCombined, 0);
    currGosEnemy.CopyTo(currGosCombined, currGos.Length);
    
    foreach(GameObject go in currGosCombined) {
      if(go == this.gameObject) {
        continue;
      }      
			CubeDefault cubeBehav = go.GetComponent<CubeDefault>();
			if(cubeBehav.handledSwipeForThisTurn) {
				continue;
			}
			cubeBehav.HandleSwipe(swipeType, moveId, false);
    }   
  }

  /// <summary>
  /// Any other value returns an empty string.
  /// </summary>
  public string GetOppositSwipeType(string swipeType) {
    string oppositeSwipeType = string.Empty;
		switch(swipeType) {
			case "left":
				oppositeSwipeType = "right";
			break;
			case "right":
				oppositeSwipeType = "left";
			break;
			case "down":		  
				oppositeSwipeType = "up";
			break;
			case "up":
				oppositeSwipeType = "down";
			break;
		}		
    return oppositeSwipeType;
  }

  /// <summary>
  /// Like MoveAllObjectsInTag, but sends the swipe only to CubeStone cubes.
  /// </summary>
  public virtual void MoveEnemyCubes(string swipeType, float moveId) { 
    GameObject[] currGos = GameObject.FindGameObjectsWithTag("CubeStone");
    foreach(GameObject go in currGos) {
      if(go == this.gameObject) {
        continue;
      }
      CubeDefault cubeBehav = go.GetComponent<CubeDefault>();
			if(cubeBehav.handledSwipeForThisTurn) {
				continue;
			}												  
			
			cubeBehav.HandleSwipe(swipeType, moveId, false);
    }
  }

  /// <summary>
  /// A zero offset checks the cube's own cell. fakeMove true sets the starting animation without
  /// reporting to MoveManager.
  /// </summary>
  void IsCubeOnGoal() {		
		CollisionData collisionData = this.GetCollisionInfoFromPos(this.gameObject, 0.0f, 0.0f, "down");
    if(collisionData.endTile) {
      onGoal = true;
    }
    else {
      onGoal = false;
    }
		OnMoveComplete(true);
  }

  /// <summary>
  /// Missing collision data is computed for the given offset. A movable result registers moveId,
  /// starts moveComp's move and advances the grid coordinates at once, so later checks in the same
  /// turn see the new cell. Returns moveId unchanged.
  /// </summary>
  public float MoveObject(float p_moveX, float p_moveY, float moveId, string direction, CollisionData currCollisionData = null, bool original = false)
  {			
		if(currCollisionData == null) {
			currCollisionData = GetCollisionInfoFromPos(this.gameObject, p_moveX, p_moveY, direction, false);					
		}
		
		if(currCollisionData.canMove) {
			currMoveId = moveId;
			MoveManager.Instance.RegisterMove(moveId);
			moveComp.MoveObject(grid.gridX, grid.gridY, grid.gridX + p_moveX, grid.gridY + p_moveY);
			grid.gridX += p_moveX;
			grid.gridY += p_moveY;						

			if(currCollisionData.endTile) {								
				// Arriving from off the goal sets onGoalUnique; moving goal to goal leaves it
				// unchanged, and leaving the goal clears it.
				if(!onGoal && currCollisionData.canMove) {
          onGoalUnique = true;
				}
        onGoal = true;
				if(original) {
					// HELPER fires only for a swiped cube reaching its goal, never for followers.
					AchievementSettings.Instance.Trigger("HELPER");
				}
			}
			else {
				onGoal = false;
        onGoalUnique = false;
			}          			
		}
    return moveId;
  }

	
	
	/// <summary>
	/// Scans every object on the target cell. Movement is allowed only if something walkable was
	/// seen (a tile, switch, open door, portal, crumbled wall, walkable bridge or intact crumble
	/// tile) and nothing blocking was recorded. Later objects override earlier ones, so a crumbled
	/// CrumbleTile after its Tile still blocks. checkIntended is not read.
	/// </summary>
	public virtual CollisionData GetCollisionInfoFromPos (GameObject go, float moveX, float moveY, string direction, bool checkIntended = false)
	{		
    	CollisionData collisionData = new CollisionData();	
			collisionData.canMove = true;
			Grid grid = go.GetComponent<Grid>();
			GameObject[] goTiles = level.GetGoOnTile (grid.gridX + moveX, grid.gridY + moveY);
      GameObject bridgeGo = level.GetBridgeOnTile (grid.gridX, grid.gridY);
			GameObject currUniGo;
			bool tileDetected = false;
			for(int i = 0; i < goTiles.Length; i++) {
				currUniGo = goTiles[i];
				if(currUniGo) {
          if(currUniGo.tag.IndexOf("Tile") != -1) {
				    tileDetected = true;
          }
					if(currUniGo.tag.IndexOf("Environment") != -1) {
						collisionData.objectCollided = currUniGo;
					}
					if(currUniGo.tag.IndexOf("Interactive") != -1) {
						collisionData.objectCollided = currUniGo;
					}
					if(currUniGo.tag.IndexOf("Cube") != -1) {
						collisionData.objectCollided = currUniGo;
					}				
					// The colour is the tag text after "Cube": "CubeRed" gives "Red", so only a
					// tag containing "GoalRed" counts as this cube's goal.
					string cubeColor = gameObject.tag.Split(new string[]{"Cube"}, System.StringSplitOptions.RemoveEmptyEntries)[0];
					if(currUniGo.tag.IndexOf("Goal" + cubeColor) != -1) {
						collisionData.endTile = currUniGo;
					}

					if(currUniGo.tag.IndexOf("Switch") != -1) {
            tileDetected = true;
					}
					if(currUniGo.tag.IndexOf("Door") != -1) {
            if(currUniGo.GetComponent<DoorBehaviour>().open) {
              tileDetected = true;
            }
					}
					if(currUniGo.tag.IndexOf("Portal") != -1) {
            tileDetected = true;
					}
            if(currUniGo.tag.IndexOf("CrumbleWall") != -1) {
              if(currUniGo.GetComponent<CrumbleWallBehaviour>().crumbled) {
                tileDetected = true;
              }
              else {
                collisionData.objectCollided = currUniGo;
              }
            }
					if(currUniGo.tag.IndexOf("Bridge") != -1) {
            tileDetected = currUniGo.GetComponent<BridgeBehaviour>().CheckWalkable(direction);
            if(tileDetected) {
              AchievementSettings.Instance.Trigger("BRIDGE");
            }
            else {
              // An unwalkable bridge stops the scan with nothing recorded as hit, so the caller
              // treats it as a plain bump.
              collisionData.objectCollided = null;
              break;
            }
					}
          // A bridge under the cube that can't be left in this direction blocks the move the same
          // way.
          if(bridgeGo != null) {
            if(!bridgeGo.GetComponent<BridgeBehaviour>().CheckWalkable(direction)) {
              tileDetected = false;
              collisionData.objectCollided = null;
              break;
            }
          }
				  if(currUniGo.tag.IndexOf("CrumbleTile") != -1) {
						if(currUniGo.GetComponent<CrumbleTileBehaviour>().crumbled) {
							tileDetected = false;
						}
						else {
            	tileDetected = true;
						}
					}					
        }
    	}
      if(!tileDetected) {
        collisionData.canMove = false;
      }
      if(collisionData.objectCollided != null) {
        collisionData.canMove = false;
      }
    	return collisionData;
	}
	
	/// <summary>
	/// fakeMove true skips MoveManager. On the goal, the cube loops "goal_reached" and asks the
	/// level whether it is finished. Otherwise, stone-tagged cubes loop "idle_sit", and others get
	/// a list holding "idle_sit" three times plus "idle_blink".
	/// </summary>
	public void OnMoveComplete(bool fakeMove)
	{
		if(!fakeMove) {
			MoveManager.Instance.SetMoveComplete(currMoveId);
		}
		currMoveId = 0;
    if(onGoal) {
      ChangeAnimation("", true, false, new string[]{"goal_reached"});
      level.checkLevelFinished();
      if(onGoalUnique) {
        onGoalUnique = false;
        SoundManager.PlaySFX(SoundManager.Load("one_block_in_end_screen"));
      }
    }
		else {
			if(tag.IndexOf("Stone") != -1) {
				ChangeAnimation("", true, false, new string[]{"idle_sit"});
			}
			else {
				ChangeAnimation("", true, false, new string[]{"idle_sit","idle_sit","idle_sit", "idle_blink"});
			}
		}
  }

  /// <summary>
  /// Only the first call on a goal cube starts "goal_complete" and the sound 1.3 s later.
  /// </summary>
  public void SetCompleteAnimation() {
    if(onGoal && !completeAnimationStarted) {
      completeAnimationStarted = true;
      ChangeAnimation("", true, true, new string[]{"goal_complete"});
      StartCoroutine(PlayWarpOutSfx(1.3f));
    }
  }

  private IEnumerator PlayWarpOutSfx(float delay) {
    yield return new WaitForSeconds(delay);
    SoundManager.PlaySFX(SoundManager.Load("oddie_implode"));
  }
	
  void OnCubeMoved(string direction, Vector2 startGridPos, bool moved)
  {
		GameSettings settings = GameSettings.Instance;
		LogMoveComponent log = new LogMoveComponent(direction, startGridPos.x, startGridPos.y, moved);
    settings.OnCubeMoved(log);
  }

  /// <summary>
  /// A real move in progress is reported through OnMoveComplete first, so SetMoveComplete still
  /// runs for its id before the object goes.
  /// </summary>
  public void DestroyCube() {
    cubeDestroyed = true;
    if(moveComp.isMoving() && !moveComp.isFakeMove()) {
      OnMoveComplete(false);
    }
    Destroy(gameObject);
  }
}
