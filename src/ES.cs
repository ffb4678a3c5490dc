/*
 * Supplies Spanish display text for the game's interface by mapping fixed string keys to
 * translated strings. The constructor fills a local dictionary with every key and its text, then
 * stores it in the ids field, so the table is complete before any lookup can run. The only lookup
 * path is getText, which returns the stored text for a known key and hands the key itself back for
 * an unknown one. The table is never changed after construction, and text is returned exactly as
 * stored, so any bracketed tokens, line breaks or plural choices are left to whoever calls
 * getText.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spanish implementation of ILanguage. It holds no state beyond the key-to-text table and does no
/// formatting of its own.
/// </summary>
public class ES : ILanguage {

	/// <summary>
	/// Key-to-text table, assigned once at the end of the constructor. Keys use the dictionary's
	/// default case-sensitive comparison, so "Keep_me_updated" and "Level_1_1" must be passed with
	/// exactly this capitalisation or getText treats them as missing.
	/// </summary>
	private Dictionary<string, string> ids;

	public ES(){
		// Entries go into a local dictionary first and reach the field only after every Add has
		// run. Dictionary.Add throws ArgumentException on a repeated key, so adding a duplicate
		// anywhere below makes construction fail rather than silently overwrite an earlier entry.
		Dictionary<string, string> template = new Dictionary<string, string>();

		template.Add( "game_title", "Lost Oddies");	
		template.Add( "settings", "Ajustes");
		template.Add( "language", "Idioma");
		template.Add( "screen_mode", "Modo de pantalla");
		template.Add( "fullscreen", "Pantalla completa");
		// Line breaks are part of the stored strings, so a long translation can be rewrapped here
		// without touching the code that displays it.
		template.Add( "windowed", "Modo de ventanas");
		template.Add( "widescreen", "Pantalla panorámica");	
		template.Add( "keep_ratio", "Mantener apariencia");	
		template.Add( "no_fullscreen", "Tu equipo no admite el modo de pantalla completa.");	
		template.Add( "no_widescreen", "Tu equipo no admite el modo de pantalla panorámica.");
		template.Add( "game_progress", "Progreso en el juego");	
		template.Add( "about", "Acerca de");
		template.Add( "reset_game", "Reiniciar partida");	
		template.Add( "reset_are_you_sure", "¿Seguro que quieres reiniciar?");
		// The sync-on and sync-off keys map to identical text, so this text alone does not tell
		// the user which state the toggle is in.
		template.Add( "icloud_sync_on", "Sincronización con iCloud");		
		template.Add( "icloud_sync_off", "Sincronización con iCloud");
		// Escaped \n sequences break this question into three display lines; getText returns them
		// unchanged.
		template.Add( "icloud_sync", "¿Quieres mantener tu progreso\nen el juego sincronizado en todos\ntus dispositivos a través de iCloud?");
		template.Add( "restore_purchases", "Restablecer compras");
		
		template.Add( "yes", "Sí");	
		template.Add( "no", "No");	
		// "on" and "off" reuse the same words as "yes" and "no", so switching either pair changes
		// the look of toggles independently of yes/no dialogs.
		template.Add( "on", "Sí");			
		template.Add( "off", "No");			
		
		template.Add( "credits", "Créditos");	
		// Credits are stored as one preformatted block, with blank lines made from repeated \n, so
		// the spacing between groups is controlled entirely by this string.
		template.Add( "credits_content1", "Productor: Jan Voorbeeld\n\nDesarrollo:\nEva Muster\nLisa Proef\n\n\nDiseño:\nTom Schets\nKees Ontwerp\nBram Tekening");	
		template.Add( "credits_content2", "Sonido:\nSam Klank\nPiet Toon");
		template.Add( "special_thanks_content", "Agradecimiento especial a:\nRik Dank\nMila Hulp\nDaan Steun" );
		
		template.Add( "loading", "Cargando");			
		
		template.Add( "quit", "Abandonar");	
		template.Add( "exit", "Salir");			

		template.Add( "download_now", "¡Descargar ahora!");
		template.Add( "out_now", "¡Salir ya!");
		
		// Three separate keys cover the remove-ads message, so each can be reworded on its own
		// even where two currently match.
		template.Add( "remove_ads", "¡Compra consejos o llaves para eliminar la publicidad!");
		template.Add( "remove_ads2", "¡Compra consejos o llaves para eliminar la publicidad!");
		template.Add( "remove_ads3", "¡Si compras consejos o llaves eliminarás la publicidad!");
		
		template.Add( "hints_title", "¡Consejos!");
		template.Add( "hints_subtitle", "¡Averigua la solución perfecta paso a paso!\n¡Con una compra eliminarás la publicidad!");
		template.Add( "hints_1", "¡Solo un poco de ayuda!");
		template.Add( "hints_2", "¡Lo hace todos más fácil!");
		template.Add( "hints_3", "¡Esto te ayudará\nmucho!");
		template.Add( "hints_4", "¡Ni hablar!\n¡Ahora te quedarás atrapado!");
		template.Add( "hints_left", "Consejos restantes:");
		
		template.Add( "keys_title", "¡Desbloquear ahora!");
		template.Add( "keys_subtitle", "¡Consigue acceso al instante al siguiente mundo!\n¡Con una compra eliminarás la publicidad!");
		template.Add( "keys_1", "¡Al siguiente\nmundo!");
		template.Add( "keys_2", "¡Un montón\nde ellos!");
		template.Add( "keys_3", "¡Prepárate para\nfuturas mejoras!");
		
		template.Add( "keys_left", "Teclas restantes: ");
		template.Add( "unlock_now", "¡Desbloquear\nahora!");
		
		template.Add( "coming_soon", "¡Próximamente!");
		template.Add( "coming_soon_desc", "¡Mucho más juego\ny más niveles de aspecto alucinante!");		
		template.Add( "Keep_me_updated", "¡Mantenerme informado!");
		
		template.Add( "paused", "Juego en pausa...");	
		template.Add( "paused2", "Juego en pausa");	
		
		// "[moves]" is stored literally and getText does no replacement, so the caller has to
		// substitute the count into the returned string.
		template.Add( "too_many", "Demasiados\nmovimientos:\n[moves]");
		// Each message comes as a singular key and a "_plural" key, and getText never picks
		// between them. For example, a caller showing 1 move passes "from_1_to_3", and one showing
		// 2 moves passes "from_1_to_3_plural".
		template.Add( "from_1_to_3", "¡Bien hecho!\n[moves] movimiento menos por 3 estrellas");
		template.Add( "from_1_to_3_plural", "¡Bien hecho!\n[moves] movimientos menos por 3 estrellas");
		template.Add( "from_1_to_3_so_close", "¡Qué poco!\n[moves] movimiento menos por 3 estrellas");
		template.Add( "from_1_to_3_so_close_plural", "¡Qué poco!\n[moves] movimientos menos por 3 estrellas");
		// Unlike its neighbours, this text has no "[moves]" token, so a substitution on it leaves
		// the string unchanged.
		template.Add( "from_1_to_3_too_many", "¡Bien hecho!\nmovimiento menos por 3 estrellas");
		template.Add( "from_2_to_3", "¡Así se hace!\n[moves] movimiento menos por 3 estrellas");
		template.Add( "from_2_to_3_plural", "¡Así se hace!\n[moves] movimientos menos por 3 estrellas");
		template.Add( "from_2_to_3_so_close", "¡Qué poco!\n[moves] movimiento menos por 3 estrellas");
		template.Add( "from_2_to_3_so_close_plural", "¡Qué poco!\n[moves] movimientos menos por 3 estrellas");
		
		template.Add( "great_job", "¡Así se hace!" );
		
		template.Add( "no_connection", "No hay conexión a Internet" );
		template.Add( "no_connection_content", "Parece que no hay una conexión a Internet disponible. Comprueba la configuración.");
		
		template.Add( "no_connection_content2", "No se han podido cargar los datos.\nNo hay conexión a Internet."  );
		
		// This key is present with empty text. A lookup therefore succeeds and returns that empty
		// string instead of falling back to the key name.
		template.Add( "like_game_title", "");
		template.Add( "like_game_content", "¿Te gusta jugar a Lost Oddies?");
		template.Add( "rate_title", "¡Ayúdanos!");
		template.Add( "rate_content", "Haz una buena valoración y obtendrás un buen consejo.");
		
		//Level packs
		template.Add( "pack_1", "1. Pánico púrpura");
		// Pack names carry their number in the text itself. For example, getText("pack_2") returns
		// "2. Caos verde" with no extra formatting.
		template.Add( "pack_2", "2. Caos verde");
		template.Add( "pack_3", "3. Locura azul");
		template.Add( "pack_4", "4. Extrañamente rosa");
		
		//Levels pack 1
		template.Add( "Level_1_1", "El inicio de la aventura" );
		// Level keys follow "Level_<pack>_<index>", with indices 1 to 24 in each of the four
		// packs. A key built for a level outside that range is not found, so getText returns the
		// key string itself.
		template.Add( "Level_1_2", "Sígueme" );
		template.Add( "Level_1_3", "Alrededor del bloque" );
		template.Add( "Level_1_4", "División" );
		template.Add( "Level_1_5", "Nuevos amigos" );
		template.Add( "Level_1_6", "Fuera de mi camino" );
		template.Add( "Level_1_7", "Muro azul" );
		template.Add( "Level_1_8", "Tango" );
		template.Add( "Level_1_9", "Paso atrás" );
		template.Add( "Level_1_10", "Bloqueado en la esquina" );
		template.Add( "Level_1_11", "Del fondo arriba" );
		template.Add( "Level_1_12", "Despierta" );
		template.Add( "Level_1_13", "Nueva aproximación" );
		template.Add( "Level_1_14", "Únete al club" );
		template.Add( "Level_1_15", "A quién despertar primero" );
		template.Add( "Level_1_16", "A la cola" );
		template.Add( "Level_1_17", "Sube y desliza" );
		template.Add( "Level_1_18", "Pulsa el botón" );
		template.Add( "Level_1_19", "Suelta el botón" );
		template.Add( "Level_1_20", "Haz espacio" );
		template.Add( "Level_1_21", "Contrabando" );
		template.Add( "Level_1_22", "Masificado" );
		template.Add( "Level_1_23", "Cambiador-icioso" );
		template.Add( "Level_1_24", "Hora de levantarse" );
		
		//Level pack 2
		template.Add( "Level_2_1", "Caminos separados" );
		template.Add( "Level_2_2", "Compensación" );
		template.Add( "Level_2_3", "Semáforo en rojo" );
		template.Add( "Level_2_4", "Ayúdame" );
		template.Add( "Level_2_5", "Despejar el camino" );
		template.Add( "Level_2_6", "Amontonamiento" );
		template.Add( "Level_2_7", "No dejes que vuelvan" );
		template.Add( "Level_2_8", "A un lado" );
		template.Add( "Level_2_9", "Baile" );
		template.Add( "Level_2_10", "Las probabilidades cambian" );
		template.Add( "Level_2_11", "Mantén el azul" );
		template.Add( "Level_2_12", "Cambio de lado" );
		template.Add( "Level_2_13", "Trampas" );
		template.Add( "Level_2_14", "Hora de color" );
		template.Add( "Level_2_15", "No seas azul" );
		template.Add( "Level_2_16", "Caminar en círculos" );
		template.Add( "Level_2_17", "Cambio de aspecto" );	
		template.Add( "Level_2_18", "Desmoronamiento" );
		template.Add( "Level_2_19", "Solapamiento" );
		template.Add( "Level_2_20", "A la vuelta de la esquina" );
		template.Add( "Level_2_21", "No intentes volver" );
		template.Add( "Level_2_22", "Sin lugar a dudas" );
		template.Add( "Level_2_23", "Despertar" );
		template.Add( "Level_2_24", "Una oportunidad de cambio" );
		
		//Level pack 3
		template.Add( "Level_3_1", "Ilumíname" );
		template.Add( "Level_3_2", "Sin salida" );
		template.Add( "Level_3_3", "Cambio de lugar" );
		template.Add( "Level_3_4", "Hacer espacio" );
		template.Add( "Level_3_5", "Orden correcto" );
		template.Add( "Level_3_6", "Déjame pasar" );
		template.Add( "Level_3_7", "Teletransporte azul" );
		template.Add( "Level_3_8", "Sujeta la puerta" );
		template.Add( "Level_3_9", "Bloqueo y teletransporte" );
		template.Add( "Level_3_10", "Conviértete en piedra" );
		template.Add( "Level_3_11", "Evita el Oddie negro" );
		template.Add( "Level_3_12", "Bailemos" );
		template.Add( "Level_3_13", "Píntalo de azul" );
		template.Add( "Level_3_14", "Ocúltate tras la puerta" );
		template.Add( "Level_3_15", "Atrapa al Oddie negro" );
		template.Add( "Level_3_16", "Teletranspórtame de aquí" );
		template.Add( "Level_3_17", "Quién es azul" );
		template.Add( "Level_3_18", "Choca y suelta" );
		template.Add( "Level_3_19", "Crea un desfase" );
		template.Add( "Level_3_20", "Pasadizo rápido" );
		template.Add( "Level_3_21", "Forzudo" );
		template.Add( "Level_3_22", "Ábrete camino a choques" );
		template.Add( "Level_3_23", "Engáñalos" );
		template.Add( "Level_3_24", "Desfásame" );
		
		//Level pack 4
		template.Add( "Level_4_1", "El puente" );
		template.Add( "Level_4_2", "Pasadizo" );
		template.Add( "Level_4_3", "Cruce de puentes" );
		template.Add( "Level_4_4", "Bajo el puente" );
		template.Add( "Level_4_5", "Puente colgante" );
		template.Add( "Level_4_6", "Obstruye el camino" );
		template.Add( "Level_4_7", "Tres seguidos" );
		template.Add( "Level_4_8", "Rueda de molino" );
		template.Add( "Level_4_9", "Guardia de prisión" );
		template.Add( "Level_4_10", "Puente extraño" );
		template.Add( "Level_4_11", "Libera un Oddie rojo" );
		template.Add( "Level_4_12", "Empuja hasta el límite" );
		template.Add( "Level_4_13", "Empújame a casa" );
		template.Add( "Level_4_14", "Choque de teletransporte" );
		template.Add( "Level_4_15", "Sobrecarga" );
		template.Add( "Level_4_16", "Contrabando al otro lado" );
		template.Add( "Level_4_17", "Déjame entrar" );
		template.Add( "Level_4_18", "Puente de amigos" );
		template.Add( "Level_4_19", "Choques seguidos" );
		template.Add( "Level_4_20", "Tres islas" );
		template.Add( "Level_4_21", "Teletransportes ocupados" );
		template.Add( "Level_4_22", "Matones" );
		template.Add( "Level_4_23", "Ayuda al azul" );
		template.Add( "Level_4_24", "Al este" );

		//Achievements
		template.Add( "perfectpack1", "Pánico púrpura perfecto" );
		// Achievement names use a bare base key such as "perfectpack2". The two description groups
		// below reuse that same base with a suffix added.
		template.Add( "perfectpack2", "Caos verde perfecto" );
		template.Add( "perfectpack3", "Locura azul perfecto" );
		template.Add( "perfectpack4", "Extrañamente rosa perfecto" );
		template.Add( "mover1", "Jugador novato" );
		template.Add( "mover2", "Jugador habilidoso" );
		template.Add( "mover3", "Jugador maestro" );
		template.Add( "whitecube", "Clonador de cubos" );
		template.Add( "bumpplant", "Arbusto paragolpes" );
		template.Add( "orangepush", "¡Fuera de mi camino!" );
		template.Add( "portalpush", "Empuja el portal" );
		template.Add( "improve1", "El mejorador" );
		template.Add( "hint", "Toma consejo" );
		template.Add( "stone", "Roquero cumplidor" );
		template.Add( "disco", "Fiebre discotequera" );
		template.Add( "crowd", "Un auténtico líder" );
		template.Add( "helper", "La 'X' indica lugar" );
		template.Add( "bellybump", "Loco de choques" );
		template.Add( "bridge", "¡Una dirección!" );
		template.Add( "portal", "¡Ilumíname!" );
		template.Add( "switch", "¡Intercámbialo!" );
		template.Add( "crumbletile", "¡Sin vuelta atrás!" );
		template.Add( "crumblewall", "¡Caída libre!" );
		
		//Achievements earned notification texts
		
			//Pre
		template.Add("perfectpack1_preEarnedDescr", "Consigue todas las estrellas en Pánico púrpura.");
		template.Add("perfectpack2_preEarnedDescr", "Consigue todas las estrellas en Caos verde.");
		template.Add("perfectpack3_preEarnedDescr", "Consigue todas las estrellas en Locura azul.");
		template.Add("perfectpack4_preEarnedDescr", "Consigue todas las estrellas en Extrañamente rosa.");
		template.Add("mover1_preEarnedDescr", "Realiza 100 movimientos para ganar esto.");
		template.Add("mover2_preEarnedDescr", "Realiza 250 movimientos para ganar esto.");
		template.Add("mover3_preEarnedDescr", "Realiza 500 movimientos para ganar esto.");
		template.Add("whitecube_preEarnedDescr", "Choca contra 20 cubos blancos.");
		template.Add("bumpplant_preEarnedDescr", "Choca contra la flora local 100 veces.");
		template.Add("orangepush_preEarnedDescr", "Empuja 20 cubos a un lado con el cubo naranja.");
		template.Add("portalpush_preEarnedDescr", "Usa un cubo naranja para empujar un cubo por un portal.");
		template.Add("improve1_preEarnedDescr", "Mejora los resultados de 10 niveles.");
		template.Add("hint_preEarnedDescr", "Usa un consejo.");
		template.Add("stone_preEarnedDescr", "Convierte todos los bloques de un nivel en piedra.");
		template.Add("disco_preEarnedDescr", "Cambia el color de 50 cubos.");
		template.Add("crowd_preEarnedDescr", "Permite que 6 bloques te sigan a la vez.");
		template.Add("helper_preEarnedDescr", "Ayuda a 250 bloques a llegar a su destino final.");
		template.Add("bellybump_preEarnedDescr", "Colisiona bloques entre sí 50 veces.");
		template.Add("bridge_preEarnedDescr", "Cruza 20 puentes.");
		template.Add("portal_preEarnedDescr", "Usa el portal 50 veces.");
		template.Add("switch_preEarnedDescr", "Usa el interruptor 50 veces.");
		template.Add("crumbletile_preEarnedDescr", "Usa la ficha que se derrumba.");
		template.Add("crumblewall_preEarnedDescr", "Usa el muro de choque.");
		
			//Earned
		template.Add("perfectpack1_earnedDescr", "¡Has conseguido todas las estrellas en Pánico púrpura!");
		template.Add("perfectpack2_earnedDescr", "¡Has conseguido todas las estrellas en Caos verde!");
		template.Add("perfectpack3_earnedDescr", "¡Has conseguido todas las estrellas en Locura azul!");
		template.Add("perfectpack4_earnedDescr", "¡Has conseguido todas las estrellas en Extrañamente rosa!");
		template.Add("mover1_earnedDescr", "¡Has hecho 100 movimientos!");
		template.Add("mover2_earnedDescr", "¡Has hecho 250 movimientos!");
		template.Add("mover3_earnedDescr", "¡Has hecho 500 movimientos!");
		template.Add("whitecube_earnedDescr", "¡Has chocado contra 20 cubos blancos!");
		template.Add("bumpplant_earnedDescr", "¡Has chocado contra la flora local 100 veces!");
		template.Add("orangepush_earnedDescr", "¡Has empujado 20 cubos a un lado con el cubo naranja!");
		template.Add("portalpush_earnedDescr", "¡Has usado un cubo naranja para empujar un cubo por un portal!");
		template.Add("improve1_earnedDescr", "¡Has mejorado los resultados de 10 niveles!");
		template.Add("hint_earnedDescr", "¡Has usado un consejo!");
		template.Add("stone_earnedDescr", "¡Has convertido todos los bloques de un nivel en piedra!");
		template.Add("disco_earnedDescr", "¡Has cambiado el color de 50 cubos!");
		template.Add("crowd_earnedDescr", "¡Has permitido que 6 bloques te sigan a la vez!");
		template.Add("helper_earnedDescr", "¡Has ayudado a 250 bloques a llegar a su destino final!");
		template.Add("bellybump_earnedDescr", "¡Has colisionado bloques entre sí 50 vecess!");
		template.Add("bridge_earnedDescr", "¡Has cruzado 20 puentes!");
		template.Add("portal_earnedDescr", "¡Has usado el portal 50 veces!");
		template.Add("switch_earnedDescr", "¡Has usado el interruptor 50 veces!");
		template.Add("crumbletile_earnedDescr", "¡Has usado la ficha que se derrumba!");
		template.Add("crumblewall_earnedDescr", "¡Has usado el muro de choque!");
		
		//Hints & Keys
		template.Add( "startotal_title", "Estrellas en total");
		// Both formats start with a space so a count can be joined directly in front. For example,
		// "3" followed by the plural entry gives "3 Estrellas", and "1" followed by the singular
		// entry gives "1 Estrella".
		template.Add( "startotal_format", " Estrella");
		template.Add( "startotal_format_plural", " Estrellas");

		// In each pack key the number in the key matches the quantity in its title. For example,
		// "hintpack12_title" reads "12 consejos".
		template.Add( "hintpack5_title", "5 consejos");
		template.Add( "hintpack5_descr", "Consigue 5 consejos para resolver un nivel.");
		template.Add( "hintpack12_title", "12 consejos");
		template.Add( "hintpack12_descr", "Consigue 12 consejos para resolver un nivel.");
		template.Add( "hintpack25_title", "25 consejos");
		template.Add( "hintpack25_descr", "Consigue 25 consejos para resolver un nivel.");
		template.Add( "hintpack50_title", "50 consejos");
		template.Add( "hintpack50_descr", "Consigue 50 consejos para resolver un nivel.");
		
		// Key packs follow the same pattern as hint packs, with a title and a description per
		// size: 1, 3 and 5.
		template.Add( "keypack1_title", "1 llave");
		template.Add( "keypack1_descr", "¡Desbloquear un pack de nivel ahora!");
		template.Add( "keypack3_title", "3 llaves");
		template.Add( "keypack3_descr", "¡Desbloquear 3 packs de niveles ahora!");
		template.Add( "keypack5_title", "5 llaves");
		template.Add( "keypack5_descr", "¡Desbloquear packs de niveles ahora y en futuras actualizaciones!");		

		//Pushes
		template.Add( "push1", "¡Acabas de recibir un consejo gratis para ayudar a los Oddies perdidos a volver a casa!" );
		template.Add( "push2", "Los Oddies perdidos se sienten solos... ¡Ayúdalos a volver a casa!" );
		template.Add( "push3", "¡¿Lejos de casa?! ¡Ahora sabes cómo se sienten los Oddies perdidos!" );
		template.Add( "push4", "¡Se ha publicado una nueva actualización! ¡Descárgala ya!" );
		template.Add( "push5", "Hay nuevos niveles disponibles. ¡Descarga la actualización!" );		

		// iCloud conflicts
		template.Add( "iCloudResetTitle", "iCloud Conflict");
		// The escaped quotes surround a literal "[deviceName]" token, which the caller must
		// replace just as with "[moves]".
		template.Add( "iCloudResetText", "Your progress on iCloud has been reset by another device. Do you want to use the new progress from \"[deviceName]\" or continue without iCloud?");
		template.Add( "iCloudResetLeftBtn", "Sync");
		template.Add( "iCloudResetRightBtn", "No iCloud");
		
		
		//Rate dialog
		template.Add( "rateApp", "Rate app" );
		template.Add( "later", "Later" );
		template.Add( "noThanks", "No, thanks" );
		
		// The field is set only here, after the last Add, so a finished instance always has the
		// full table.
		this.ids = template;
	}
		
	/// <summary>
	/// Looks up a key and returns its stored text, or returns the key itself when no entry exists.
	/// For example, getText("settings") returns "Ajustes", while getText("unknown") returns
	/// "unknown". A null key makes the dictionary throw ArgumentNullException rather than reach the
	/// fallback.
	/// </summary>
	public string getText(string _ids){
		string translatedText;
		// TryGetValue both tests for the key and fills translatedText. The following indexer read
		// uses the same key and returns the same value.
		if (ids.TryGetValue(_ids, out translatedText)){
			return ids[ _ids ];
		}
		else {
			// Returning the key instead of null or an empty string means a missing entry still
			// shows readable text and never gives the caller a null.
			return _ids;
		}
	}
}
