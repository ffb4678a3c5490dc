// Stand-in for the sound manager plug-in's SoundConnection: which music belongs to a level. It is
// not the plug-in; it only keeps what it was given.
using UnityEngine;

public class SoundConnection : ScriptableObject
{
	public string level;
	public SoundManager.PlayMethod playMethod;
	public AudioClip[] soundsToPlay;

	public void Initialize(string lvl, SoundManager.PlayMethod method, params AudioClip[] audioList)
	{
		level = lvl;
		playMethod = method;
		soundsToPlay = audioList;
	}
}
