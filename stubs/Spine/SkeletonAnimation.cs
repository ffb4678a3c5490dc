// Stand-in for spine-unity's SkeletonAnimation. It is not the plug-in: there is no art, only an
// animation name and a time that advances with the frames (UnityEngine.Host.Frame).
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;

	// Made in Awake; a copy (Instantiate) makes its own, so these are not copied.
	[NonSerialized]
	public Spine.AnimationState state;
	[NonSerialized]
	public Spine.Skeleton skeleton;

	string _animationName = "";

	static readonly List<SkeletonAnimation> playing = new List<SkeletonAnimation>();

	static SkeletonAnimation()
	{
		Host.Frame += Advance;
	}

	// Setting a name starts that animation at time 0; the name already playing goes on as it is.
	public string animationName
	{
		get { return _animationName; }
		set
		{
			_animationName = value;
			if (state == null)
				return;
			if (string.IsNullOrEmpty(value))
				state.ClearAnimation();
			else if (state.Animation == null || state.Animation.Name != value)
				state.SetAnimation(value);
		}
	}

	public bool loop { get; set; }

	void Awake()
	{
		if (skeletonDataAsset == null)
			skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
		Spine.SkeletonData data = skeletonDataAsset.GetSkeletonData(true);
		state = new Spine.AnimationState(new Spine.AnimationStateData(data));
		skeleton = new Spine.Skeleton();
		if (!string.IsNullOrEmpty(_animationName))
			state.SetAnimation(_animationName);
		playing.Add(this);
	}

	void OnDestroy()
	{
		playing.Remove(this);
	}

	public void UpdateSkeleton()
	{
		if (state != null)
			state.Apply(skeleton);
	}

	static void Advance(float deltaTime)
	{
		SkeletonAnimation[] all = playing.ToArray();
		foreach (SkeletonAnimation s in all)
		{
			if (s == null)
			{
				playing.Remove(s);
				continue;
			}
			if (s.enabled && s.gameObject.activeInHierarchy && s.state != null)
				s.state.Update(deltaTime);
		}
	}
}
