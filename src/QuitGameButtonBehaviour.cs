/*
 * Quits the application when the attached tk2d UI item is released.
 */
using UnityEngine;

public class QuitGameButtonBehaviour : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GetComponent<tk2dUIItem>().OnUp += HandleStateChanged;
	}

	void HandleStateChanged ()
	{
		Application.Quit();
	}
}
