using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the player's best value per leaderboard ("STARS": the total stars) and reports a new best.
/// Like AchievementSettings the first instance, placed in the MainMenu scene, is the singleton.
/// </summary>
public class LeaderboardSettings : MonoBehaviour
{
	private Dictionary<string, int> bestValues = new Dictionary<string, int>();

	private static LeaderboardSettings m_Singleton;

	public static LeaderboardSettings Instance { get { return m_Singleton; } }

	protected void Awake()
	{
		if(m_Singleton == null)
		{
			m_Singleton = this;
		}
		else if(m_Singleton != this)
		{
			Destroy(transform.gameObject);
		}
	}

	/// <summary>
	/// Records value on the leaderboard id; only a value above the best so far is kept.
	/// </summary>
	public void Trigger(string _id, int value)
	{
		int best;
		if(bestValues.TryGetValue(_id, out best) && value <= best)
		{
			return;
		}

		bestValues[_id] = value;
		// Only a signed-in player's score goes to the platform's leaderboard.
		string message = "LeaderboardSettings; Trigger; new best " + _id + " = " + value;
		if(Social.localUser.authenticated)
			Social.ReportScore(value, _id, success => Debug.Log(message + (success ? ", reported" : ", not reported")));
		else
			Debug.Log(message + ", not reported: no user signed in");
	}
}
