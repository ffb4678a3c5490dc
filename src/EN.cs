/// <summary>
/// Supplies the English display strings for the game through the ILanguage contract by filling a
/// string-to-string table once in the constructor and answering lookups from it. Callers pass an id
/// such as "pack_2" or "Level_3_7" to getText and get back the matching text. An unknown id is
/// logged as a warning and handed back unchanged, so a screen shows the raw id instead of failing.
/// The constructor is the only writer of the table and getText only reads it, so every entry exists
/// before any lookup can run. Some texts contain bracketed tokens such as [moves] or [deviceName]
/// and \n line breaks, and getText returns these untouched.
/// </summary>
public class EN : ILanguage
{
	/// <summary>
	/// Maps each text id to its English text. It is assigned once in the constructor and only read
	/// afterwards. It uses the default string comparer, so lookups are ordinal and case-sensitive.
	/// For example, "Keep_me_updated" must be requested with its capital K, and "keep_me_updated"
	/// would miss and fall into the warning path of getText.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, string> ids;

	/// <summary>
	/// Builds the whole table in a single collection initializer. Each pair is inserted through
	/// Dictionary.Add, so a repeated key would throw ArgumentException here and the language object
	/// would never be created. Any new entry therefore needs an id not already used anywhere in the
	/// list. Entry order has no effect on lookup, which is why Level_1_9 can sit before Level_1_7
	/// without changing what either id returns.
	/// </summary>
	public EN()
	{
		// The comment groups below (level packs, levels, achievements, shop, push messages and so
		// on) only help reading; getText treats every key alike. Singular and plural forms, such
		// as "from_1_to_3" and "from_1_to_3_plural" or "startotal_format" and
		// "startotal_format_plural", are separate keys, so choosing the form by count is the
		// caller's job. "like_game_title" is stored as an empty string, which is still a found
		// entry.
		ids = new System.Collections.Generic.Dictionary<string, string>
		{
			{ "game_title", "Lost Oddies" },
			{ "settings", "Settings" },
			{ "language", "Language" },
			{ "screen_mode", "Screen mode" },
			{ "fullscreen", "Fullscreen" },
			{ "windowed", "Window mode" },
			{ "widescreen", "Widescreen" },
			{ "keep_ratio", "Keep ratio" },
			{ "game_progress", "Game progress" },
			{ "about", "About" },
			{ "reset_game", "Reset game" },
			{ "reset_are_you_sure", "Are you sure you want to reset?" },
			{ "icloud_sync_on", "iCloud Sync on" },
			{ "icloud_sync_off", "iCloud Sync off" },
			{ "icloud_sync", "Do you want to keep your game\nprogress synchronized for all\nyour devices via iCloud?" },
			{ "restore_purchases", "Restore purchases" },
			{ "yes", "Yes" },
			{ "no", "No" },
			{ "on", "On" },
			{ "off", "Off" },
			{ "credits", "Credits" },
			{ "credits_content1", "Producer: Alex Morgan\n\nDevelopment:\nSam Taylor\nJordan Lee\n\n\nDesign:\nChris Parker\nPat Quinn\nRobin Hayes" },
			{ "credits_content2", "Audio:\nCasey Brooks\nDrew Ellis" },
			{ "special_thanks_content", "Special Thanks:\nJamie Reed\nKelly Stone\nTerry Wells" },
			{ "loading", "Loading" },
			{ "quit", "Quit" },
			{ "exit", "Exit" },
			{ "download_now", "Download Now!" },
			{ "out_now", "Out Now!" },
			{ "remove_ads", "Buy hints or keys to remove advertisements!" },
			{ "remove_ads2", "Remove ads by buying hints or keys!" },
			{ "remove_ads3", "Buying keys or hints will also remove ads!" },
			{ "hints_title", "Get Hints now!" },
			{ "hints_subtitle", "Get the perfect solution step by step!\nA purchase will also remove all advertisements!" },
			{ "hints_1", "Just a bit of help!" },
			{ "hints_2", "Makes it easier!" },
			{ "hints_3", "This helps out\na lot!" },
			{ "hints_4", "No way you'll\nget stuck now!" },
			{ "hints_left", "Hints left:" },
			{ "keys_title", "Unlock it now!" },
			{ "keys_subtitle", "Get instant access to the next world!\nA purchase will also remove all advertisements!" },
			{ "keys_1", "For the\nnext world!" },
			{ "keys_2", "A whole\nbunch of 'em!" },
			{ "keys_3", "Ready for\nfuture upgrades!" },
			{ "keys_left", "Keys left: " },
			{ "unlock_now", "Unlock\nnow!" },
			{ "coming_soon", "Coming soon!" },
			{ "coming_soon_desc", "More great gameplay and\namazing looking new levels!" },
			{ "Keep_me_updated", "Keep me updated!" },
			{ "paused", "Game paused..." },
			{ "paused2", "Game paused" },
			{ "too_many", "Too many\nmoves:\n[moves]" },

			{ "from_1_to_3", "Nicely Done!\n[moves] move less\nfor 3 stars" },
			{ "from_1_to_3_plural", "Well Done!\n[moves] moves less\nfor 3 stars" },
			{ "from_1_to_3_so_close", "So Close!\n[moves] move less\nfor 3 stars" },
			{ "from_1_to_3_so_close_plural", "So Close!\n[moves] moves less\nfor 3 stars" },
			{ "from_1_to_3_too_many", "Nicely Done!\nMove less\nfor 3 stars" },

			{ "from_2_to_3", "Great Job!\n[moves] move less\nfor 3 stars" },
			{ "from_2_to_3_plural", "Great Job!\n[moves] moves less\nfor 3 stars" },
			{ "from_2_to_3_so_close", "So Close!\n[moves] move less\nfor 3 stars" },
			{ "from_2_to_3_so_close_plural", "So Close!\n[moves] moves less\nfor 3 stars" },

			{ "great_job", "Great Job!" },
			{ "no_fullscreen", "Your computer doesn't support fullscreen." },
			{ "no_widescreen", "Your computer doesn't support a widescreen ratio." },

			{ "no_connection", "No Internet Connection" },
			{ "no_connection_content", "There doesn't seem to be an internet connection available, please check settings." },
			{ "no_connection_content2", "Unable to load data.\nNo internet connection available." },

			{ "like_game_title", "" },
			{ "like_game_content", "Do you like playing Lost Oddies?" },
			{ "rate_title", "Support us!" },
			{ "rate_content", "Leave a great review and receive an extra Hint." },
			{ "fb_like_title", "Get a free hint!" },
			{ "fb_like_content", "Like us on Facebook and get a free hint!" },
			// Level packs:
			{ "pack_1", "1. Purple Panic" },
			{ "pack_2", "2. Green Chaos" },
			{ "pack_3", "3. Blue Madness" },
			{ "pack_4", "4. Strangely Pink" },
			// Levels
			{ "Level_1_1", "The start of an adventure" },
			{ "Level_1_2", "Follow me" },
			{ "Level_1_3", "Walk around the block" },
			{ "Level_1_4", "Splitting up" },
			{ "Level_1_5", "New friends" },
			{ "Level_1_6", "Get out of the way" },
			{ "Level_1_9", "Back step" },
			{ "Level_1_7", "Blue wall" },
			{ "Level_1_8", "Tango" },
			{ "Level_1_10", "Blocked in the corner" },
			{ "Level_1_11", "Bottoms up" },
			{ "Level_1_12", "Wake up" },
			{ "Level_1_13", "Another approach" },
			{ "Level_1_14", "Join the club" },
			{ "Level_1_15", "Who to wake first" },
			{ "Level_1_16", "Get in line" },
			{ "Level_1_17", "Rise and slide" },
			{ "Level_1_18", "Press the button" },
			{ "Level_1_19", "Get off the button" },
			{ "Level_1_20", "Make room" },
			{ "Level_1_21", "Hold the door" },
			{ "Level_1_22", "Overcrowded" },
			{ "Level_1_23", "Switch-a-licious" },
			{ "Level_1_24", "Time to wake up" },

			{ "Level_2_1", "Separate ways" },
			{ "Level_2_2", "Compensate" },
			{ "Level_2_3", "Red traffic light" },
			{ "Level_2_4", "Help me out" },
			{ "Level_2_5", "Clearing the way" },
			{ "Level_2_6", "Huddle up" },
			{ "Level_2_7", "Don't let them go back" },
			{ "Level_2_8", "Move away" },
			{ "Level_2_9", "Hustle" },
			{ "Level_2_10", "The Odds are changing" },
			{ "Level_2_11", "Keep the blue" },
			{ "Level_2_12", "Switching sides" },
			{ "Level_2_13", "Booby traps" },
			{ "Level_2_14", "Color time" },
			{ "Level_2_15", "Don't be blue" },
			{ "Level_2_16", "Walking in circles" },
			{ "Level_2_17", "Changing looks" },
			{ "Level_2_18", "Falling apart" },
			{ "Level_2_19", "Cross-over" },
			{ "Level_2_20", "Around the corner" },
			{ "Level_2_21", "Don't try to get back" },
			{ "Level_2_22", "Leave no room for doubt" },
			{ "Level_2_23", "Waking" },
			{ "Level_2_24", "One chance to change" },

			{ "Level_3_1", "Beam me up" },
			{ "Level_3_2", "No way back" },
			{ "Level_3_3", "Switch places" },
			{ "Level_3_4", "Create space" },
			{ "Level_3_5", "Right order" },
			{ "Level_3_6", "Let me through" },
			{ "Level_3_7", "Teleport blue" },
			{ "Level_3_8", "Hold the door" },
			{ "Level_3_9", "Block and teleport" },
			{ "Level_3_10", "Turn to stone" },
			{ "Level_3_11", "Avoid the black Oddie" },
			{ "Level_3_12", "Let's dance" },
			{ "Level_3_13", "Paint it blue" },
			{ "Level_3_14", "Hide behind the door" },
			{ "Level_3_15", "Trap the black Oddie" },
			{ "Level_3_16", "Teleport me out of here" },
			{ "Level_3_17", "Who's blue" },
			{ "Level_3_18", "Bump and drop" },
			{ "Level_3_19", "Create offset" },
			{ "Level_3_20", "Quick crossover" },
			{ "Level_3_21", "Bouncer" },
			{ "Level_3_22", "Bump your way out" },
			{ "Level_3_23", "Trick them" },
			{ "Level_3_24", "Offset me" },

			{ "Level_4_1", "The bridge" },
			{ "Level_4_2", "Crossover" },
			{ "Level_4_3", "Bridge crossing" },
			{ "Level_4_4", "Under the bridge" },
			{ "Level_4_5", "Cliff bridge" },
			{ "Level_4_6", "Obstruct the way" },
			{ "Level_4_7", "Three in a row" },
			{ "Level_4_8", "Treadmill" },
			{ "Level_4_9", "The prison guard" },
			{ "Level_4_10", "Odd bridge" },
			{ "Level_4_11", "Free one red Oddie" },
			{ "Level_4_12", "Push it to the limit" },
			{ "Level_4_13", "Push me home" },
			{ "Level_4_14", "Teleporter bump" },
			{ "Level_4_15", "Overload" },
			{ "Level_4_16", "Smuggled to the other side" },
			{ "Level_4_17", "Let me in" },
			{ "Level_4_18", "Bridge friends" },
			{ "Level_4_19", "Bump in a row" },
			{ "Level_4_20", "Three islands" },
			{ "Level_4_21", "Busy teleporters" },
			{ "Level_4_22", "Bullies" },
			{ "Level_4_23", "Help the blue" },
			{ "Level_4_24", "Go east" },

			// Achievement titles.
			{ "perfectpack1", "Perfect Purple Panic" },
			{ "perfectpack2", "Perfect Green Chaos" },
			{ "perfectpack3", "Perfect Blue Madness" },
			{ "perfectpack4", "Perfect Strangely Pink" },
			{ "mover1", "Rookie Mover" },
			{ "mover2", "Skilled Mover" },
			{ "mover3", "Master Mover" },
			{ "whitecube", "Oddie Cloner" },
			{ "bumpplant", "Bush Bumper" },
			{ "orangepush", "Out of the Way!" },
			{ "portalpush", "Portal Pusher" },
			{ "improve1", "The Improver" },
			{ "hint", "Take a Hint" },
			{ "stone", "Rock Steady" },
			{ "disco", "Disco Fever" },
			{ "crowd", "A True Leader" },
			{ "helper", "'X' Marks the Spot" },
			{ "bellybump", "Collision Crazy" },
			{ "bridge", "One Direction!" },
			{ "portal", "Beam Me Up!" },
			{ "switch", "Switch It Up!" },
			{ "crumbletile", "No Way Back!" },
			{ "crumblewall", "Going Down!" },

			// Achievement descriptions still not obtained.
			{ "perfectpack1_preEarnedDescr", "Obtain all stars in Purple Panic." },
			{ "perfectpack2_preEarnedDescr", "Obtain all stars in Green Chaos." },
			{ "perfectpack3_preEarnedDescr", "Obtain all stars in Blue Madness." },
			{ "perfectpack4_preEarnedDescr", "Obtain all stars in Strangely Pink." },
			{ "mover1_preEarnedDescr", "Earn this by making 100 moves." },
			{ "mover2_preEarnedDescr", "Earn this by making 250 moves." },
			{ "mover3_preEarnedDescr", "Earn this by making 500 moves." },
			{ "whitecube_preEarnedDescr", "Bump against 20 white Oddies." },
			{ "bumpplant_preEarnedDescr", "Bump against the local plant life 100 times." },
			{ "orangepush_preEarnedDescr", "Push 20 Oddies aside with the orange cube." },
			{ "portalpush_preEarnedDescr", "Use an orange Oddie to push a Oddie through a portal." },
			{ "improve1_preEarnedDescr", "Improve 10 level results." },
			{ "hint_preEarnedDescr", "Use a hint." },
			{ "stone_preEarnedDescr", "Turn all Oddies in a level to stone." },
			{ "disco_preEarnedDescr", "Change the color of 50 Oddies." },
			{ "crowd_preEarnedDescr", "Let 6 Oddies follow you at once." },
			{ "helper_preEarnedDescr", "Help 250 Oddies to their end spot." },
			{ "bellybump_preEarnedDescr", "Bump Oddies against each other 50 times." },
			{ "bridge_preEarnedDescr", "Cross 20 bridges." },
			{ "portal_preEarnedDescr", "Use the portal 50 times." },
			{ "switch_preEarnedDescr", "Use the switch 50 times." },
			{ "crumbletile_preEarnedDescr", "Use the crumble tile." },
			{ "crumblewall_preEarnedDescr", "Use the bump wall." },

			// Achievement descriptions obtained.
			{ "perfectpack1_earnedDescr", "You obtained all stars in Purple Panic!" },
			{ "perfectpack2_earnedDescr", "You obtained all stars in Green Chaos!" },
			{ "perfectpack3_earnedDescr", "You obtained all stars in Blue Madness!" },
			{ "perfectpack4_earnedDescr", "You obtained all stars in Strangely Pink!" },
			{ "mover1_earnedDescr", "You made 100 moves!" },
			{ "mover2_earnedDescr", "You made 250 moves!" },
			{ "mover3_earnedDescr", "You made 500 moves!" },
			{ "whitecube_earnedDescr", "You bumped against 20 white Oddies!" },
			{ "bumpplant_earnedDescr", "You bumped 100 times against the local plant life!" },
			{ "orangepush_earnedDescr", "You pushed 20 Oddies aside with an orange cube!" },
			{ "portalpush_earnedDescr", "You pushed an Oddie through a portal with an orange Oddie!" },
			{ "improve1_earnedDescr", "You improved 10 level results!" },
			{ "hint_earnedDescr", "You used a hint!" },
			{ "stone_earnedDescr", "You turned all Oddies in a level to stone!" },
			{ "disco_earnedDescr", "You changed the color of 50 Oddies!" },
			{ "crowd_earnedDescr", "You let 6 Oddies follow you at once!" },
			{ "helper_earnedDescr", "You helped 250 Oddies to their end spot!" },
			{ "bellybump_earnedDescr", "You bumped Oddies against each other 50 times!" },
			{ "bridge_earnedDescr", "You crossed 20 bridges!" },
			{ "portal_earnedDescr", "You used the portal 50 times!" },
			{ "switch_earnedDescr", "You used the switch 50 times!" },
			{ "crumbletile_earnedDescr", "You used the crumble tile!" },
			{ "crumblewall_earnedDescr", "You used the bump wall!" },

			{ "startotal_title", "Star Total" },
			{ "startotal_format", " Star" },
			{ "startotal_format_plural", "Stars" },

			// Shop texts.
			{ "hintpack5_title", "5 Hints" },
			{ "hintpack5_descr", "Get 5 hints to solve a level." },
			{ "hintpack12_title", "12 Hints" },
			{ "hintpack12_descr", "Get 12 hints to solve a level." },
			{ "hintpack25_title", "25 Hints" },
			{ "hintpack25_descr", "Get 25 hints to solve a level." },
			{ "hintpack50_title", "50 Hints" },
			{ "hintpack50_descr", "Get 50 hints to solve a level." },

			{ "keypack1_title", "1 Key" },
			{ "keypack1_descr", "Unlock 1 level pack now!" },
			{ "keypack3_title", "3 Keys" },
			{ "keypack3_descr", "Unlock 3 level packs now!" },
			{ "keypack5_title", "5 Keys" },
			{ "keypack5_descr", "Unlock level packs now and in future updates!" },

			// Push notification messages.
			{ "push1", "You've just received a free hint to help the Lost Oddies get back home!" },
			{ "push2", "The Lost Oddies are getting lonely... Help them home!" },
			{ "push3", "Away from home?! Now you know how the Lost Oddies feel!" },
			{ "push4", "A new update is out! Go download it now!" },
			{ "push5", "New levels are available, download the update!" },

			// iCloud
			{ "iCloudResetTitle", "iCloud Conflict" },
			{ "iCloudResetText", "Your progress on iCloud has been reset by another device. Do you want to use the new progress from \"[deviceName]\" or continue without iCloud?" },
			{ "iCloudResetLeftBtn", "Sync" },
			{ "iCloudResetRightBtn", "No iCloud" },

			// RateAlertView
			{ "rateApp", "Rate app" },
			{ "later", "Later" },
			{ "noThanks", "No, thanks" },
		};
	}
	/// <summary>
	/// Returns the English text for an id, or the id itself when the table has no entry for it. For
	/// example, getText("pack_1") returns "1. Purple Panic". getText("Level_1_25"), which is not in
	/// the table, logs a warning and returns "Level_1_25". A null id is not guarded:
	/// Dictionary.TryGetValue throws ArgumentNullException for a null key, so callers must pass a
	/// non-null id.
	/// </summary>
	public string getText(string _ids)
	{
		string value;
		// TryGetValue tests for the key and fills value in one call. A hit on an entry whose text
		// is empty, such as "like_game_title", takes this branch and returns "" with no warning.
		// An empty result therefore does not mean the id was missing.
		if (ids.TryGetValue(_ids, out value))
		{
			// Reads the same entry again through the indexer, which cannot throw here because
			// TryGetValue has just found the key. The text comes back verbatim, including \n
			// breaks and bracketed tokens such as [moves]. Any replacement of those tokens has to
			// be done by the caller on the returned string.
			return ids[_ids];
		}
		else
		{
			// The message names the missing id and this.ToString(). Unless ToString is overridden,
			// that prints the type name EN. This shows which language table lacked the entry when
			// several classes implement ILanguage and the same id is looked up in each.
			UnityEngine.Debug.LogWarning("# LANGUAGE WARNING # - No Entry Found with ID " + _ids + " in " + this.ToString() + ".");
			// Returning the id, rather than null or an empty string, means callers never need a
			// null check. A missing translation then shows up on screen as its raw key, which is
			// easy to spot and trace back to the warning above.
			return _ids;
		}
	}
}
