/*
 * Orange cube that pushes: unlike the base, its own swipe into a cube tries to shove that cube one
 * cell and follow it.
 */
using UnityEngine;

public class CubeOrangeBehaviour : CubeDefault, ICollidable {
  /// <summary>
  /// A same-tag cube that was already handled is left alone. A follower hitting a stone sends it a
  /// normal swipe; every other case passes pushed true, so the shoved cube won't push further and
  /// EnemyBehaviour refuses.
  /// </summary>
  public override bool OnCollisionWithCube(CollisionData currCollisionData, string swipeType, float moveX, float moveY, float moveId, bool original)
	{
		bool moveable = false;
		CubeDefault cubeBehav = (CubeDefault)currCollisionData.objectCollided.GetComponent("CubeDefault");
		if(currCollisionData.objectCollided.tag == gameObject.tag && cubeBehav.handledSwipeForThisTurn) {
			return moveable;
		}
		if(!original && currCollisionData.objectCollided.tag == "CubeStone") {
			moveable = cubeBehav.HandleSwipe(swipeType, moveId, false);
		}
		else {
			moveable = cubeBehav.HandleSwipe(swipeType, moveId, true);
		}
    if(moveable) { 				
      currCollisionData.canMove = true;
      MoveObject(moveX, moveY, moveId, swipeType, currCollisionData, original);
      ChangeAnimation("release", false);
			AchievementSettings.Instance.Trigger("PUSH");
			// MoveObject has already advanced the grid, so this checks the pushed cube's new cell:
			// orange at (2,3) pushing right ends at (3,3) and checks (4,3).
			if(level.PortalOnTile(grid.gridX + moveX, grid.gridY + moveY)) {
				AchievementSettings.Instance.Trigger("PORTAL_PUSH");
			}
    }
    else {
			SoundManager.PlaySFX(SoundManager.Load("block_bumps_into_another_block_var" + Random.Range(1,5)));
		}
    return moveable;
  }

  public virtual void OnCollision(string collFromDir, GameObject collidedGo) {
    if(cubeDisabled) {
      return;
    }
    ChangeAnimation("jiggle", false);
  }
}
