using UnityEngine;
using UnityEngine.SocialPlatforms;

using System.Collections.Generic;

[System.Serializable]
public class LinkedAchievements
{
	public int id;
	public string name;
}

[System.Serializable]
public class Trigger
{
	public List<LinkedAchievements>linkedAchievements = new List<LinkedAchievements>();
	public string id;
	public int amount;
}

[System.Serializable]
public class Achievement
{	
	public string id;
	public int targetAmount;
	public int rewardedCoins;
	
	public int currentAmount = 0;
	[HideInInspector]
	public bool done = false;
}

/// <summary>
/// Holds achievement progress for the scene. The first instance becomes Instance, and any later one
/// destroys its own GameObject.
/// </summary>
public class AchievementSettings: MonoBehaviour
{
	[HideInInspector]
	public List<Trigger> triggerList = new List<Trigger>();
	public List<Achievement> achievementsList = new List<Achievement>();

	/// <summary>
	/// Lookup helpers write their result here and into trigger. Callers read the field right after
	/// the lookup, and any lookup in between overwrites it.
	/// </summary>
	private Achievement achievement;
	private Trigger trigger;
	
	private Transform achievementPopup;
	private static AchievementSettings m_Singleton;
	private static bool created = false;
	
	public static AchievementSettings Instance { get { return m_Singleton; } }
	
	protected void Awake()
	{
		if(!created)
		{
			m_Singleton = this;
			Social.localUser.Authenticate(ProcessAuthentication);
			created = true;
		}
		else
		{
			Destroy(transform.gameObject);
		}
		
	}
	
	void ProcessAuthentication (bool success)
	{
		if (success) 
		{
			// Marks local achievements done from the platform's completion state. Platform ids
			// that are not in achievementsList are skipped.
			Social.LoadAchievements ( achievements => 
            {
				if (achievements.Length > 0)
				{
					string myAchievements = "My achievements:\n";
					foreach (IAchievement achievement in achievements)
					{
						// this.achievement is the field filled by the lookup; the bare name is the
						// platform record from the loop.
						GetAchievement(achievement.id);
						if(this.achievement != null)
						{
							this.achievement.done = achievement.completed;
						}

						myAchievements += "\t" + achievement.id + " " +
							achievement.percentCompleted + " " +
								achievement.completed + " " +
								achievement.lastReportedDate + "\n";	
					}
				}
				else
					Debug.Log("No achievements returned");
				
			});
		} 
		else
			Debug.Log("Failed to authenticate");
	}

	/// <summary>
	/// Logs a message whenever the user is not authenticated.
	/// </summary>
	public bool IsUserAuthenticated()
	{
		if (Social.localUser.authenticated) 
			return true;
		
		Debug.Log("User not Authenticated");
		return false;
	}

	public void ShowAchievementsUI()
	{
		if(IsUserAuthenticated())
			Social.ShowAchievementsUI();
	}

	/// <summary>
	/// Gets the achievement count.
	/// </summary>
	/// <returns>The achievement count.</returns>
	public int GetAchievementCount()
	{
		return achievementsList.Count;
	}

	/// <summary>
	/// Gets the achievement.
	/// </summary>
	/// <returns>The achievement.</returns>
	/// <param name="_achievementId">Achievement identifier.</param>
	public Achievement GetAchievement(string _achievementId)
	{
		// Also stores the result in the shared field, null when no id matches.
		achievement = achievementsList.Find(item => item.id == _achievementId);
		if(achievement != null)
		{
			return achievement;
		}
		return null;
	}

