// Playing a level through the start's commands: the mechanics, the finish and result screen, the
// star indication and hint button, hints, the tutorial and achievements; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class PlayTests
{
	static string Board() => GameRun.Output("board");

	// A board of our own, built by the example's level builder, loaded as a level button loads one.
	static void Load(string name, params string[] rows)
	{
		Host.RegisterScene(name, () => LevelScenes.Build(new LevelDef { Name = name, Rows = rows, Solution = "" }));
		GameRun.Do("load " + name, "run 1");
	}

	static CubeDefault CubeAt(float x, float y) =>
		GameObject.Find("GameObjectHolder").GetComponentsInChildren<CubeDefault>()
			.First(c => !c.cubeDestroyed && c.GetComponent<Grid>().gridX == x && c.GetComponent<Grid>().gridY == y);

	static string Anim(Component c) => c.GetComponentInChildren<SkeletonAnimation>().animationName;

	static Achievement Ach(string id) => AchievementSettings.Instance.GetAchievement(MenuScenes.AchievementPrefix + id);

	static int Count(string text, string part) => text.Split(new[] { part }, StringSplitOptions.None).Length - 1;

	// ---- playing a level ----

	[Fact]
	public void SwipeMovesTheCubeAndItsColourBumpsWhenBlockedAndIsLogged()
	{
		GameRun.Start();
		GameRun.Do("load Level_1_3", "run 1");
		var green = CubeAt(0, 0);

		// The blue cube runs into the green one: a fake move there and back, the bump, the green
		// one jiggles.
		GameRun.Do("swipe 0,1 down");
		var blue = CubeAt(0, 1);
		Assert.True(blue.GetComponent<MoveComponent>().isFakeMove());
		Assert.Equal("bump_bottom", Anim(blue));
		Assert.Equal("jiggle", Anim(green));
		Assert.Equal(1, Ach("bellybump").currentAmount);
		GameRun.Do("run 0.5");
		Assert.Equal(new Vector3(blue.transform.localPosition.x, blue.transform.localPosition.y, 0),
			GameObject.Find("Level").GetComponent<LevelScript>().GridPosToScreenPos(0, 1));

		// A green cube moves one cell and the other green one follows.
		GameRun.Do("swipe 1,2 right", "run 0.5");
		string board = Board();
		Assert.Contains("y2 | _  .  .g G ", board);
		Assert.Contains("y1 | .b .  B  _ ", board);
		Assert.Contains("y0 | .  .g G  _ ", board);
		Assert.All(GameObject.Find("GameObjectHolder").GetComponentsInChildren<CubeDefault>(), c => Assert.False(c.cubeLocked));

		var moves = GameSettings.Instance.moves;
		Assert.Equal("down*0*1*False|right*1*2*True", GameSettings.Instance.MoveListToString(moves));
		Assert.Equal(1, GameSettings.Instance.GetMoveAmount());
		Assert.Equal(2, Ach("mover1").currentAmount);
	}

	[Fact]
	public void OrangePushesPinkMirrorsAndTheEnemyTurnsCubesToStone()
	{
		GameRun.Start();
		GameRun.Do("load Level_1_4", "run 1", "swipe 0,0 right", "run 0.5");
		Assert.Contains("y0 | .  .o Ob B ", Board());
		Assert.Equal(1, Ach("orangepush").currentAmount);
		// Both cubes home at once: the finish runs once.
		Assert.Equal(1, Count(GameRun.Output("swipe 1,0 right", "run 0.5"), "All_blocks_at_end"));

		GameRun.Do("load Level_1_5", "run 1", "swipe 2,0 left", "run 0.5");
		Assert.Contains("y0 | P  .p .  .  .  .p P ", Board());

		// The enemy follows the blue cube and bumps the green one: it becomes a stone.
		GameRun.Do("load Level_1_6", "run 1", "swipe 0,0 right", "run 0.5");
		string board = Board();
		Assert.Contains("y1 | .e .x .  _ ", board);
		Assert.Contains("y0 | .  .b .  B ", board);
		Assert.Equal("Environment", GameObject.Find("Stone(Clone)").tag);
		Assert.Equal(0, Ach("stone").currentAmount);
		// The blue cube, the last coloured one, bumps into the enemy.
		GameRun.Do("swipe 1,0 left", "run 0.5", "swipe 0,0 up", "run 0.5");
		Assert.Contains("y0 | .x .  .  B ", Board());
		Assert.Equal(1, Ach("stone").currentAmount);
	}

	[Fact]
	public void BridgeSwitchDoorChangerCrumblingAndPortalsActAfterEachMove()
	{
		GameRun.Start();
		// A horizontal bridge can't be entered from above.
		GameRun.Do("load Level_1_7", "run 1", "swipe 0,0 up", "run 0.5", "swipe 0,1 right", "run 0.5", "swipe 1,1 down", "run 0.5");
		Assert.Contains("y1 | .  .b . ", Board());
		GameRun.Do("swipe 1,1 left", "run 0.5", "swipe 0,1 down", "run 0.5", "swipe 0,0 right", "run 0.5");
		Assert.Contains("y0 | .  -b B ", Board());
		// Nor may it leave the bridge onto a shut door.
		Load("BridgeToDoor", "-b d B");
		GameRun.Do("swipe 0,0 right", "run 0.5");
		Assert.Contains("y0 | -b d  B ", Board());

		// The door opens while the green cube stands on the switch and shuts when it leaves.
		GameRun.Do("load Level_1_8", "run 1", "swipe 0,0 right", "run 0.5", "swipe 1,0 right", "run 0.5");
		Assert.Contains("y0 | .  .b d  B ", Board());
		GameRun.Do("swipe 0,1 right", "run 0.5");
		Assert.Contains("y0 | .  .b /  B ", Board());
		GameRun.Do("swipe 1,1 right", "run 0.5");
		Assert.Contains("y0 | .  .b d  B ", Board());

		GameRun.Do("load Level_1_9", "run 1", "swipe 0,0 right", "run 0.5");
		Assert.Contains("y0 | .  kg .  G ", Board());

		// The crumble tile is a hole once the cube has left it.
		GameRun.Do("load Level_1_10", "run 1", "swipe 0,0 right", "run 0.5", "swipe 1,0 up", "run 0.5", "swipe 1,1 down", "run 0.5");
		Assert.Contains("y0 | .  _  B ", Board());
		Assert.Contains("y1 | .  .b . ", Board());

		GameRun.Do("load Level_1_11", "run 1", "swipe 0,0 right", "run 0.5");
		Assert.Contains("y0 | .b .  B ", Board());
		GameRun.Do("swipe 0,0 right", "run 0.5");
		Assert.Contains("y0 | .  .b B ", Board());

		GameRun.Do("load Level_1_12", "run 1", "swipe 0,1 right", "run 0.5");
		Assert.Contains("y0 | _  _  @b B ", Board());
		Assert.Equal(1, Ach("portal").currentAmount);
	}

	[Fact]
	public void AFinishedLevelScoresOnTheResultScreenRetriesAndOpensTheNext()
	{
		GameRun.Start();
		// Five moves against a solution of three: two stars.
		GameRun.Do("load Level_1_1", "run 1", "swipe 0,0 right", "run 0.5", "swipe 1,0 left", "run 0.5");
		string finish = GameRun.Output("solve", "run 1");
		Assert.Equal(1, Count(finish, "All_blocks_at_end"));
		Assert.Equal("goal_complete", Anim(CubeAt(3, 0)));
		Assert.True(CubeAt(3, 0).cubeDisabled);
		// The board flies off, then the zone's result screen.
		float top = 0;
		for (int f = 0; f < 240 && Application.loadedLevelName == "Level_1_1"; f++)
		{
			top = Math.Max(top, GameObject.Find("GameObjectHolder").transform.position.y);
			GameRun.Do("frames 1");
		}
		Assert.Equal(540 + 1080, top);
		GameRun.Do("run 1");
		Assert.Equal("ResultScreen1", Application.loadedLevelName);
		Assert.Equal(2, GameSettings.Instance.GetLevelStars("Level_1_1"));
		Assert.NotNull(GameObject.Find("ResultScreen/Star2"));
		Assert.Null(GameObject.Find("ResultScreen/Star3"));

		// Retry, trace the solution (key S): three stars, the traced moves printed.
		GameRun.Do("tap RetryButton", "run 1");
		Assert.Equal("Level_1_1", Application.loadedLevelName);
		string traced = GameRun.Output("key S", "solve", "run 4");
		Assert.Contains("SPOILER ALERT Level_1_1", traced);
		Assert.Contains("right*0*0*True|right*1*0*True|right*2*0*True", traced);
		Assert.Equal(3, GameSettings.Instance.GetLevelStars("Level_1_1"));
		Assert.Equal("Level_1_1=3", PlayerPrefs.GetString("LevelStars"));

		string levels = GameRun.Output("tap LevelSelectButton", "run 2", "levels");
		Assert.Contains("zone_1: Level_1_1 ***, Level_1_2 open, Level_1_3..Level_1_24 locked", levels);
	}

	[Fact]
	public void StarsDropWithTheMovesAndTheHintButtonPulses()
	{
		GameRun.Start();
		var button = new Func<float>(() => GameObject.Find("HintButton").transform.localScale.x);
		// Level_1_7 pulses its hint button.
		GameRun.Do("load Level_1_7", "run 0.6");
		Assert.True(button() > 1.1f);
		GameRun.Do("run 2");
		Assert.Equal(1f, button());

		// Two moves, the solution's count: three stars; three: two; five: one.
		var stars = GameObject.Find("StarIndication").GetComponent<StarIndicationScript>();
		string[] upDown = { "swipe 0,0 up", "run 0.5", "swipe 0,1 down", "run 0.5" };
		GameRun.Do(upDown);
		Assert.Equal(3, stars.starAmount);
		GameRun.Do("swipe 0,0 up", "run 0.5");
		Assert.Equal(2, stars.starAmount);
		Assert.Null(GameObject.Find("StarIndication/Star3"));
		GameRun.Do("swipe 0,1 down", "run 0.5", "swipe 0,0 up", "run 0.5");
		Assert.Equal(1, stars.starAmount);
		Assert.NotNull(GameObject.Find("StarIndication/Star1"));
		Assert.Null(GameObject.Find("StarIndication/Star2"));

		// With one star the button grows big now and then.
		float biggest = 0;
		for (int i = 0; i < 8 && biggest < 1.4f; i++)
		{
			GameRun.Do(i % 2 == 0 ? "swipe 0,1 down" : "swipe 0,0 up");
			for (int f = 0; f < 30; f++) { GameRun.Do("frames 1"); biggest = Math.Max(biggest, button()); }
		}
		Assert.True(biggest > 1.4f);

		// The third retry of a level pulses it too.
		GameRun.Do("load Level_1_2", "run 1", "load Level_1_2", "run 1", "load Level_1_2", "run 1");
		Assert.Equal(1f, button());
		GameRun.Do("load Level_1_2", "run 0.6");
		Assert.True(button() > 1.1f);
	}

	[Fact]
	public void AHintRestartsTheLevelAndShowsTheSolutionUntilAWrongMove()
	{
		GameRun.Start();
		GameRun.Do("load Level_1_3", "run 1", "swipe 0,1 right", "run 0.5", "tap HintButton", "run 1");
		Assert.Equal(0, Hints.amount);
		Assert.Equal(1, Hints.used);
		Assert.Equal("0|1|1", PlayerPrefs.GetString("Hints"));
		Assert.Contains("y1 | .b .  B  _ ", Board());
		Assert.Empty(GameSettings.Instance.moves);

		// The hand shows the first step: the green cube at 1,2 to the right.
		var level = GameObject.Find("Level").GetComponent<LevelScript>();
		var hand = GameObject.Find("HandRight");
		Assert.NotNull(hand);
		float cellX(float x) => level.GlobalGridPosToScreenPos(x, 2).x;
		Assert.Equal(cellX(1) + 99, hand.transform.localPosition.x, 1);
		GameRun.Do("swipe 1,2 right", "run 1");
		Assert.Equal(cellX(2) + 99, hand.transform.localPosition.x, 1);
		Assert.True(hand.activeSelf);
		// Off the solution: the hints end.
		GameRun.Do("swipe 0,1 right", "run 1");
		Assert.False(hand.activeSelf);
		Assert.False(GameSettings.Instance.showSolution);

		// No hints left: the hint shop.
		GameRun.Do("tap HintButton", "run 1");
		Assert.NotNull(GameSettings.Instance.hintShopMenu);
		Assert.Equal(0, Hints.amount);
	}

	[Fact]
	public void TheTutorialShowsItsPopupThenTheHandUntilAMoveOffTheSolution()
	{
		GameRun.Start();
		GameRun.Do("load Level_1_1", "run 1.5");
		var hand = Host.FindObject("TutorialObject/Hand");
		Assert.True(GameObject.Find("TutorialObject/Popup").activeSelf);
		Assert.False(hand.activeSelf);

		GameRun.Do("tap Popup", "run 1");
		Assert.Null(GameObject.Find("TutorialObject/Popup"));
		Assert.True(hand.activeSelf);
		GameRun.Do("swipe 0,0 right", "run 0.7");
		Assert.True(hand.activeSelf);
		Assert.True(hand.transform.position.x > CubeAt(1, 0).transform.position.x);

		var tutorial = GameSettings.Instance.tutorial;
		Assert.True(tutorial.tutorialActive);
		GameRun.Do("swipe 1,0 left", "run 3");
		Assert.False(tutorial.tutorialActive);
		Assert.False(hand.activeSelf);
	}

	[Fact]
	public void AchievementsCountUpAreSavedAndShowTheirNoticeOnce()
	{
		string file = Path.Combine(Path.GetTempPath(), "play-tests-achievements.prefs");
		File.Delete(file);
		GameRun.Start(new Knobs { PrefsFile = file });
		GameRun.Do("load Level_1_14", "run 1");
		string first = GameRun.Output("solve", "run 0.1");
		foreach (string id in new[] { "orangepush", "portalpush", "portal", "helper" })
		{
			Assert.Equal(1, Ach(id).currentAmount);
			Assert.Equal("1", PlayerPrefs.GetString(MenuScenes.AchievementPrefix + id));
		}
		Assert.Equal(1, Count(first, "ACHIEVEMENT EARNED"));
		Assert.Contains("Text Title: Portal Pusher", first);
		GameRun.Do("run 4");
		Assert.Contains(MenuScenes.AchievementPrefix + "mover1=2|", PlayerPrefs.GetString("Achievements"));

		// The next start goes on from the saved progress, without the notices.
		GameRun.Start(new Knobs { PrefsFile = file });
		Assert.Equal(3, GameSettings.Instance.GetLevelStars("Level_1_14"));
		Assert.Equal(2f, Mixpanel.SuperProperties["session"]);
		GameRun.Do("load Level_1_14", "run 1");
		// orangepush is earned at its target, 20 pushes.
		AchievementSettings.Instance.SetAchievementData(MenuScenes.AchievementPrefix + "orangepush", 19);
		string again = GameRun.Output("solve", "run 0.1");
		File.Delete(file);
		Assert.Equal(1, Count(again, "ACHIEVEMENT EARNED"));
		Assert.Contains("ACHIEVEMENT EARNED! " + MenuScenes.AchievementPrefix + "orangepush", again);
		Assert.Equal(2, Ach("portalpush").currentAmount);
		Assert.Equal(4, Ach("mover1").currentAmount);
		Assert.Equal("4", PlayerPrefs.GetString(MenuScenes.AchievementPrefix + "mover1"));
	}

	// ---- board and progress rules ----

	[Fact]
	public void EachTagBlocksBumpsOrCarriesACube()
	{
		GameRun.Start();
		Load("Level_1_90",
			". b x w s d @ - | ~ k B G g _ @",
			"-o .");
		var blue = CubeAt(1, 1);
		string Probe(CubeDefault c, float x, float y, string dir)
		{
			var g = c.GetComponent<Grid>();
			var d = c.GetCollisionInfoFromPos(c.gameObject, x - g.gridX, y - g.gridY, dir);
			return d.canMove ? (d.endTile != null ? "goal" : "move") : d.objectCollided != null ? d.objectCollided.tag : "block";
		}
		string Row() => string.Join(" ", Enumerable.Range(2, 14).Select(x => Probe(blue, x, 1, "right")));
		Assert.Equal("Environment CrumbleWall move block move move block move move goal move CubeGreen block move", Row());
		Assert.Equal("move", Probe(blue, 8, 1, "down"));
		Assert.Equal("block", Probe(blue, 7, 1, "down"));

		// A crumbled wall and an open door carry, a crumbled tile is a hole.
		Host.FindObject("GameObjectHolder/CrumbleWall_1").GetComponent<CrumbleWallBehaviour>().OnCollision("right", blue.gameObject);
		Host.FindObject("GameObjectHolder/Door_1").GetComponent<DoorBehaviour>().open = true;
		Host.FindObject("GameObjectHolder/CrumbleTile_1").GetComponent<CrumbleTileBehaviour>().crumbled = true;
		Assert.Equal("move move", Probe(blue, 3, 1, "right") + " " + Probe(blue, 5, 1, "right"));
		Assert.Equal("block", Probe(blue, 9, 1, "right"));

		// A cube on a bridge leaves it only along the bridge.
		var orange = CubeAt(0, 0);
		Assert.Equal("block", Probe(orange, 0, 1, "up"));
		Assert.Equal("move", Probe(orange, 1, 0, "right"));
	}

	[Fact]
	public void GroupsFollowPushesAreOneDeepPinkAndTheEnemyMirror()
	{
		GameRun.Start();
		Load("Level_1_91",
			"_ e . . _",
			"g g . g .",
			"o b b . _",
			"o b . . _",
			". p . p .");
		// The player's orange pushes its blue; the other orange's blue, pushed, pushes no further.
		GameRun.Do("swipe 0,1 right", "run 0.5");
		// The back green cube runs into the middle one, which goes first.
		GameRun.Do("swipe 3,3 right", "run 0.5");
		// Pink: the other pink cube and the enemy go the other way.
		GameRun.Do("swipe 3,0 right", "run 0.5");
		string board = Board();
		Assert.Contains("y4 | _  .  .e .  _ ", board);
		Assert.Contains("y3 | .  .g .g .  .g", board);
		Assert.Contains("y2 | .o .b .b .  _ ", board);
		Assert.Contains("y1 | .  .o .b .  _ ", board);
		Assert.Contains("y0 | .p .  .  .  .p", board);
		Assert.Equal(1, Ach("orangepush").currentAmount);
	}

	[Fact]
	public void MoveListsSkipMalformedEntries()
	{
		GameRun.Start();
		var s = GameSettings.Instance;
		var list = s.StringToMoveList("right*0*1*True|up*2|left*x*0*True|down*3*4*False|up*1*1*maybe");
		Assert.Equal("right*0*1*True|down*3*4*False", s.MoveListToString(list));
		Assert.Empty(s.StringToMoveList(""));
		Assert.Equal("", s.MoveListToString(new List<LogMoveComponent>()));
	}

	[Fact]
	public void LevelStarsAreKeptUnlessBetterAndTheLastUnlockedFollowsThem()
	{
		GameRun.Start();
		var s = GameSettings.Instance;
		s.SaveLastLoadedLevel("Level_1_1");
		Assert.Equal("", s.GetLastUnlocked());
		s.SetLevelStars("Level_1_2", 3);
		Assert.Equal("", s.GetLastUnlocked());
		s.SetLevelStars("Level_1_1", 2);
		s.SetLevelStars("Level_1_1", 1);
		s.SetLevelStars("Level_1_1", 2);
		Assert.Equal(2, s.GetLevelStars("Level_1_1"));
		Assert.Equal(0, Ach("improve1").currentAmount);
		Assert.Equal("Level_1_3", s.GetLastUnlocked());
		s.SetLevelStars("Level_1_1", 3);
		Assert.Equal(3, s.GetLevelStars("Level_1_1"));
		Assert.Equal(1, Ach("improve1").currentAmount);
		Assert.Equal(6, s.GetTotalStars());
		for (int z = 1; z <= 4; z++)
			for (int l = 1; l <= 24; l++)
				if (z > 1 || l > 2) s.SetLevelStars("Level_" + z + "_" + l, 1);
		Assert.Equal("", s.GetLastUnlocked());
	}
}
