/*
 * Drives a Spine skeleton's animation. Update either swaps in a queued one-shot animation or, when
 * nothing is queued, picks a random looping animation from defaultAnimation. SetNextAnimation
 * feeds both paths. The snap flag forces the swap on the next frame instead of waiting for the
 * current clip to reach its duration.
 */
using UnityEngine;
using Spine;

public class AnimationComponent : MonoBehaviour
{
	public bool trace;
	private string currAnimation;
	private string nextAnimation = string.Empty;
	private bool snap;
	private bool loop;
	public string[] defaultAnimation = new string[2]{"idle_sit",
													 "idle_blink"};

	private SkeletonAnimation skeleton;

	// Use this for initialization
	void Start()
	{
		skeleton = GetComponentInChildren<SkeletonAnimation>();

		if (skeleton.state != null && skeleton.state.Animation != null)
		{
			// Starts at a random point in the current clip, e.g. anywhere in 0–1.5 for a 1.5 s
			// clip, so copies of the object do not animate in step.
			float animationTime = UnityEngine.Random.Range(0, skeleton.state.Animation.Duration);
			skeleton.state.Time = animationTime;
		}
	}

	void Update()
	{
		//Next animation is not empty.
		if (nextAnimation != string.Empty)
		{

			if (snap || (skeleton.state.ToString() == currAnimation) || skeleton.state.Time >= skeleton.state.Animation.Duration)
			{
				skeleton.animationName = nextAnimation;
				// If the queued name is already playing, the time is rewound so the clip restarts
				// instead of continuing from where it was.
				if (skeleton.state.ToString() == nextAnimation)
					skeleton.state.Time = 0f;
				skeleton.loop = loop;
				nextAnimation = string.Empty;
				snap = false;
			}
		}

		else if(currAnimation != "None")
		{
			if (snap || skeleton.state.Time >= skeleton.state.Animation.Duration)
			{
				// A looping SetNextAnimation call with no array sets defaultAnimation to null, so
				// this returns every frame until a new pool is given.
				if (defaultAnimation == null || defaultAnimation.Length == 0)
					return;

				// The integer overload excludes the upper bound, so with the two defaults this
				// yields 0 or 1.
				int randomNum = Random.Range(0, defaultAnimation.Length);
				currAnimation = defaultAnimation[randomNum];

				if (currAnimation.IndexOf("idle") != -1)
				{
					if (currAnimation == skeleton.animationName)
						skeleton.state.Time = 0.0f;
				}

				skeleton.animationName = currAnimation;
				skeleton.loop = true;
				snap = false;
			}
		}
	}

	//Sets the next animation
	public void SetNextAnimation(string animation, bool loop, bool snap = true, string[] animationArr = null)
	{
		// With loop true, only the idle pool is replaced and the animation argument is not used;
		// otherwise the name is queued for Update.
		if (loop)
		{
			defaultAnimation = animationArr;
			this.snap = snap;
		}
		else
		{
			nextAnimation = animation;
			this.snap = snap;
		}
	}

	void AnimateEyes()
	{
		skeleton.state.Apply(skeleton.skeleton);
		SkeletonData skeletonData = skeleton.skeletonDataAsset.GetSkeletonData(true);
		Spine.BoneData eyeBone = skeletonData.FindBone("eye_1");
		Debug.Log("eyeBone = " + eyeBone);
		Debug.Log("eyeBone.X = " + eyeBone.X);
		Debug.Log("eyeBone.Y = " + eyeBone.Y);
		eyeBone.Rotation = 2f;
		eyeBone.X += 20f;
		eyeBone.Y += 20f;

		skeletonData.AddBone(eyeBone);
		skeleton.UpdateSkeleton();
	}
}
