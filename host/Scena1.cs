// Scene 1 (the pet and its rooms) as Unity's scene holds it: objects named as the code looks them up, scripts where the code reaches them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scena1
{
	// Scene objects by the field names that reach them; Popuni wires each script's references with them.
	static readonly Dictionary<string, GameObject> imena = new Dictionary<string, GameObject>();
	// Every object this build made, in order.
	static readonly List<GameObject> svi = new List<GameObject>();

	public static void Gradi()
	{
		imena.Clear();
		svi.Clear();
		// Game and Notifikacije stay from scene 0 (DontDestroyOnLoad); these are the scene's own.
		N("Podesavanja", null, true, typeof(Podesavanja));
		I(N("Zvuci", null, true, typeof(Zvuci)), "ZvuciGO");
		N("Komunikacija", null, true, typeof(Komunikacija));
		I(N("GooglePlay", null, true, typeof(GPlaySkripta)), "GplaySkripta");
		I(N("Lokalizacija", null, true, typeof(Spisak_Tekstova)), "Spisak_Tekstova");
		// Leveli_Glavna loads the level in Awake, before Menadzer_Podataka reads it in OnEnable.
		I(N("Leveli_Glavna", null, true, typeof(Leveli_Glavna)), "LeveliGlavna", "Leveli", "Leveli_Glavna_Skripta");

		// The pet: Animator on child 0, dress-up parts under it; its parent's scale is the pet's size.
		GameObject karakter = I(N("Karakter", N("Karakter_Holder")), "Karakter_Animacije", "Kontroler_Animacije");
		GameObject avatar = N("Avatar", karakter, true, typeof(Animator), typeof(BoxCollider), typeof(MediatorZaZvuke));
		Kontroler_Animacije_Karaktera kak = karakter.AddComponent<Kontroler_Animacije_Karaktera>();
		karakter.AddComponent<Slajder_I_Kliker_Karakter>().parent_od_dugmica = karakter.transform;
		kak.avatarAnimator = avatar.GetComponent<Animator>();
		kak.usta = Niz(avatar, "Usta", 4);
		GameObject govna = N("Govna", karakter);
		kak.govno_1 = Govno(govna, 1);
		kak.govno_2 = Govno(govna, 2);
		Transform[] delovi = T(Niz(avatar, "Deo", 21)), kapci = T(Niz(avatar, "Kapak", 2));

		// Dress-up and room-decor menus; the room parts are made with the rooms below.
		Dress_Up_Glavna meniji = I(N("Meniji", null, false, typeof(Dress_Up_Glavna)), "Glavna_Dress_Up", "Delovi_Meniji_Interfejs").GetComponent<Dress_Up_Glavna>();
		meniji.elementi_za_dress_up = delovi;
		meniji.kapci = kapci;
		Slajder_i_Kliker sk = S<Slajder_i_Kliker>("Slajder_i_kliker", meniji.gameObject);
		sk.parent_od_dugmica = sk.objekat_koji_se_pomera = Dugmici(sk.gameObject, "Dugmici", 16);
		// Its buttons sit one step (korak on a 16:9 portrait screen) apart along x.
		for (int i = 0; i < 16; i++) sk.parent_od_dugmica.GetChild(i).localPosition = new Vector3(i * 1.88f, 0, 0);
		Menadzer_Podataka mp = I(N("Menadzer_Podataka", null, true, typeof(Menadzer_Podataka)), "MenadzerPodataka", "_MenadzerPodataka").GetComponent<Menadzer_Podataka>();

		// The top interface: buttons, need bars and room percentages (all hidden while photographing).
		TopInterfejs ti = I(N("TopInterfejs", null, true, typeof(TopInterfejs)), "Top_interfejs", "Top_Interfejs", "Top_Interfejs_transform").GetComponent<TopInterfejs>();
		GameObject gore = I(N("Interfejs", ti.gameObject), "FullScreen");
		foreach (string d in "dugme_next dugme_previous dugme_slikaj dugme_settings dugme_kamcord_parent dugme_shop_2 dugme_customize_room dugme_dress_up dugme_lvl dugme_play_room dugme_kuhinja dugme_health dugme_spavanje dugme_shop".Split(' '))
			I(N(d, gore, true, typeof(BoxCollider), typeof(Animation)));
		I(N("dugme_kamcord", imena["dugme_kamcord_parent"], true, typeof(BoxCollider), typeof(Animation)));
		mp.niz_tekstova_za_balans_novcica = new[] { N("Novcici_tekst", gore, true, typeof(TextMesh)).GetComponent<TextMesh>() };
		ti.tekstovi_procenti_soba = Niz(gore, "Procenti", 4, true, typeof(TextMesh));
		I(N("Splash", ti.gameObject));
		Test_za_mikrofon slusaj = S<Test_za_mikrofon>("Dugme_Slusaj", gore);
		N("Mikrofon_2D_pet", slusaj.gameObject, false, typeof(AudioSource), typeof(Mikrofon_2D_pet)).GetComponent<Mikrofon_2D_pet>().mixer = new UnityEngine.Audio.AudioMixer();
		I(N("SpecialOfferHolder", gore, false, typeof(SpecialOffers)), "SpecialOffers");
		I(N("KamcordKontrola", gore, true, typeof(KamcordKontrola)), "KamcordSkripta");

		EnergyKontroler ek = I(N("EnergyKontroler", null, true, typeof(EnergyKontroler)), "Kontroler_Energije", "Energy_Kontroler_obj", "KontrolerEnergije").GetComponent<EnergyKontroler>();
		ek.maske = T(Niz(gore, "Maska", 4));
		ek.bar_ovi = Niz(gore, "Bar", 4, true, typeof(SpriteRenderer)).Select(b => b.GetComponent<SpriteRenderer>()).ToArray();
		ek.strokavo_telo = Niz(avatar, "Prljavstina", 2, true, typeof(SpriteRenderer)).Select(b => b.GetComponent<SpriteRenderer>()).ToArray();
		I(N("partikli_spavanja", null, false), "partikli_spavanje");
		I(N("novcici_nagrada", null, true, typeof(Novcici_efekat)));
		// Talk bubbles: child i is the hint of room i.
		Niz(I(N("SpeechBubbles", null, true, typeof(Talk_bubbles)), "Talk_bubbles", "Speech_Bubbles"), "Oblacic", 4, false);
		Niz(I(N("ThinkBubbles", null, true, typeof(Think_bubbles)), "Think_bubbles", "Thought_Bubbles"), "Misao", 4, false);

		// Rooms 0 living room, 1 kitchen, 2 health, 3 bedroom: child 0 the decor (5 parts each), child 1/0 the title board.
		ti.Sobe = "Dnevna_Soba Kuhinja_Soba Zdravlje_Soba Spavaca_Soba".Split(' ').Select((ime, i) => N(ime, null, i == 0)).ToArray();
		meniji.elementi_za_dress_up_sobe = ti.Sobe.SelectMany(s => T(Niz(N("Dekor", s), "Deo", 5))).ToArray();
		foreach (GameObject s in ti.Sobe) Tabla(s, "Naslov");
		GameObject dole = I(N("Bottom_Interfejs"), "BottomInterfejs");
		Bot_interfejs_Dnevna dn = S<Bot_interfejs_Dnevna>("Bot_interfejs_Dnevna", dole);
		Bot_interfejs_Kuhinja ku = S<Bot_interfejs_Kuhinja>("Bot_interfejs_Kuhinja", dole, false);
		Bot_interfejs_Spavaca sp = S<Bot_interfejs_Spavaca>("Spavaca_soba", dole, false);
		ti.Sobe_bottom_interfejs = new[] { dn.gameObject, ku.gameObject, S<Bot_interfejs_Zdravlje>("Bot_interfejs_Zdravlje", dole, false).gameObject, sp.gameObject };
		I(ku.gameObject, "Bottom_Interfejs_Kuhinja");
		I(sp.gameObject, "Bottom_interfejs_spavaca");
		dn.aktivni_dugmici = Niz(dn.gameObject, "Aktivno_dugme", 1);
		ku.aktivni_dugmici = Niz(ku.gameObject, "Aktivno_dugme", 1);
		sp.aktivni_dugmici = Niz(sp.gameObject, "Aktivno_dugme", 1);
		// The piano opens over the living room; its keys NotaN play Note[N-1].
		foreach (string d in "dugme_klavir dugme_mini_games dugme_kovcezic".Split(' ')) I(N(d, dn.gameObject, true, typeof(BoxCollider), typeof(Animation)));
		I(imena["dugme_kovcezic"], "kovcezic");
		SviranjeSoba klavir = S<SviranjeSoba>("Sviranje", I(N("klavir", dn.gameObject, false)));
		GameObject[] note = Niz(N("HolderPiano", klavir.gameObject), "Nota", 8, true, typeof(BoxCollider), typeof(AudioSource));
		for (int i = 0; i < note.Length; i++) note[i].name = "Nota" + (i + 1);
		klavir.Note = note.Select(n => n.GetComponent<AudioSource>()).ToArray();
		klavir.NoteAktivne = note.Select(n => N("Aktivna", n, false)).ToArray();
		klavir.NoteNeaktivne = note.Select(n => N("Neaktivna", n)).ToArray();
		klavir.ostatak_bottom_interfejsa = new[] { imena["dugme_mini_games"], imena["dugme_klavir"] };
		N("CloseSviranjeDuggme", klavir.gameObject, true, typeof(BoxCollider), typeof(Animation));
		// Bedroom bubbles: 0 the native ad, 1-4 the sister apps.
		sp.NativeBubbles = Niz(sp.gameObject, "NativeBubble", 5, false);
		I(N("callToActionBubble", sp.NativeBubbles[0]));
		I(N("adChoiceBubble", sp.NativeBubbles[0]));
		string[] aplikacije = { "Oscar", "Masha", "Emma", "Zub" };
		for (int i = 0; i < 4; i++)
		{
			PostaviPravuIkonicu p = S<PostaviPravuIkonicu>(aplikacije[i] + "BubbleInstall", sp.NativeBubbles[i + 1]);
			typeof(PostaviPravuIkonicu).GetField("app_za_proveru_" + aplikacije[i].ToLower()).SetValue(p, true);
			Niz(I(p.gameObject), "Ikonica", 2);
		}

		// Full-screen panels by the indices the code opens them with (6 is the food shop's picker, made last);
		// Pozadine_tabla[i] is panel i's title.
		GameObject fs = N("Full_Screen");
		ti.Full_Screen = new[] { E<Level_progress_Ekran>(fs), E<Settings_Ekran>(fs, "Settings_ekran", "SettingsEkran"), E<Languages_Ekran>(fs, "Ekran_Choose_Language"),
			E<Mini_Games_Ekran>(fs), E<How_to_play_ekran>(fs, "Ekran_How_to_play"), E<Shop_Ekran>(fs, "Shop_GO"), null, E<Level_up_Ekran>(fs, "Level_up_ekran"),
			E<About_us_ekran>(fs, "Ekran_About_us"), E<Credits_ekran>(fs, "Credits_ekran"), E<Legal_terms_ekran>(fs, "Legal_Terms_ekran"), E<Grow_up_Ekran>(fs, "Grow_up_ekran"),
			E<Save_Games_Ekran>(fs, "Ekran_Save_Game"), E<Load_Games_Ekran>(fs, "Ekran_Load_Game"), E<EmailSubscription>(fs) };
		ti.Pozadine_tabla = ti.Full_Screen.Select(p => p == null ? null : Tabla(p, "Pozadina_Title")).ToArray();
		string[] table = { null, "tabla_za_Settings_ekran", "tabla_za_ekran_choose_language", null, "tabla_za_ekran_how_to_play", null, null, null,
			"tabla_za_ekran_about_us", "tabla_za_credits_ekran", "tabla_za_legal_terms", null, "tabla_za_ekran_save_game", "tabla_za_ekran_load_game" };
		for (int i = 0; i < table.Length; i++) if (table[i] != null) I(ti.Pozadine_tabla[i].gameObject, table[i]);
		// Settings: nothing in the code opens its login dialog, so the screen shows it open; one flag per language under the flags' parent;
		// the sign-out text shows only once signed in.
		E<LoginDijalogGoogleGameServices>(ti.Full_Screen[1], "LogintoSaveloadgame").SetActive(true);
		Settings_Ekran podesavanja = ti.Full_Screen[1].GetComponent<Settings_Ekran>();
		podesavanja.zastavice_jezika_parent = N("zastavice_jezika_parent", podesavanja.gameObject).transform;
		Niz(podesavanja.zastavice_jezika_parent.gameObject, "Zastavica", Spisak_Tekstova.ImenaJezika.Length);
		podesavanja.tekst_Gplus_sign_out = N("tekst_Gplus_sign_out", podesavanja.gameObject, false);
		Level_progress_Ekran lp = ti.Full_Screen[0].GetComponent<Level_progress_Ekran>();
		lp.parenti_za_slicice = T(Niz(lp.gameObject, "Slicice", 3));
		lp.aktivni_dugmici = Niz(lp.gameObject, "Aktivno_dugme", 1);
		Level_up_Ekran lu = ti.Full_Screen[7].GetComponent<Level_up_Ekran>();
		lu.parenti_za_slicice = T(Niz(lu.gameObject, "Slicice", 3));
		Grow_up_Ekran gu = ti.Full_Screen[11].GetComponent<Grow_up_Ekran>();
		gu.elementi_za_dress_up = T(Niz(gu.gameObject, "Deo", 21));
		gu.kapci = T(Niz(gu.gameObject, "Kapak", 2));
		// The legal terms' link shows the privacy policy's address (Game.PrivacyPolicy's).
		N("Link", ti.Full_Screen[10], true, typeof(TextMesh), typeof(BoxCollider), typeof(ClickLinkPrivacyPolicy)).GetComponent<TextMesh>().text = "http://example-studio.example/privacy-policy/";
		foreach (string ime in new[] { "nameField", "emailField" })
		{
			InputField f = S<InputField>(ime, ti.Full_Screen[14]);
			f.placeholder = S<Text>("Placeholder", f.gameObject);
			f.textComponent = S<Text>("Text", f.gameObject);
		}
		Shop_Ekran shop = ti.Full_Screen[5].GetComponent<Shop_Ekran>();
		shop.SlajderIKliker = Slajder(shop.gameObject, "Dugmici", 20).transform;
		// Child i of the shop's list is the button that Kliknuto_dugme(i) answers; dugmici lists them as its visibility rules count them:
		// 0/1 the offers, 2-6 the packs, 7 double coins, 8 video, 9 subscription, 10-17 VK to follow (12 restore), 18 invite.
		Transform ponude = shop.SlajderIKliker.GetChild(0);
		string[] imenaPonuda = "DupliNovcici Paket1 Paket2 Paket3 Paket4 Paket5 VK YouTube Lajk Lajk2 Share Tvit Zaprati Pozovi Video Ponuda1 Ponuda2 Restore Pretplata".Split(' ');
		for (int i = 0; i < imenaPonuda.Length; i++) ponude.GetChild(i + 1).name = imenaPonuda[i];
		shop.dugmici = new[] { 16, 17, 2, 3, 4, 5, 6, 1, 15, 19, 7, 8, 18, 9, 10, 11, 12, 13, 14 }.Select(i => ponude.GetChild(i)).ToArray();
		shop.novcici_free_stuff = Niz(shop.gameObject, "Novcici_free", 9, true, typeof(TextMesh)).Select(t => t.GetComponent<TextMesh>()).ToArray();
		shop.cene_sa_store_a = Niz(shop.gameObject, "Cena", 8, true, typeof(TextMesh)).Select(t => t.GetComponent<TextMesh>()).ToArray();
		Slajder(ti.Full_Screen[3], "Dugmici", 15);
		Slajder(ti.Full_Screen[4], "Dugmici", 2);
		ti.Full_Screen[2].GetComponent<Languages_Ekran>().Dugmici_jezici = Slajder(ti.Full_Screen[2], "Dugmici_jezici", Spisak_Tekstova.ImenaJezika.Length).parent_od_dugmica;
		Save_Games_Ekran sv = ti.Full_Screen[12].GetComponent<Save_Games_Ekran>();
		sv.Polja = Slajder(sv.gameObject, "Polja", 12).parent_od_dugmica;
		Load_Games_Ekran ld = ti.Full_Screen[13].GetComponent<Load_Games_Ekran>();
		ld.Polja = Slajder(ld.gameObject, "Polja", 11).parent_od_dugmica;

		// Dialogs: siblings under one parent, where Back closes the first active one.
		GameObject dj = N("Dijalozi");
		E<RateDijalog_1>(dj, "Rate_Dijalog");
		E<RateDijalog_2>(dj, "Rate_2_Dijalog");
		N("NameYourPetDijalog", E<NameYourPetParent>(dj, "Name_Your_Pet_Dijalog"), true, typeof(NameYourPetDijalog));
		E<NotEnoughCoinsDijalog>(dj, "Not_Enough_Coins_Dijalog");
		E<ReceivedCoinsDijalog>(dj, "ReceivedCoinsDialog");
		E<ReceivedCoinsDijalogsaObjasnjenjem>(dj);
		E<Locked_Food_Dijalog>(dj, "Locked_Dijalog");
		E<TooTiredToPlayDijalog>(dj, "Dijalog_too_tired_to_play");
		E<WatchVideoForCoinsDijalog>(dj, "Watch_video_dijalog");
		E<TryTheseDijalog>(dj);
		E<PredpermisijaZaNotif>(dj, "Dijalog_Predpermisija");
		E<Pump_up_volume_dijalog>(dj, "PumpUpVolumeDijalog");
		E<SpecialOffersDijalog>(dj);
		E<MikrofonDijalog>(dj, "Dijalog");
		Songs_Dijalog songs = E<Songs_Dijalog>(dj, "Songs", "SongsDijalog").GetComponent<Songs_Dijalog>();
		GameObject[] pesme = Niz(songs.gameObject, "Pesma", 4, true, typeof(BoxCollider));
		songs.Dugmici = pesme;
		songs.Tekstovi_off = pesme.Select(p => N("Off", p).transform).ToArray();
		songs.Tekstovi_on = pesme.Select(p => N("On", p, false).transform).ToArray();
		songs.Tekstovi_trajanja = pesme.Select(p => N("Trajanje", p, true, typeof(TextMesh)).transform).ToArray();
		songs.pause_buttons = pesme.Select(p => N("Pauza", p, false)).ToArray();
		songs.pesmice_go = pesme.Select(p => N("Pesmica", p, false, typeof(AudioSource))).ToArray();
		songs.pesmice = songs.pesmice_go.Select((p, i) => { AudioSource a = p.GetComponent<AudioSource>(); a.clip = AudioClip.Create("Pesma" + i, 1000 * (90 + 30 * i), 1, 1000, false); return a; }).ToArray();
		// The cloud-save dialogs: confirmations of the save screen and of the load screen.
		E<AreYouSureYouWantToLoadGameDijalog>(dj, "AreYouSureYouWantToLoadDijalog").GetComponent<AreYouSureYouWantToLoadGameDijalog>().SaveGameEkran = ld.gameObject;
		E<OverwriteSavedGameDijalog>(dj, "OverWriteDijalog").GetComponent<OverwriteSavedGameDijalog>().SaveGameEkran = sv.gameObject;
		E<SuccessfullySavedGameDijalog>(dj, "Dijalog_Successfully_saved").GetComponent<SuccessfullySavedGameDijalog>().SaveGameEkran = sv.gameObject;
		E<ErrorSavingGameDijalog>(dj, "Dijalog_Error_Saving_Game").GetComponent<ErrorSavingGameDijalog>().SaveGameEkran = sv.gameObject;
		E<iCLoudNotAvailableDijalog>(dj, "Dijalog_Cloud_nije_dostupan").GetComponent<iCLoudNotAvailableDijalog>().SaveGameEkran = sv.gameObject;

		// Photo mode: the photo screen is the holder's child 0, its title board its own child 0.
		HolderSlikanjeSkripta hs = I(N("Slikanje_Holder", null, true, typeof(HolderSlikanjeSkripta))).GetComponent<HolderSlikanjeSkripta>();
		hs.Sobe = ti.Sobe;
		ZadnjiEkranSkripta ze = I(N("ZadnjiEkranSkripta", hs.gameObject, false, typeof(ZadnjiEkranSkripta)), "Slikanje_Skripta").GetComponent<ZadnjiEkranSkripta>();
		Tabla(ze.gameObject, "Pozadina_Title");
		ze.dugmici = "dugme_delete dugme_share dugme_share_twit dugme_share_insta".Split(' ').Select(d => N(d, ze.gameObject, true, typeof(BoxCollider), typeof(Animation)).transform).ToArray();
		// Hidden while the screen is captured: the photo shown and the buttons.
		ze.Privremeno_Iskljuci = "Slika_Sve dugme_close dugme_sledeca_slika dugme_prethodna_slika".Split(' ').Select(d => N(d, ze.gameObject, true, typeof(BoxCollider), typeof(Animation))).Concat(ze.dugmici.Select(d => d.gameObject)).ToArray();
		N("UpdateAvailableBanner", I(N("UpdateBanner", null, true, typeof(UpdateBanner))), false, typeof(Animation), typeof(UpdateAvailableBanner));

		// The kitchen's food shop, parent of the category picker; its exit and back stay active, so they come after the panels' own.
		Prodavnica_Hrane_I_Pica pr = I(N("Prodavnica_Hrane_I_Pica", null, true, typeof(Prodavnica_Hrane_I_Pica)), "Prodavnice_hrane_i_pica").GetComponent<Prodavnica_Hrane_I_Pica>();
		ti.Full_Screen[6] = I(N("Grad_Ekran", pr.gameObject, false, typeof(Grad_Ekran)), "Ekran_Grad");
		Slajder(pr.gameObject, "Dugmici", 12, false);

		// The rest of each script's references: its own child of that name, a scene object reached by that field name,
		// else a new part of its own (button, text, sound), so that same-named parts of two panels stay apart.
		foreach (MonoBehaviour mb in svi.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>())) Popuni(mb);

		// The texts the language sets: each room's title (entries 112-115, the room names), and the texts built from its static strings.
		Spisak_Tekstova jezik = imena["Spisak_Tekstova"].GetComponent<Spisak_Tekstova>();
		jezik.tekstovi = ti.Sobe.Select((soba, i) => new Spisak_Tekstova.Tekstovi { transform_teksta = N("Ime_sobe", soba.transform.GetChild(1).GetChild(0).gameObject, true, typeof(TextMesh)).transform, redni_broj_u_xml_u = 112 + i }).ToArray();
		jezik.textovi_koji_se_citaju_iz_statickih_stringova = new[] { lu.text_broj_levela_1, imena["Leveli_Glavna"].GetComponent<Leveli_Glavna>().tekst_velicina };
	}

	/// <summary>A new object under the parent, with the given components.</summary>
	static GameObject N(string ime, GameObject roditelj = null, bool aktivan = true, params Type[] tipovi)
	{
		GameObject g = new GameObject(ime);
		svi.Add(g);
		if (roditelj != null) g.transform.SetParent(roditelj.transform, false);
		foreach (Type t in tipovi) g.AddComponent(t);
		g.SetActive(aktivan);
		return g;
	}
	static T S<T>(string ime, GameObject roditelj, bool aktivan = true) where T : Component { return N(ime, roditelj, aktivan, typeof(T)).GetComponent<T>(); }
	/// <summary>Registers the object under its name and the field names that reach it.</summary>
	static GameObject I(GameObject g, params string[] polja)
	{
		foreach (string p in polja.Prepend(g.name)) if (!imena.ContainsKey(p)) imena[p] = g;
		return g;
	}
	static GameObject[] Niz(GameObject roditelj, string ime, int n, bool aktivan = true, params Type[] tipovi)
	{
		return Enumerable.Range(0, n).Select(i => N(ime + i, roditelj, aktivan, tipovi)).ToArray();
	}
	static Transform[] T(GameObject[] g) { return g.Select(x => x.transform).ToArray(); }
	/// <summary>A full-screen panel or dialog: inactive, named after its script.</summary>
	static GameObject E<K>(GameObject roditelj, params string[] polja) where K : MonoBehaviour { return I(N(typeof(K).Name, roditelj, false, typeof(K)), polja); }
	/// <summary>A title holder whose child 0 is the board (Animation "TitleTablaNaDole").</summary>
	static Transform Tabla(GameObject roditelj, string ime)
	{
		GameObject t = N(ime, roditelj);
		N("Tabla", t, true, typeof(Animation), typeof(Skriptica_za_tablu));
		return t.transform;
	}
	static Transform Dugmici(GameObject roditelj, string ime, int n)
	{
		GameObject d = N(ime, roditelj);
		Niz(d, "Dugme", n, true, typeof(BoxCollider), typeof(Animation));
		return d.transform;
	}
	/// <summary>A vertical scroller that reports a tap on child i of its buttons to its parent as Kliknuto_dugme(i).</summary>
	static Slajder_I_Kliker_Gore_Dole_Shop Slajder(GameObject roditelj, string dugmici, int n, bool aktivan = true)
	{
		Slajder_I_Kliker_Gore_Dole_Shop s = S<Slajder_I_Kliker_Gore_Dole_Shop>("Slajder_i_kliker", roditelj, aktivan);
		s.parent_od_dugmica = s.objekat_koji_se_pomera = Dugmici(s.gameObject, dugmici, n);
		return s;
	}
	/// <summary>Poop: clean look (child 0) and tapped look (child 1), three levels below the pet's holder.</summary>
	static GameObject Govno(GameObject roditelj, int indeks)
	{
		GameObject g = N("govno_" + indeks, roditelj, false, typeof(BoxCollider), typeof(Skripta_Govno));
		g.GetComponent<Skripta_Govno>().indeks_govneta = indeks;
		Niz(g, "Izgled", 2);
		return g;
	}

	/// <summary>Fills the script's empty GameObject, Transform and engine-component fields (cameras excepted).</summary>
	static void Popuni(MonoBehaviour mb)
	{
		for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				Type tip = f.FieldType;
				bool objekat = tip == typeof(GameObject) || tip == typeof(Transform);
				bool deo = typeof(Component).IsAssignableFrom(tip) && tip.Namespace != null && tip.Namespace.StartsWith("UnityEngine") && !tip.IsAbstract && tip != typeof(Camera) && tip != typeof(RectTransform);
				if ((!objekat && !deo) || f.GetValue(mb) != null) continue;
				GameObject g = mb.transform.Cast<Transform>().FirstOrDefault(d => d.name == f.Name)?.gameObject;
				if (g == null && !imena.TryGetValue(f.Name, out g)) g = N(f.Name, mb.gameObject);
				f.SetValue(mb, tip == typeof(GameObject) ? g : tip == typeof(Transform) ? g.transform : (object)g.GetComponent(tip));
			}
	}
}
