/*
 * Supplies Dutch display text for the game's interface by mapping fixed string keys to translated
 * strings, all held in one dictionary filled when an NL is constructed. Callers pass a key to
 * getText, which returns the matching text as stored, including embedded line breaks and bracketed
 * placeholder tokens such as [moves] or [deviceName], which it never replaces. A key with no entry
 * is not an error: the lookup logs a Unity warning and returns the key itself, so the screen shows
 * the raw key instead of failing. The dictionary is the class's only state, and lookups may be
 * made in any order once it exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Implements ILanguage through its single public method getText, so code that holds the language
/// as an ILanguage reaches these Dutch strings only through that lookup.
/// </summary>
public class NL : ILanguage
{	
	/// <summary>
	/// Keys are matched case-sensitively by the default string comparer, so "Keep_me_updated" and
	/// the "Level_&lt;pack&gt;_&lt;level&gt;" keys must be requested with exactly this
	/// capitalization; "keep_me_updated" would miss and fall back to the raw key. Each achievement
	/// uses three keys (name, name_preEarnedDescr, name_earnedDescr), so adding one means adding
	/// all three. The initializer calls Add for each pair, so a repeated key throws
	/// ArgumentException when an NL is constructed. Listing order does not affect lookup, which is
	/// why Level_1_9 before Level_1_7 still works. Values are returned verbatim, so the leading
	/// space in "startotal_format" reaches the caller.
	/// </summary>
	Dictionary<string, string> ids = new Dictionary<string, string>() 
	{
		// General
		{"game_title", "Lost Oddies"},
		{"settings", "Instellingen"},
		{"language", "Taal"},
		{"screen_mode", "Scherm modus"},
		{"fullscreen", "Volledig scherm"},
		{"windowed", "Venstermodus"},
		{"widescreen", "Breedbeeld"},
		{"keep_ratio", "Beeldverhouding behouden"},
		{"no_fullscreen", "Je computer ondersteunt het spel niet in volledig scherm."},
		{"no_widescreen", "Je computer ondersteunt geen breedbeeld."},
		{"game_progress", "Spel progressie"},
		{"about", "Info"},
		{"reset_game", "Reset spel"},
		{"reset_are_you_sure", "Weet je zeker dat je wilt resetten?"},
		{"icloud_sync_on", "iCloud Sync aan"},
		{"icloud_sync_off", "iCloud Sync uit"},
		{"icloud_sync", "Wil je spel progressie\nsynchroniseren tussen jouw\napparaten via iCloud?"},
		{"restore_purchases", "Herstel aankopen"},
		{"yes", "Ja"},
		{"no", "Nee"},
		{"on", "Aan"},
		{"off", "Uit"},
		
		{"credits", "Credits"},
		{"credits_content1", "Producent: Pieter Mulder\n\nOntwikkeling:\nSanne Bakker\nLotte Smit\n\n\nVormgeving:\nBram Visser\nDaan Groen\nLuuk Meijer"},
		{"credits_content2", "Audio:\nTim Bos\nRuben Vos"},
		{"special_thanks_content", "Speciale Dank:\nKoen Dekker\nMilan Peters\nJoris Hendriks"},
		{"loading", "Laden"},
		{"quit", "Sluiten"},
		{"exit", "Sluiten"},

		// In-App Purchases
		{"download_now", "Download Nu!"},
		{"out_now", "Nu Uit!"},
		{"remove_ads", "Verwijder de advertenties door Hints of Sleutels te kopen!"},
		{"remove_ads2", "Verwijder advertenties door Hints of Sleutels te kopen!"},
		{"remove_ads3", "Sleutels of Hints kopen haalt ook de advertenties weg!"},
		
		{"hints_title", "Koop nu Hints!"},
		{"hints_subtitle", "Zie de perfecte oplossing, stap voor stap!\nEen aankoop zal ook de advertenties weghalen!"},
		{"hints_1", "Een klein beetje hulp!"},
		{"hints_2", "Maakt het makkelijk!"},
		{"hints_3", "Dit helpt!"},
		{"hints_4", "Genoeg Hints om\ndoor te spelen!"},
		{"hints_left", "Hints:"},
		
		{"keys_title", "Ontgrendel nu!"},
		{"keys_subtitle", "Krijg gelijk toegang tot de volgende wereld!\nEen aankoop zal ook de advertenties weghalen!"},
		{"keys_1", "Voor de\nvolgende wereld!"},
		{"keys_2", "Een paar\nwerelden!"},
		{"keys_3", "Klaar voor\ntoekomstige updates!"},
		{"keys_left", "Huidige Sleutels:"},
		
		{"unlock_now", "Ontgrendel\nnu!"},

		// New World
		{"coming_soon", "Binnenkort!"},
		{"coming_soon_desc", "Meer geweldige gameplay en\nmooie nieuwe levels!"},
		{"Keep_me_updated", "Hou mij op de hoogte!"},

		// End-game
		{"paused", "Spel onderbroken..."},
		{"paused2", "Spel onderbroken"},
		{"too_many", "Te veel\nzetten:\n[moves]"},
		{"from_1_to_3", "Goed Gedaan!\n[moves] zet minder voor 3 sterren"},
		{"from_1_to_3_plural", "Geweldig!\n[moves] zetten minder voor 3 sterren"},
		{"from_1_to_3_so_close", "Bijna!\n[moves] zet minder voor 3 sterren"},
		{"from_1_to_3_so_close_plural", "Bijna!\n[moves] zetten minder voor 3 sterren"},
		{"from_1_to_3_too_many", "Goed Begin!\nMet minder stappen krijg je 3 sterren"},
		{"from_2_to_3", "Geweldig gedaan!\n[moves] zet minder voor 3 sterren"},
		{"from_2_to_3_plural", "Geweldig!\n[moves] zetten minder voor 3 sterren"},
		{"from_2_to_3_so_close", "Bijna!\n[moves] zet minder voor 3 sterren"},
		{"from_2_to_3_so_close_plural", "Bijna!\n[moves] zetten minder voor 3 sterren"},
		{"great_job", "Goed gedaan!!"},

		{"no_connection", "Geen internet verbinding"},
		{"no_connection_content", "Er lijkt geen internetverbinding beschikbaar te zijn, controleer de instellingen."},
		{"no_connection_content2", "Niet mogelijk om data te laden.\nGeen internetverbinding beschikbaar."},
		
		// Like page
		{"like_game_title", ""},
		{"like_game_content", "Vind je het al leuk om Lost Oddies te spelen?"},
		{"rate_title", "Steun ons!"},
		{"rate_content", "Schrijf een geweldige recensie en ontvang een extra Hint."},
		{"fb_like_title", "Krijg een gratis hint!"},
		{"fb_like_content", "Like Lost Oddies op Facebook en krijg een gratis Hint!"},

		// Packs:
		{"pack_1", "1. Paarse Paniek"},
		{"pack_2", "2. Groene Chaos"},
		{"pack_3", "3. Blauwe Gekheid"},
		{"pack_4", "4. Vreemd Roze"},
		
		// Levels Packs 1
		{"Level_1_1", "De start van een avontuur"},
		{"Level_1_2", "Volg mij"},
		{"Level_1_3", "Blokje om"},
		{"Level_1_4", "Uit elkaar"},
		{"Level_1_5", "Nieuwe vrienden"},
		{"Level_1_6", "Ga uit de weg!"},
		{"Level_1_9", "Terug stappen"},
		{"Level_1_7", "Blauwe muur"},
		{"Level_1_8", "Tango"},
		{"Level_1_10", "Blokkeren in de hoek"},
		
		{"Level_1_11", "Van onderen"},
		{"Level_1_12", "Wakker worden!"},
		{"Level_1_13", "Een andere benadering"},
		{"Level_1_14", "Kom bij de club"},
		{"Level_1_15", "Als eerste wakker"},
		{"Level_1_16", "Ga in je juiste rij staan"},
		{"Level_1_17", "Om en om"},
		{"Level_1_18", "Gebruik de knop"},
		{"Level_1_19", "Ga van de knop af!"},
		{"Level_1_20", "Maak plaats"},
		
		{"Level_1_21", "Houd de deur vast!"},
		{"Level_1_22", "Overvol"},
		{"Level_1_23", "Ga van die knop af!"},
		{"Level_1_24", "Tijd om wakker te worden!"},
		
		// Levels Packs 2
		{"Level_2_1", "Gescheiden wegen"},
		{"Level_2_2", "Compensatie"},
		{"Level_2_3", "Rood stoplicht"},
		{"Level_2_4", "Help mij eruit"},
		{"Level_2_5", "De weg vrij maken"},
		{"Level_2_6", "Gezellig bij elkaar"},
		{"Level_2_7", "Houd ze tegen!"},
		{"Level_2_8", "Afstand nemen"},
		{"Level_2_9", "Husselen"},
		{"Level_2_10", "Verkleuren!"},
		
		{"Level_2_11", "Bewaar de blauwe"},
		{"Level_2_12", "Overlopen"},
		{"Level_2_13", "Boobytraps"},
		{"Level_2_14", "Verkleur tijd!"},
		{"Level_2_15", "Wordt niet blauw"},
		{"Level_2_16", "Rondjes lopen"},
		{"Level_2_17", "Uiterlijk veranderen"},
		{"Level_2_18", "Uiteenvallen"},
		{"Level_2_19", "Oversteken"},
		{"Level_2_20", "De hoek om"},
		
		{"Level_2_21", "Niet achterom kijken"},
		{"Level_2_22", "Geen ruimte voor twijfel"},
		{"Level_2_23", "Wakker maken"},
		{"Level_2_24", "ťťn kans om te veranderen"},
		
		// Levels Packs 3
		{"Level_3_1", "Beam me up"},
		{"Level_3_2", "Geen weg terug"},
		{"Level_3_3", "Wissel van plek"},
		{"Level_3_4", "CreŽer ruimte"},
		{"Level_3_5", "Juiste volgorde"},
		{"Level_3_6", "Laat mij er langs"},
		{"Level_3_7", "Teleporteer blauw"},
		{"Level_3_8", "Houd de deur open"},
		{"Level_3_9", "Blokkeer en teleporteer"},
		{"Level_3_10", "Verander in steen"},
		
		{"Level_3_11", "Ontwijk de zwarte Oddie"},
		{"Level_3_12", "Laten we dansen"},
		{"Level_3_13", "Verf het blauw"},
		{"Level_3_14", "Schuil achter de deur"},
		{"Level_3_15", "Vang de zwarte Oddie"},
		{"Level_3_16", "Teleporteer mij hiervandaan!"},
		{"Level_3_17", "Wie wordt er blauw?"},
		{"Level_3_18", "Stoot en zak"},
		{"Level_3_19", "Zorg voor afstand"},
		{"Level_3_20", "Snel oversteken"},
		
		{"Level_3_21", "Uitsmijter"},
		{"Level_3_22", "Stoot je weg naar buiten"},
		{"Level_3_23", "Verleid hen"},
		{"Level_3_24", "Zorg voor de juiste afstand"},
		
		// Levels Packs 4
		{"Level_4_1", "De brug"},
		{"Level_4_2", "Oversteken"},
		{"Level_4_3", "Laat mij erlangs!"},
		{"Level_4_4", "Onder de brug"},
		{"Level_4_5", "Klif"},
		{"Level_4_6", "Blokkeer de weg"},
		{"Level_4_7", "Drie op een rij"},
		{"Level_4_8", "Lopende band"},
		{"Level_4_9", "De gevangenis bewaker"},
		{"Level_4_10", "Vreemde brug"},
		
		{"Level_4_11", "Red ťťn rode"},
		{"Level_4_12", "Doorduwen"},
		{"Level_4_13", "Naar huis duwen!"},
		{"Level_4_14", "Geforceerd teleporteren"},
		{"Level_4_15", "Te grote lading"},
		{"Level_4_16", "Smokkelen naar de overkant"},
		{"Level_4_17", "Laat mij erin"},
		{"Level_4_18", "Brug vrienden"},
		{"Level_4_19", "Stoot in een rij"},
		{"Level_4_20", "Drie Eilanden"},
		
		{"Level_4_21", "Bezette teleporters"},
		{"Level_4_22", "Pestkoppen"},
		{"Level_4_23", "Help de blauwe"},
		{"Level_4_24", "Ga naar het oosten"},

		// Achievements:
		{"perfectpack1", "Perfecte: Paarse Paniek"},
		{"perfectpack2", "Perfecte: Groene Chaos"},
		{"perfectpack3", "Perfecte: Blauwe Gekheid"},
		{"perfectpack4", "Perfecte: Vreemd Roze"},
		{"mover1", "Beginner"},
		{"mover2", "Ervaren"},
		{"mover3", "Expert"},
		{"whitecube", "Oddie Wekker"},
		{"bumpplant", "Plant Bumper"},
		{"orangepush", "Uit de weg!"},
		{"portalpush", "Transporter duwer"},
		{"improve1", "De verbeteraar"},
		{"hint", "Hint gebruiken"},
		{"stone", "Steen"},
		{"disco", "Disco Fever"},
		{"crowd", "Een echte leider"},
		{"helper", "'X' Markeert de plek"},
		{"bellybump", "Botsing"},
		{"bridge", "Over de brug!"},
		{"portal", "Beam Me Up!"},
		{"switch", "Schakelen!"},
		{"crumbletile", "Geen weg terug!"},
		{"crumblewall", "Omlaag gaan!"},
		
		{"perfectpack1_preEarnedDescr", "Verkrijg alle sterren in: Paarse Paniek"},
		{"perfectpack2_preEarnedDescr", "Verkrijg alle sterren in: Groene Chaos."},
		{"perfectpack3_preEarnedDescr", "Verkrijg alle sterren in: Blauwe Gekheid."},
		{"perfectpack4_preEarnedDescr", "Verkrijg alle sterren in: Vreemd Roze."},
		{"mover1_preEarnedDescr", "Verdien deze door 100 zetten te doen."},
		{"mover2_preEarnedDescr", "Verdien deze door 250 zetten te doen."},
		{"mover3_preEarnedDescr", "Verdien deze door 500 zetten te doen."},
		{"whitecube_preEarnedDescr", "Stoot tegen 20 witte Oddies."},
		{"bumpplant_preEarnedDescr", "Stoot 100 keer tegen een plantje aan."},
		{"orangepush_preEarnedDescr", "Duw 20 Oddies aan de kant met de Oranje Oddie."},
		{"portalpush_preEarnedDescr", "Duw een Oddie door de transporter met de Oranje Oddie."},
		{"improve1_preEarnedDescr", "Verbeter 10 level resultaten."},
		{"hint_preEarnedDescr", "Gebruik een hint."},
		{"stone_preEarnedDescr", "Verander alle Oddies in een level in steen."},
		{"disco_preEarnedDescr", "Verander de kleur van 50 Oddies."},
		{"crowd_preEarnedDescr", "Laat 6 Oddies je in ťťn keer volgen."},
		{"helper_preEarnedDescr", "Help 250 Oddies naar hun eindplek."},
		{"bellybump_preEarnedDescr", "Bots Oddies 50 keer tegen elkaar."},
		{"bridge_preEarnedDescr", "Gebruik 20 keer de brug."},
		{"portal_preEarnedDescr", "Gebruik de transporter 50 keer."},
		{"switch_preEarnedDescr", "Gebruik de knop 50 keer."},
		{"crumbletile_preEarnedDescr", "Gebruik de afbrokkel-tegel."},
		{"crumblewall_preEarnedDescr", "Gebruik de stoot muur."},
		
		{"perfectpack1_earnedDescr", "Je hebt alle sterren gehaald in: Paarse Paniek!"},
		{"perfectpack2_earnedDescr", "Je hebt alle sterren gehaald in: Groene Chaos!"},
		{"perfectpack3_earnedDescr", "Je hebt alle sterren gehaald in: Blauwe Gekheid!"},
		{"perfectpack4_earnedDescr", "Je hebt alle sterren gehaald in: Vreemd Roze!"},
		{"mover1_earnedDescr", "Je hebt 100 zetten gedaan!"},
		{"mover2_earnedDescr", "Je hebt 250 zetten gedaan!"},
		{"mover3_earnedDescr", "Je hebt 500 zetten gedaan!"},
		{"whitecube_earnedDescr", "Je hebt tegen 20 witte Oddies gebotst!"},
		{"bumpplant_earnedDescr", "Je bent 100 keer tegen een plant gebotst!"},
		{"orangepush_earnedDescr", "Je hebt 20 Oddies aan de kant geduwd met de Oranje Oddie!"},
		{"portalpush_earnedDescr", "Je hebt een Oddie op een transporter geduwd met een Oranje Oddie!"},
		{"improve1_earnedDescr", "Je hebt het resultaat van 10 levels verbeterd!"},
		{"hint_earnedDescr", "Je hebt een Hint gebruikt!"},
		{"stone_earnedDescr", "Je hebt alle Oddies in een level in steen veranderd!"},
		{"disco_earnedDescr", "Je hebt de kleur van 50 Oddies veranderd!"},
		{"crowd_earnedDescr", "Zes Oddies hebben jouw tegelijk gevolgd!"},
		{"helper_earnedDescr", "Je hebt 250 Oddies naar hun eindplek geholpen!"},
		{"bellybump_earnedDescr", "Je hebt Oddies 50 keer tegen elkaar laten stoten!"},
		{"bridge_earnedDescr", "Je bent 20 bruggen overgestoken!"},
		{"portal_earnedDescr", "Je hebt de transporter 50 keer gebruikt!"},
		{"switch_earnedDescr", "Je hebt de knop 50 keer gebruikt!"},
		{"crumbletile_earnedDescr", "Je hebt de afbrokkel-tegel gebruikt!"},
		{"crumblewall_earnedDescr", "Je hebt de stoot muur gebruikt!"},
		
		{"startotal_title", "Sterren"},
		{"startotal_format", " Ster"},
		{"startotal_format_plural", "Sterren"},

		// In-App Purchases
		{"hintpack5_title", "5 Hints"},
		{"hintpack5_descr", "Verkrijg 5 Hints om levels op te lossen."},
		{"hintpack12_title", "12 Hints"},
		{"hintpack12_descr", "Verkrijg 12 Hints om levels op te lossen."},
		{"hintpack25_title", "25 Hints"},
		{"hintpack25_descr", "Verkrijg 25 Hints om levels op te lossen."},
		{"hintpack50_title", "50 Hints"},
		{"hintpack50_descr", "Verkrijg 50 Hints om levels op te lossen."},

		// In-App Purchases
		{"keypack1_title", "1 Sleutel"},
		{"keypack1_descr", "Open 1 wereld nu!"},
		{"keypack3_title", "3 Sleutels"},
		{"keypack3_descr", "Open 3 wereld nu!"},
		{"keypack5_title", "5 Sleutels"},
		{"keypack5_descr", "Open huidige level packs en toekomstige!"},
		
		// LocalNotification
		{"push1", "Je hebt zojuist een gratis Hint gekregen om de Lost Oddies naar huis te helpen!"},
		{"push2", "De Lost Oddies beginnen eenzaam te worden... Help ze naar huis!"},
		{"push3", "Weg van huis?! Nu weet je hoe de Lost Oddies zich voelen!"},
		{"push4", "Een nieuwe update is uit! Download hem nu!"},
		{"push5", "Nieuwe levels zijn beschikbaar, download de update!"},
		
		{"iCloudResetTitle", "iCloud Conflict"},
		{"iCloudResetText", "Your progress on iCloud has been reset by another device. Do you want to use the new progress from \"[deviceName]\" or continue without iCloud?"},
		{"iCloudResetLeftBtn", "Sync"},
		{"iCloudResetRightBtn", "No iCloud"},

		{"rateApp", "Review"},
		{"later", "Later"},
		{"noThanks", "Nee, bedankt"},
	};

	/// <summary>
	/// Looks up _ids and returns text for display, never null for a non-null key. A hit returns the
	/// translation, and a miss returns _ids. For example, getText("pack_5") yields "pack_5" because
	/// only pack_1 to pack_4 exist. Placeholders come back untouched, so after getText("too_many")
	/// the caller must replace [moves] itself. A null _ids makes Dictionary.TryGetValue throw
	/// ArgumentNullException before any warning is logged.
	/// </summary>
	public string getText(string _ids)
	{
		// TryGetValue sets this to the found text on a hit and to null on a miss. The hit branch
		// reads the value again through the indexer instead of using this variable, and both give
		// the same string.
		string returnValue;

		// Testing with TryGetValue first matters because the indexer alone throws
		// KeyNotFoundException on an unknown key. Checking first lets a miss take the fallback
		// path below instead of raising an exception into UI code.
		if (ids.TryGetValue(_ids, out returnValue))
		{
			// The indexer cannot throw here because the key was just found and nothing in this
			// class changes the dictionary after construction, so this returns the same text
			// TryGetValue produced.
			return ids[_ids];
		}
		else
		{
			// Concatenating this calls ToString on the instance. NL does not override ToString, so
			// that gives the type name, and the message names NL as the language lacking the key.
			// The warning is logged on every miss, so a missing key requested each frame repeats
			// the warning each frame.
			Debug.LogWarning("# LANGUAGE WARNING # - No Entry Found with ID " + _ids + " in " + this + ".");
			// Returning the key rather than null or an empty string keeps callers from receiving
			// null and makes the missing entry visible on screen. For example, a label asking for
			// "hints_5" would show hints_5 itself.
			return _ids;
		}
	}
}
