/*
 * Pink cube whose followers mirror its swipe. The swiped pink cube moves as asked, while the other
 * cubes with its tag and the CubeStone cubes get the opposite direction with the same move id.
 */
using UnityEngine;

public class CubePinkBehaviour : CubeDefault, ICollidable {
  /// <summary>
  /// Gathers cubes the same way as the base group move, but each receives the opposite swipe:
  /// swiping "left" sends "right" to the others.
  /// </summary>
  public override void MoveAllObjectsInTag(string swipeType, float moveId) {
    string oppositeSwipeType = GetOppositSwipeType(swipeType);
    GameObject[] currGos = GameObject.FindGameObjectsWithTag(tag);
    GameObject[] currGosEnemy = GameObject.FindGameObjectsWithTag("CubeStone");
    GameObject[] currGosCombined = new GameObject[currGos.Length + currGosEnemy.Length];
    currGos.CopyTo(currGosCombined, 0);
    currGosEnemy.CopyTo(currGosCombined, currGos.Length);
    
    foreach(GameObject go in currGosCombined) {
      if(go == this.gameObject) {
        continue;
      }      
      CubeDefault cubeBehav = (CubeDefault)go.GetComponent("CubeDefault");
			if(cubeBehav.handledSwipeForThisTurn) {
				continue;
			}
      cubeBehav.HandleSwipe(oppositeSwipeType, moveId, false);
    }
  }

  /// <summary>
  /// Stone-only variant, reversed in the same way.
  /// </summary>
  public override void MoveEnemyCubes(string swipeType, float moveId){
    string oppositeSwipeType = GetOppositSwipeType(swipeType);
    GameObject[] currGos = GameObject.FindGameObjectsWithTag("CubeStone");
    foreach(GameObject go in currGos) {
      if(go == this.gameObject) {
        continue;
      }
      CubeDefault cubeBehav = (CubeDefault)go.GetComponent("CubeDefault");
			if(cubeBehav.handledSwipeForThisTurn) {
				continue;
			}
      cubeBehav.HandleSwipe(oppositeSwipeType, moveId, false);
    }
  }

  public virtual void OnCollision(string collFromDir, GameObject collidedGo) {
    if(cubeDisabled) {
      return;
    }			
    ChangeAnimation("jiggle", false);
  }
}
