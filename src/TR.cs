/// <summary>
/// Turkish implementation of ILanguage, a fixed key-to-text table covering menus, shop offers,
/// level and pack names, achievements, push messages and iCloud prompts.
/// </summary>
public class TR : ILanguage
{
	/// <summary>
	/// Holds the whole Turkish table. Only the constructor assigns it, and getText only reads it.
	/// The dictionary uses the default string comparer, so keys match ordinally and
	/// case-sensitively. "Keep_me_updated" and "iCloudResetTitle" must be asked for with exactly
	/// that casing: "keep_me_updated" misses, and getText returns the key itself.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, string> ids;

	/// <summary>
	/// Every new TR builds its own dictionary with all entries, so creating instances repeatedly
	/// repeats the full table setup. Values are stored exactly as written. An entry whose text is
	/// empty, such as "like_game_title", counts as found, so getText returns that empty text rather
	/// than the key and logs nothing.
	/// </summary>
	public TR()
	{
		// The collection initializer calls Add once per entry, so a repeated key throws
		// ArgumentException when the constructor runs and no TR instance is created. Order inside
		// the initializer has no effect on lookups, which is why, for example, Level_1_9 can sit
		// before Level_1_7. Tokens in brackets such as [moves] and [deviceName] are stored as
		// literal text, and this class never substitutes them. "\n" breaks a line in the displayed
		// text. Key families follow fixed patterns: an achievement id plus "_preEarnedDescr" or
		// "_earnedDescr", a base key plus "_plural", and "Level_<pack>_<level>". Each language
		// table needs the same key set, or its lookups fall through to the warning.
		ids = new System.Collections.Generic.Dictionary<string, string>
		{
			{ "settings", "Ayarlar" },
			{ "language", "Dil" },
			{ "screen_mode", "Ekran modu" },
			{ "fullscreen", "Tam ekran" },
			{ "windowed", "Pencere modu" },
			{ "widescreen", "Geniş ekran" },
			{ "keep_ratio", "Oranı koru" },
			{ "game_progress", "Oyun ilerlemesi" },
			{ "about", "Hakkında" },
			{ "reset_game", "Oyunu sıfırla" },
			{ "reset_are_you_sure", "Sıfırlamak istediğinden emin misin?" },
			{ "icloud_sync_on", "iCloud Eşitleme açık" },
			{ "icloud_sync_off", "iCloud Eşitleme kapalı" },
			{ "icloud_sync", "Oyun ilerlemeni iCloud ile\ntüm cihazlarında eşitli\ntutmak ister misin?" },
			{ "restore_purchases", "Satın alımları geri yükle" },
			{ "yes", "Evet" },
			{ "no", "Hayır" },
			{ "on", "Açık" },
			{ "off", "Kapalı" },
			{ "credits", "Emeği Geçenler" },
			{ "credits_content1", "Yapımcı: Alex Morgan\n\nGeliştirme:\nSam Taylor\nJordan Lee\n\n\nTasarım:\nChris Parker\nPat Quinn\nRobin Hayes" },
			{ "credits_content2", "Ses:\nCasey Brooks\nDrew Ellis" },
			{ "special_thanks_content", "Özel Teşekkürler:\nJamie Reed\nKelly Stone\nTerry Wells" },
			{ "loading", "Yükleniyor" },
			{ "quit", "Çık" },
			{ "exit", "Çıkış" },
			{ "download_now", "Hemen İndir!" },
			{ "out_now", "Şimdi Çıktı!" },
			{ "remove_ads", "Reklamları kaldırmak için ipucu veya anahtar satın al!" },
			{ "remove_ads2", "İpucu veya anahtar satın alarak reklamları kaldır!" },
			{ "remove_ads3", "Anahtar veya ipucu satın almak reklamları da kaldırır!" },
			{ "hints_title", "Hemen İpucu Al!" },
			{ "hints_subtitle", "Kusursuz çözüme adım adım ulaş!\nSatın alım tüm reklamları da kaldırır!" },
			{ "hints_1", "Sadece biraz yardım!" },
			{ "hints_2", "İşini kolaylaştırır!" },
			{ "hints_3", "Bu çok\nişe yarar!" },
			{ "hints_4", "Artık takılıp\nkalman imkânsız!" },
			{ "hints_left", "Kalan ipucu:" },
			{ "keys_title", "Hemen Kilidini Aç!" },
			{ "keys_subtitle", "Sonraki dünyaya anında eriş!\nSatın alım tüm reklamları da kaldırır!" },
			{ "keys_1", "Sonraki\ndünya için!" },
			{ "keys_2", "Bir sürü\nanahtar!" },
			{ "keys_3", "Gelecek güncellemelere\nhazır!" },
			{ "keys_left", "Kalan anahtar: " },
			{ "unlock_now", "Kilidini\naç!" },
			{ "coming_soon", "Çok yakında!" },
			{ "coming_soon_desc", "Daha fazla harika oynanış ve\ngöz alıcı yeni bölümler!" },
			{ "Keep_me_updated", "Beni haberdar et!" },
			{ "paused", "Oyun duraklatıldı..." },
			{ "paused2", "Oyun duraklatıldı" },
			{ "too_many", "Çok fazla\nhamle:\n[moves]" },

			{ "from_1_to_3", "Güzel İş!\n3 yıldız için\n[moves] hamle daha az" },
			{ "from_1_to_3_plural", "Aferin!\n3 yıldız için\n[moves] hamle daha az" },
			{ "from_1_to_3_so_close", "Çok Yaklaştın!\n3 yıldız için\n[moves] hamle daha az" },
			{ "from_1_to_3_so_close_plural", "Çok Yaklaştın!\n3 yıldız için\n[moves] hamle daha az" },
			{ "from_1_to_3_too_many", "Güzel İş!\n3 yıldız için\ndaha az hamle yap" },

			{ "from_2_to_3", "Harika İş!\n3 yıldız için\n[moves] hamle daha az" },
			{ "from_2_to_3_plural", "Harika İş!\n3 yıldız için\n[moves] hamle daha az" },
			{ "from_2_to_3_so_close", "Çok Yaklaştın!\n3 yıldız için\n[moves] hamle daha az" },
			{ "from_2_to_3_so_close_plural", "Çok Yaklaştın!\n3 yıldız için\n[moves] hamle daha az" },

			{ "great_job", "Harika İş!" },
			{ "no_fullscreen", "Bilgisayarın tam ekranı desteklemiyor." },
			{ "no_widescreen", "Bilgisayarın geniş ekran oranını desteklemiyor." },

			{ "no_connection", "İnternet Bağlantısı Yok" },
			{ "no_connection_content", "Kullanılabilir bir internet bağlantısı yok gibi görünüyor, lütfen ayarlarını kontrol et." },
			{ "no_connection_content2", "Veriler yüklenemedi.\nKullanılabilir internet bağlantısı yok." },

			{ "like_game_title", "" },
			{ "rate_title", "Bize destek ol!" },
			{ "rate_content", "Güzel bir yorum bırak, ekstra bir İpucu kazan." },
			{ "fb_like_title", "Ücretsiz ipucu kazan!" },
			{ "fb_like_content", "Bizi Facebook'ta beğen, ücretsiz ipucu kazan!" },
			// Level packs:
			{ "pack_1", "1. Mor Panik" },
			{ "pack_2", "2. Yeşil Kaos" },
			{ "pack_3", "3. Mavi Çılgınlık" },
			{ "pack_4", "4. Tuhaf Pembe" },
			// Levels
			{ "Level_1_1", "Bir maceranın başlangıcı" },
			{ "Level_1_2", "Beni takip et" },
			{ "Level_1_3", "Blokta bir tur" },
			{ "Level_1_4", "Yollar ayrılıyor" },
			{ "Level_1_5", "Yeni arkadaşlar" },
			{ "Level_1_6", "Yoldan çekil" },
			{ "Level_1_9", "Geri adım" },
			{ "Level_1_7", "Mavi duvar" },
			{ "Level_1_8", "Tango" },
			{ "Level_1_10", "Köşeye sıkışmış" },
			{ "Level_1_11", "Şerefe" },
			{ "Level_1_12", "Uyan" },
			{ "Level_1_13", "Başka bir yaklaşım" },
			{ "Level_1_14", "Kulübe hoş geldin" },
			{ "Level_1_15", "Önce kim uyanacak" },
			{ "Level_1_16", "Sıraya gir" },
			{ "Level_1_17", "Kalk ve kay" },
			{ "Level_1_18", "Düğmeye bas" },
			{ "Level_1_19", "Düğmeden in" },
			{ "Level_1_20", "Yer aç" },
			{ "Level_1_21", "Kapıyı tut" },
			{ "Level_1_22", "Aşırı kalabalık" },
			{ "Level_1_23", "Şalter şöleni" },
			{ "Level_1_24", "Uyanma vakti" },

			{ "Level_2_1", "Ayrı yollar" },
			{ "Level_2_2", "Telafi et" },
			{ "Level_2_3", "Kırmızı ışık" },
			{ "Level_2_4", "Bana yardım et" },
			{ "Level_2_5", "Yolu açmak" },
			{ "Level_2_6", "Toplanın" },
			{ "Level_2_7", "Geri dönmelerine izin verme" },
			{ "Level_2_8", "Uzaklaş" },
			{ "Level_2_9", "Koşuşturma" },
			{ "Level_2_10", "Dengeler değişiyor" },
			{ "Level_2_11", "Maviyi koru" },
			{ "Level_2_12", "Taraf değiştirmek" },
			{ "Level_2_13", "Bubi tuzakları" },
			{ "Level_2_14", "Renk zamanı" },
			{ "Level_2_15", "Mavi olma" },
			{ "Level_2_16", "Daireler çizerek" },
			{ "Level_2_17", "Görünüş değiştirmek" },
			{ "Level_2_18", "Dağılıyoruz" },
			{ "Level_2_19", "Çapraz geçiş" },
			{ "Level_2_20", "Köşeyi dönünce" },
			{ "Level_2_21", "Geri dönmeye çalışma" },
			{ "Level_2_22", "Şüpheye yer bırakma" },
			{ "Level_2_23", "Uyanış" },
			{ "Level_2_24", "Değişmek için tek şans" },

			{ "Level_3_1", "Işınla beni" },
			{ "Level_3_2", "Dönüş yok" },
			{ "Level_3_3", "Yer değiştir" },
			{ "Level_3_4", "Alan aç" },
			{ "Level_3_5", "Doğru sıra" },
			{ "Level_3_6", "Geçmeme izin ver" },
			{ "Level_3_7", "Maviyi ışınla" },
			{ "Level_3_8", "Kapıyı tut" },
			{ "Level_3_9", "Engelle ve ışınla" },
			{ "Level_3_10", "Taşa dön" },
			{ "Level_3_11", "Siyah Oddie'den kaç" },
			{ "Level_3_12", "Hadi dans edelim" },
			{ "Level_3_13", "Maviye boya" },
			{ "Level_3_14", "Kapının arkasına saklan" },
			{ "Level_3_15", "Siyah Oddie'yi tuzağa düşür" },
			{ "Level_3_16", "Beni buradan ışınla" },
			{ "Level_3_17", "Kim mavi" },
			{ "Level_3_18", "Çarp ve düş" },
			{ "Level_3_19", "Arayı aç" },
			{ "Level_3_20", "Hızlı geçiş" },
			{ "Level_3_21", "Fedai" },
			{ "Level_3_22", "Çarparak çık" },
			{ "Level_3_23", "Onları kandır" },
			{ "Level_3_24", "Beni kaydır" },

			{ "Level_4_1", "Köprü" },
			{ "Level_4_2", "Karşıya geçiş" },
			{ "Level_4_3", "Köprüden geçiş" },
			{ "Level_4_4", "Köprünün altında" },
			{ "Level_4_5", "Uçurum köprüsü" },
			{ "Level_4_6", "Yolu tıka" },
			{ "Level_4_7", "Üçü yan yana" },
			{ "Level_4_8", "Koşu bandı" },
			{ "Level_4_9", "Gardiyan" },
			{ "Level_4_10", "Tuhaf köprü" },
			{ "Level_4_11", "Bir kırmızı Oddie'yi kurtar" },
			{ "Level_4_12", "Sınırları zorla" },
			{ "Level_4_13", "Beni eve it" },
			{ "Level_4_14", "Işınlayıcı çarpışması" },
			{ "Level_4_15", "Aşırı yük" },
			{ "Level_4_16", "Karşı tarafa kaçırıldı" },
			{ "Level_4_17", "Beni içeri al" },
			{ "Level_4_18", "Köprü dostları" },
			{ "Level_4_19", "Sırayla çarp" },
			{ "Level_4_20", "Üç ada" },
			{ "Level_4_21", "Yoğun ışınlayıcılar" },
			{ "Level_4_22", "Zorbalar" },
			{ "Level_4_23", "Maviye yardım et" },
			{ "Level_4_24", "Doğuya git" },

			// Achievement titles.
			{ "perfectpack1", "Kusursuz Mor Panik" },
			{ "perfectpack2", "Kusursuz Yeşil Kaos" },
			{ "perfectpack3", "Kusursuz Mavi Çılgınlık" },
			{ "perfectpack4", "Kusursuz Tuhaf Pembe" },
			{ "mover1", "Acemi Hamleci" },
			{ "mover2", "Becerikli Hamleci" },
			{ "mover3", "Hamle Ustası" },
			{ "whitecube", "Oddie Klonlayıcı" },
			{ "bumpplant", "Çalı Çarpıcı" },
			{ "orangepush", "Yoldan Çekil!" },
			{ "portalpush", "Portal İticisi" },
			{ "improve1", "Geliştirici" },
			{ "hint", "İpucu Al" },
			{ "stone", "Kaya Gibi Sağlam" },
			{ "disco", "Disko Ateşi" },
			{ "crowd", "Gerçek Bir Lider" },
			{ "helper", "Yer 'X' ile İşaretli" },
			{ "bellybump", "Çarpışma Çılgını" },
			{ "bridge", "Tek Yön!" },
			{ "portal", "Işınla Beni!" },
			{ "switch", "Değiştir Bakalım!" },
			{ "crumbletile", "Dönüş Yok!" },
			{ "crumblewall", "Aşağı İniyoruz!" },

			// Achievement descriptions still not obtained.
			{ "perfectpack1_preEarnedDescr", "Mor Panik'teki tüm yıldızları topla." },
			{ "perfectpack2_preEarnedDescr", "Yeşil Kaos'taki tüm yıldızları topla." },
			{ "perfectpack3_preEarnedDescr", "Mavi Çılgınlık'taki tüm yıldızları topla." },
			{ "perfectpack4_preEarnedDescr", "Tuhaf Pembe'deki tüm yıldızları topla." },
			{ "mover1_preEarnedDescr", "100 hamle yaparak bunu kazan." },
			{ "mover2_preEarnedDescr", "250 hamle yaparak bunu kazan." },
			{ "mover3_preEarnedDescr", "500 hamle yaparak bunu kazan." },
			{ "whitecube_preEarnedDescr", "20 beyaz Oddie'ye çarp." },
			{ "bumpplant_preEarnedDescr", "Yerel bitki örtüsüne 100 kez çarp." },
			{ "orangepush_preEarnedDescr", "Turuncu küple 20 Oddie'yi kenara it." },
			{ "portalpush_preEarnedDescr", "Turuncu bir Oddie ile bir Oddie'yi portaldan geçir." },
			{ "improve1_preEarnedDescr", "10 bölüm sonucunu iyileştir." },
			{ "hint_preEarnedDescr", "Bir ipucu kullan." },
			{ "stone_preEarnedDescr", "Bir bölümdeki tüm Oddie'leri taşa çevir." },
			{ "disco_preEarnedDescr", "50 Oddie'nin rengini değiştir." },
			{ "crowd_preEarnedDescr", "6 Oddie'nin aynı anda seni takip etmesini sağla." },
			{ "helper_preEarnedDescr", "250 Oddie'nin varış noktasına ulaşmasına yardım et." },
			{ "bellybump_preEarnedDescr", "Oddie'leri birbirine 50 kez çarptır." },
			{ "bridge_preEarnedDescr", "20 köprüden geç." },
			{ "portal_preEarnedDescr", "Portalı 50 kez kullan." },
			{ "switch_preEarnedDescr", "Şalteri 50 kez kullan." },
			{ "crumbletile_preEarnedDescr", "Ufalanan karoyu kullan." },
			{ "crumblewall_preEarnedDescr", "Çarpma duvarını kullan." },

			// Achievement descriptions obtained.
			{ "perfectpack1_earnedDescr", "Mor Panik'teki tüm yıldızları topladın!" },
			{ "perfectpack2_earnedDescr", "Yeşil Kaos'taki tüm yıldızları topladın!" },
			{ "perfectpack3_earnedDescr", "Mavi Çılgınlık'taki tüm yıldızları topladın!" },
			{ "perfectpack4_earnedDescr", "Tuhaf Pembe'deki tüm yıldızları topladın!" },
			{ "mover1_earnedDescr", "100 hamle yaptın!" },
			{ "mover2_earnedDescr", "250 hamle yaptın!" },
			{ "mover3_earnedDescr", "500 hamle yaptın!" },
			{ "whitecube_earnedDescr", "20 beyaz Oddie'ye çarptın!" },
			{ "bumpplant_earnedDescr", "Yerel bitki örtüsüne 100 kez çarptın!" },
			{ "orangepush_earnedDescr", "Turuncu bir küple 20 Oddie'yi kenara ittin!" },
			{ "portalpush_earnedDescr", "Turuncu bir Oddie ile bir Oddie'yi portaldan geçirdin!" },
			{ "improve1_earnedDescr", "10 bölüm sonucunu iyileştirdin!" },
			{ "hint_earnedDescr", "Bir ipucu kullandın!" },
			{ "stone_earnedDescr", "Bir bölümdeki tüm Oddie'leri taşa çevirdin!" },
			{ "disco_earnedDescr", "50 Oddie'nin rengini değiştirdin!" },
			{ "crowd_earnedDescr", "6 Oddie'nin aynı anda seni takip etmesini sağladın!" },
			{ "helper_earnedDescr", "250 Oddie'nin varış noktasına ulaşmasına yardım ettin!" },
			{ "bellybump_earnedDescr", "Oddie'leri birbirine 50 kez çarptırdın!" },
			{ "bridge_earnedDescr", "20 köprüden geçtin!" },
			{ "portal_earnedDescr", "Portalı 50 kez kullandın!" },
			{ "switch_earnedDescr", "Şalteri 50 kez kullandın!" },
			{ "crumbletile_earnedDescr", "Ufalanan karoyu kullandın!" },
			{ "crumblewall_earnedDescr", "Çarpma duvarını kullandın!" },

			{ "startotal_title", "Toplam Yıldız" },
			{ "startotal_format", " Yıldız" },
			{ "startotal_format_plural", "Yıldız" },

			// Shop texts.
			{ "hintpack5_title", "5 İpucu" },
			{ "hintpack5_descr", "Bir bölümü çözmek için 5 ipucu al." },
			{ "hintpack12_title", "12 İpucu" },
			{ "hintpack12_descr", "Bir bölümü çözmek için 12 ipucu al." },
			{ "hintpack25_title", "25 İpucu" },
			{ "hintpack25_descr", "Bir bölümü çözmek için 25 ipucu al." },
			{ "hintpack50_title", "50 İpucu" },
			{ "hintpack50_descr", "Bir bölümü çözmek için 50 ipucu al." },

			{ "keypack1_title", "1 Anahtar" },
			{ "keypack1_descr", "Hemen 1 bölüm paketinin kilidini aç!" },
			{ "keypack3_title", "3 Anahtar" },
			{ "keypack3_descr", "Hemen 3 bölüm paketinin kilidini aç!" },
			{ "keypack5_title", "5 Anahtar" },
			{ "keypack5_descr", "Bölüm paketlerinin kilidini şimdi ve gelecek güncellemelerde aç!" },

			// Push notification messages.
			{ "push4", "Yeni bir güncelleme çıktı! Hemen indir!" },
			{ "push5", "Yeni bölümler geldi, güncellemeyi indir!" },

			// iCloud
			{ "iCloudResetTitle", "iCloud Çakışması" },
			{ "iCloudResetText", "iCloud'daki ilerlemen başka bir cihaz tarafından sıfırlandı. \"[deviceName]\" cihazındaki yeni ilerlemeyi mi kullanmak istersin, yoksa iCloud olmadan mı devam etmek istersin?" },
			{ "iCloudResetLeftBtn", "Eşitle" },
			{ "iCloudResetRightBtn", "iCloud Olmadan" },

			// RateAlertView
			{ "rateApp", "Uygulamayı değerlendir" },
			{ "later", "Daha sonra" },
			{ "noThanks", "Hayır, teşekkürler" },
		};
	}
	/// <summary>
	/// Returns the Turkish text stored for _ids. An unknown key never throws. It logs a warning and
	/// returns _ids unchanged, so the result is non-null whenever _ids is non-null. The method only
	/// reads the table and never adds entries.
	/// </summary>
	public string getText(string _ids)
	{
		// Receives the stored text when the key is present and null otherwise. Only the true/false
		// result of the lookup decides the branch below.
		string value;
		// TryGetValue throws ArgumentNullException for a null key, so getText(null) fails here
		// before the warning path is reached. A null id therefore never comes back unchanged.
		if (ids.TryGetValue(_ids, out value))
		{
			// The indexer finds the same entry TryGetValue just found, so it cannot throw
			// KeyNotFoundException here and returns the same string held in value. For example,
			// getText("yes") returns "Evet" and getText("Level_1_9") returns "Geri adım".
			return ids[_ids];
		}
		else
		{
			// Each miss is logged again on every call, because nothing records which keys were
			// already reported. Since TR does not override ToString, this.ToString() gives the
			// type name, which tells you which language table was searched.
			UnityEngine.Debug.LogWarning("# LANGUAGE WARNING # - No Entry Found with ID " + _ids + " in " + this.ToString() + ".");
			// The caller receives the raw id as display text, so a missing entry shows up on
			// screen as the key itself. For example, getText("Level_1_25") is not in the table,
			// because each pack here stops at level 24, so it logs the warning and returns
			// "Level_1_25".
			return _ids;
		}
	}
}
