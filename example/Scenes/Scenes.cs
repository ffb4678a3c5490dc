// The host's knobs and the scene list: Setup applies the knobs to the engine stand-in,
// RegisterAll registers a builder for every scene the game loads.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
	// What the host sets before the game starts.
	public class Knobs
	{
		public const string IosProfile = "ios_live";
		public const string AndroidProfile = "android_live";

		public int ScreenWidth = 1920;
		public int ScreenHeight = 1080;
		public SystemLanguage Language = SystemLanguage.English;
		public bool Online = true;
		// ApiManager's active profile: IosProfile, AndroidProfile or any other name (then no proxy
		// finds a profile and none is activated).
		public string Profile = IosProfile;
		// The PlayerPrefs file; null keeps the prefs in memory only.
		public string PrefsFile = DefaultPrefsFile;
		public int Seed = 0;

		// Beside the working folder, so a second start finds the first one's progress.
		public static string DefaultPrefsFile => Path.Combine(Directory.GetCurrentDirectory(), "player.prefs");
	}

	public static class Scenes
	{
		public static Knobs Knobs { get; private set; } = new Knobs();

		public static readonly string[] Menus =
		{
			"MainMenu", "LevelSelect", "LoadingScreen", "Intro_spine",
			"ResultScreen1", "ResultScreen2", "ResultScreen3", "ResultScreen4", "AchievementsScreen"
		};

		// Every scene name a builder is registered for.
		public static string[] Names
		{
			get
			{
				var names = new System.Collections.Generic.List<string>(Menus);
				foreach (var l in LevelScenes.Levels) names.Add(l.Name);
				return names.ToArray();
			}
		}

		public static void Setup(Knobs knobs)
		{
			Knobs = knobs ?? new Knobs();
			Host.ScreenWidth = Knobs.ScreenWidth;
			Host.ScreenHeight = Knobs.ScreenHeight;
			Host.SystemLanguage = Knobs.Language;
			Host.InternetReachability = Knobs.Online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			Host.SeedRandom(Knobs.Seed);
			Host.PlayerPrefsPath = Knobs.PrefsFile;
		}

		// Every builder prints "== scene: <name>" when the scene is loaded.
		public static void RegisterAll()
		{
			Register(Menus[0], MenuScenes.MainMenu);
			Register(Menus[1], MenuScenes.LevelSelect);
			Register(Menus[2], MenuScenes.LoadingScreen);
			Register(Menus[3], MenuScenes.Intro);
			for (int zone = 1; zone <= 4; zone++)
			{
				int z = zone;
				Register("ResultScreen" + z, () => MenuScenes.ResultScreen(z));
			}
			Register(Menus[8], MenuScenes.AchievementsScreen);
			foreach (var level in LevelScenes.Levels)
			{
				var l = level;
				Register(l.Name, () => LevelScenes.Build(l));
			}
		}

		static void Register(string name, Action build)
		{
			Host.RegisterScene(name, () =>
			{
				Console.WriteLine("== scene: " + name);
				build();
			});
		}

		// Setup, RegisterAll and the first scene, as the program starts.
		public static void Start(Knobs knobs)
		{
			Setup(knobs);
			RegisterAll();
			Host.LoadFirstScene("MainMenu");
		}
	}
}
