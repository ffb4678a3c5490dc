/*
 * Builds one fixed lookup table that maps text identifiers to Portuguese display strings and
 * serves lookups from it through getText. The constructor fills a local Dictionary with Add calls
 * grouped by screen area (menus, store offers, level results, world and level names, achievements,
 * purchase items, notifications) and then assigns it to ids in one step. getText returns the
 * stored text for a known identifier and echoes the identifier itself for an unknown one. Stored
 * strings are returned exactly as written: bracketed placeholders, embedded \n breaks and leading
 * or trailing spaces all reach the caller unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One language table behind the ILanguage contract. All of its state is built in the constructor
/// and nothing shown changes it afterwards, so each instance answers every lookup the same way for
/// its whole lifetime.
/// </summary>
public class PT : ILanguage 
{
	/// <summary>
	/// Identifier-to-text table, assigned once at the end of the constructor. It uses the default
	/// string comparer, so lookups are ordinal and case-sensitive: "Level_1_1" matches, "level_1_1"
	/// does not.
	/// </summary>
	private Dictionary<string, string> ids;

	/// <summary>
	/// Each Add inserts one identifier. Dictionary.Add throws ArgumentException on a key that is
	/// already present, so any new entry must use an identifier not used anywhere else in this
	/// constructor. Otherwise constructing PT fails and no table is built.
	/// </summary>
	public PT() 
	{
		// Portuguese
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		
		//General
		dictionary.Add("game_title", "Oddies Perdidos");
		
		// The display-setting labels and the two "not supported" messages are plain sentences with
		// no placeholders. A caller gets them back verbatim.
		dictionary.Add("settings", "Configurações");
		dictionary.Add("language", "Idioma");
		dictionary.Add("screen_mode", "Modo da Tela");
		dictionary.Add("fullscreen", "Tela Cheia");
		dictionary.Add("windowed", "Modo da Janela");
		dictionary.Add("widescreen", "Janela Panorâmica");
		dictionary.Add("keep_ratio", "Manter proporção");
		dictionary.Add("no_fullscreen", "Seu computador não suporta tela cheia.");
		dictionary.Add("no_widescreen", "Seu computador não suporta a proporção de janela panorâmica.");
		dictionary.Add("game_progress", "Progresso do Jogo");

		dictionary.Add("about", "Sobre");
		dictionary.Add("reset_game", "Reiniciar jogo");
		dictionary.Add("reset_are_you_sure", "Tem certeza que deseja reiniciar o jogo?");
		dictionary.Add("icloud_sync_on", "Sincronia iCloud Ligada");
		dictionary.Add("icloud_sync_off", "Sincronia iCloud Desligada");
		// The \n characters are stored as real line breaks, so this prompt comes back as three
		// lines already split. Changing the wording means placing the breaks by hand again.
		dictionary.Add("icloud_sync", "Deseja manter o progresso\nno jogo sincronizado em todos\nos seus dispositivos via iCloud?");
		dictionary.Add("restore_purchases", "Restaurar compras");

		dictionary.Add("yes", "Sim");
		dictionary.Add("no", "Não");
		dictionary.Add("on", "Ligado");
		dictionary.Add("off", "Desligado");
		
		dictionary.Add("credits", "Créditos");
		// The credits are kept as single multi-line values. Section headings and names are
		// separated only by \n, and the blank lines come from repeated \n, so the layout lives
		// entirely inside the string.
		dictionary.Add("credits_content1", "Produtor Alex Moreno\n\nDesenvolvimento:\nSam Ribeiro\nJo Tavares\n\n\nDesign:\nKim Fonseca\nLee Barros\nNico Santos");
		dictionary.Add("credits_content2", "Áudio:\nRui Castro\nTiago Lopes");
		dictionary.Add("special_thanks_content", "Agradecimentos Especiais:\nVera Nunes\nAna Prado\nBeto Silva");
		
		dictionary.Add("loading", "Carregando");
		dictionary.Add("quit", "Parar");
		dictionary.Add("exit", "Sair");
		dictionary.Add("download_now", "Baixar Agora!");
		dictionary.Add("out_now", "Disponível Agora!");
		dictionary.Add("remove_ads", "Comprar dicas ou chaves remove todos os anúncios!");
		dictionary.Add("remove_ads2", "Remover anúncios comprando dicas ou chaves!");
		dictionary.Add("remove_ads3", "Comprar chaves ou dicas também remove anúncios!");
		
		// Hints
		dictionary.Add("hints_title", "Adquirir Dicas agora!!");
		// Store subtitles combine two sentences with one \n between them. The first line describes
		// the offer and the second restates that a purchase removes ads.
		dictionary.Add("hints_subtitle", "Adquira o passo-a-passo da solução perfeita\nTodos os anúncios são removidos com uma compra!");
		dictionary.Add("hints_1", "Só uma ajudinha!");
		dictionary.Add("hints_2", "Fica mais fácil!");
		dictionary.Add("hints_3", "Isso ajuda\nmuito!");
		// The space after \n is part of the stored text, so the second line starts with a space
		// when shown.
		dictionary.Add("hints_4", "Não tem como\n você ficar preso agora!");
		dictionary.Add("hints_left", "Dicas restantes:");
		
		// Keys
		dictionary.Add("keys_title", "Desbloquear agora!");
		dictionary.Add("keys_subtitle", "Adquira acesso imediato ao próximo mundo!\nTodos os anúncios são removidos com uma compra!");
		dictionary.Add("keys_1", "Para o\npróximo mundo!");
		dictionary.Add("keys_2", "Um montão\ndeles!");
		dictionary.Add("keys_3", "Pronto para\natualizações futuras!");
		// The value ends with a trailing space, unlike hints_left, which ends right after the
		// colon. getText keeps that space, so anything appended directly after this label is
		// separated from it by one space.
		dictionary.Add("keys_left", "Chaves restantes: ");
		
		dictionary.Add("unlock_now", "Desbloquear\nagora!");
		dictionary.Add("coming_soon", "Em breve!");
		dictionary.Add("coming_soon_desc", "Mais um excelente gameplay e novos níveis com visual incrível!");
		// This identifier starts with a capital K while its neighbours are lower case. Because
		// matching is case-sensitive, a lookup must use "Keep_me_updated" exactly, or getText
		// returns the identifier instead of the text.
		dictionary.Add("Keep_me_updated", "Mantenha-me atualizado!");
		
		dictionary.Add("paused", "Jogo pausado...");
		dictionary.Add("paused2", "Jogo pausado");
		
		//LevelUI
		dictionary.Add("too_many", "Movimentos\ndemais:\n[moves]");
		// Singular and plural wordings are separate entries, told apart by the "_plural" suffix.
		// This class holds both and does not choose between them. For a count of 1 the singular
		// entry reads "1 movimento a menos", and for 2 the plural one reads "2 menos movimentos".
		dictionary.Add("from_1_to_3", "Parabéns!\n[moves] movimento a menos para 3 estrelas");
		dictionary.Add("from_1_to_3_plural", "Parabéns!\n[moves] menos movimentos para 3 estrelas");
		
		//SUB
		dictionary.Add("from_1_to_3_so_close", "Chegou perto!\n[moves] movimento a menos para 3 estrelas");
		dictionary.Add("from_1_to_3_so_close_plural", "Chegou perto!\n[moves] movimentos a menos para 3 estrelas");
		// Unlike its siblings, this variant has no [moves] token. The count is written out in
		// words, so filling in placeholders leaves it unchanged.
		dictionary.Add("from_1_to_3_too_many", "Parabéns!\nUm movimento a menos para 3 estrelas");
		//END
		
		dictionary.Add("from_2_to_3", "Bom trabalho!\n[moves] movimento a menos para 3 estrelas");
		dictionary.Add("from_2_to_3_plural", "Bom trabalho!\n[moves] menos movimentos para 3 estrelas");
		
		//SUB
		dictionary.Add("from_2_to_3_so_close", "Chegou perto!\n[moves] movimento a menos para 3 estrelas");
		dictionary.Add("from_2_to_3_so_close_plural", "Chegou perto!\n[moves] movimentos a menos para 3 estrelas");
		//END
		
		dictionary.Add("great_job", "Excelente trabalho!");
		
		dictionary.Add("no_connection", "Sem conexão da Internet");
		dictionary.Add("no_connection_content", "Parece que não há uma conexão de Internet disponível, verifique as configurações.");
		dictionary.Add("no_connection_content2", "Não foi possível carregar os dados.\nNão há nenhuma conexão de Internet disponível.");
		dictionary.Add("like_game_title", "");
		dictionary.Add("like_game_content", "Você gosta de jogar Oddies Perdidos?");
		dictionary.Add("rate_title", "Ajude-nos!");
		dictionary.Add("rate_content", "Deixe um ótimo comentário e receba uma Dica extra.");
		
		// Texts
		//PACK
		dictionary.Add("pack_1", "1. Pânico Roxo");
		dictionary.Add("pack_2", "2. Caos Verde");
		dictionary.Add("pack_3", "3. Loucura Azul");
		dictionary.Add("pack_4", "4. Estranhamente Rosa");
		
		//LVLS
		dictionary.Add("Level_1_1", "A partida para uma aventura");
		dictionary.Add("Level_1_2", "Siga-me");
		dictionary.Add("Level_1_3", "Ande em torno do bloco");
		dictionary.Add("Level_1_4", "Separando");
		dictionary.Add("Level_1_5", "Novos amigos");
		dictionary.Add("Level_1_6", "Sai do meu caminho");
		// Insertion order has no effect on lookup. Level_1_9 added before Level_1_7 is found the
		// same way as if the entries were in numeric order.
		dictionary.Add("Level_1_9", "Passo pra trás");
		dictionary.Add("Level_1_7", "Parede azul");
		dictionary.Add("Level_1_8", "Tango");
		dictionary.Add("Level_1_10", "Bloqueado no canto");
		dictionary.Add("Level_1_11", "Tim tim");
		dictionary.Add("Level_1_12", "Acorda");
		dictionary.Add("Level_1_13", "Outra abordagem");
		dictionary.Add("Level_1_14", "Associe-se ao clube");
		dictionary.Add("Level_1_15", "Quem acordar primeiro");
		dictionary.Add("Level_1_16", "Fique na fila");
		dictionary.Add("Level_1_17", "Ascenção e queda");
		dictionary.Add("Level_1_18", "Aperte o botão");
		dictionary.Add("Level_1_19", "Remova o botão");
		dictionary.Add("Level_1_20", "Dê espaço");
		dictionary.Add("Level_1_21", "Contrabando");
		dictionary.Add("Level_1_22", "Lotado");
		dictionary.Add("Level_1_23", "Troca-lícia");
		dictionary.Add("Level_1_24", "Hora de acordar");
		dictionary.Add("Level_2_1", "Caminhos distintos");
		dictionary.Add("Level_2_2", "Compensar");
		dictionary.Add("Level_2_3", "Farol vermelho");
		dictionary.Add("Level_2_4", "Ajude-me");
		dictionary.Add("Level_2_5", "Limpando o caminho");
		dictionary.Add("Level_2_6", "Amontoe-se");
		dictionary.Add("Level_2_7", "Não os deixe voltar");
		dictionary.Add("Level_2_8", "Cai fora");
		dictionary.Add("Level_2_9", "Agitação");
		dictionary.Add("Level_2_10", "Os Odds estão mudando");
		dictionary.Add("Level_2_11", "Mantenhos o azul");
		dictionary.Add("Level_2_12", "Trocando de lado");
		dictionary.Add("Level_2_13", "Armadilha explosivas");
		dictionary.Add("Level_2_14", "Hora de pintar");
		dictionary.Add("Level_2_15", "Não fique triste");
		dictionary.Add("Level_2_16", "Andando em círculos");
		dictionary.Add("Level_2_17", "Trocando de aparência");
		dictionary.Add("Level_2_18", "Desmoronando");
		dictionary.Add("Level_2_19", "Cruzamento");
		dictionary.Add("Level_2_20", "Na esquina");
		dictionary.Add("Level_2_21", "Não tente voltar");
		dictionary.Add("Level_2_22", "Não dê vazão para a dúvida");
		dictionary.Add("Level_2_23", "Acordando");
		dictionary.Add("Level_2_24", "Uma chance para mudar");
		dictionary.Add("Level_3_1", "Teletransporte-me!");
		dictionary.Add("Level_3_2", "Sem retorno");
		dictionary.Add("Level_3_3", "Troque de lugar");
		dictionary.Add("Level_3_4", "Cria espaço");
		dictionary.Add("Level_3_5", "Order correta");
		dictionary.Add("Level_3_6", "Me deixa passar");
		dictionary.Add("Level_3_7", "Tristeza de teleporte");
		dictionary.Add("Level_3_8", "Segure a porta");
		dictionary.Add("Level_3_9", "Bloquear e teleportar");
		dictionary.Add("Level_3_10", "Vire pedra");
		dictionary.Add("Level_3_11", "Evite o Oddie preto");
		dictionary.Add("Level_3_12", "Vamos dançar");
		dictionary.Add("Level_3_13", "Pinte de azul");
		dictionary.Add("Level_3_14", "Esconda-se atrás da porta");
		dictionary.Add("Level_3_15", "Prenda o Oddie preto");
		dictionary.Add("Level_3_16", "Teleporte-me daqui");
		dictionary.Add("Level_3_17", "Quem é azul");
		dictionary.Add("Level_3_18", "Colidir e soltar");
		dictionary.Add("Level_3_19", "Criar contrabalanço");
		dictionary.Add("Level_3_20", "Cruzamento rápido");
		dictionary.Add("Level_3_21", "Quicador");
		dictionary.Add("Level_3_22", "Abra caminho pela colisão");
		dictionary.Add("Level_3_23", "Engane-os");
		dictionary.Add("Level_3_24", "Contrabalanceie-me");
		dictionary.Add("Level_4_1", "A ponte");
		dictionary.Add("Level_4_2", "Cruzamento");
		dictionary.Add("Level_4_3", "Cruzamento de ponte");
		dictionary.Add("Level_4_4", "Debaixo da ponte");
		dictionary.Add("Level_4_5", "Ponte cliff");
		dictionary.Add("Level_4_6", "Desobstrua o caminho");
		dictionary.Add("Level_4_7", "Três em seguida");
		dictionary.Add("Level_4_8", "Esteira");
		dictionary.Add("Level_4_9", "O guarda da prisão");
		dictionary.Add("Level_4_10", "Ponte Estranha");
		dictionary.Add("Level_4_11", "Liberte um Oddie vermelho");
		dictionary.Add("Level_4_12", "Ultrapasse o limite");
		dictionary.Add("Level_4_13", "Empurre-me para casa");
		dictionary.Add("Level_4_14", "Colisão teleportadora");
		dictionary.Add("Level_4_15", "Sobrecarga");
		dictionary.Add("Level_4_16", "Contrabandeados para o outro lado");
		dictionary.Add("Level_4_17", "Me deixa entrar");
		dictionary.Add("Level_4_18", "Amigos da ponte");
		dictionary.Add("Level_4_19", "Colididos de uma vez");
		dictionary.Add("Level_4_20", "Três ilhas");
		dictionary.Add("Level_4_21", "Teleportadores ocupados");
		dictionary.Add("Level_4_22", "Valentões");
		dictionary.Add("Level_4_23", "Ajude o azul");
		dictionary.Add("Level_4_24", "Vá para o leste");
		
		// ACHIEVEMENTS
		
		//TITLES
		dictionary.Add("perfectpack1", "Pânico Roxo Perfeito");
		dictionary.Add("perfectpack2", "Caos Verde Perfeito");
		dictionary.Add("perfectpack3", "Loucura Azul Perfeito");
		dictionary.Add("perfectpack4", "Estranhamente Rosa Perfeito");
		dictionary.Add("mover1", "Movedor Novato");
		dictionary.Add("mover2", "Movedor Habilidoso");
		dictionary.Add("mover3", "Mestre Movedor");
		dictionary.Add("whitecube", "Clonador de Cubos");
		dictionary.Add("bumpplant", "Amortecedor");
		dictionary.Add("orangepush", "Sai do meu caminho!");
		dictionary.Add("portalpush", "Empurrador de Portal");
		dictionary.Add("improve1", "O Melhorador");
		dictionary.Add("hint", "Pegue uma Dica");
		dictionary.Add("stone", "Rocksteady");
		dictionary.Add("disco", "Febre do Disco");
		dictionary.Add("crowd", "Um Líder de Verdade");
		dictionary.Add("helper", "O “X” Marca o Lugar");
		dictionary.Add("bellybump", "Doido por Colisão");
		dictionary.Add("bridge", "Direção Única");
		dictionary.Add("portal", "Teletransporte-me!");
		dictionary.Add("switch", "Troque!");
		dictionary.Add("crumbletile", "Sem Volta!");
		dictionary.Add("crumblewall", "Descendo");
		
		//DESCR
		dictionary.Add("perfectpack1_preEarnedDescr", "Consiga todas as estrelas em Pânico Roxo.");
		dictionary.Add("perfectpack2_preEarnedDescr", "Consiga todas as estrelas em Caos Verde.");
		dictionary.Add("perfectpack3_preEarnedDescr", "Consiga todas as estrelas em Loucura Azul.");
		dictionary.Add("perfectpack4_preEarnedDescr", "Consiga todas as estrelas em Estranhamente Rosa.");
		dictionary.Add("mover1_preEarnedDescr", "Ganhe fazendo 100 movimentos.");
		dictionary.Add("mover2_preEarnedDescr", "Ganhe fazendo 250 movimentos.");
		dictionary.Add("mover3_preEarnedDescr", "Ganhe fazendo 500 movimentos.");
		dictionary.Add("whitecube_preEarnedDescr", "Colida contra 20 cubos brancos.");
		dictionary.Add("bumpplant_preEarnedDescr", "Colida contra a vida vegetal local 100 vezes.");
		dictionary.Add("orangepush_preEarnedDescr", "Empurre 20 cubos de lado com o cubo laranja.");
		dictionary.Add("portalpush_preEarnedDescr", "Use um cubo laranja para empurrar um cubo por um portal.");
		dictionary.Add("improve1_preEarnedDescr", "Melhore os resultados de 10 níveis.");
		dictionary.Add("hint_preEarnedDescr", "Use uma dica.");
		dictionary.Add("stone_preEarnedDescr", "Transforme todos os blocos de um nível em pedra.");
		dictionary.Add("disco_preEarnedDescr", "Mude a cor de 50 cubos.");
		dictionary.Add("crowd_preEarnedDescr", "Deixe 6 blocos te seguirem de uma vez.");
		dictionary.Add("helper_preEarnedDescr", "Ajude 250 blocos chegarem ao seu ponto final.");
		dictionary.Add("bellybump_preEarnedDescr", "Colida os blocos entre si 50 vezes.");
		dictionary.Add("bridge_preEarnedDescr", "Cruze 20 pontes.");
		dictionary.Add("portal_preEarnedDescr", "Use o portal 50 vezes.");
		dictionary.Add("switch_preEarnedDescr", "Use o interruptor 50 vezes.");
		dictionary.Add("crumbletile_preEarnedDescr", "Use o tijolo esmigalhado.");
		dictionary.Add("crumblewall_preEarnedDescr", "Use a parede de colisão.");
		
		//EARNED DESCR
		dictionary.Add("perfectpack1_earnedDescr", "Você conseguiu todas as estrelas em Pânico Roxo");
		dictionary.Add("perfectpack2_earnedDescr", "Você conseguiu todas as estrelas em Caos Verde");
		dictionary.Add("perfectpack3_earnedDescr", "Você conseguiu todas as estrelas em Loucura Azul");
		dictionary.Add("perfectpack4_earnedDescr", "Você conseguiu todas as estrelas em Estranhamente Rosa");
		dictionary.Add("mover1_earnedDescr", "Você fez 100 movimentos!");
		dictionary.Add("mover2_earnedDescr", "Você fez 250 movimentos!");
		dictionary.Add("mover3_earnedDescr", "Você fez 500 movimentos!");
		dictionary.Add("whitecube_earnedDescr", "Você colidiu contra 20 cubos brancos!");
		dictionary.Add("bumpplant_earnedDescr", "Você colidiu contra a vida vegetal local 100 vezes!");
		dictionary.Add("orangepush_earnedDescr", "Você empurrou 20 cubos de lado com o cubo laranja!");
		dictionary.Add("portalpush_earnedDescr", "Você empurrou um cubo laranja para empurrar um cubo por um portal!");
		dictionary.Add("improve1_earnedDescr", "Você melhorou os resultados de 10 níveis!");
		dictionary.Add("hint_earnedDescr", "Você usou uma dica!");
		dictionary.Add("stone_earnedDescr", "Você transformou todos os blocos de um nível em pedra!");
		dictionary.Add("disco_earnedDescr", "Você mudou a cor de 50 cubos!");
		dictionary.Add("crowd_earnedDescr", "Você deixou 6 blocos te seguirem de uma vez!");
		dictionary.Add("helper_earnedDescr", "Você ajudou 250 blocos chegarem ao seu ponto final!");
		dictionary.Add("bellybump_earnedDescr", "Você colidiu os blocos entre si 50 vezes!");
		dictionary.Add("bridge_earnedDescr", "Você cruzou 20 pontes!");
		dictionary.Add("portal_earnedDescr", "Você usou o portal 50 vezes!");
		dictionary.Add("switch_earnedDescr", "Você usou o interruptor 50 vezes!");
		dictionary.Add("crumbletile_earnedDescr", "Você usou o tijolo esmigalhado!");
		dictionary.Add("crumblewall_earnedDescr", "Você usou a parede de colisão!");
		
		//HALLS OF FAME
		dictionary.Add("startotal_title", "Total de Estrelas");
		// Both the singular and plural values start with a space and hold only the word. The
		// number is not part of the stored text, and the two forms currently hold the same string.
		dictionary.Add("startotal_format", " Estrelas");
		dictionary.Add("startotal_format_plural", " Estrelas");
		
		// IAP
		dictionary.Add("hintpack5_title", "5 Dicas");
		dictionary.Add("hintpack5_descr", "Adquira 5 dicas para resolver um nível.");
		dictionary.Add("hintpack12_title", "12 Dicas");
		dictionary.Add("hintpack12_descr", "Adquira 12 dicas para resolver um nível.");
		dictionary.Add("hintpack25_title", "25 Dicas");
		dictionary.Add("hintpack25_descr", "Adquira 25 dicas para resolver um nível.");
		dictionary.Add("hintpack50_title", "50 Dicas");
		dictionary.Add("hintpack50_descr", "Adquira 50 dicas para resolver um nível.");
		dictionary.Add("keypack1_title", "1 Chave");
		dictionary.Add("keypack1_descr", "Desbloqueie 1 pacote de nível agora!");
		dictionary.Add("keypack3_title", "3 Chaves");
		dictionary.Add("keypack3_descr", "Desbloqueie 3 pacotes de nível agora!");
		dictionary.Add("keypack5_title", "5 Chaves");
		dictionary.Add("keypack5_descr", "Desbloqueie os pacotes de nível agora e em atualizações futuras!");		
		
		// Push Notificaties
		dictionary.Add("push1", "Você acaba de receber uma dica livre para ajudar os Oddies Perdidos a voltarem pra casa!");
		dictionary.Add("push2", "Os Oddies Perdidos estão ficando solitários... Ajude-os a voltar pra casa!");
		dictionary.Add("push3", "Longe de casa?! Agora você sabe como os Oddies Perdido se sentem!");
		dictionary.Add("push4", "Uma nova atualização está disponível. Vá baixá-la agora!");
		dictionary.Add("push5", "Novos níveis disponíveis, baixe a atualização!");
		
		// IOS
		dictionary.Add("iCloudResetTitle", "iCloud Conflict");
		dictionary.Add("iCloudResetText", "Your progress on iCloud has been reset by another device. Do you want to use the new progress from \"[deviceName]\" or continue without iCloud?");
		dictionary.Add("iCloudResetLeftBtn", "Sync");
		dictionary.Add("iCloudResetRightBtn", "No iCloud");
		
		dictionary.Add("rateApp", "Rate app");
		dictionary.Add("later", "Later");
		dictionary.Add("noThanks", "No, thanks");
		
		// The field is set only after every Add has succeeded. If an Add throws, the constructor
		// never reaches this line and no PT instance is produced.
		ids = dictionary;
	}

	/// <summary>
	/// Resolves an identifier to display text. A known identifier gives its stored string, and an
	/// unknown one gives the identifier itself, so a missing entry shows up on screen as its raw
	/// key rather than failing. A null identifier makes the dictionary lookup throw
	/// ArgumentNullException.
	/// </summary>
	public string getText(string _ids)
	{
		string value;
		// TryGetValue decides between the two outcomes. When it succeeds, the stored string is
		// also in value.
		if(ids.TryGetValue(_ids, out value)) 
		{
			// Reads the entry again through the indexer. The key was just found, so this returns
			// the same string that TryGetValue placed in value.
			return ids[_ids];
		}
		// Fallback for unmatched identifiers, including ones that differ only in letter case. For
		// example, getText("keep_me_updated") returns "keep_me_updated".
		return _ids;
	}
}
