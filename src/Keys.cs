using UnityEngine;

public class Keys {

	public static int purchased = 0;

	// should be an array of bools, but bools dont save to PlayerPrefs, so ints it is
	public static int[] unlocked = {1,0,0,0};		
	public static int used = 0;
	public static int amount = 0;
}
