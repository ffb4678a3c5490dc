using UnityEngine;

public class AchievementInfo : MonoBehaviour {

	/// <summary>
	/// The full achievement id. Completion state is looked up with it when a card is shown or
	/// hidden.
	/// </summary>
	public string AchievementId;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
