/*
 * Static hint counters; purchased starts at zero explicitly, the rest by default.
 */
using UnityEngine;
using TouchScript.Gestures;

public class Hints{
		
	public static int purchased= 0;				
	public static int used;
	public static int amount;
	public static int recieved;

}
