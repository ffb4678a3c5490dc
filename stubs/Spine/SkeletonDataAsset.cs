// Stand-in for spine-unity's SkeletonDataAsset. It is not the plug-in: the "art" is a list of
// animation names, each a placeholder made when it is first played.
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
}
