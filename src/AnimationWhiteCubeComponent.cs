/*
 * Plays the white cube's Spine animations on a child SkeletonAnimation and starts a looping
 * snoring sound on the first frame. SetNextAnimation either replaces the looping default or queues
 * a one-shot clip, together with a snap flag. Update applies the queued clip when it is allowed
 * to. Otherwise, once a non-default clip has run out, Update returns to the default and restarts
 * the snoring.
 */
using UnityEngine;

public class AnimationWhiteCubeComponent : MonoBehaviour {

	public bool trace;
	private SkeletonAnimation skeleton;	

	private string nextAnimation = string.Empty;
	public string defaultAnimation;
  private bool snap;
  private bool loop;
  private bool audioStarted;

	// Use this for initialization
	void Start () {
		skeleton = GetComponentInChildren<SkeletonAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
    if(!audioStarted) {
      audioStarted = true;
      // Random.Range with ints excludes the maximum, so the suffix is 1, 2 or 3.
      string effect = "white_block_snoring_var" + Random.Range(1,4);
      SoundManager.PlaySFX(gameObject, SoundManager.Load(effect), true);
    }
    if(nextAnimation != string.Empty) {
			if(snap || skeleton.state.ToString() == defaultAnimation || skeleton.state.Time >= skeleton.state.Animation.Duration) {
				skeleton.animationName = nextAnimation;
        // Requesting the clip that is already playing rewinds it to the start.
        if(skeleton.state.ToString() == nextAnimation) {
          skeleton.state.Time = 0;
		    }
        skeleton.loop = loop;
        nextAnimation = string.Empty;
        snap = false;

			}
		}
    else if(defaultAnimation != "None") {
			// && binds before ||, so snap alone switches back to the default; otherwise a
			// non-default clip must have reached its duration.
			if(snap || skeleton.state.ToString() != defaultAnimation && skeleton.state.Time >= skeleton.state.Animation.Duration) {
        string effect = "white_block_snoring_var" + Random.Range(1,4);
        SoundManager.StopSFXObject(gameObject);
        SoundManager.PlaySFX(gameObject, SoundManager.Load(effect), true);
				skeleton.animationName = defaultAnimation;
				skeleton.loop = true;
				snap = false;
			}
		}
	}

	public void SetNextAnimation(string animation, bool loop, bool snap = true) {
    if(loop) {
		  defaultAnimation = animation;
      this.snap = snap;
    }
    else {
      nextAnimation = animation;
		  this.snap = snap;
    }
	}
}
