/*
 * Plays a bump animation on a stone when something hits it, mirrored from the mover's swipe
 * direction. The AnimationComponent is fetched on each call.
 */
using UnityEngine;

public class StoneEffectBehaviour : MonoBehaviour, ICollidable {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public void ChangeAnimation(string animationName, bool loop, bool snap = true)
  {		
		AnimationComponent animationComp = GetComponent<AnimationComponent>();
    animationComp.SetNextAnimation(animationName, loop, snap, null);
  }	 
	 public void OnCollision(string collFromDir, GameObject collidedGo) {
	   // collFromDir is the mover's swipe, so a cube moving "left" hits the stone's right side and
	   // plays "bump_right".
	   switch(collFromDir) {
	     case "left":
	       ChangeAnimation("bump_right", false);
	     break;
	    case "right":
	       ChangeAnimation("bump_left", false);
	     break;
       case "down":
         ChangeAnimation("bump_top", false);
       break;
       case "up":
         ChangeAnimation("bump_bottom", false);
       break;
	   }
	 }
}
