// Stand-in for the sound manager plug-in's SoundConnection: which music belongs to a level. It is
// not the plug-in; no music plays, so it keeps nothing of what it is given.
using UnityEngine;

public class SoundConnection : ScriptableObject
{
	public void Initialize(string lvl, SoundManager.PlayMethod method, params AudioClip[] audioList)
	{
	}
}
