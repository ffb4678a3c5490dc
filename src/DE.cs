/*
 * German text table for the game's localisation, looked up by string id through the ILanguage
 * interface that LanguageManager uses for every language. All text lives in one dictionary filled
 * by a collection initializer; getText returns the German string for an id, or the id itself when
 * the id is not in the table. Ids are grouped by screen: menu, shops, level feedback, connection
 * messages, pack and level names, achievements, shop items and notifications. The class has no
 * other state, so its instance is fixed once LanguageManager's static language table has
 * constructed it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Implements ILanguage by forwarding every lookup to the private ids dictionary; any German
/// wording is changed by editing that table, not by adding code.
/// </summary>
public class DE : ILanguage
{

    /// <summary>
    /// Keys are the text ids that callers pass to getText, and values are the text shown on screen.
    /// The default string comparer is ordinal and case-sensitive, so "Keep_me_updated" only matches
    /// that exact spelling; "keep_me_updated" would miss and come back unchanged from getText. The
    /// initializer calls Add for each pair, so a repeated key throws ArgumentException while a DE
    /// is being constructed, which happens inside LanguageManager's static language table. Entry
    /// order does not affect lookups. Embedded "\n" sequences are line breaks inside the shown
    /// text, which is why several shop and level strings are split across lines.
    /// </summary>
    private Dictionary<string, string> ids = new Dictionary<string, string>()
    {
          { "game_title","Lost Oddies" }
        //Menu screen
        , { "settings","Optionen" }
        , { "language", "Sprache" }
        , { "screen_mode", "Bildschirmeinstellung" }
        , { "fullscreen", "Vollbild" }
        , { "windowed", "Fenstermodus" }
        , { "widescreen", "Breitbild" }
        , { "keep_ratio", "Verhältnis beibehalten" }
        , { "no_fullscreen", "Dein Computer unterstützt keinen Vollbildmodus." }
        , { "no_widescreen", "Dein Computer unterstützt keinen Breitbildmodus." }
        , { "game_progress", "Spielfortschritt" }
        , { "about", "Über" }
        , { "reset_game", "Spiel zurücksetzen" }
        , { "reset_are_you_sure", "Spiel wirklich zurücksetzen?" }
        , { "icloud_sync_on", "iCloud Sync an" }
        , { "icloud_sync_off", "iCloud Sync aus" }
        , { "icloud_sync", "Möchtest du deinen Spielfortschritt\nvia iCloud auf all deinen Geräten synchronisieren?" }
        , { "restore_purchases", "Käufe wiederherstellen" }
        , { "yes", "Ja" }
        , { "no", "Nein" }
        , { "on", "An" }
        , { "off", "Aus" }
        , { "credits", "Team" }
        , { "credits_content1", "Produzent: Alex Sample\n\nEntwickler:\nJordan Example\nCasey Example\n\n\nDesign:\nMorgan Test\nRiley Test\nTaylor Test" }
        , { "credits_content2", "Ton:\nSam Example\nJamie Example" }
        , { "special_thanks_content", "Besonderer Dank:\nPat Example\nChris Example\nDrew Example" }
        , { "loading", "Lädt" }
        , { "quit", "Verlassen" }
        , { "exit", "Beenden" }
        , { "download_now", "Jetzt herunterladen!" }
        //Shops
        , { "out_now", "Jetzt neu!" }
        , { "remove_ads", "Kaufe Hinweise oder Schlüssel, um Werbung zu entfernen!" }
        , { "remove_ads2", "Entferne Werbung, indem du Hinweise oder Schlüssel kaufst!" }
        , { "remove_ads3", "Durch den Kauf von Schlüsseln oder Hinweisen verschwinden auch Werbeeinblendungen!" }
        , { "hints_title", "Jetzt Hinweise holen!" }
        , { "hints_subtitle", "Gelange Schritt für Schritt zur perfekten Lösung!\nKäufe lassen Werbeeinblendungen verschwinden!" }
        , { "hints_1", "Nur ein klein wenig Hilfe!" }
        , { "hints_2", "Lass es leichter werden!" }
        , { "hints_3", "Das hilft jede\nMenge!" }
        , { "hints_4", "Du bist auf keinen\nFall aufgeschmissen!" }
        , { "hints_left", "Hinweise übrig:" }
        , { "keys_title", "Jetzt freischalten!" }
        , { "keys_subtitle", "Erhalte sofort Zugang zur nächsten Welt!\nDurch einen Kauf verschwindet die Werbung!" }
        , { "keys_1", "Für die\nnächste Welt!" }
        , { "keys_2", "Ein ganzer Haufen\nvon ihnen!" }
        , { "keys_3", "Bereit für\nzukünftige Aktualisierungen!" }
        , { "keys_left", "Schlüssel übrig: " }
        , { "unlock_now", "Jetzt\nfreischalten!" }
        , { "coming_soon", "In Kürze!" }
        , { "coming_soon_desc", "Weitere großartige Spielinhalte und\nfantastische neue Levels!" }
        , { "Keep_me_updated", "Halte mich auf dem Laufenden" }
        , { "paused", "Pause..." }
        , { "paused2", "Pause" }

        //Level info
        , { "too_many", "Zu viele\nZüge:\n[moves]" }
        , { "from_1_to_3", "Gut gemacht!\n[moves] Zug weniger für 3 Sterne" }
        , { "from_1_to_3_plural", "Gut gemacht!\n[moves] Züge weniger für 3 Sterne" }
        , { "from_1_to_3_so_close", "Knapp vorbei!\n[moves] Zug weniger für 3 Sterne" }
        , { "from_1_to_3_so_close_plural", "Knapp vorbei!\n[moves] Züge weniger für 3 Sterne" }
        , { "from_1_to_3_too_many", "Super!\nWeniger Züge für 3 Sterne" }
        , { "from_2_to_3", "Super!\n[moves] Zug weniger für 3 Sterne" }
        , { "from_2_to_3_plural", "Super!\n[moves] Züge weniger für 3 Sterne" }
        , { "from_2_to_3_so_close", "Knapp vorbei!\n[moves] Zug weniger für 3 Sterne" }
        , { "from_2_to_3_so_close_plural", "Knapp vorbei!\n[moves] Züge weniger für 3 Sterne" }
        , { "great_job", "Toll!" }
        //Reachability monitor
        , { "no_connection", "Keine Internetverbindung" }
        , { "no_connection_content", "Es scheint keine Verbindung zum Internet zu bestehen. Überprüfe bitte deine Einstellungen." }
        , { "no_connection_content2", "Daten können nicht geladen werden.\nKeine Internetverbindung." }
        //Rate screen
        , { "like_game_title", "" }
        , { "like_game_content", "Gefällt dir das Spiel Lost Oddies?" }
        , { "rate_title", "Hilf uns!" }
        , { "rate_content", "Hinterlasse eine tolle Bewertung und erhalte einen zusätzlichen Hinweis." }

        //Pack names
        , { "pack_1", "1. Lila Panik" }
        , { "pack_2", "2. Grünes Chaos" }
        , { "pack_3", "3. Blauer Irrsinn" }
        , { "pack_4", "4. Komisch Pink" }

        //Level names pack 1
        , { "Level_1_1", "Der Beginn eines Abenteuers" }
        , { "Level_1_2", "Folge mir" }
        , { "Level_1_3", "Spaziergang um den Block" }
        , { "Level_1_4", "Trennung" }
        , { "Level_1_5", "Neue Freunde" }
        , { "Level_1_6", "Aus dem Weg!" }
        , { "Level_1_9", "Rückschritt" }
        , { "Level_1_7", "Blaue Wand" }
        , { "Level_1_8", "Tango" }
        , { "Level_1_10", "Gefangen in der Ecke" }
        , { "Level_1_11", "Hoch die Tassen" }
        , { "Level_1_12", "Aufwachen" }
        , { "Level_1_13", "Ein neuer Ansatz	" }
        , { "Level_1_14", "Willkommen im Club" }
        , { "Level_1_15", "Wer wacht zuerst auf" }
        , { "Level_1_16", "Hinten anstellen" }
        , { "Level_1_17", "Auf und nieder" }
        , { "Level_1_18", "Knopf drücken" }
        , { "Level_1_19", "Runter vom Knopf" }
        , { "Level_1_20", "Platz da" }
        , { "Level_1_21", "Schmuggeln" }
        , { "Level_1_22", "Überfüllt" }
        , { "Level_1_23", "Bäumchen wechsel dich" }
        , { "Level_1_24", "Zeit aufzuwachen" }
        //Level names pack 2
        , { "Level_2_1", "Getrennte Wege" }
        , { "Level_2_2", "Ausgleich" }
        , { "Level_2_3", "Rote Ampel" }
        , { "Level_2_4", "Hilf mir" }
        , { "Level_2_5", "Mach den Weg frei" }
        , { "Level_2_6", "Auf einen Haufen" }
        , { "Level_2_7", "Lass sie nicht zurück" }
        , { "Level_2_8", "Weg da" }
        , { "Level_2_9", "Rummel" }
        , { "Level_2_10", "Die Odds ändern sich" }
        , { "Level_2_11", "Blau behalten" }
        , { "Level_2_12", "Die Seiten wechseln" }
        , { "Level_2_13", "Trottelfallen" }
        , { "Level_2_14", "Farbzeit" }
        , { "Level_2_15", "Nicht weinen" }
        , { "Level_2_16", "Immer im Kreis" }
        , { "Level_2_17", "Neuer Look" }
        , { "Level_2_18", "Auseinanderfallen" }
        , { "Level_2_19", "Über Kreuz" }
        , { "Level_2_20", "Um die Ecke" }
        , { "Level_2_21", "Versuch nicht, umzukehren" }
        , { "Level_2_22", "Kein Raum für Zweifel" }
        , { "Level_2_23", "Erwachen" }
        , { "Level_2_24", "Eine Chance auf Veränderung" }
        //Level names pack 3
        , { "Level_3_1", "Beam me up" }
        , { "Level_3_2", "Kein Weg zurück" }
        , { "Level_3_3", "Plätze tauschen" }
        , { "Level_3_4", "Platz machen" }
        , { "Level_3_5", "Korrekte Reihenfolge" }
        , { "Level_3_6", "Lasst mich durch" }
        , { "Level_3_7", "Teleportationsblues" }
        , { "Level_3_8", "Tür aufhalten" }
        , { "Level_3_9", "Blocken und Teleportieren" }
        , { "Level_3_10", "Versteinerung" }
        , { "Level_3_11", "Umgehe den schwarzen Oddie" }
        , { "Level_3_12", "Lass uns tanzen" }
        , { "Level_3_13", "Blaumalen" }
        , { "Level_3_14", "Versteck hinter der Tür" }
        , { "Level_3_15", "Fang den schwarzen Oddie" }
        , { "Level_3_16", "Teleportiert mich raus" }
        , { "Level_3_17", "Wer ist blau" }
        , { "Level_3_18", "Rumpeldipumpel" }
        , { "Level_3_19", "Verschiebung" }
        , { "Level_3_20", "Schneller Übergang" }
        , { "Level_3_21", "Hopser" }
        , { "Level_3_22", "Rumpel dich frei" }
        , { "Level_3_23", "Ausgetrickst" }
        , { "Level_3_24", "Versetz mich" }
        //Level names pack 4
        , { "Level_4_1", "Die Brücke" }
        , { "Level_4_2", "Kreuzung" }
        , { "Level_4_3", "Brückenüberquerung" }
        , { "Level_4_4", "Unter der Brücke" }
        , { "Level_4_5", "Felsbrücke" }
        , { "Level_4_6", "Versperrt den Weg" }
        , { "Level_4_7", "Drei gewinnt" }
        , { "Level_4_8", "Tretmühle" }
        , { "Level_4_9", "Der Gefängniswächter" }
        , { "Level_4_10", "Seltsame Brücke" }
        , { "Level_4_11", "Befreie einen roten Oddie" }
        , { "Level_4_12", "Geh ans Limit" }
        , { "Level_4_13", "Schubs mich heim" }
        , { "Level_4_14", "Teleportationsschubser" }
        , { "Level_4_15", "Overload" }
        , { "Level_4_16", "Auf die andere Seite geschmuggelt" }
        , { "Level_4_17", "Lass mich rein" }
        , { "Level_4_18", "Brückenkumpel" }
        , { "Level_4_19", "Reihenrumpeln" }
        , { "Level_4_20", "Drei Inseln" }
        , { "Level_4_21", "Beschäftigte Teleporter" }
        , { "Level_4_22", "Rüpel" }
        , { "Level_4_23", "Hilf dem Blauen" }
        , { "Level_4_24", "Nach Osten" }


        //Upgrades
        , { "perfectpack1", "Lila Panik perfekt" }
        , { "perfectpack2", "Grünes Chaos perfekt" }
        , { "perfectpack3", "Blauer Irrsinn perfekt" }
        , { "perfectpack4", "Komisch Pink perfekt" }
        , { "mover1", "Anfänger" }
        , { "mover2", "Fortgeschrittener" }
        , { "mover3", "Meister" }
        , { "whitecube", "Würfelkloner" }
        , { "bumpplant", "Buschrumpler" }
        , { "orangepush", "Aus dem Weg!" }
        , { "portalpush", "Portalschubser" }
        , { "improve1", "Der Werkler" }
        , { "hint", "Noch ein Hinweis" }
        , { "stone", "Bombenfest" }
        , { "disco", "Discofieber" }
        , { "crowd", "Ein wahrer Anführer" }
        , { "helper", "'X' ist das Ziel" }
        , { "bellybump", "Karambolage" }
        , { "bridge", "Einbahnstraße!" }
        , { "portal", "Beam Me Up!" }
        , { "switch", "Stell es auf den Kopf!" }
        , { "crumbletile", "Kein Weg zurück!" }
        , { "crumblewall", "Ab hinab!" }


        //Achievements pre description
        , { "perfectpack1_preEarnedDescr", "Erreiche alle Sterne bei Lila Panik." }
        , { "perfectpack2_preEarnedDescr", "Erreiche alle Sterne bei Grünes Chaos." }
        , { "perfectpack3_preEarnedDescr", "Erreiche alle Sterne bei Blauer Irrsinn." }
        , { "perfectpack4_preEarnedDescr", "Erreiche alle Sterne bei Komisch Pink." }
        , { "mover1_preEarnedDescr", "Erreiche diese Leistung durch 100 Züge." }
        , { "mover2_preEarnedDescr", "Erreiche diese Leistung durch 250 Züge." }
        , { "mover3_preEarnedDescr", "Erreiche diese Leistung durch 500 Züge." }
        , { "whitecube_preEarnedDescr", "Rumple 20 weiße Würfel an." }
        , { "bumpplant_preEarnedDescr", "Rumple die örtliche Flora 100 Mal an." }
        , { "orangepush_preEarnedDescr", "Schubse mithilfe des orangefarbenen Würfel 20 Würfel beiseite." }
        , { "portalpush_preEarnedDescr", "Nutze einen orangefarbenen Würfel, um einen Würfel durch ein Portal zu schubsen." }
        , { "improve1_preEarnedDescr", "Verbessere 10 Levelergebnisse." }
        , { "hint_preEarnedDescr", "Nutze einen Hinweis." }
        , { "stone_preEarnedDescr", "Verwandle alle Blöcke eines Levels in Stein." }
        , { "disco_preEarnedDescr", "Ändere die Farbe von 50 Würfeln." }
        , { "crowd_preEarnedDescr", "Sorge dafür, dass dir 6 Blöcke folgen." }
        , { "helper_preEarnedDescr", "Platziere 250 Blöcke an ihrem Zielort." }
        , { "bellybump_preEarnedDescr", "Lass Blöcke 50 Mal gegeneinander prallen." }
        , { "bridge_preEarnedDescr", "Überquere 20 Brücken." }
        , { "portal_preEarnedDescr", "Nutze das Portal 50 Mal." }
        , { "switch_preEarnedDescr", "Nutze den Schalter 50 Mal." }
        , { "crumbletile_preEarnedDescr", "Nutze den zerbröselnden Stein." }
        , { "crumblewall_preEarnedDescr", "Nutze die Abprall-Wand." }

        //Achievements on completing description
        , { "perfectpack1_earnedDescr", "Du hast alle Sterne bei Lila Panik erhalten!" }
        , { "perfectpack2_earnedDescr", "Du hast alle Sterne bei Grünes Chaos erhalten!" }
        , { "perfectpack3_earnedDescr", "Du hast alle Sterne bei Blauer Irrsinn erhalten!" }
        , { "perfectpack4_earnedDescr", "Du hast alle Sterne bei Komisch Pink erhalten!" }
        , { "mover1_earnedDescr", "Du hast 100 Züge gemacht!" }
        , { "mover2_earnedDescr", "Du hast 250 Züge gemacht!" }
        , { "mover3_earnedDescr", "Du hast 500 Züge gemacht!" }
        , { "whitecube_earnedDescr", "Du hast 20 weiße Würfel angerumpelt!" }
        , { "bumpplant_earnedDescr", "Du hast die örtliche Flora 100 Mal angerumpelt!" }
        , { "orangepush_earnedDescr", "Du hast 20 Würfel mithilfe eines orangefarbenen Würfels beiseite geschubst!" }
        , { "portalpush_earnedDescr", "Du hast mithilfe eines orangefarbenen Würfels einen Würfel durch ein Portal geschubst!" }
        , { "improve1_earnedDescr", "Du hast 10 Levelergebnisse verbessert!" }
        , { "hint_earnedDescr", "Du hast einen Hinweis genutzt!" }
        , { "stone_earnedDescr", "Du hast alle Blöcke eines Levels in Stein verwandelt!" }
        , { "disco_earnedDescr", "Du hast die Farbe von 50 Würfeln verändert!" }
        , { "crowd_earnedDescr", "Du hast dafür gesorgt, dass dir 6 Blöcke folgen!" }
        , { "helper_earnedDescr", "Du hast 250 Blöcke zu ihrem Zielort geführt!" }
        , { "bellybump_earnedDescr", "Du hast Blöcke 50 Mal gegeneinander prallen lassen!" }
        , { "bridge_earnedDescr", "Du hast 20 Brücken überquert!" }
        , { "portal_earnedDescr", "Du hast das Portal 50 Mal genutzt!" }
        , { "switch_earnedDescr", "Du hast den Schalter 50 Mal genutzt!" }
        , { "crumbletile_earnedDescr", "Du hast den zerbröselnden Stein genutzt!" }
        , { "crumblewall_earnedDescr", "Du hast die Abprall-Wand genutzt!" }

        //Shop specials
        , { "startotal_title", "Sterne gesamt" }

        , { "startotal_format", " Stern" }
        , { "startotal_format_plural", " Sterne" }

        , { "hintpack5_title", "5 Hinweise" }
        , { "hintpack5_descr", "Erhalte 5 Hinweise, um ein Level zu lösen." }

        , { "hintpack12_title", "12 Hinweise" }
        , { "hintpack12_descr", "Erhalte 12 Hinweise, um ein Level zu lösen." }

        , { "hintpack25_title", "25 Hinweise" }
        , { "hintpack25_descr", "Erhalte 25 Hinweise, um ein Level zu lösen." }

        , { "hintpack50_title", "50 Hinweise" }
        , { "hintpack50_descr", "Erhalte 50 Hinweise, um ein Level zu lösen." }

        , { "keypack1_title", "1 Schlüssel" }
        , { "keypack1_descr", "Schalte ein aktuelles Levelpaket frei!" }

        , { "keypack3_title", "3 Schlüssel" }
        , { "keypack3_descr", "Schalte 3 aktuelle Levelpakete frei!" }

        , { "keypack5_title", "5 Schlüssel" }
        , { "keypack5_descr", "Schalte aktuelle und zukünftige Levelpakete frei!" }


        //Notifications
        , { "push1", "Du hast gerade einen kostenlosen Hinweis erhalten, um den Lost Oddies nach Hause zu helfen!" }
        , { "push2", "Die Lost Oddies fühlen sich einsam... Hilf ihnen nach Hause!" }
        , { "push3", "Fort von zu Hause?! Jetzt weißt du, wie sich die Lost Oddies fühlen!" }
        , { "push4", "Ein neues Update ist verfügbar! Lade es gleich herunter!" }
        , { "push5", "Neue Levels sind verfügbar, lade dir das Update herunter!" }

		, {"iCloudResetTitle", "iCloud Conflict"}
        , {"iCloudResetText", "Your progress on iCloud has been reset by another device. Do you want to use the new progress from \"[deviceName]\" or continue without iCloud?"}
        , {"iCloudResetLeftBtn", "Sync"}
        , {"iCloudResetRightBtn", "No iCloud"}
        , {"rateApp", "Rate app"}
        , {"later", "Later"}
        , {"noThanks", "No, thanks"}
    };

    /// <summary>
    /// Returns the German text for an id, or the id itself when no entry exists. For example,
    /// getText("settings") yields "Optionen", while getText("level_99") yields "level_99", so a
    /// missing translation appears on screen as its raw id instead of failing. Tokens in square
    /// brackets such as [moves] and [deviceName] are returned exactly as stored; this method never
    /// fills them in. Singular and plural forms are separate ids, for example "from_1_to_3" and
    /// "from_1_to_3_plural", and the caller chooses which one to request. A null id makes
    /// Dictionary.TryGetValue throw ArgumentNullException.
    /// </summary>
    public string getText(string _ids)
    {
        string translatedString;

        // TryGetValue checks whether the id exists without throwing on a miss, so only known ids
        // reach the indexer on the next line.
        if (ids.TryGetValue(_ids, out translatedString))
            return ids[_ids];
        // Fallback for any id the table does not contain, including the empty string.
        return _ids;
    }
}
