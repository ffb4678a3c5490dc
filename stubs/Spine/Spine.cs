// Stand-in for the Spine runtime types (namespace Spine) the game touches. It is not the runtime:
// an animation is a name and a length, and the state is the current animation and its time.
using System.Collections.Generic;

namespace Spine
{
	public class Animation
	{
		readonly string name;
		readonly float duration;

		public Animation(string name, float duration)
		{
			this.name = name;
			this.duration = duration;
		}

		public string Name
		{
			get { return name; }
		}

		public float Duration
		{
			get { return duration; }
		}
	}

	public class BoneData
	{
		public string Name { get; private set; }
		public float X { get; set; }
		public float Y { get; set; }
		public float Rotation { get; set; }
	}

	public class SkeletonData
	{
		// The length given to an animation that no art defines.
		public const float PlaceholderDuration = 1f;

		readonly List<Animation> animations = new List<Animation>();
		readonly List<BoneData> bones = new List<BoneData>();

		public List<Animation> Animations
		{
			get { return animations; }
		}

		public Animation FindAnimation(string name)
		{
			foreach (Animation a in animations)
				if (a.Name == name)
					return a;
			return null;
		}

		// The named animation, or a placeholder made for it now.
		public Animation FindOrAddAnimation(string name)
		{
			Animation a = FindAnimation(name);
			if (a == null)
				animations.Add(a = new Animation(name, PlaceholderDuration));
			return a;
		}

		public BoneData FindBone(string name)
		{
			foreach (BoneData b in bones)
				if (b.Name == name)
					return b;
			return null;
		}

		public void AddBone(BoneData bone)
		{
			if (!bones.Contains(bone))
				bones.Add(bone);
		}
	}

	public class Skeleton
	{
	}

	public class AnimationStateData
	{
		public AnimationStateData(SkeletonData skeletonData)
		{
			SkeletonData = skeletonData;
		}

		public SkeletonData SkeletonData { get; private set; }
	}

	public class AnimationState
	{
		public AnimationState(AnimationStateData data)
		{
			Data = data;
		}

		public AnimationStateData Data { get; private set; }
		public Animation Animation { get; private set; }
		public float Time { get; set; }

		public void SetAnimation(string name)
		{
			Animation = Data.SkeletonData.FindOrAddAnimation(name);
			Time = 0;
		}

		public void ClearAnimation()
		{
			Animation = null;
			Time = 0;
		}

		// Time runs on past the end; the game compares it with Duration to see an animation end.
		public void Update(float deltaTime)
		{
			if (Animation != null)
				Time += deltaTime;
		}

		public void Apply(Skeleton skeleton)
		{
		}

		public override string ToString()
		{
			return Animation != null ? Animation.Name : "<none>";
		}
	}
}