	/// <summary>
	/// Checks the achievement completed.
	/// </summary>
	/// <returns><c>true</c>, if achievement completed was checked, <c>false</c> otherwise.</returns>
	/// <param name="_achievementId">Achievement identifier.</param>
	public bool CheckAchievementCompleted(string _achievementId)
	{
		getAchievement(_achievementId);
		if(achievement == null)
			return false;

		// An achievement counts as complete once current reaches target, so a target of 0 is
		// always complete.
		if(achievement.currentAmount >= achievement.targetAmount)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gets the current achievement amount.
	/// </summary>
	/// <returns>The current achievement amount.</returns>
	/// <param name="_achievementId">Achievement identifier.</param>
	public int GetCurrentAchievementAmount(string _achievementId)
	{
		getAchievement(_achievementId);
		if(achievement == null)
			return 0;
		
		return achievement.currentAmount;
	}
	
	/// <summary>
	/// Gets the target achievement amount.
	/// </summary>
	/// <returns>The target achievement amount.</returns>
	/// <param name="_achievementId">Achievement identifier.</param>
	public int GetTargetAchievementAmount(string _achievementId)
	{
		getAchievement(_achievementId);
		if(achievement == null)
			return 0;
		
		return achievement.targetAmount;
	}
	
	/// <summary>
	/// Sets the achievement data.
	/// </summary>
	/// <param name="_achievementId">Achievement identifier.</param>
	/// <param name="currentAmount">Current amount.</param>
	public void SetAchievementData(string _achievementId, int currentAmount)
	{
		getAchievement(_achievementId);
		if (achievement == null)
			return;
		
		achievement.currentAmount = currentAmount;
		// Progress is reported before the completion check, and again once at the moment of
		// unlock.
		if (!achievement.done)
			SaveAchievementGameCenter(_achievementId);
		
		// The done flag makes the unlock notice fire only once per achievement until a reset.
		if(achievement.currentAmount >= achievement.targetAmount && !achievement.done)
		{
			Debug.Log ("ACHIEVEMENT EARNED! " + _achievementId);
			achievement.done = true;

			GameSettings.Instance.ShowAchievementUnlocked(_achievementId);
						
			SaveAchievementGameCenter(_achievementId);
		}
	}
	
	/// <summary>
	/// Trigger after the specified amount.
	/// </summary>
	/// <param name="_id">Identifier.</param>
	public void Trigger(string _id)
	{
		getTrigger(_id);
		if (trigger == null)
			return;
		
		// The trigger counts this session's firings. Each linked achievement goes on by one from
		// its own amount, which holds the progress loaded at start (the session's count alone
		// would put saved progress back).
		trigger.amount += 1;
		for(int i = 0; i < trigger.linkedAchievements.Count; i++)
		{
			// Linked entries are matched by their name against Achievement.id; their id field is
			// not used.
			SetAchievementData(trigger.linkedAchievements [i].name, GetCurrentAchievementAmount(trigger.linkedAchievements [i].name) + 1);
			SaveAchievementLocal(trigger.linkedAchievements [i].name);
		}
	}
	
	/// <summary>
	/// Gets the achievement.
	/// </summary>
	/// <param name="_achievementId">Achievement identifier.</param>
	private void getAchievement(string _achievementId)
	{
		achievement = achievementsList.Find(item => item.id == _achievementId);
	}

	/// <summary>
	/// Gets the trigger.
	/// </summary>
	/// <param name="_triggerId">Trigger identifier.</param>
	private void getTrigger(string _triggerId)
	{
		trigger = triggerList.Find(item => item.id == _triggerId);
		if(trigger == null)
		{
			Debug.Log(_triggerId + " not found in the trigger list!");
		}
	}

	/// <summary>
	/// Achievementses to string.
	/// </summary>
	/// <returns>The to string.</returns>
	public string AchievementsToString()
	{
		string _achievementsString = string.Empty;
		int size = achievementsList.Count;
		for(int i = 0; i < size; i++)
		{
			if (i > 0)
				_achievementsString += "|";
			// Format is "id=amount" joined by '|', for example "a=3|b=0". An empty list gives an
			// empty string. Ids containing '|' or '=' would not parse back.
			_achievementsString += achievementsList[i].id +"="+ achievementsList[i].currentAmount;		
		}
		return _achievementsString;
	}

	/// <summary>
	/// Loadeds the achievements string.
	/// </summary>
	/// <param name="achievementsProgress">Achievements progress.</param>
	/// <param name="dontMerge">If set to <c>true</c> dont merge.</param>
	public void LoadedAchievementsString(string achievementsProgress, bool dontMerge=false)
	{
		// Parses the AchievementsToString format. Unknown ids are skipped. A known id with no '='
		// throws when index 1 is read.
		string[] progresses = achievementsProgress.Split('|');
		for (int i = 0, l = progresses.Length; i < l; i++)
		{
			string[] arrProgress = progresses [i].Split('=');		
			getAchievement(arrProgress[0]);
			if(achievement != null)
			{
				// dontMerge overwrites, even with a lower value; otherwise the larger amount is
				// kept. Values above 32767 throw OverflowException in ToInt16.
				if(dontMerge)
					achievement.currentAmount = System.Convert.ToInt16(arrProgress[1]);
				else if (System.Convert.ToInt16(arrProgress[1]) > achievement.currentAmount)
					achievement.currentAmount = System.Convert.ToInt16(arrProgress[1]);
				
				// done is only ever set here, never cleared, so a lower loaded amount leaves a
				// finished achievement done.
				if(achievement.currentAmount >= achievement.targetAmount)
					achievement.done = true;
			}
		}
	}

	/// <summary>
	/// Resets the achievements.
	/// </summary>
	public void ResetAchievements()
	{
		// Clears memory only; values already stored in PlayerPrefs stay.
		int len = achievementsList.Count;
		for(int i = 0; i < len; i++)
		{
			achievementsList[i].currentAmount = 0;
			achievementsList[i].done = false;
		}
	}

	/// <summary>
	/// Saves the all achievements local.
	/// </summary>
	public void SaveAllAchievementsLocal()
	{
		foreach(Achievement a in achievementsList)
		{
			string value = string.Empty;
			value = a.currentAmount.ToString();
			// The PlayerPrefs key is the achievement id and the amount is stored as a string.
			PlayerPrefs.SetString(a.id, value);
		}
	}

	/// <summary>
	/// Saves the achievement local.
	/// </summary>
	/// <param name="_achievementId">Achievement identifier.</param>
	public void SaveAchievementLocal(string _achievementId)
	{
		getAchievement(_achievementId);
		if(achievement == null)
			return;
		
		string value = string.Empty;
		value = achievement.currentAmount.ToString();
		PlayerPrefs.SetString(achievement.id, value);
	}

	/// <summary>
	/// Achievementses the reset.
	/// </summary>
	/// <param name="action">If set to <c>true</c> action.</param>
	public void AchievementsReset(bool action)
	{	
	}
	
	/// <summary>
	/// Resets the achievement progress.
	/// </summary>
	public void ResetAchievementProgress()
	{
		ResetAchievements();
	}

	/// <summary>
	/// Saves the all achievements game center.
	/// </summary>
	public void SaveAllAchievementsGameCenter()
	{
		if(Application.isEditor)
			return;
	}

	/// <summary>
	/// Saves the achievement game center.
	/// </summary>
	/// <param name="_achievementId">Achievement identifier.</param>
	public void SaveAchievementGameCenter(string _achievementId)
	{
		// In the editor nothing is reported.
		if(Application.isEditor)
			return;
	}
}
