/*
 * Green cube with the base movement that plays a one-shot jiggle when hit, unless disabled.
 */
using UnityEngine;

public class CubeGreenBehaviour : CubeDefault, ICollidable {
	public virtual void OnCollision(string collFromDir, GameObject collidedGo) {
    if(cubeDisabled) {
      return;
    }
    ChangeAnimation("jiggle", false);
  }
}
