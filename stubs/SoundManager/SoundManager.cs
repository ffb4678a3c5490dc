// Stand-in for the sound manager plug-in's SoundManager (used statically). It is not the plug-in:
// nothing is heard; a sound effect that would be heard is printed as "Sound: <name>" and kept in
// PlayedSFX, and the mute and pause switches are kept as flags.
using System.Collections.Generic;
using UnityEngine;

public static class SoundManager
{
	public enum PlayMethod
	{
		ContinuousPlayThrough
	}

	static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	// The names of the sound effects heard, in order.
	public static readonly List<string> PlayedSFX = new List<string>();

	static SoundManager()
	{
		Host.Resetting += Reset;
	}

	public static bool IsMuted { get; private set; }
	public static bool IsMusicMuted { get; private set; }
	public static bool IsSFXMuted { get; private set; }
	public static bool IsPaused { get; private set; }

	// Whether a sound effect is heard now.
	public static bool SFXAudible
	{
		get { return !IsMuted && !IsSFXMuted; }
	}

	public static AudioClip Load(string name)
	{
		AudioClip clip;
		if (!clips.TryGetValue(name, out clip) || clip == null)
		{
			clip = new AudioClip(name);
			clips[name] = clip;
		}
		return clip;
	}

	public static void PlaySFX(AudioClip clip)
	{
		Heard(clip, "");
	}

	public static void PlaySFX(GameObject go, AudioClip clip, bool looping)
	{
		Heard(clip, looping ? " (loop)" : "");
	}

	// Nothing is heard, so there is no loop to stop.
	public static void StopSFXObject(GameObject go)
	{
	}

	public static void Pause()
	{
		IsPaused = true;
	}

	public static void UnPause()
	{
		IsPaused = false;
	}

	public static void Mute()
	{
		Mute(!IsMuted);
	}

	public static void Mute(bool toggle)
	{
		IsMuted = toggle;
	}

	public static void MuteMusic()
	{
		MuteMusic(!IsMusicMuted);
	}

	public static void MuteMusic(bool toggle)
	{
		IsMusicMuted = toggle;
	}

	public static void MuteSFX()
	{
		MuteSFX(!IsSFXMuted);
	}

	public static void MuteSFX(bool toggle)
	{
		IsSFXMuted = toggle;
	}

	// Back to the start: nothing muted or paused, nothing played.
	public static void Reset()
	{
		IsMuted = IsMusicMuted = IsSFXMuted = IsPaused = false;
		PlayedSFX.Clear();
	}

	static void Heard(AudioClip clip, string note)
	{
		if (clip == null || !SFXAudible)
			return;
		PlayedSFX.Add(clip.name);
		Debug.Log("Sound: " + clip.name + note);
	}
}
