// Builders of the menu scenes: MainMenu (with the objects that live across scenes), LevelSelect,
// LoadingScreen, Intro_spine, ResultScreen1..4 and AchievementsScreen, and their prefabs.
// Coordinates are the game's: a 1920 x 1080 screen, x to the right, y up, lower z in front.
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static class MenuScenes
	{
		// ---- objects that live across scenes (built with MainMenu; a second copy removes itself) ----

		// The root is tagged "AppSettings"; GameSettings and ResizeManager keep it with DontDestroyOnLoad.
		public static GameObject AppSettings()
		{
			var root = Obj("AppSettings", (Transform)null, 0, 0, 0, "AppSettings");
			var cam = Obj("Camera", root, 960, 540, -1000, "MainCamera");
			Add<Camera>(cam);
			Add<tk2dCamera>(cam);

			// The overlay behind menus and shops; off until GameSettings turns it on.
			var overlay = Sprite("BlackOverlay", root, 720, 540, -250);
			overlay.color = new Color(1, 1, 1, 0);
			Rend(overlay.gameObject).enabled = false;
			// The collider is 4000 x 3000, larger than the whole 1920 x 1080 screen wherever the
			// overlay sits, so once enabled it catches every tap behind a menu; it starts disabled
			// like the renderer.
			Add<Collider>(overlay.gameObject, c => { c.size = new Vector3(4000, 3000, 1); c.enabled = false; });
			Add<tk2dUIItem>(overlay.gameObject);

			// The TutorialBehaviour is created before GameSettings so that the initializer on the
			// next line can store a reference to it in g.tutorial.
			var tutorial = Add<TutorialBehaviour>(Obj("TutorialBehaviour", root));
			Add<GameSettings>(Obj("GameSettings", root), g => { g.version = "1.0"; g.tutorial = tutorial; });
			Add<LanguageManager>(Obj("LanguageManager", root));
			Add<AchievementSettings>(Obj("AchievementSettings", root), Achievements);
			Add<LeaderboardSettings>(Obj("LeaderboardSettings", root));
			ApiManagerObject(root);
			Add<ResizeManager>(Obj("ResizeManager", root));
			return root;
		}

		// The id prefix the achievement ids share with the store's product ids.
		public static string AchievementPrefix
		{
			get
			{
				string p = ProductManager.HINT_PACK_1;
				// Keeps the product id up to ".inapp." and appends ".achievement.", so
				// "a.b.inapp.hints1" becomes "a.b.achievement.". HINT_PACK_1 must contain
				// ".inapp.": otherwise IndexOf gives -1 and Substring throws
				// ArgumentOutOfRangeException.
				return p.Substring(0, p.IndexOf(".inapp.")) + ".achievement.";
			}
		}

		// id (last segment, as AchievementBarBehaviour lists them), the trigger the code fires, target.
		public static readonly (string id, string trigger, int target)[] AchievementTable =
		{
			("perfectpack1", "STARS_1", 72), ("perfectpack2", "STARS_2", 72),
			("perfectpack3", "STARS_3", 72), ("perfectpack4", "STARS_4", 72),
			("mover1", "MOVE", 100), ("mover2", "MOVE", 250), ("mover3", "MOVE", 500),
			("whitecube", null, 20), ("bumpplant", null, 100),
			("orangepush", "PUSH", 20), ("portalpush", "PORTAL_PUSH", 1), ("improve1", "IMPROVE", 10),
			("hint", "HINT", 1), ("stone", "STONE", 1), ("disco", "COLOR_CHANGE", 50),
			("crowd", "CROWD", 1), ("helper", "HELPER", 250), ("bellybump", "COLLISION", 50),
			("bridge", "BRIDGE", 20), ("portal", "PORTAL", 50), ("switch", "SWITCH", 50),
			("crumbletile", "CRUMBLE_TILE", 1), ("crumblewall", "CRUMBLE_WALL", 1),
		};

		/// <summary>
		/// Fills the settings from AchievementTable in table order. Each row becomes one
		/// Achievement with the prefixed id and its target. Rows that share a trigger name are
		/// grouped under a single Trigger, so "MOVE" links mover1, mover2 and mover3. Rows with a
		/// null trigger get an Achievement but no Trigger.
		/// </summary>
		static void Achievements(AchievementSettings a)
		{
			// The prefix is read once here rather than per row, since the property recomputes the
			// substring on every get.
			string prefix = AchievementPrefix;
			var triggers = new Dictionary<string, Trigger>();
			for (int i = 0; i < AchievementTable.Length; i++)
			{
				var (id, trigger, target) = AchievementTable[i];
				a.achievementsList.Add(new Achievement { id = prefix + id, targetAmount = target });
				if (trigger == null) continue;
				// The first row naming a trigger creates it and appends it to triggerList. Later
				// rows reuse it, so triggerList holds each trigger name once, in order of first
				// use.
				if (!triggers.TryGetValue(trigger, out var t))
				{
					triggers[trigger] = t = new Trigger { id = trigger };
					a.triggerList.Add(t);
				}
				// The link id is the row index i, not the achievement id. For "MOVE" the links are
				// 4, 5 and 6, which match positions in achievementsList when that list starts
				// empty.
				t.linkedAchievements.Add(new LinkedAchievements { id = i, name = prefix + id });
			}
		}

		// The seven store products with the amounts they give.
		public static readonly (string key, float value)[] Products =
		{
			(ProductManager.HINT_PACK_1, ProductManager.HINT_PACK_1_VALUE),
			(ProductManager.HINT_PACK_2, ProductManager.HINT_PACK_2_VALUE),
			(ProductManager.HINT_PACK_3, ProductManager.HINT_PACK_3_VALUE),
			(ProductManager.HINT_PACK_4, ProductManager.HINT_PACK_4_VALUE),
			(ProductManager.KEY_PACK_1, ProductManager.KEY_PACK_1_VALUE),
			(ProductManager.KEY_PACK_2, ProductManager.KEY_PACK_2_VALUE),
			(ProductManager.KEY_PACK_3, ProductManager.KEY_PACK_3_VALUE),
		};

		// ApiManager with its proxies: ads and analytics for both profiles, and the store of the
		// active profile's platform (the App Store for "ios…", Google Play for "android…").
		static void ApiManagerObject(GameObject root)
		{
			var go = Obj("ApiManager", root);
			// A null profile becomes "", which contains no "android", so it falls to the Apple
			// branch instead of failing on IndexOf.
			string profile = Scenes.Knobs.Profile ?? "";
			Add<ApiManager>(go, m => m.activeProfile = profile);
			string[] both = { Knobs.IosProfile, Knobs.AndroidProfile };
			// Any profile containing "android" (case matters) gets the Google Play proxy; every
			// other name, including ones matching neither constant, gets the App Store proxy. That
			// store proxy carries exactly one profile, named after the platform constant, with all
			// seven Products.
			if (profile.IndexOf("android") != -1)
				Add<AndroidInappsApiProxy>(go, p => p.Profiles = new List<AndroidInappsApiProfile>
				{
					new AndroidInappsApiProfile { Name = Knobs.AndroidProfile, products = Products.ConvertAll(x => new AndroidProduct { Key = x.key, Value = x.value }) }
				});
			else
				Add<AppleInappsApiProxy>(go, p => p.Profiles = new List<AppleInappsApiProfile>
				{
					new AppleInappsApiProfile { Name = Knobs.IosProfile, products = Products.ConvertAll(x => new AppleProduct { Key = x.key, Value = x.value }) }
				});
			// Unlike the store proxy, these three proxies each get one profile per name in both. A
			// match therefore exists whether IosProfile or AndroidProfile is active. Each field is
			// built by prefixing the profile name.
			Add<ChartboostApiProxy>(go, p => p.Profiles = both.ConvertAll(n => new ChartboostApiProxyProfile { Name = n, AppId = "app-" + n, AppSignature = "sig-" + n }));
			Add<GameAnalyticsApiProxy>(go, p => p.Profiles = both.ConvertAll(n => new GameAnalyticsApiProxyProfile { Name = n, GameKey = "game-key-" + n, SecretKey = "secret-" + n }));
			Add<MixpannelsApiProxy>(go, p => p.Profiles = both.ConvertAll(n => new MixpannelsApiProxyProfile { Name = n, Token = "token-" + n }));
		}

		/// <summary>
		/// Maps an array to a new List in the same order. An empty array gives an empty list.
		/// </summary>
		static List<TOut> ConvertAll<TIn, TOut>(this TIn[] a, System.Func<TIn, TOut> f)
		{
			var l = new List<TOut>();
			foreach (var x in a) l.Add(f(x));
			return l;
		}

		// ---- MainMenu ----

		public static void MainMenu()
		{
			// The cross-scene objects are built first, before the menu UI and its MainMenuScript.
			AppSettings();
			var ui = Obj("MainMenuUI");
			Add<CustomBackgroundResizeComponent>(Sprite("Background", ui, 960, 540, 10).gameObject);
			var menu = Obj("MenuMain", ui);
			// The logo (y 1300) starts above the 1080-high screen, and the play button (y -300)
			// below it. The buttons at y -200 are also off-screen, below the bottom edge.
			var logo = Sprite("Logo", menu, 960, 1300, -1);
			logo.transform.localScale = new Vector3(0.5f, 0.5f, 1);
			var play = Skeleton("PlayButton", menu, "idle", true, 960, -300, -2);
			// A Spine skeleton has no button shape of its own, so the collider and tk2dUIItem are
			// what make the play button tappable.
			Add<Collider>(play.gameObject, c => c.size = new Vector3(400, 200, 1));
			Add<tk2dUIItem>(play.gameObject);
			var options = Button("OptionsButton", menu, 360, -200);
			var achievements = Button("AchievementsButton", menu, 1360, -200);
			var facebook = Button("FacebookButton", menu, 1560, -200);
			// Options hugs the left edge and Facebook the right edge when the screen's aspect
			// differs from 1920 x 1080.
			Add<ResizeComponent>(options.gameObject, r => r.side = "left");
			Add<ResizeComponent>(facebook.gameObject, r => r.side = "right");
			// On an iPad (4:3) the achievements button takes its own place, clear of the moved-in Facebook button.
			Add<ResizeComponent>(achievements.gameObject, r => r.iPadX = 1140);

			var volume = Button("VolumeButton", menu, 160, 980);
			// The volume button carries both on and off graphics as children, for
			// VolumeButtonBehaviour to switch between.
			Sprite("AudioOnButtonGraphic", volume.gameObject);
			Sprite("AudioOffButtonGraphic", volume.gameObject);
			Add<VolumeButtonBehaviour>(volume.gameObject);
			Add<QuitGameButtonBehaviour>(Button("QuitButton", menu, 1760, 980).gameObject);

			Add<MainMenuScript>(menu, m =>
			{
				m.logo = logo;
				m.playBtn = play;
				m.facebookBtn = facebook;
				m.achievementBtn = achievements;
				m.optionsBtn = options;
				// The options menu is passed as a prefab, not built into the scene.
				m.optionsMenuPrefab = Cached("OptionsMenu", OptionsMenuPrefab);
			});
		}

		// Every child OptionsMenuBehaviour finds by name, its pages and the language button prefab.
		static GameObject OptionsMenuPrefab()
		{
			var p = Prefab("OptionsMenu");
			Sprite("Background", p, 0, 0, 1);
			var version = Text("Version", p, 400, -380);
			var close = Button("CloseButton", p, 420, 380, -1, 100, 100);
			var back = Button("BackButton", p, -420, 380, -1, 100, 100);

			// The five pages are siblings under the prefab root: default, language, game progress,
			// confirmation and about. Each holds only its own buttons and texts.
			var def = Obj("DefaultPage", p);
			Text("Title", def, 0, 380, -1, "", "settings");
			Label(Button("DefaultLanguage", def, 0, 220, -1, 500, 120), "language");
			Label(Button("DefaultGameProgress", def, 0, 80, -1, 500, 120), "game_progress");
			// Off in the scene: OptionsMenuBehaviour turns it on in place of DefaultGameProgress.
			var resetAndroid = Button("GameProgressResetAndroid", def, 0, 80, -1, 500, 120);
			Label(resetAndroid, "reset_game");
			resetAndroid.gameObject.SetActive(false);
			Label(Button("DefaultAbout", def, 0, -60, -1, 500, 120), "about");
			// Like the volume button, the music and SFX buttons each hold an on and an off sprite.
			var music = Button("DefaultMusic", def, -150, -220, -1);
			Sprite("MusicOn", music.gameObject);
			Sprite("MusicOff", music.gameObject);
			var sfx = Button("DefaultSFX", def, 150, -220, -1);
			Sprite("SFXOn", sfx.gameObject);
			Sprite("SFXOff", sfx.gameObject);

			var language = Obj("LanguagePage", p);
			Text("Title", language, 0, 380, -1, "", "language");

			var progress = Obj("GameProgressPage", p);
			Label(Button("GameProgressReset", progress, 0, 220, -1, 500, 120), "reset_game");
			var cloud = Button("GameProgressiCloud", progress, 0, 80, -1, 500, 120);
			Text("On", cloud.gameObject, 0, 0, -1, "", "icloud_sync_on");
			Text("Off", cloud.gameObject, 0, 0, -1, "", "icloud_sync_off");
			Label(Button("GameProgressRestore", progress, 0, -60, -1, 500, 120), "restore_purchases");

			var confirm = Obj("ConfirmationPage", p);
			// Both confirmation subtitles sit at the same spot, one for reset and one for iCloud
			// sync.
			Text("ConfirmationSubTitle_reset", confirm, 0, 200, -1, "", "reset_are_you_sure");
			Text("ConfirmationSubTitle_icloud", confirm, 0, 200, -1, "", "icloud_sync");
			Label(Button("ConfirmationYes", confirm, -150, -100, -1), "yes");
			Label(Button("ConfirmationNo", confirm, 150, -100, -1), "no");

			var about = Obj("AboutPage", p);
			Text("AboutText", about, 0, 0, -1, "", "credits_content1");

			// The language button is a separate prefab. Only its tk2dUIItem is handed over as
			// languagePrefab, and the language page gets no buttons here.
			var languageButton = Prefab("LanguageButton");
			Add<tk2dSprite>(languageButton);
			Add<Collider>(languageButton, c => c.size = new Vector3(150, 100, 1));
			var languageItem = Add<tk2dUIItem>(languageButton);
			Sprite("LanguageSelected", languageButton, 0, 0, -1);

			Add<OptionsMenuBehaviour>(p, o =>
			{
				o.backButton = back;
				o.closeButton = close;
				o.version = version;
				o.defaultPage = def;
				o.languagePage = language;
				o.languagePrefab = languageItem;
				o.gameProgressPage = progress;
				o.confirmationPage = confirm;
				o.aboutPage = about;
			});
			return p;
		}

		/// <summary>
		/// Puts a localized "Label" text, keyed by textId, at the centre of a button, one step in
		/// front of it (z -1).
		/// </summary>
		static void Label(tk2dUIItem button, string textId) => Text("Label", button.gameObject, 0, 0, -1, "", textId);

		// ---- LevelSelect ----

		public static void LevelSelect()
		{
			// z 100 puts the background behind everything else in the scene, which sits at z 0 or
			// lower.
			Add<CustomBackgroundResizeComponent>(Sprite("Background", (GameObject)null, 960, 540, 100).gameObject);
			var menuManager = Obj("MenuManager");
			// The level select reads taps on its pages through the TapGesture over the whole screen.
			var ls = Obj("MenuLevelSelect", (Transform)null, 960, 540, 0);
			Add<Collider>(ls, c => c.size = new Vector3(1920, 1080, 1));
			Add<TapGesture>(ls);
			var holder = Obj("LevelsHolder", ls);
			// The back, hint and page buttons use z -20, placing them in front of the level pages
			// held at z 0.
			var back = Button("BackButton", ls, -860, 440, -20, 120, 120);
			Add<ResizeComponent>(back.gameObject, r => r.side = "left");
			var hint = Button("HintShopButton", ls, 860, 440, -20, 120, 120);
			Add<ResizeComponent>(hint.gameObject, r => r.side = "right");
			var highlight = Button("PageHighlight", ls, -130, -480, -20, 60, 60);
			Sprite("ButtonGraphic", highlight.gameObject);
			// The starting text "0/288" is four times the 72 stars each perfectpack achievement
			// targets.
			var starTotal = Text("StarTotal", ls, 760, -470, -20, "0/288");
			var starIcon = Sprite("StarTotalIcon", starTotal.gameObject, 200, 8, -10);
			var lsb = Add<LevelSelectBehaviour>(ls);
			var previous = Button("PageArrowLeft", ls, -880, 0, -20, 100, 200);
			var next = Button("PageArrowRight", ls, 880, 0, -20, 100, 200);
			// The left arrow gets direction 1 and the right arrow -1, and both point at the same
			// LevelSelectBehaviour.
			var arrows = new[]
			{
				Add<PageArrowBehaviour>(previous.gameObject, a => { a.direction = 1; a.levelSelect = lsb; }),
				Add<PageArrowBehaviour>(next.gameObject, a => { a.direction = -1; a.levelSelect = lsb; }),
			};
			Add<ResizeComponent>(previous.gameObject, r => r.side = "left");
			Add<ResizeComponent>(next.gameObject, r => r.side = "right");

			var mm = Add<MenuManager>(menuManager, m =>
			{
				m.MenuLevelSelect = ls.transform;
				// These are properties, so each read calls Cached with the shop's key.
				m.hintShopMenuPrefab = HintShopPrefab;
				m.keyShopMenuPrefab = KeyShopPrefab;
			});

			// Five backgrounds are named LevelSelectBackground1..5, each a bare tk2dSprite prefab.
			var backgrounds = new tk2dSprite[5];
			for (int i = 0; i < 5; i++)
			{
				string name = "LevelSelectBackground" + (i + 1);
				backgrounds[i] = Cached(name, () => Add<tk2dSprite>(Prefab(name)));
			}
			var levelButtons = new GameObject[4];
			var lockedButtons = new GameObject[4];
			// Zones 1..4 fill index z - 1 of two arrays, giving one unlocked and one locked button
			// prefab per zone.
			for (int z = 1; z <= 4; z++)
			{
				levelButtons[z - 1] = Cached("LevelButton" + z, () => LevelButtonPrefab("LevelButton" + z));
				lockedButtons[z - 1] = Cached("LockedButton" + z, () =>
				{
					var p = Prefab("LockedButton" + z);
					Add<tk2dSprite>(p);
					Sprite("Lock", p, 0, 0, -1);
					return p;
				});
			}

			lsb.menuManager = mm;
			lsb.levelsHolder = holder.transform;
			lsb.backgrounds = backgrounds;
			// The title's shadow is a child text offset by (4, -4) and set back by z +1, so it
			// shows down-right of the title.
			lsb.titleText = Cached("LevelpackTitle", () =>
			{
				var t = Add<tk2dTextMesh>(Prefab("LevelpackTitle"));
				Text("LevelpackTitleShadow", t.gameObject, 4, -4, 1);
				return t;
			});
			lsb.levelBtnPrefabs = levelButtons;
			lsb.lockedBtnPrefabs = lockedButtons;
			lsb.backBtn = back;
			lsb.hintBtn = hint;
			lsb.pageHighlight = highlight;
			lsb.starTotalText = starTotal;
			lsb.starTotalIcon = starIcon.gameObject;
			lsb.packLockPrefab = Cached("PackLock", PackLockPrefab);
			lsb.arrowButtons = arrows;
			lsb.upsellPrefab = Cached("Upsell", UpsellPrefab);
		}

		// A level button: the level number and three stars, shown as the level earned them.
		static GameObject LevelButtonPrefab(string name)
		{
			var p = Prefab(name);
			Add<tk2dSprite>(p);
			Text("LevelNumber", p, 0, 10, -1);
			// Three stars at x -40, 0 and 40, below the level number.
			for (int k = 0; k < 3; k++) Shown("Star" + k, p, false, -40 + 40 * k, -50, -1);
			return p;
		}

		// The lock over a zone: stars needed, the key button and the popup LevelSelectBehaviour fills.
		// Placed at the page's centre, the key button sits where the level select looks for it (863, 581).
		static GameObject PackLockPrefab()
		{
			var p = Prefab("PackLock");
			Sprite("LockBody", p, 0, -100, 0);
			Sprite("LockTopClosedSprite", p, 0, 100, -1);
			Sprite("LockTopOpenSprite", p, 0, 140, -1).gameObject.SetActive(false);
			Text("StarAmountTextMesh", p, 0, -120, -2);
			// The popup is nested under PopupHolder, so its balloon and both texts move together
			// with the holder's offset.
			var popup = Obj("PopupHolder", p, -90, 60, -3);
			Sprite("PopupBalloon", popup);
			Text("PopupTextMesh", popup, 101, 117, -1);
			Text("KeysTextMesh", popup, 101, 60, -1);
			Add<KeyButtonBehaviour>(Sprite("KeyButtonSprite", p, -97, 41, -4).gameObject);
			return p;
		}

		// The page after the last zone: more levels soon, and the social buttons the level select
		// finds by name.
		static GameObject UpsellPrefab()
		{
			var p = Prefab("Upsell");
			Text("ComingSoon", p, 0, 300, -1, "", "coming_soon");
			Text("ComingSoonDesc", p, 0, 200, -1, "", "coming_soon_desc");
			Sprite("FacebookButton", p, -300, -50, -1);
			Sprite("TwitterButton", p, 300, -50, -1);
			Text("Label", Sprite("NotifyButton", p, 0, -330, -1).gameObject, 0, 0, -1, "", "Keep_me_updated");
			return p;
		}

		/// <summary>
		/// The hint shop has four products and the key shop three, matching the four HINT_PACK and
		/// three KEY_PACK entries in Products.
		/// </summary>
		public static GameObject HintShopPrefab => Cached("HintShopMenu", () => ShopPrefab("HintShopMenu", 4, "hints_title", "HintsLeft"));
		public static GameObject KeyShopPrefab => Cached("KeyShopMenu", () => ShopPrefab("KeyShopMenu", 3, "keys_title", "KeysLeft"));

		// A shop: "Product1".."ProductN" buy buttons with "Price" and "Amount", a close button and the
		// count left; the behaviour is the hint or key shop's.
		static GameObject ShopPrefab(string name, int products, string titleId, string leftName)
		{
			var p = Prefab(name);
			Sprite("Background", p, 0, 0, 1);
			Text("Title", p, 0, 380, -1, "", titleId);
			for (int i = 1; i <= products; i++)
			{
				// Buttons are 300 apart starting at x -450. Four products sit at -450, -150, 150
				// and 450; three stop at 150.
				var b = Button("Product" + i, p, -450 + 300 * (i - 1), 0, -1, 260, 300);
				Text("Amount", b.gameObject, 0, 60, -1);
				Text("Price", b.gameObject, 0, -100, -1);
			}
			Button("CloseButton", p, 520, 380, -1, 100, 100);
			Text(leftName, p, 0, -380, -1);
			// The behaviour is chosen by leftName alone, so any name other than "HintsLeft" gets
			// KeyShopMenuBehaviour.
			if (leftName == "HintsLeft") Add<HintShopMenuBehaviour>(p);
			else Add<KeyShopMenuBehaviour>(p);
			return p;
		}

		// ---- LoadingScreen, Intro_spine ----

		public static void LoadingScreen()
		{
			// SceneLoadingManager finds the behaviour on "Script".
			var script = Obj("Script", (Transform)null, 960, 540);
			Text("LoadingText", script, 0, 100, -1, "", "loading");
			// The bar is a tk2dClippedSprite handed to LoadingScreenBehaviour as loadingBar.
			var bar = Add<tk2dClippedSprite>(Obj("LoadingBar", script, 0, -100, -1));
			Add<LoadingScreenBehaviour>(script, l => l.loadingBar = bar);
		}

		// IntroBehaviour leads on to Level_1_1 after its time, or at once on a click.
		public static void Intro()
		{
			var intro = Obj("Intro", (Transform)null, 960, 540);
			// The "intro" animation is passed false rather than true, unlike the play button's
			// looping "idle".
			Skeleton("IntroSkeletonAnimation", intro, "intro", false);
			Add<IntroBehaviour>(intro);
		}

		// ---- ResultScreen1..4 (one per zone), AchievementsScreen ----

		public static void ResultScreen(int zone)
		{
			// Each zone's result screen loads its own background, Background1..Background4.
			Add<CustomBackgroundResizeComponent>(Sprite("Background" + zone, (GameObject)null, 960, 540, 10).gameObject);
			var screen = Obj("ResultScreen", (Transform)null, 960, 540);
			var stars = new GameObject[3];
			// The stars are named Star1..Star3 at x -200, 0 and 200, and stored in the same order
			// in r.stars.
			for (int i = 0; i < 3; i++) stars[i] = Sprite("Star" + (i + 1), screen, -200 + 200 * i, 200, -1).gameObject;
			var retry = Button("RetryButton", screen, -200, -300, -1);
			var levelSelect = Button("LevelSelectButton", screen, 200, -300, -1);
			Add<ResultScreenBehaviour>(screen, r =>
			{
				r.stars = stars;
				r.retryButton = retry;
				r.levelSelectButton = levelSelect;
			});
		}

		public static void AchievementsScreen()
		{
			Add<CustomBackgroundResizeComponent>(Sprite("Background", (GameObject)null, 960, 540, 10).gameObject);
			var screen = Obj("AchievementsScreen");
			var close = Button("CloseButton", screen, 1820, 980, -5, 120, 120);
			var left = Button("LeftButton", screen, 100, 540, -5, 120, 200);
			var right = Button("RightButton", screen, 1820, 540, -5, 120, 200);
			Add<AchievementBarBehaviour>(screen, b =>
			{
				// Each bar holds two boxes (box and box_locked), an icon, a title and a
				// description.
				b.AchievementBar = Cached("AchievementBar", () =>
				{
					var p = Prefab("AchievementBar");
					Add<AchievementInfo>(p);
					Shown("box", p, false, 0, 0, 1);
					Shown("box_locked", p, true, 0, 0, 1);
					Shown("icon", p, true, -200, 0, 0);
					Text("title", p, 50, 30, 0);
					Text("description", p, 50, -30, 0);
					return p;
				});
				b.closeButton = close;
				b.leftButton = left;
				b.rightButton = right;
			});
		}
	}
}
