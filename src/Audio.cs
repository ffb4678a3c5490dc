/*
 * Global audio flags held statically; the volume button reads and flips mute.
 */
using UnityEngine;

public class Audio{

	public static bool mute = false;
	public static bool sfx = true;
	public static bool music = true;
	
}
