/*
 * Enemy cube that turns other cubes to stone. Pressing it only plays an animation and never starts
 * swipe tracking, so it moves when other code calls HandleSwipe on it. When it is blocked by a
 * cube of another tag, or such a cube bumps into it, that cube is disabled and swapped for a stone
 * cube.
 */
using UnityEngine;
using System.Collections;

public class EnemyBehaviour : CubeDefault, ICollidable {
	
  public override void OnCubeDown(tk2dUIItem currUIItem)
	{		
		ChangeAnimation("press", false);
	}

  /// <summary>
  /// Refuses to be pushed without marking itself handled, so the pusher simply bumps.
  /// </summary>
  public override bool HandleSwipe(string swipeType, float moveId, bool pushed)
  {
    if(pushed) {
      return false;
    }
    return base.HandleSwipe(swipeType, moveId, pushed);
  }

  /// <summary>
  /// A same-tag cube not yet handled is moved first and then followed, as in the base. Any other
  /// blocking cube goes to CollisionEffect.
  /// </summary>
  public override bool OnCollisionWithCube(CollisionData currCollisionData, string swipeType, float moveX, float moveY, float moveId, bool original)
  {
    bool moveable = false;
    if(currCollisionData.objectCollided.tag == gameObject.tag) {
      CubeDefault currCubeBehav = (CubeDefault)currCollisionData.objectCollided.GetComponent("CubeDefault");
      if(!currCubeBehav.handledSwipeForThisTurn) {
        moveable = currCubeBehav.HandleSwipe(swipeType, moveId, false);
        if(moveable) {
          currCollisionData.canMove = true;
          MoveObject(moveX, moveY, moveId, swipeType, currCollisionData, original);
          ChangeAnimation("release", false);
          return moveable;
				}
			}
    }
    CollisionEffect(currCollisionData.objectCollided);
    return moveable;
  }

  /// <summary>
  /// Same-tag objects are left alone. The other cube is disabled at once so it stops reacting, and
  /// is replaced after a short delay.
  /// </summary>
  private void CollisionEffect(GameObject collidedGo) {
    if(collidedGo.tag == gameObject.tag) {
      return;
    }

    CubeDefault otherCube = collidedGo.GetComponent<CubeDefault>();
    otherCube.cubeDisabled = true;
    StartCoroutine(TurnCubeToStone(collidedGo));
  }

  private IEnumerator TurnCubeToStone(GameObject collidedGo) {
    yield return new WaitForSeconds(0.07f);
    Grid collidedGrid = collidedGo.GetComponent<Grid>();
    // The stone cube takes the old cube's grid cell and sits 1 unit lower in z.
    level.CreateNewCube(collidedGrid.gridX, collidedGrid.gridY, "Stone", "stone_bump_top", collidedGo.transform.position.z - 1f, false);      
    RemoveCube(collidedGo);
	  SoundManager.PlaySFX(SoundManager.Load("block_turns_to_stone"));
    level.CheckTurnedToStone();
  }

  private void RemoveCube(GameObject currGo) {
    Debug.Log("RemoveCube " + currGo.tag);
    CubeDefault cubeBehav = currGo.GetComponent<CubeDefault>();
    cubeBehav.DestroyCube();
  }

  /// <summary>
  /// Called when a cube bumps into this one; the bumping cube is the one turned to stone.
  /// </summary>
  public virtual void OnCollision(string collFromDir, GameObject collidedGo) {
    CollisionEffect(collidedGo);
  }
}
