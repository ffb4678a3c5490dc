// Shops, store, analytics, ads, pop-ups and saving, through the start program's commands. The stores
// answer unpaid; only a test's own SetNextPurchaseSucceeds makes the next purchase succeed.
using System.IO;
using System.Linq;
using Chartboost;
using Example;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static int prefsFiles;

	// A PlayerPrefs file (beside the tests) holding these lines ("type\tkey\tvalue"); none makes a
	// first start.
	static string Prefs(params string[] lines)
	{
		// The counter is pre-incremented, so the files are named shop1.prefs, shop2.prefs and so
		// on in call order, and no two starts in one run share a file.
		string path = Path.Combine(System.AppContext.BaseDirectory, "shop" + ++prefsFiles + ".prefs");
		File.WriteAllLines(path, lines);
		return path;
	}

	static string Text(GameObject parent, string path) => parent.transform.Find(path).GetComponent<tk2dTextMesh>().text;

	/// <summary>
	/// Takes the data of the most recent purchase item in the analytics queue, so each call after a
	/// purchase reads that purchase's revenue entry.
	/// </summary>
	static System.Collections.Hashtable LastRevenue() => GA_Queue.Items.Last(i => i.Category == GA_Submit.CategoryType.GA_Purchase).Data;

	[Fact]
	public void HintShopBuysFromTheAndroidStoreAndCreditsOnlyAPaidPack()
	{
		// An android start without a prefs file; the free hint on a first start is why the wallet
		// shows 1 before anything is bought.
		GameRun.Start(new Knobs { PrefsFile = null, Profile = Knobs.AndroidProfile });
		GameRun.Do("tap PlayButton", "run 2", "tap HintShopButton", "run 1");
		GameObject shop = GameSettings.Instance.hintShopMenu;
		LevelSelectBehaviour levelSelect = Object.FindObjectOfType<LevelSelectBehaviour>();
		// Opening the shop turns the black overlay on and deactivates the level select menu
		// underneath; closing it reverses both.
		Assert.True(GameSettings.Instance.blackOverlay.renderer.enabled);
		Assert.False(levelSelect.menuActive);
		Assert.Equal("50", Text(shop, "Product4/Amount"));

		// The store answers unpaid by default, so this first tap leaves the single free hint
		// untouched.
		GameRun.Do("tap Product4", "run 1");
		Assert.Equal(1, Hints.amount);
		AndroidInAppPurchaseManager.SetNextPurchaseSucceeds();
		GameRun.Do("tap Product4", "run 1");
		Assert.Equal(51, Hints.amount);
		// As the wallet strings in these tests show, the amount is the first field minus the
		// second plus the third: 50 − 0 + 1 = 51.
		Assert.Equal("50|0|1", PlayerPrefs.GetString("Hints"));
		Assert.Equal("Hints left: 51", Text(shop, "HintsLeft"));
		Assert.Equal(50, Mixpanel.Sent.Last(e => e.Name == "Purchase_hint").Properties["amount"]);
		Assert.Equal(true, Mixpanel.SuperProperties["boughtIAP"]);
		// the pack's dollar price "4.49" in cents
		Assert.Equal("HintsBought:Pack50", LastRevenue()["event_id"]);
		Assert.Equal(449, LastRevenue()["amount"]);

		GameRun.Do("tap CloseButton", "run 1");
		// Unity's == reports a destroyed object as null, so the local reference taken before
		// closing also compares equal to null once the shop is destroyed.
		Assert.True(GameSettings.Instance.hintShopMenu == null && shop == null);
		Assert.False(GameSettings.Instance.blackOverlay.renderer.enabled);
		Assert.True(levelSelect.menuActive);
	}

	[Fact]
	public void KeyShopFailsUnpaidWithTheStoresMessageAndAPurchaseRefreshesTheLocks()
	{
		GameRun.Start();
		// Registers key pack 2 with a comma-decimal price before the store loads, so the shop
		// shows the store's own text.
		InAppPurchaseManager.SetProduct(ProductManager.KEY_PACK_2, "3 keys", "1,99");
		InAppPurchaseManager.instance.loadStore();
		// the locked zone 2's popup opens the key shop when no key is left
		GameRun.Do("tap PlayButton", "run 2", "tap PageArrowRight", "run 1", "click 870 600", "run 1");
		GameObject shop = GameSettings.Instance.keyShopMenu;
		// The shop puts a dollar sign in front of the store's price and keeps the comma unchanged.
		Assert.Equal("$1,99", Text(shop, "Product2/Price"));

		GameRun.Do("tap Product2", "run 1");
		Assert.Equal("Fail|Payment not made", Host.OpenDialogs.Single().Title + "|" + Host.OpenDialogs[0].Message);
		Assert.Equal(0, Keys.amount);
		// Answering closes the failure dialog, so a later Single() check sees only the next
		// dialog.
		GameRun.Do("answer");
		InAppPurchaseManager.SetNextPurchaseSucceeds();
		GameRun.Do("tap Product2", "run 1");
		Assert.Equal(3, Keys.amount);
		// Keys follow the same arithmetic, 3 − 0 = 3, with the unlocked zones after the last
		// separator.
		Assert.Equal("3|0|1-0-0-0", PlayerPrefs.GetString("Keys"));
		Assert.Equal("Keys left: 3", Text(shop, "KeysLeft"));
		// The pack number is written with two digits, so the 3-key pack is Pack03, while the
		// 50-hint pack is Pack50; "1,99" becomes 199 cents.
		Assert.Equal("KeysBought:Pack03", LastRevenue()["event_id"]);
		Assert.Equal(199, LastRevenue()["amount"]);

		GameRun.Do("tap CloseButton", "run 1");
		// Closing the key shop refreshes the key count shown on the level select screen.
		Assert.Equal("Keys left: 3", GameObject.Find("KeysTextMesh").GetComponent<tk2dTextMesh>().text);
		Assert.True(Object.FindObjectOfType<LevelSelectBehaviour>().menuActive);
	}

	[Fact]
	public void PaymentManagerRegistersTheHintPacksCreditsABoughtKeyPackAndShowsAFailure()
	{
		// Nothing in the game places PaymentManager; its calls are static. On android the ApiManager's
		// iOS store proxy does not listen to the same store.
		GameRun.Start(new Knobs { PrefsFile = null, Profile = Knobs.AndroidProfile });
		PaymentManager.init();
		GameRun.Do("run 0.1");
		// The registered product ids must equal the product list in the same order, not just as a
		// set.
		Assert.Equal(ProductManager.GetProducts(), InAppPurchaseManager.instance.products.Select(p => p.id));

		PaymentManager.BuyItem(ProductManager.KEY_PACK_1);
		GameRun.Do("run 0.1");
		Assert.Equal("Fail|Payment not made", Host.OpenDialogs.Single().Title + "|" + Host.OpenDialogs[0].Message);
		Assert.Equal(0, Keys.amount);
		GameRun.Do("answer");
		InAppPurchaseManager.SetNextPurchaseSucceeds();
		PaymentManager.BuyItem(ProductManager.KEY_PACK_3);
		GameRun.Do("run 0.1");
		// Key pack 3 adds five keys, which lands on an empty wallet because the first purchase
		// failed.
		Assert.Equal(5, Keys.amount);
		Assert.Equal("Success", Host.OpenDialogs.Single().Title);
	}

	[Fact]
	public void ApiManagerStartsEachServiceWithTheProfileAndForwardsEventsAndSuperProperties()
	{
		GameRun.Start();
		// The default start uses the ios_live profile, and each service's key, build and token
		// carry that profile name.
		Assert.Equal("game-key-ios_live", GA.API.Submit.GameKey);
		Assert.Equal("1.0_ios_live", GA.SettingsGA.Build);
		Assert.Equal("token-ios_live", Mixpanel.Token);
		Assert.True(CBBinding.Initialized);
		Mixpanel.Event start = Mixpanel.Sent.Single();
		Assert.Equal("AppStartUp", start.Name);
		Assert.Equal("ios_live", start.Properties["profile"]);
		// A first start counts as session 1, sent as a float.
		Assert.Equal(1f, start.Properties["session"]);

		GameRun.Do("load Level_1_1", "run 2", "solve", "run 4");
		Assert.Equal(3, Mixpanel.SuperProperties["totalStars"]);
		Assert.Equal("Level_1_2", Mixpanel.SuperProperties["lastUnlocked"]);
		Mixpanel.Event end = Mixpanel.Sent.Last();
		Assert.Equal("LevelEnd", end.Name);
		Assert.Equal(3, end.Properties["totalStars"]);
		Assert.Equal("Level_1_1", end.Properties["levelName"]);
		// The level start event pads the zone to two digits and the level to three.
		Assert.Contains(GA_Queue.Items, i => i.Category == GA_Submit.CategoryType.GA_Event
			&& (string)i.Data["event_id"] == "Level:Start:Levelpack01:Level001" && (float)i.Data["value"] == 1f);
	}

	[Fact]
	public void NewUserQueuesOnlyTheGivenFieldsAndNothingWithoutAny()
	{
		// No start happens here, so the queue may already hold items; only the growth is compared.
		int queued = GA_Queue.Items.Count;
		// Only three fields reach the queue: the gender as the char 'F', one of the two zeros as
		// the string friend_count, and the android id.
		new GA_User().NewUser(GA_User.Gender.Female, 0, 0, null, "droid-1", null, null, null, null, null);
		GA_Queue.Item user = GA_Queue.Items.Last();
		Assert.Equal(GA_Submit.CategoryType.GA_User, user.Category);
		Assert.Equal(3, user.Data.Count);
		Assert.Equal('F', user.Data["gender"]);
		Assert.Equal("0", user.Data["friend_count"]);
		Assert.Equal("droid-1", user.Data["android_id"]);

		// An unknown gender with no other values queues nothing, so the count rose only by the
		// first user.
		new GA_User().NewUser(GA_User.Gender.Unknown, null, null);
		Assert.Equal(queued + 1, GA_Queue.Items.Count);
	}

	[Fact]
	public void AfterTwoResultScreensABuyerOfNothingSeesAnInterstitialWhoseDismissalUnpauses()
	{
		GameRun.Start();
		GameRun.Do("load Level_1_2", "run 2", "solve", "run 4", "tap RetryButton", "run 2", "solve", "run 4");
		// Two result screens alone show nothing; the ad appears on the next retry.
		Assert.Null(CBBinding.ShownInterstitial);
		GameRun.Do("tap RetryButton", "run 1");
		Assert.Equal("default", CBBinding.ShownInterstitial);
		// Showing the interstitial resets the result screen counter to zero.
		Assert.Equal(0, GameSettings.Instance.resultScreenSeen);

		// the ad takes the app away and back, which leaves the level paused
		GameRun.Do("pause on", "pause off");
		// The pause cycle leaves the level paused behind the overlay until the ad is dismissed.
		Assert.True(GameSettings.Instance.blackOverlay.renderer.enabled);
		GameRun.Do("dismiss");
		Assert.False(GameSettings.Instance.blackOverlay.renderer.enabled);
	}

	[Fact]
	public void TheInterstitialWaitsForTwoResultScreensAndSkipsPlayersWhoBought()
	{
		GameRun.Start();
		GameSettings settings = GameSettings.Instance;
		// Sets the counter and the two purchase totals, then loads the level select screen, where
		// the interstitial is decided.
		bool Shown(int seen, int hints, int keys)
		{
			settings.resultScreenSeen = seen;
			Hints.purchased = hints;
			Keys.purchased = keys;
			GameRun.Do("load LevelSelect", "run 1");
			return CBBinding.ShownInterstitial != null;
		}
		Assert.False(Shown(1, 0, 0));
		// Any bought hints or keys suppress the ad even after two result screens.
		Assert.False(Shown(2, 5, 0));
		Assert.False(Shown(2, 0, 1));
		// When no ad is shown, the counter keeps its value instead of being reset.
		Assert.Equal(2, settings.resultScreenSeen);
	}

	[Fact]
	public void ThreeStarsOnLevelTenInTheThirdSessionAskForARatingThatGrantsAHint()
	{
		// A stored session of 2 makes this start the third session, which the rating prompt
		// requires.
		GameRun.Start(new Knobs { PrefsFile = Prefs("i\tSession\t2") });
		GameRun.Do("load Level_1_10", "run 2", "solve", "run 4");
		Assert.Equal(new[] { "Yes", "No" }, Host.OpenDialogs.Single().Buttons);
		GameRun.Do("answer Yes");
		Assert.True(GameSettings.Instance.rated);
		// The rating's hint is added to the wallet's third field: 0 − 0 + 2 = 2.
		Assert.Equal(2, Hints.amount);
		Assert.Equal("0|0|2", PlayerPrefs.GetString("Hints"));
		Assert.Equal("True", PlayerPrefs.GetString("Rated"));
	}

	[Fact]
	public void TheRatePopupNeedsLevelTenTheThirdSessionANewZoneAndNoAnswerYet()
	{
		// Android's pop-up has three buttons: rate, later (asks again), no
		GameRun.Start(new Knobs { PrefsFile = null, Profile = Knobs.AndroidProfile });
		GameSettings settings = GameSettings.Instance;
		// Returns how many dialogs one call to ShowRatePopup opened for the given level as the
		// last loaded one.
		int Asked(string level)
		{
			int open = Host.OpenDialogs.Count;
			settings.SaveLastLoadedLevel(level);
			settings.ShowRatePopup();
			return Host.OpenDialogs.Count - open;
		}
		// The second session is too early, even on level 10.
		Assert.Equal(0, Asked("Level_1_10"));
		PlayerPrefs.SetInt("Session", 2);
		GameRun.Do("focus off", "focus on");
		// Only the tenth level of a zone asks; level 9 does not.
		Assert.Equal(0, Asked("Level_1_9"));
		Assert.Equal(1, Asked("Level_1_10"));
		// Answering 1 leaves rated false, so a later zone may still ask.
		GameRun.Do("answer 1");
		Assert.False(settings.rated);
		// Once asked in zone 1, that zone's levels don't ask again.
		Assert.Equal(0, Asked("Level_1_24"));
		Assert.Equal(1, Asked("Level_2_10"));
		GameRun.Do("answer 2");
		// Answering 2 stores the rating, after which no zone asks.
		Assert.True(settings.rated);
		Assert.Equal("True", PlayerPrefs.GetString("Rated"));
		Assert.Equal(1, Hints.amount);
		Assert.Equal(0, Asked("Level_3_10"));
	}

	[Fact]
	public void ThreeRetriesOfAListedLevelAskForALikeThatGrantsAHintAndOpensThePage()
	{
		GameRun.Start();
		// The first three loads stay silent; the like request comes on the fourth load of the same
		// listed level.
		GameRun.Do("load Level_1_11", "run 2", "load Level_1_11", "run 2", "load Level_1_11", "run 2");
		Assert.Empty(Host.OpenDialogs);
		GameRun.Do("load Level_1_11", "run 2", "answer Yes");
		Assert.Equal(2, Hints.amount);
		Assert.Equal("True", PlayerPrefs.GetString("Liked"));
		Assert.Equal("https://www.facebook.com/examplegame", Host.OpenedUrls.Single());
	}

	[Fact]
	public void LoadDataRebuildsTheWalletsStarsAndFlagsFromTheirStrings()
	{
		// The flags parse case-insensitively, the empty entry between the star pairs is skipped (3
		// + 2 = 5 stars), and the first audio field turns music off.
		GameRun.Start(new Knobs { PrefsFile = Prefs("s\tHints\t5|3|2", "s\tKeys\t4|1|1-1-0-0", "s\tLevelStars\tLevel_1_1=3||Level_1_2=2",
			"s\tRated\ttrue", "s\tLiked\tTRUE", "s\tAudio\tFalse|True|False", "s\tLanguage\tDE") });
		Assert.Equal(4, Hints.amount);
		Assert.Equal(3, Keys.amount);
		Assert.Equal(new[] { 1, 1, 0, 0 }, Keys.unlocked);
		Assert.Equal(5, GameSettings.Instance.GetTotalStars());
		Assert.Equal(2, GameSettings.Instance.GetLevelStars("Level_1_2"));
		Assert.True(GameSettings.Instance.rated);
		Assert.False(Audio.music);
		Assert.Equal("DE", LanguageManager.Instance.getLanguage());
		// a liked player is never asked again
		GameRun.Do("load Level_1_11", "run 2", "load Level_1_11", "run 2", "load Level_1_11", "run 2", "load Level_1_11", "run 2");
		Assert.Empty(Host.OpenDialogs);

		// an all-zero wallet, with its third field left out, gets the free hint
		GameRun.Start(new Knobs { PrefsFile = Prefs("s\tHints\t0|0", "s\tKeys\t0|0|1-0-0-0") });
		Assert.Equal(1, Hints.amount);
	}

	[Fact]
	public void TestflightStartsWithTwoHintsAndThreeKeys()
	{
		GameRun.Start(new Knobs { PrefsFile = null, Profile = "ios_testflight" });
		// The testflight wallet is stored with two fields only and starts at two hints.
		Assert.Equal("2|0", PlayerPrefs.GetString("Hints"));
		Assert.Equal(2, Hints.amount);
		Assert.Equal(3, Keys.amount);
		// no service has a testflight profile here, so none is activated and nothing is sent
		Assert.Empty(Mixpanel.Sent);
	}

	[Fact]
	public void IosActivatesTheCloudStoreAndItsInitReachesTheSettings()
	{
		GameRun.Start();
		// Only the iOS profile places a SaveAndLoad object; on android none exists and the status
		// stays notInitialised.
		Assert.NotNull(Object.FindObjectOfType<SaveAndLoad>());
		Assert.Equal("initialised", GameSettings.Instance.iCloudInitStatus);
		Assert.True(GameSettings.Instance.iCloudSync);

		GameRun.Start(new Knobs { PrefsFile = null, Profile = Knobs.AndroidProfile });
		Assert.Null(Object.FindObjectOfType<SaveAndLoad>());
		Assert.Equal("notInitialised", GameSettings.Instance.iCloudInitStatus);
	}

	[Fact]
	public void Md5SumGivesThe32DigitLowercaseHexDigest()
	{
		// Both digests are checked as 32 lowercase hex characters, for an empty string and for one
		// character.
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Wrapper.Md5Sum(""));
		Assert.Equal("0cc175b9c0f1b6a831c399e269772661", MD5Wrapper.Md5Sum("a"));
	}
}
