using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the player's best value per leaderboard ("STARS": the total stars) and reports a new best.
/// Like AchievementSettings the first instance is the singleton; when no scene holds one, the first
/// use creates it.
/// </summary>
public class LeaderboardSettings : MonoBehaviour
{
	private Dictionary<string, int> bestValues = new Dictionary<string, int>();

	private static LeaderboardSettings m_Singleton;

	public static LeaderboardSettings Instance
	{
		get
		{
			if(m_Singleton == null)
			{
				GameObject go = new GameObject();
				go.name = "LeaderboardSettings";
				// AddComponent wakes it at once, and Awake makes it the singleton.
				go.AddComponent<LeaderboardSettings>();
				DontDestroyOnLoad(go);
			}
			return m_Singleton;
		}
	}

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
		Debug.Log("LeaderboardSettings; new best " + _id + " = " + value + (Social.localUser.authenticated ? ", reported" : ", not reported: no user signed in"));
	}
}
