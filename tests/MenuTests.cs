// The menus and screens run through the start: main menu, options, level select, achievements,
// loading, pause, volume/quit/language and the screen fit, each through the start's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact restarts the game through GameRun.Start and drives it only with the start program's
/// commands (tap, run, click, drag, load, answer and the like). It then checks the scene objects,
/// the saved prefs and the game statics that result.
/// </summary>
public class MenuTests
{
	// ---- helpers ----

	// A saved game: PlayerPrefs in a file of its own, written as the game writes them (key, value, ...).
	static Knobs Saved(string name, params string[] prefs)
	{
		// One file per name in the temp folder, deleted first so that a save from an earlier run
		// cannot leak into this one.
		string file = Path.Combine(Path.GetTempPath(), "menu-tests-" + name + ".prefs");
		File.Delete(file);
		// With no prefs the file stays absent, so the start sees a first launch. Whatever the game
		// saves still goes to this file, which is how a second Start with the same knobs reads it
		// back.
		if (prefs.Length == 0) return new Knobs { PrefsFile = file };
		Host.PlayerPrefsPath = file;
		PlayerPrefs.SetString("Hints", "0|0|1");
		// Hints and Keys are written before the pairs, so a pair with the same key replaces them;
		// the level-select fact's Keys of 1|0|1-0-0-0 overrides the 0|0|1-0-0-0 here.
		PlayerPrefs.SetString("Keys", "0|0|1-0-0-0");
		// Pairs are read two at a time, so an odd number of strings throws when the last key has
		// no value.
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		return new Knobs { PrefsFile = file };
	}

	// "Level_z_a=s|...|Level_z_b=s"
	static string Stars(int zone, int from, int to, int stars) =>
		string.Join("|", Enumerable.Range(from, to - from + 1).Select(n => "Level_" + zone + "_" + n + "=" + stars));

	static GameObject Go(string path) => Host.FindObject(path);
	/// <summary>
	/// A missing object counts as inactive rather than failing; when the object exists, Go searches
	/// twice.
	/// </summary>
	static bool Active(string path) => Go(path) != null && Go(path).activeInHierarchy;
	/// <summary>
	/// Unlike Active, this throws when the object or its text mesh is missing, and that fails the
	/// fact.
	/// </summary>
	static string Text(string path) => Go(path).GetComponent<tk2dTextMesh>().text;
	static float X(string path) => Go(path).transform.position.x;
	/// <summary>
	/// Read through GameSettings.Instance on every use, so after a restart it gives the new run's
	/// overlay.
	/// </summary>
	static tk2dSprite Overlay => GameSettings.Instance.blackOverlay;
	static LevelSelectBehaviour LevelSelect => Go("MenuLevelSelect").GetComponent<LevelSelectBehaviour>();
	/// <summary>
	/// Counts the enabled renderers of Star0, Star1 and Star2 under the button, giving 0 to 3.
	/// </summary>
	static int StarsShown(string button) => Enumerable.Range(0, 3).Count(k => Go(button + "/Star" + k).GetComponent<Renderer>().enabled);

	// ---- main menu ----

