/*
 * Steps a child SkeletonAnimation through every animation in its skeleton data, one per finished
 * tap. Start subscribes OnTouch to the TapGesture, where Began sets touchStarted and Ended
 * advances. The skeleton is looked up on the first advance.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;

public class AnimationsLooper : MonoBehaviour {
	private bool touchStarted;
	private SkeletonAnimation skeleton;
	int animationIndex = 0;
    
	// Use this for initialization
	void Start () {
    TapGesture tapGesture = 
      GetComponent<TouchScript.Gestures.TapGesture>();
    tapGesture.StateChanged += new System.EventHandler<GestureStateChangeEventArgs>(OnTouch);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTouch(object sender, GestureStateChangeEventArgs evt)
	{
    if(evt.State == Gesture.GestureState.Began)
    {
      touchStarted = true;
		}
    else if(evt.State == Gesture.GestureState.Ended && touchStarted)
    {
      ShowNextAnimation();
    }
      
	}
  
  void ShowNextAnimation()
  {
    if(!skeleton) {
      skeleton = GetComponentInChildren<SkeletonAnimation>();
    }
    var animations = skeleton.state.Data.SkeletonData.Animations;
    Spine.Animation animation = animations[animationIndex];
    skeleton.animationName = animation.Name;
    animationIndex ++;
    // Wraps after the last entry: with 3 animations the index runs 0, 1, 2, 0.
    if(animationIndex == animations.Count) {
      animationIndex = 0;
    }
  }

}
