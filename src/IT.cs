/*
 * Supplies Italian display text through the ILanguage lookup. The constructor fills a single
 * string-to-string table with keys for menus, settings, level and pack names, achievements, store
 * items and notification messages. getText answers each later request from that table. The table
 * is filled once per instance and only read afterwards, so creating the object is the only setup a
 * caller needs. Values are returned exactly as stored, including embedded line breaks, bracketed
 * tokens and surrounding spaces, so any substitution or joining is left to the caller. A key with
 * no entry comes back unchanged as its own text.
 */
using System.Collections.Generic;

/// <summary>
/// Italian implementation of ILanguage, holding all of its strings in memory for the life of the
/// instance.
/// </summary>
public class IT : ILanguage
{
    /// <summary>
    /// Maps a text key to its Italian value. It uses the default comparer, so keys are
    /// case-sensitive: "Level_1_1" and "level_1_1" are different keys.
    /// </summary>
    Dictionary<string, string> ids; 

    /// <summary>
    /// Builds the whole table up front. Dictionary.Add throws ArgumentException when a key is
    /// already present, so adding an existing key anywhere in this list makes construction fail.
    /// Keep each key unique when adding entries.
    /// </summary>
    public IT() {
        ids = new Dictionary<string, string>();		
		ids.Add("game_title", "Lost Oddies");
		ids.Add("settings", "Impostazioni");
		ids.Add("language", "Lingua");
		ids.Add("screen_mode", "Schermo");
		ids.Add("fullscreen", "Schermo intero");
		ids.Add("windowed", "Finestra");
		ids.Add("widescreen", "Widescreen");		
		ids.Add("keep_ratio", "Mantieni proporzioni");		
		
		// Full-sentence messages, as opposed to the short labels above, for when a screen mode is
		// not available.
		ids.Add("no_fullscreen", "Il tuo computer non supporta la modalità a schermo intero.");
		ids.Add("no_widescreen", "Il tuo computer non supporta la modalità widescreen.");
		
		ids.Add("game_progress", "Progressi");
		ids.Add("about", "Info");
		ids.Add("reset_game", "Resetta");
		ids.Add("reset_are_you_sure", "Vuoi davvero resettare?");
		// Sync state uses two separate keys, one for on and one for off, rather than one label
		// combined with the "on"/"off" entries below. The caller picks the key that matches the
		// current state.
		ids.Add("icloud_sync_on", "iCloud Sync on");
		ids.Add("icloud_sync_off", "iCloud Sync off");
		ids.Add("icloud_sync", "Vuoi sincronizzare i progressi di gioco su tutti i dispositivi tramite iCloud?");
		ids.Add("restore_purchases", "Ripristina acquisti");		
		ids.Add("yes", "Sì");
		ids.Add("no", "No");
		ids.Add("on", "On");
		ids.Add("off", "Off");

		ids.Add("credits", "Riconoscimenti");
		// Credits text is a single value with embedded "\n" line breaks, including runs of blank
		// lines for spacing. The whole block is returned as one string, so the layout comes
		// entirely from these escapes.
		ids.Add("credits_content1", "Produttore: Jane Sample\n\nSviluppo:\nAlex Example\nSam Placeholder\n\n\nProgettazione:\nChris Fictional\nPat Mockname\nRobin Testperson");
		ids.Add("credits_content2", "Audio:\nJordan Sample\nCasey Example");
		ids.Add("special_thanks_content", "Ringraziamenti speciali:\nTaylor Placeholder\nMorgan Fictional\nRiley Mockname");
		ids.Add("loading", "Caricamento");
		ids.Add("quit", "Abbandona");
		ids.Add("exit", "Esci");

		ids.Add("download_now", "Scarica ora!");
		ids.Add("out_now", "Disponibile!");
		ids.Add("remove_ads", "Acquista aiuti o chiavi per rimuovere la pubblicità!");
		ids.Add("remove_ads2", "Rimuovi la pubblicità acquistando aiuti o chiavi!");
		ids.Add("remove_ads3", "L'acquisto di aiuti o chiavi rimuove anche la pubblicità!");

		ids.Add("hints_title", "Ottieni aiuti!");
		ids.Add("hints_subtitle", "Ottieni la soluzione perfetta passo passo!\nUn acquisto rimuove tutta la pubblicità!");
		
		// Store labels break their lines with "\n", so each value already fits a fixed multi-line
		// layout. Changing the wording may need the breaks moved as well.
		ids.Add("hints_1", "Solo un aiutino!");
		ids.Add("hints_2", "Facilita!");
		ids.Add("hints_3", "Un grande\naiuto!");
		ids.Add("hints_4", "Non resterai\nbloccato!");
		
		ids.Add("hints_left", "Aiuti rimasti:");
		
		ids.Add("keys_title", "Sblocca ora!");
		ids.Add("keys_subtitle", "Accedi subito al mondo successivo!\nUn acquisto rimuove tutta la pubblicità!");
		
		ids.Add("keys_1", "Verso il\nnuovo mondo!");
		ids.Add("keys_2", "Un\nsacco!");
		ids.Add("keys_3", "Pronti per\npotenziare!");

		// The trailing space is part of the stored value, so a count appended directly to this
		// string stays separated from the colon.
		ids.Add("keys_left", "Chiavi rimaste: ");

		ids.Add("unlock_now", "Sblocca\nora!");
		ids.Add("coming_soon", "In arrivo!");
		ids.Add("coming_soon_desc", "Un gameplay ancora migliore e\nnuovi livelli stupendi!");		
		ids.Add("Keep_me_updated", "Tienimi aggiornato");

		ids.Add("paused", "Gioco in pausa...");
		ids.Add("paused2", "Gioco in pausa");
		// "[moves]" is a literal token that getText returns untouched. Whoever shows this text
		// must replace it with the number; otherwise the brackets appear on screen.
		ids.Add("too_many", "Troppe\nmosse:\n[moves]");
		// Singular and plural forms are separate keys, differing only by the "_plural" suffix, and
		// the caller chooses between them. For one remaining move it uses "from_1_to_3" ("mossa");
		// for three it uses "from_1_to_3_plural" ("mosse"). Each variant keeps the same "[moves]"
		// token.
		ids.Add("from_1_to_3", "Ben fatto!\n[moves] mossa in meno per 3 stelle");
		ids.Add("from_1_to_3_plural", "Ben fatto!\n[moves] mosse in meno per 3 stelle");
		ids.Add("from_1_to_3_so_close", "Per un pelo!\n[moves] mossa in meno per 3 stelle");
		ids.Add("from_1_to_3_so_close_plural", "Per un pelo!\n[moves] mosse in meno per 3 stelle");
		ids.Add("from_1_to_3_too_many", "Ben fatto!\n[moves] mossa in meno per 3 stelle");
		ids.Add("from_2_to_3", "Ottimo!\n[moves] mossa in meno per 3 stelle");
		ids.Add("from_2_to_3_plural", "Ottimo!\n[moves] mosse in meno per 3 stelle");
		ids.Add("from_2_to_3_so_close", "Per un pelo!\n[moves] mossa in meno per 3 stelle");
		ids.Add("from_2_to_3_so_close_plural", "Per un pelo!\n[moves] mosse in meno per 3 stelle");

		
		ids.Add("great_job", "Ottimo!");
		
		ids.Add("no_connection", "Nessuna connessione a Internet");
		ids.Add("no_connection_content", "Non c'è una connessione a Internet disponibile, controlla le impostazioni.");
		ids.Add("no_connection_content2", "Impossibile caricare i dati.\nNessuna connessione a Internet disponibile.");
	
		ids.Add("like_game_title", "");
		ids.Add("like_game_content", "Ti piace giocare a Lost Oddies?");

		ids.Add("rate_title", "Aiutaci!");
		ids.Add("rate_content", "Lascia una buona recensione e riceverai un aiuto extra.");

		// The pack number is part of the value itself, so callers show this text without adding
		// their own numbering. The same names reappear in the perfectpack titles and descriptions
		// further down and must be changed together.
		ids.Add("pack_1", "1. Panico viola");
		ids.Add("pack_2", "2. Caos verde");
		ids.Add("pack_3", "3. Follia blu");
		ids.Add("pack_4", "4. Stranamente rosa");
	
		ids.Add("Level_1_1", "Inizia l'avventura");
		ids.Add("Level_1_2", "Seguimi");
		ids.Add("Level_1_3", "Passeggiata");
		ids.Add("Level_1_4", "Divisione");
		ids.Add("Level_1_5", "Nuovi amici");
		ids.Add("Level_1_6", "Levati di torno");
		// Level_1_9 sits before Level_1_7 and Level_1_8 here. Lookup by key does not depend on
		// insertion order, so this has no effect on which text is returned.
		ids.Add("Level_1_9", "Un passo indietro");
		ids.Add("Level_1_7", "Muro blu");
		ids.Add("Level_1_8", "Tango");
		ids.Add("Level_1_10", "Bloccato nell'angolo");
		ids.Add("Level_1_11", "Sottosopra");
		ids.Add("Level_1_12", "Risveglio");
		ids.Add("Level_1_13", "Approccio diverso");
		ids.Add("Level_1_14", "Entra nel club");
		ids.Add("Level_1_15", "Chi svegliare prima");
		ids.Add("Level_1_16", "In fila");
		ids.Add("Level_1_17", "Alzati e scivola");
		ids.Add("Level_1_18", "Premi il pulsante");
		ids.Add("Level_1_19", "Via dal pulsante");
		ids.Add("Level_1_20", "Fai spazio");
		ids.Add("Level_1_21", "Contrabbando");
		ids.Add("Level_1_22", "Sovraffollamento");
		ids.Add("Level_1_23", "Interrizioso");
		ids.Add("Level_1_24", "Ora di svegliarsi");

		ids.Add("Level_2_1", "Vie separate");
		ids.Add("Level_2_2", "Compensa");
		ids.Add("Level_2_3", "Semaforo rosso");
		ids.Add("Level_2_4", "Dammi una mano");
		ids.Add("Level_2_5", "Sgombra la via");
		ids.Add("Level_2_6", "Tutti su");
		ids.Add("Level_2_7", "Non farli tornare indietro");
		ids.Add("Level_2_8", "Allontana");
		ids.Add("Level_2_9", "Confusione");
		ids.Add("Level_2_10", "Probabilità mutevoli");
		ids.Add("Level_2_11", "Tieni il blu");
		ids.Add("Level_2_12", "Cambia lato");
		ids.Add("Level_2_13", "Trappole esplosive");
		ids.Add("Level_2_14", "Si colora");
		ids.Add("Level_2_15", "Tristezza blu");
		ids.Add("Level_2_16", "In cerchio");
		ids.Add("Level_2_17", "Aspetto mutevole");
		ids.Add("Level_2_18", "A pezzi");
		ids.Add("Level_2_19", "Attraversamento");
		ids.Add("Level_2_20", "Dietro l'angolo");
		ids.Add("Level_2_21", "Non tornare indietro");
		ids.Add("Level_2_22", "Niente dubbi");
		ids.Add("Level_2_23", "Sveglia");
		ids.Add("Level_2_24", "Possibilità di cambiare");

		ids.Add("Level_3_1", "Raggio in su");
		ids.Add("Level_3_2", "Non si torna indietro");
		ids.Add("Level_3_3", "Cambia posto");
		ids.Add("Level_3_4", "Crea spazio");
		ids.Add("Level_3_5", "Ordine giusto");
		ids.Add("Level_3_6", "Fammi passare");
		ids.Add("Level_3_7", "Teletrasporto blu");
		ids.Add("Level_3_8", "Tieni la porta");
		ids.Add("Level_3_9", "Blocca e teletrasporta");
		ids.Add("Level_3_10", "Tramuta in pietra");
		ids.Add("Level_3_11", "Evita l'Oddie nero");
		ids.Add("Level_3_12", "Balliamo");
		ids.Add("Level_3_13", "Tingi di blu");
		ids.Add("Level_3_14", "Nascosto dietro la porta");
		ids.Add("Level_3_15", "Intrappola l'Oddie nero");
		ids.Add("Level_3_16", "Teletrasportami fuori da qui");
		ids.Add("Level_3_17", "Chi è blu");
		ids.Add("Level_3_18", "Colpisci e sgancia");
		ids.Add("Level_3_19", "Crea offset");
		ids.Add("Level_3_20", "Attraversamento veloce");
		ids.Add("Level_3_21", "Rimbalzello");
		ids.Add("Level_3_22", "Rimbalza fuori");
		ids.Add("Level_3_23", "Inganno");
		ids.Add("Level_3_24", "Offset");

		ids.Add("Level_4_1", "Il ponte");
		ids.Add("Level_4_2", "Attraversa");
		ids.Add("Level_4_3", "Attraversa il ponte");
		ids.Add("Level_4_4", "Sotto il ponte");
		ids.Add("Level_4_5", "Ponte sul crepaccio");
		ids.Add("Level_4_6", "Ostruisci la via");
		ids.Add("Level_4_7", "Tre di fila");		
		ids.Add("Level_4_8", "Tapis roulant");
		ids.Add("Level_4_9", "Il secondino");
		ids.Add("Level_4_10", "Strano ponte");
		ids.Add("Level_4_11", "Libera un Oddie rosso");
		ids.Add("Level_4_12", "Spingi al limite");
		ids.Add("Level_4_13", "Spingimi a casa");
		ids.Add("Level_4_14", "Teletrasporto colpito");
		ids.Add("Level_4_15", "Sovraccarico");
		ids.Add("Level_4_16", "Contrabbandato altrove");
		ids.Add("Level_4_17", "Fatemi entrare");
		ids.Add("Level_4_18", "Amici di ponte");
		ids.Add("Level_4_19", "Colpo di fila");
		ids.Add("Level_4_20", "Tre isole");
		ids.Add("Level_4_21", "Teletrasporti occupati");
		ids.Add("Level_4_22", "Bulli");
		ids.Add("Level_4_23", "Aiuta il blu");
		ids.Add("Level_4_24", "Vai a est");

		// Achievement names are stored under a base key. The two blocks below repeat each base key
		// with a "_preEarnedDescr" or "_earnedDescr" suffix, so adding an achievement means adding
		// all three entries.
		ids.Add("perfectpack1", "Panico viola perfetto");
		ids.Add("perfectpack2", "Caos verde perfetto");
		ids.Add("perfectpack3", "Follia blu perfetta");
		ids.Add("perfectpack4", "Stranamente rosa perfetto");
		ids.Add("mover1", "Principiante");
		ids.Add("mover2", "Abile");
		ids.Add("mover3", "Maestro");
		ids.Add("whitecube", "Clonatore");
		ids.Add("bumpplant", "Respingente");
		ids.Add("orangepush", "Via di torno!");
		ids.Add("portalpush", "Spintonatore di portali");
		ids.Add("improve1", "Miglioratore");
		ids.Add("hint", "Accetta un aiuto");
		ids.Add("stone", "Roccia");

		ids.Add("disco", "Febbre della disco");
		ids.Add("crowd", "Vero leader");
		ids.Add("helper", "La X indica il punto");
		ids.Add("bellybump", "Pazzo per le collisioni");
		ids.Add("bridge", "Una direzione!");
		ids.Add("portal", "Raggio!");
		ids.Add("switch", "Scambio!");
		ids.Add("crumbletile", "Non si torna indietro!");
		ids.Add("crumblewall", "Discesa!");

		ids.Add("perfectpack1_preEarnedDescr", "Ottieni tutte le stelle in Panico viola.");
		ids.Add("perfectpack2_preEarnedDescr", "Ottieni tutte le stelle in Caos verde.");
		ids.Add("perfectpack3_preEarnedDescr", "Ottieni tutte le stelle in Follia blu.");
		ids.Add("perfectpack4_preEarnedDescr", "Ottieni tutte le stelle in Stranamente rosa.");
		// The counts written in these descriptions are plain text. They are not linked to any
		// threshold, so if a target changes elsewhere, this wording and the matching
		// "_earnedDescr" entry must be edited by hand.
		ids.Add("mover1_preEarnedDescr", "Effettua 100 mosse.");
		ids.Add("mover2_preEarnedDescr", "Effettua 250 mosse.");
		ids.Add("mover3_preEarnedDescr", "Effettua 500 mosse.");
		ids.Add("whitecube_preEarnedDescr", "Colpisci 20 cubi bianchi.");
		ids.Add("bumpplant_preEarnedDescr", "Colpisci la flora locale 100 volte.");
		ids.Add("orangepush_preEarnedDescr", "Spingi da parte 20 cubi usando il cubo arancione.");
		ids.Add("portalpush_preEarnedDescr", "Usa un cubo arancione per spingere un cubo nel portale.");
		ids.Add("improve1_preEarnedDescr", "Migliora 10 risultati di livelli.");
		ids.Add("hint_preEarnedDescr", "Usa un aiuto.");
		ids.Add("stone_preEarnedDescr", "Tramuta in pietra tutti i blocchi di un livello.");
		ids.Add("disco_preEarnedDescr", "Cambia il colore di 50 cubi.");
		ids.Add("crowd_preEarnedDescr", "Fatti seguire da 6 cubi contemporaneamente.");
		ids.Add("helper_preEarnedDescr", "Porta 250 blocchi nel punto finale.");
		ids.Add("bellybump_preEarnedDescr", "Fai scontrare i blocchi tra loro 50 volte.");
		ids.Add("bridge_preEarnedDescr", "Attraversa 20 ponti.");
		ids.Add("portal_preEarnedDescr", "Usa il portale 50 volte.");
		ids.Add("switch_preEarnedDescr", "Usa l'interruttore 50 volte.");
		ids.Add("crumbletile_preEarnedDescr", "Usa la tessera sgretolante.");
		ids.Add("crumblewall_preEarnedDescr", "Usa il muro di rimbalzo.");

		ids.Add("perfectpack1_earnedDescr", "Hai ottenuto tutte le stelle in Panico viola!");
		ids.Add("perfectpack2_earnedDescr", "Hai ottenuto tutte le stelle in Caos verde!");
		ids.Add("perfectpack3_earnedDescr", "Hai ottenuto tutte le stelle in Follia blu!");
		ids.Add("perfectpack4_earnedDescr", "Hai ottenuto tutte le stelle in Stranamente rosa!");
		ids.Add("mover1_earnedDescr", "Hai effettuato 100 mosse!");
		ids.Add("mover2_earnedDescr", "Hai effettuato 250 mosse!");
		ids.Add("mover3_earnedDescr", "Hai effettuato 500 mosse!");
		ids.Add("whitecube_earnedDescr", "Hai colpito 20 cubi bianchi!");
		ids.Add("bumpplant_earnedDescr", "Hai colpito la flora locale 100 volte!");
		ids.Add("orangepush_earnedDescr", "Hai spinto da parte 20 cubi usando il cubo arancione!");
		ids.Add("portalpush_earnedDescr", "Hai spinto un cubo nel portale usando un cubo arancione!");
		ids.Add("improve1_earnedDescr", "Hai migliorato 10 risultati di livelli!");
		ids.Add("hint_earnedDescr", "Hai usato un aiuto!");
		ids.Add("stone_earnedDescr", "Hai tramutato in pietra tutti i blocchi di un livello!");
		ids.Add("disco_earnedDescr", "Hai cambiato il colore di 50 cubi!");
		ids.Add("crowd_earnedDescr", "6 cubi ti hanno seguito contemporaneamente!");
		ids.Add("helper_earnedDescr", "Hai portato 250 blocchi nel punto finale!");
		ids.Add("bellybump_earnedDescr", "Hai fatto scontrare i blocchi tra loro 50 volte!");
		ids.Add("bridge_earnedDescr", "Hai attraversato 20 ponti!");
		ids.Add("portal_earnedDescr", "Hai usato il portale 50 volte!");
		ids.Add("switch_earnedDescr", "Hai usato l'interruttore 50 volte!");
		ids.Add("crumbletile_earnedDescr", "Hai usato la tessera sgretolante!");
		ids.Add("crumblewall_earnedDescr", "Hai usato il muro di rimbalzo!");

		ids.Add("startotal_title", "Stelle totali");
		// The leading space is kept in the value so that a number placed directly in front of it
		// stays separated. "_plural" chooses between the singular and plural word, as with the
		// move messages above.
		ids.Add("startotal_format", " Stella");
		ids.Add("startotal_format_plural", " Stelle");
		ids.Add("hintpack5_title", "5 aiuti");
		ids.Add("hintpack5_descr", "Ottieni 5 aiuti per completare un livello.");
		ids.Add("hintpack12_title", "12 aiuti");
		ids.Add("hintpack12_descr", "Ottieni 12 aiuti per completare un livello.");
		ids.Add("hintpack25_title", "25 aiuti");
		ids.Add("hintpack25_descr", "Ottieni 25 aiuti per completare un livello.");
		ids.Add("hintpack50_title", "50 aiuti");
		ids.Add("hintpack50_descr", "Ottieni 50 aiuti per completare un livello.");

		ids.Add("keypack1_title", "1 chiave");
		// Each store pack has a "_title" and a "_descr" key built from the same prefix. The
		// quantity appears as literal text in both, so renaming a pack or changing its amount
		// means updating both entries.
		ids.Add("keypack1_descr", "Sblocca 1 pacchetto di livelli ora!");
		ids.Add("keypack3_title", "3 chiavi");
		ids.Add("keypack3_descr", "Sblocca 3 pacchetti di livelli ora!");
		ids.Add("keypack5_title", "5 chiavi");
		ids.Add("keypack5_descr", "Sblocca i pacchetti di livelli attuali e futuri!");

		ids.Add("push1", "Hai ricevuto un aiuto gratuito per aiutare gli Oddie a tornare a casa!");
		ids.Add("push2", "Gli Oddie si sentono soli... Aiutali a tornare a casa!");
		ids.Add("push3", "Sei lontano da casa?! Ora sai come si sentono gli Oddie!");
		ids.Add("push4", "C'è un nuovo aggiornamento! Scaricalo subito!");
		ids.Add("push5", "Sono disponibili nuovi livelli, scarica l'aggiornamento!");

		ids.Add("iCloudResetTitle", "iCloud Conflict");
		// "[deviceName]" is another literal token for the caller to replace, and the escaped
		// quotes become part of the text shown around that name.
		ids.Add("iCloudResetText", "Your progress on iCloud has been reset by another device. Do you want to use the new progress from \"[deviceName]\" or continue without iCloud?");
		ids.Add("iCloudResetLeftBtn", "Sync");
		ids.Add("iCloudResetRightBtn", "No iCloud");

		//Ratings
		ids.Add("rateApp", "Rate app");
		ids.Add("later", "Later");
		ids.Add("noThanks", "No, thanks");
    }

    /// <summary>
    /// Returns the stored text for _ids, or _ids itself when there is no entry. For example,
    /// "pack_1" gives "1. Panico viola", while "pack_5" gives back "pack_5".
    /// </summary>
    public string getText(string _ids) {
        // ContainsKey followed by the indexer looks the key up twice. A null key makes ContainsKey
        // throw ArgumentNullException instead of falling through to the fallback below.
        if (ids.ContainsKey(_ids)) {
            return ids[_ids];
        } else {
			// Returning the key instead of null or an empty string means a missing entry shows up
			// on screen as its raw key, and callers never get null for a non-null key.
			return _ids;
        }
    }
}
