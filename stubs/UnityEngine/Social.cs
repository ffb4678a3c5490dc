// Stand-in for Unity's engine: the Social sign-in service (no user ever signs in) and its SocialPlatforms interfaces.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
		DateTime lastReportedDate { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		sealed class NoUser : ILocalUser
		{
			public bool authenticated => false;
			/// <summary>
			/// Fails at once without any service, where Unity's Social passes sign-in to the active
			/// social platform.
			/// </summary>
			public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
		}

		static readonly ILocalUser user = new NoUser();
		public static ILocalUser localUser => user;
		public static void ShowAchievementsUI() => Debug.Log("Social: ShowAchievementsUI (no user signed in)");
		public static void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(localUser.authenticated);
		public static void LoadAchievements(Action<IAchievement[]> callback) => callback?.Invoke(new IAchievement[0]);
	}
}