	[Fact]
	public void MainMenuTweensInAndItsButtonsLeadOn()
	{
		GameRun.Start();
		// Start has already run one second, and half a second more lets the menu's tweens settle
		// where the asserts below expect them.
		GameRun.Do("run 0.5");
		// Assert.Equal compares Vector3 through Equals, which is exact per component, not the
		// tolerant ==; 960 is the middle of the 1920-wide layout.
		Assert.Equal(new Vector3(960, 790, -1), Go("Logo").transform.position);
		Assert.Equal(1f, Go("Logo").transform.localScale.x);
		Assert.Equal(425f, Go("PlayButton").transform.position.y);
		Assert.All(new[] { "OptionsButton", "AchievementsButton", "FacebookButton" }, b => Assert.Equal(115f, Go(b).transform.position.y));

		GameRun.Do("tap FacebookButton");
		// The Facebook tap is tracked with its location, and Assert.Single also checks that this
		// is the only URL opened in this run.
		Assert.Contains(Mixpanel.Sent, e => e.Name == "Click_facebook" && (string)e.Properties["location"] == "mainMenu");
		Assert.Contains("facebook", Assert.Single(Host.OpenedUrls));

		// Not an android profile: the platform's achievements UI, no scene.
		Assert.Contains("Social: ShowAchievementsUI", GameRun.Output("tap AchievementsButton", "run 1"));
		// The achievements tap loaded no scene.
		Assert.Equal("MainMenu", Application.loadedLevelName);

		GameRun.Do("tap OptionsButton", "run 0.3");
		// Opening options shows the overlay and turns on its collider, and the menu's z below the
		// overlay's puts the menu in front of it.
		Assert.True(Overlay.renderer.enabled && Overlay.collider.enabled);
		Assert.True(Go("OptionsMenu(Clone)").transform.position.z < Overlay.transform.position.z);

		GameRun.Do("tap CloseButton", "tap PlayButton", "run 2");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	// ---- options ----

	[Fact]
	public void OptionsSwitchLanguageAndSoundAndARestartKeepsThem()
	{
		// No prefs: an empty save file, which the restart at the end reads back.
		var knobs = Saved("options");
		GameRun.Start(knobs);
		GameRun.Do("tap OptionsButton", "run 0.3", "tap DefaultLanguage");
		// The language page offers one flag per table, seven in all; French is in the enum but has
		// no flag.
		var flags = Go("LanguagePage").GetComponentsInChildren<tk2dUIItem>().Select(b => b.name).OrderBy(n => n);
		Assert.Equal(new[] { "DE", "EN", "ES", "IT", "NL", "PT", "TR" }, flags);

		// Picking TR switches the language at once, along with both page titles and the selection
		// marker.
		GameRun.Do("tap TR");
		Assert.Equal("TR", LanguageManager.Instance.getLanguage());
		Assert.Equal("Dil", Text("LanguagePage/Title"));
		Assert.Equal("Ayarlar", Text("DefaultPage/Title"));
		Assert.True(Active("TR/LanguageSelected"));
		Assert.False(Active("EN/LanguageSelected"));

		// Audio is saved as three flags: the music tap clears the first, the SFX tap clears the
		// second, and the third stays False both times.
		GameRun.Do("tap BackButton", "tap DefaultMusic");
		Assert.Equal("False|True|False", PlayerPrefs.GetString("Audio"));
		GameRun.Do("tap DefaultSFX");
		Assert.Equal("False|False|False", PlayerPrefs.GetString("Audio"));
		Assert.True(Active("DefaultPage"));
		// The game's Audio flags and SoundManager's mutes agree with the saved string, and the off
		// graphics show.
		Assert.False(Audio.music || Audio.sfx);
		Assert.True(SoundManager.IsMusicMuted && SoundManager.IsSFXMuted);
		Assert.True(Active("MusicOff") && Active("SFXOff"));

		GameRun.Do("tap DefaultAbout");
		Assert.True(Active("AboutPage") && !Active("DefaultPage"));
		GameRun.Do("tap BackButton");
		// Back returns to the default page, where the options menu's own BackButton is hidden.
		Assert.True(Active("DefaultPage") && !Active("AboutPage") && !Active("OptionsMenu(Clone)/BackButton"));

		// Closing removes the clone within 0.1 s and hides the overlay; a tap on the overlay
		// itself closes the menu the same way and also turns the overlay's collider off.
		GameRun.Do("tap CloseButton", "run 0.1");
		Assert.Null(Go("OptionsMenu(Clone)"));
		Assert.False(Overlay.renderer.enabled);
		GameRun.Do("tap OptionsButton", "run 0.3", "tap BlackOverlay", "run 0.1");
		Assert.Null(Go("OptionsMenu(Clone)"));
		Assert.False(Overlay.renderer.enabled || Overlay.collider.enabled);

		// A new start with the same knobs reads the language and sound settings back from the
		// file.
		GameRun.Start(knobs);
		Assert.Equal("TR", LanguageManager.Instance.getLanguage());
		Assert.False(Audio.music || Audio.sfx);
		Assert.True(SoundManager.IsMusicMuted && SoundManager.IsSFXMuted);
	}

	[Fact]
	public void ResetProgressAsksFirstThenWipesStarsAndAchievementsAndReloadsThroughAFade()
	{
		string helper = MenuScenes.AchievementPrefix + "helper";
		// Saved with three stars on Level_1_1 and the helper achievement set, so the wipe has
		// something to remove.
		GameRun.Start(Saved("reset", "LevelStars", "Level_1_1=3", "Achievements", helper + "=1"));
		GameRun.Do("tap OptionsButton", "run 0.3", "tap GameProgressResetAndroid");
		// The reset asks first: the confirmation replaces the default page, and No leaves the
		// stars as they were.
		Assert.True(Active("ConfirmationSubTitle_reset") && !Active("DefaultPage"));
		GameRun.Do("tap ConfirmationNo");
		Assert.True(Active("DefaultPage") && !Active("ConfirmationPage"));
		Assert.Equal(3, GameSettings.Instance.GetLevelStars("Level_1_1"));

		// Yes starts a fade: three frames in, the overlay shows with some alpha.
		string output = GameRun.Output("tap GameProgressResetAndroid", "tap ConfirmationYes", "frames 3");
		Assert.True(Overlay.renderer.enabled && Overlay.color.a > 0);
		// The scene line may print during those frames or in the next two seconds, so both outputs
		// are searched; afterwards the overlay is gone.
		Assert.Contains("== scene: MainMenu", output + GameRun.Output("run 2"));
		Assert.False(Overlay.renderer.enabled);
		Assert.Equal(0, GameSettings.Instance.GetLevelStars("Level_1_1"));
		Assert.False(AchievementSettings.Instance.CheckAchievementCompleted(helper));
		// The wipe keeps the level in LevelStars with zero stars rather than dropping it.
		Assert.Equal("Level_1_1=0", PlayerPrefs.GetString("LevelStars"));
	}

	// ---- level select ----

	[Fact]
	public void LevelSelectPagesOpenZonesByStarsAndByKeyAndOfflineShopsSayNoConnection()
	{
		// Zone 1 is fully starred (24 levels at 3 stars each, 72 stars), one key is unused, and
		// the game is offline so shops can't open.
		var knobs = Saved("levelselect", "LevelStars", Stars(1, 1, 24, 3), "Keys", "1|0|1-0-0-0");
		knobs.Online = false;
		GameRun.Start(knobs);
		GameRun.Do("tap PlayButton", "run 2");
		// 288 is four zones of 72 stars; the locks of zones 2, 3 and 4 ask for 72, 144 and 216, 72
		// more for each zone.
		Assert.Equal("72/288", Text("StarTotal"));
		Assert.Equal(3, StarsShown("Level_1_24"));
		Assert.Equal(new[] { "72/72", "72/144", "72/216" }, new[] { 2, 3, 4 }.Select(z => Text("zone_" + z + "/PackLock(Clone)/StarAmountTextMesh")));
		// Until zone 2 opens, its first level is shown in its locked form.
		Assert.NotNull(Go("Level_2_1_locked"));

		// Zone 2 opens by its 72 stars when it comes into view; title, background and dot follow.
		GameRun.Do("tap PageArrowRight", "run 2.5");
		// selectedZoneId drops by one per page to the right: -1 here for zone 2, then -2 for zone
		// 3, -3 for zone 4 and -4 for the upsell page.
		Assert.Equal(-1, LevelSelect.selectedZoneId);
		Assert.Equal(1, Keys.unlocked[1]);
		Assert.True(Active("Level_2_1"));
		Assert.Null(Go("zone_2/PackLock(Clone)"));
		Assert.Equal(1f, Go("LevelSelectBackground2(Clone)").GetComponent<tk2dSprite>().color.a);
		Assert.False(Active("LevelSelectBackground1(Clone)"));
		var titles = Host.FindAll("LevelpackTitle(Clone)");
		Assert.Equal(1f, titles[1].transform.localScale.x);
		Assert.False(titles[0].activeSelf);
		Assert.Equal(65f, Go("PageHighlight/ButtonGraphic").transform.localPosition.x);

		// Zone 3 wants 144 stars: the key opens it, and the key is spent and saved.
		GameRun.Do("tap PageArrowRight", "run 1.5", "click 863 581", "run 2.5");
		Assert.Equal((0, 1, 1), (Keys.amount, Keys.used, Keys.unlocked[2]));
		// The saved string counts the used key in its second field, and its dash list, now
		// 1-1-1-0, marks zones 2 and 3 open.
		Assert.Equal("1|1|1-1-1-0", PlayerPrefs.GetString("Keys"));
		Assert.True(Active("Level_3_1"));

		// Zone 4 (216) stays locked; without keys its lock asks for the key shop, offline: no connection.
		// (The lock acts on both the press and the lift of a tap, so a tap may ask twice.)
		string noConnection = LanguageManager.Instance.getText("no_connection");
		// Zone 4 needs 216 stars against the 72 held and no key is left, so its lock turns to the
		// shop, which offline gives only no-connection dialogs.
		GameRun.Do("tap PageArrowRight", "run 1.5", "click 870 600");
		Assert.Equal(0, Keys.unlocked[3]);
		Assert.All(Host.OpenDialogs, d => Assert.Equal(noConnection, d.Title));
		while (Host.OpenDialogs.Count > 0) GameRun.Do("answer");
		// Every dialog is answered first, so the one checked below can only come from the hint
		// shop tap.
		GameRun.Do("tap HintShopButton");
		Assert.Equal(noConnection, Assert.Single(Host.OpenDialogs).Title);
		Assert.Null(GameSettings.Instance.hintShopMenu);

		// Drags turn the page; the arrows go on to the upsell page and its social buttons.
		GameRun.Do("answer", "drag 900 540 1500 540", "run 1");
		Assert.Equal(-2, LevelSelect.selectedZoneId);
		// A left drag goes forward to -3, and the arrow goes on to the upsell page (-4), the last
		// one, where the arrow hides and both social taps open URLs.
		GameRun.Do("drag 1500 540 900 540", "run 1", "tap PageArrowRight", "run 1", "tap TwitterButton", "run 0.5", "tap FacebookButton");
		Assert.Equal(-4, LevelSelect.selectedZoneId);
		Assert.False(Active("PageArrowRight"));
		Assert.Equal(2, Host.OpenedUrls.Count);
		Assert.Contains(Mixpanel.Sent, e => e.Name == "Click_twitter");

		// A page and back within half a second: the title of the page shown stays on.
		GameRun.Do("drag 900 540 1500 540", "run 1", "drag 900 540 1500 540 0.1", "run 0.2", "drag 1500 540 900 540 0.1", "run 1");
		Assert.Equal(-3, LevelSelect.selectedZoneId);
		Assert.True(titles[3].activeSelf && Active("zone_4"));

		GameRun.Do("tap BackButton", "run 2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelOpensWhenTheOneBeforeHasStarsAndOnlyOpenLevelsCountTowardsZoneLocks()
	{
		// Zones 2 and 4 opened by keys; zone 4 has stars on its first and third level only.
		string stars = Stars(1, 1, 24, 3) + "|" + Stars(2, 1, 24, 3) + "|Level_4_1=3|Level_4_3=3";
		// Keys 2|2|1-1-0-1 leaves zones 2 and 4 open and zone 3 closed, as the asserts below show.
		GameRun.Start(Saved("locks", "LevelStars", stars, "Keys", "2|2|1-1-0-1"));
		GameRun.Do("tap PlayButton", "run 2");
		Assert.Equal(3, StarsShown("Level_4_1"));
		// Level_4_2 is open because Level_4_1 has stars, but it has none itself, so Level_4_3
		// stays locked despite its saved 3 stars.
		Assert.Equal(0, StarsShown("Level_4_2"));
		Assert.NotNull(Go("Level_4_3_locked"));
		Assert.Null(Go("zone_4/PackLock(Clone)"));
		// Those 3 stars don't count, giving 72 + 72 + 3 = 147 instead of 150; zone 3's lock counts
		// the same 147 against its 144.
		Assert.Equal("147/288", Text("StarTotal"));
		Assert.Equal("147/144", Text("zone_3/PackLock(Clone)/StarAmountTextMesh"));
	}

	// ---- achievements screen ----

	[Fact]
	public void AchievementsScreenPagesEightCardsDoneOnesBright()
	{
		string prefix = MenuScenes.AchievementPrefix;
		// bridge is saved with the value 20, which this screen shows as earned.
		var knobs = Saved("achievements", "Achievements", prefix + "bridge=20");
		// The android profile gets the achievements scene instead of the platform UI seen in the
		// main menu fact.
		knobs.Profile = Knobs.AndroidProfile;
		GameRun.Start(knobs);
		GameRun.Do("tap AchievementsButton", "run 2");
		Assert.Equal("AchievementsScreen", Application.loadedLevelName);
		// 23 cards, laid out 8, 8 and 7 over three pages.
		Assert.Equal(new[] { 8, 8, 7 }, Enumerable.Range(0, 3).Select(p => Go("page" + p).GetComponentsInChildren<AchievementInfo>().Length));

		GameObject Card(string id) => Go("achievementBarsHolder").GetComponentsInChildren<AchievementInfo>().Single(a => a.AchievementId == prefix + id).gameObject;
		float Alpha(string id, string part)
		{
			var t = Card(id).transform.FindChild(part);
			return t.GetComponent<tk2dSprite>() != null ? t.GetComponent<tk2dSprite>().color.a : t.GetComponent<tk2dTextMesh>().color.a;
		}
		// An unearned card on the page shown is dimmed (title 0.4, icon 0.25) and has its
		// pre-earned text; cards on other pages have alpha 0.
		Assert.Equal((0.4f, 0.25f), (Alpha("mover1", "title"), Alpha("mover1", "icon")));
		Assert.Equal(LanguageManager.Instance.getText("mover1_preEarnedDescr"), Card("mover1").transform.FindChild("description").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(0f, Alpha("bridge", "title"));

		// bridge is the 19th card: the third page.
		GameRun.Do("tap RightButton", "tap RightButton", "tap RightButton");
		Assert.Equal(0f, Go("page2").transform.position.x);
		Assert.Equal((1f, 1f), (Alpha("bridge", "title"), Alpha("bridge", "icon")));
		Assert.Equal(LanguageManager.Instance.getText("bridge_earnedDescr"), Card("bridge").transform.FindChild("description").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(0f, Alpha("mover1", "title"));
		Assert.False(Go("RightButton").GetComponent<Renderer>().enabled);

		GameRun.Do("tap LeftButton");
		// One page back puts page1 at 0 and page2 at 1232, the distance between pages, and fades
		// bridge out again.
		Assert.Equal((0f, 1232f), (Go("page1").transform.position.x, Go("page2").transform.position.x));
		Assert.Equal(0f, Alpha("bridge", "title"));
		GameRun.Do("tap CloseButton", "run 2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	// ---- loading screen and scene changes ----

	[Fact]
	public void TheLoadingBarFollowsTheLoadAndAnUnknownSceneFallsBackToTheMainMenu()
	{
		// The Keys entry marks zone 2 open, for the unknown-scene check at the end.
		GameRun.Start(Saved("loading", "Keys", "0|0|1-1-0-0"));
		GameRun.Do("tap PlayButton", "run 2", "tap Level_1_1");
		var bar = new List<float>();
		// Samples the bar's clip width each frame until Intro_spine loads; the cap of 30 samples
		// ends the loop if it never does.
		while (Application.loadedLevelName != "Intro_spine" && bar.Count < 30)
		{
			GameRun.Do("frames 1");
			var b = GameObject.Find("LoadingBar");
			if (b != null) bar.Add(b.GetComponent<tk2dClippedSprite>().ClipRect.width);
		}
		// Its first frame shows the bar as drawn; then it grows with the load.
		Assert.Equal(bar.Skip(1).OrderBy(w => w), bar.Skip(1));
		// bar[1] throws when there are fewer than two samples; the last sample must be wider than
		// the second.
		Assert.True(bar.Last() > bar[1]);
		// Intro_spine then goes on to the level's own scene.
		Assert.Contains("== scene: Level_1_1", GameRun.Output("run 4"));

		// Zone 2 is open, but its levels have no scenes.
		GameRun.Do("load LevelSelect", "run 2", "tap PageArrowRight", "run 1");
		// Tapping a level that has no scene logs an error and returns to MainMenu.
		Assert.Contains("Error: Failed to load scene", GameRun.Output("tap Level_2_1", "run 3"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	// ---- pause ----

	[Fact]
	public void LosingFocusOrPausingALevelPausesItAndThePauseButtonToggles()
	{
		GameRun.Start();
		// A focus loss in the main menu and an app pause in level select leave nothing paused.
		GameRun.Do("focus off", "focus on", "tap PlayButton", "run 2", "pause on", "pause off");
		Assert.False(Overlay.renderer.enabled || SoundManager.IsPaused);

		GameRun.Do("load Level_1_2", "run 2", "focus off", "focus on");
		// Inside a level, a focus loss pauses: the overlay shows at alpha 0.6 with its collider
		// on, sound is paused and the play graphic shows.
		Assert.True(Overlay.renderer.enabled && Overlay.collider.enabled && SoundManager.IsPaused);
		Assert.Equal(0.6f, Overlay.color.a);
		Assert.True(Active("PlayGraphic") && !Active("PauseGraphic"));

		// A tap on the button (in front of the overlay) resumes; another pauses again.
		GameRun.Do("click 120 80");
		Assert.False(Overlay.renderer.enabled || SoundManager.IsPaused);
		Assert.True(Active("PauseGraphic") && !Active("PlayGraphic"));
		GameRun.Do("click 120 80");
		Assert.True(Overlay.renderer.enabled && SoundManager.IsPaused && Active("PlayGraphic"));

		// A pause the player chose survives an app pause and resume.
		GameRun.Do("click 120 80", "pause on", "pause off");
		Assert.True(SoundManager.IsPaused && Active("PlayGraphic"));
	}

	// ---- volume, quit, first language ----

	[Fact]
	public void VolumeButtonMutesQuitQuitsAndAFirstStartTakesTheSystemLanguage()
	{
		GameRun.Start();
		GameRun.Do("tap VolumeButton");
		// The volume button mutes both the game's Audio flag and SoundManager and swaps its
		// graphics; a second tap undoes all of it.
		Assert.True(Audio.mute && SoundManager.IsMuted);
		Assert.True(Active("AudioOffButtonGraphic") && !Active("AudioOnButtonGraphic"));
		GameRun.Do("tap VolumeButton");
		Assert.False(Audio.mute || SoundManager.IsMuted);
		Assert.True(Active("AudioOnButtonGraphic") && !Active("AudioOffButtonGraphic"));

		// The quit handlers run: GameSettings tracks the end of the app.
		Assert.Contains("AppWillTerminate", GameRun.Output("tap QuitButton"));
		Assert.True(Host.QuitRequested);

		// A system language without a table falls back to English.
		GameRun.Start(new Knobs { PrefsFile = null, Language = SystemLanguage.French });
		Assert.Equal("EN", LanguageManager.Instance.getLanguage());
	}

	// ---- screen fit ----

	[Fact]
	public void AnIPadGetsItsLayoutAndANarrowerWideScreenMovesSideItemsIn()
	{
		// 1024 by 768 is 4:3 and counts as an iPad resolution.
		GameRun.Start(new Knobs { PrefsFile = null, ScreenWidth = 1024, ScreenHeight = 768 });
		GameRun.Do("run 1");
		Assert.True(ResizeManager.Instance.iPadResolution);
		Assert.Equal((600f, 1320f, 1140f), (X("OptionsButton"), X("FacebookButton"), X("AchievementsButton")));
		// The background's scale is screen width over 1920: 1024/1920 ≈ 0.5333, checked to four
		// decimals.
		Assert.Equal(1024f / 1920, Go("MainMenuUI/Background").transform.localScale.x, 4);
		GameRun.Do("tap PlayButton", "run 2");
		// On iPad the zones are drawn at 0.9 scale.
		Assert.Equal(0.9f, Go("zone_1").transform.localScale.x);
		GameRun.Do("tap PageArrowRight", "run 1");
		Assert.Equal((320f, 1600f), (X("PageArrowLeft"), X("PageArrowRight")));
		GameRun.Do("load Level_1_5", "run 2");
		// On iPad, Level_1_5 hides both leaf animations while Level_1_2 keeps them.
		Assert.False(Active("LeavesLeftSkeletonAnimation") || Active("LeavesRightSkeletonAnimation"));
		GameRun.Do("load Level_1_2", "run 2");
		Assert.True(Active("LeavesLeftSkeletonAnimation") && Active("LeavesRightSkeletonAnimation"));

		// 16:10 shows 1728 of the 1920 units: side items move in by 96, the rest stays.
		GameRun.Start(new Knobs { PrefsFile = null, ScreenWidth = 1280, ScreenHeight = 800 });
		GameRun.Do("run 1");
		// 1280 by 800 is not treated as an iPad, and the background again scales to width over
		// 1920, 1280/1920 ≈ 0.6667.
		Assert.False(ResizeManager.Instance.iPadResolution);
		Assert.Equal((456f, 1464f, 1360f), (X("OptionsButton"), X("FacebookButton"), X("AchievementsButton")));
		Assert.Equal(1280f / 1920, Go("MainMenuUI/Background").transform.localScale.x, 4);
	}
}
