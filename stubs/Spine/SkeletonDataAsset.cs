// Stand-in for spine-unity's SkeletonDataAsset. It is not the plug-in: the "art" is a list of
// animation names with lengths the host may fill in (AddAnimation); other names get placeholders.
using UnityEngine;

public class SkeletonDataAsset : ScriptableObject
{
	Spine.SkeletonData data;

	public Spine.SkeletonData GetSkeletonData(bool quiet)
	{
		if (data == null)
			data = new Spine.SkeletonData();
		return data;
	}

	// Defines an animation with its length, as the art would.
	public SkeletonDataAsset AddAnimation(string name, float duration)
	{
		GetSkeletonData(true).AddAnimation(name, duration);
		return this;
	}
}
