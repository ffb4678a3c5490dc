/*
 * Holds idle animation names and current/next playback state for one skeleton animation.
 */
using UnityEngine;
 
public class MultipleIdleAnimationComponent : MonoBehaviour
{
	public string[] defaultAnimation = {"idle_sit", "idle_blink"};
	
	public bool trace;
	
	private string currAnimation;
	private string nextAnimation;
	private bool snap;
	private bool loop;
	
	private SkeletonAnimation skeleton;	
}
