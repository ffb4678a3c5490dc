// Stand-in for 2D Toolkit's tk2dCamera. It is not the plug-in: it only holds the native
// resolution the game lays itself out in. Instance is the last camera woken, or one made on demand.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 1920;
	public int nativeResolutionHeight = 1080;

	static tk2dCamera instance;

	public static tk2dCamera Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("tk2dCamera");
				instance = go.AddComponent<tk2dCamera>();
			}
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null) instance = this;
	}
}
