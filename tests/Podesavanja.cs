// Scene 1, settings: the toggles, language, how to play, about/credits/legal, Google Play sign-in, cloud save and load, leaderboards and achievements.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ArabicSupport;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// Settings tests for scene 1. Each reaches the living room through UScenuJedan, then checks
/// PlayerPrefs, which objects are active, and the Android calls recorded in
/// AndroidJavaObject.Pozivi.
/// </summary>
public class PodesavanjaIgre : Igra
{
	/// <summary>
	/// Both the legal-terms field and its Link object hand this address to the Android side, and
	/// the mailto case passes it unchanged.
	/// </summary>
	const string Privatnost = "http://example-studio.example/privacy-policy/";

	/// <summary>Scene 0 into scene 1: the first time Skip passes the egg and the tutorial, later the loader goes on by itself.</summary>
	void UScenuJedan(bool prviPut = true)
	{
		Linija("wait 8");
		// On the first run Skip on the egg ends both the intro and the tutorial; later runs skip
		// them without a click.
		if (prviPut) Linija("click Skip");
		Linija("wait 1");
		// Back closes the name-your-pet dialog that follows the tutorial.
		if (prviPut) Linija("back");
		// Both branches must end in scene 1, so a broken start fails every test here rather than
		// later.
		Assert.Equal(1, Application.loadedLevel);
	}

	void OtvoriPodesavanja()
	{
		Linija("click dugme_settings");
		Assert.True(Aktivan("Settings_Ekran"));
	}

	/// <summary>
	/// Pozvano only asks whether a call was recorded at any time in the run. Checks that need the
	/// most recent call read Pozivi.Last() instead.
	/// </summary>
	static bool Pozvano(string poziv) { return AndroidJavaObject.Pozivi.Contains(poziv); }
	/// <summary>
	/// Cloud saves are looked for in a SavedGames folder under the test's folder.
	/// </summary>
	string SacuvaneIgre { get { return Path.Combine(folder, "SavedGames"); } }
	/// <summary>
	/// The component is looked up on each use, so after a restart it reads the newly loaded
	/// instance.
	/// </summary>
	static Spisak_Tekstova Jezik { get { return GameObject.Find("Lokalizacija").GetComponent<Spisak_Tekstova>(); } }
	/// <summary>Entry i of a language file, as the code reads it by position.</summary>
	static string Unos(string jezik, int i) { return XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "Lokalizacija", jezik + ".xml")).Elements().ElementAt(i).Value; }

	[Fact]
	public void PrekidaciMenjajuPodesavanjaIUtisavajuZvuk()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		Assert.True(Aktivan("check_sound"));
		Assert.True(Aktivan("check_notfications"));
		Assert.False(Aktivan("check_widget"));
		// Each field flips one setting. From the defaults these three clicks turn sound and
		// notifications off and the widget on.
		Linija("click Polje_sound");
		Linija("click Polje_notifications");
		Linija("click Polje_widget");
		Assert.False(Podesavanja.sound_on);
		Assert.Equal(0, PlayerPrefs.GetInt("sound_on"));
		Assert.False(Aktivan("check_sound"));
		Assert.False(Podesavanja.notifications_on);
		Assert.Equal(0, PlayerPrefs.GetInt("notifications_on"));
		Assert.False(Aktivan("check_notfications"));
		Assert.True(Podesavanja.widget_on);
		Assert.Equal(1, PlayerPrefs.GetInt("widget_on"));
		Assert.True(Aktivan("check_widget"));
		// The widget being turned on is the last Android call recorded after the three clicks.
		Assert.Equal("Ukljuci_Widget()", AndroidJavaObject.Pozivi.Last());

		// Sound off: the exit click is silent and, back in the room, every sound of Zvuci is at 0, then the mini-games' sounds too.
		int klikovi = Zvuci.mZvuci.Zvuk_8.BrojPustanja;
		// Comparing Zvuk_8's play count before and after the exit click shows that the click plays
		// nothing while sound is off.
		Linija("click Polje_exit");
		Assert.False(Aktivan("Settings_Ekran"));
		Assert.True(Aktivan("Dnevna_Soba"));
		Assert.Equal(klikovi, Zvuci.mZvuci.Zvuk_8.BrojPustanja);
		Assert.Equal(0f, Zvuci.mZvuci.Zvuk_8.volume);
		Assert.Equal(0f, Zvuci.mZvuci.Zvuk_27.volume);
		// Scene 7 has its own ZvuciMaster, so loading it checks that the stored setting is applied
		// there as well.
		Application.LoadLevel(7);
		Linija("wait 0.1");
		Assert.All(GameObject.Find("ZvuciMaster").GetComponent<ZvuciMaster>().Zvuci, z => Assert.Equal(0f, z.volume));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PrekidaciSeCitajuIzSacuvanogPriPokretanju()
	{
		UScenuJedan();
		// Only a stored 1 counts as on.
		PlayerPrefs.SetInt("sound_on", 2);
		// Notifications stored as 0 and the widget stored as 1 must read back as off and on.
		PlayerPrefs.SetInt("notifications_on", 0);
		PlayerPrefs.SetInt("widget_on", 1);
		Pokreni();
		// The widget call is checked before the scene changes, so it is made while the game starts
		// in scene 0.
		Assert.True(Pozvano("Ukljuci_Widget()"));
		// No Skip this time, because the first run already finished the tutorial.
		UScenuJedan(false);
		Assert.False(Podesavanja.sound_on);
		Assert.False(Podesavanja.notifications_on);
		Assert.True(Podesavanja.widget_on);
		OtvoriPodesavanja();
		Assert.False(Aktivan("check_sound"));
		Assert.False(Aktivan("check_notfications"));
		Assert.True(Aktivan("check_widget"));

		// Turning sound on plays the confirmation; turning the widget off tells the Android side.
		int potvrde = Zvuci.mZvuci.Zvuk_43.BrojPustanja;
		Linija("click Polje_sound");
		Linija("click Polje_widget");
		Assert.Equal(1, PlayerPrefs.GetInt("sound_on"));
		Assert.True(Aktivan("check_sound"));
		// Zvuk_43 plays exactly once when sound is turned back on.
		Assert.Equal(potvrde + 1, Zvuci.mZvuci.Zvuk_43.BrojPustanja);
		Assert.Equal(0, PlayerPrefs.GetInt("widget_on"));
		Assert.False(Aktivan("check_widget"));
		Assert.Equal("Iskljuci_Widget()", AndroidJavaObject.Pozivi.Last());
	}

	[Fact]
	public void IzabraniJezikSeCuvaIPrevodiNatpise()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		Linija("click Polje_language");
		Assert.True(Aktivan("Languages_Ekran"));
		Assert.False(Aktivan("Settings_Ekran"));
		Linija("click Dugme1");
		// Dugme1 is the second language, and both its index 1 and its name Francuski are stored.
		Assert.Equal(1, PlayerPrefs.GetInt("setovan_indeks_jezik_a"));
		Assert.Equal("Francuski", PlayerPrefs.GetString("setovan_jezik"));
		Transform dugmici = GameObject.Find("Dugmici_jezici").transform;
		// Only the chosen language's button shows the mark under its first child; the first
		// button's mark is hidden.
		Assert.True(dugmici.GetChild(1).GetChild(0).GetChild(3).gameObject.activeSelf);
		Assert.False(dugmici.GetChild(0).GetChild(0).GetChild(3).gameObject.activeSelf);
		// The captions, the size names and the game's name switch at once, without a restart.
		Assert.Equal("SALON", Jezik.tekstovi[0].transform_teksta.GetComponent<TextMesh>().text);
		Assert.Equal("BÉBÉ", Spisak_Tekstova.niz_imena_velicina[0]);
		Assert.Equal("Mon Animal", Spisak_Tekstova.lokalizovano_ime_igrice);

		// Back in Settings the French flag shows; the next run starts in French.
		Linija("click Polje_back");
		Assert.True(Aktivan("Settings_Ekran"));
		Assert.True(Aktivan("Zastavica1"));
		Assert.False(Aktivan("Zastavica0"));
		// The restart loads the language from PlayerPrefs alone, so the French texts checked
		// afterwards show the choice was saved.
		Pokreni();
		// The microphone screen asks the Android side for the permission in the chosen language.
		Linija("native Komunikacija PrikaziPrviDijalog microphone");
		Linija("click Dugme_OK");
		// The permission call carries the stored language name as its second argument.
		Assert.True(Pozvano("RazneFunkcije(\"PozoviPermisijuMicrophone\", \"Francuski\")"));
		UScenuJedan(false);
		Assert.Equal("SALON", Jezik.tekstovi[0].transform_teksta.GetComponent<TextMesh>().text);
		Assert.Equal("BÉBÉ", Spisak_Tekstova.niz_imena_velicina[0]);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SvakiJezikImaSvojFajlIFont()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		Linija("click Polje_language");
		// Button i is pressed for entry i of imena_jezika, so the buttons' order must match that
		// array.
		for (int i = 0; i < Languages_Ekran.imena_jezika.Length; i++)
		{
			string jezik = Languages_Ekran.imena_jezika[i];
			Linija("click Dugme" + i);
			Assert.Equal(jezik, PlayerPrefs.GetString("setovan_jezik"));
			// Two meshes are checked: one filled from the language file and one filled from a
			// static string. Both must switch font and material together.
			TextMesh soba = Jezik.tekstovi[3].transform_teksta.GetComponent<TextMesh>(), nivo = Jezik.textovi_koji_se_citaju_iz_statickih_stringova[0];
			// Arabic is joined for display; Thai and Russian have their own font and material, the rest the normal ones.
			Assert.Equal(jezik == "Arapski" ? ArabicFixer.Fix(Unos(jezik, 115)) : Unos(jezik, 115), soba.text);
			string font = jezik == "Tajlandski" ? "thaiFont" : jezik == "Ruski" ? "Ruski" : "Normalan";
			string materijal = jezik == "Tajlandski" ? "ThaiMat" : jezik == "Ruski" ? "RuskiMat" : "NormalanMat";
			Assert.Equal(font, soba.font.name);
			Assert.Equal(materijal, soba.GetComponent<Renderer>().material.name);
			Assert.Equal(font, nivo.font.name);
			Assert.Equal(materijal, nivo.GetComponent<Renderer>().material.name);
			// Entries are read by position, so adding or removing an entry in a language file
			// shifts these indexes in every language.
			Assert.Equal(Unos(jezik, 183), Spisak_Tekstova.level_string);
			Assert.Equal(Unos(jezik, 219), Spisak_Tekstova.niz_tekstova_za_notifikacije[15]);
			Assert.Equal(Unos(jezik, 331), Spisak_Tekstova.tekst_za_permisiju);
		}
		// This makes sure the Arabic branch above really differs: if Fix returned its input
		// unchanged, the check could not tell the two branches apart.
		Assert.NotEqual(Unos("Arapski", 115), ArabicFixer.Fix(Unos("Arapski", 115)));
		Assert.Empty(Engine.Izuzeci);
	}

	[Theory]
	[InlineData("Nemacki", 5, "Nemacki")]
	[InlineData("Klingonski", 0, "Engleski")]
	public void JezikUredjajaSeBiraSamoJednom(string uredjaj, int indeks, string jezik)
	{
		// The device language arrives by name. Nemacki maps to index 5, and a name the game does
		// not know falls back to Engleski at index 0.
		Linija("native Game PromeniJezikECL " + uredjaj);
		Assert.Equal(indeks, PlayerPrefs.GetInt("setovan_indeks_jezik_a"));
		Assert.Equal(jezik, PlayerPrefs.GetString("setovan_jezik"));
		// A second device report changes nothing once a language is stored.
		Linija("native Game PromeniJezikECL Spanski");
		Assert.Equal(jezik, PlayerPrefs.GetString("setovan_jezik"));
		// Entry 305 of the stored language's file becomes the game's localised name.
		Assert.Equal(Unos(jezik, 305), Spisak_Tekstova.lokalizovano_ime_igrice);
	}

	[Fact]
	public void KakoSeIgraPonavljaTutorijalIVracaSeNaSebe()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		Linija("click Polje_how_to_play");
		Assert.True(Aktivan("How_to_play_ekran"));
		Assert.False(Aktivan("Settings_Ekran"));
		Assert.True(Aktivan("Dugmici"));
		Linija("back");
		Assert.True(Aktivan("Settings_Ekran"));
		Assert.False(Aktivan("How_to_play_ekran"));
		Linija("click Polje_how_to_play");
		// Skip_Tutorial events are counted beforehand, so the later check compares counts and
		// still passes if earlier events exist.
		int preskoka = AndroidJavaObject.Pozivi.Count(p => p.Contains("Skip_Tutorial"));
		Linija("click Dugme1");
		Assert.Equal(1, PlayerPrefs.GetInt("reaktiviran_tutorial"));
		// Choosing to replay sets the flag and loads scene 0 straight away.
		Assert.Equal(0, Application.loadedLevel);
		// The replayed tutorial, skipped, comes back to scene 1, where Settings opens How to play once.
		Linija("wait 2");
		Linija("click Skip");
		// A skipped replay sends no analytics event.
		Assert.Equal(preskoka, AndroidJavaObject.Pozivi.Count(p => p.Contains("Skip_Tutorial")));
		Linija("wait 2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Aktivan("How_to_play_ekran"));
		// The flag is cleared on return, which keeps How to play from opening again on later
		// visits.
		Assert.Equal(0, PlayerPrefs.GetInt("reaktiviran_tutorial"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void ONamaZaslugeIUsloviVodeNazadUPodesavanja()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		Linija("click Polje_more_games");
		// More games changes no screen here; it calls MoreApps on the Android side.
		Assert.True(Pozvano("MoreApps()"));
		Linija("click Polje_share_and_contact");
		Assert.True(Aktivan("About_us_ekran"));
		Assert.False(Aktivan("Settings_Ekran"));
		Linija("click Polje_Contact_us");
		Assert.True(Pozvano("ContactUs()"));
		Linija("click Polje_Credits");
		Assert.True(Aktivan("Credits_ekran"));
		Assert.False(Aktivan("About_us_ekran"));
		Linija("click Polje_back");
		Assert.True(Aktivan("Settings_Ekran"));
		Assert.False(Aktivan("Credits_ekran"));

		Linija("click Polje_share_and_contact");
		Linija("click Polje_Legal_terms");
		// Opening legal terms already calls OtvoriLink, so the list is cleared before tapping Link
		// to show that the tap makes its own call.
		Assert.True(Pozvano("OtvoriLink(\"" + Privatnost + "\")"));
		Assert.True(Aktivan("Legal_terms_ekran"));
		AndroidJavaObject.Pozivi.Clear();
		Linija("click Link");
		Assert.True(Pozvano("OtvoriLink(\"" + Privatnost + "\")"));
		// A link marked mailto opens its text as a mail address.
		GameObject.Find("Link").GetComponent<ClickLinkPrivacyPolicy>().mailto = true;
		Linija("click Link");
		Assert.Equal("OtvoriMail(\"" + Privatnost + "\")", AndroidJavaObject.Pozivi.Last());
		// Back from legal terms returns to Settings, not to About us.
		Linija("back");
		Assert.True(Aktivan("Settings_Ekran"));
		Assert.False(Aktivan("Legal_terms_ekran"));
		Linija("click Polje_share_and_contact");
		// The exit field on About us closes to the living room.
		Linija("click Polje_exit");
		Assert.False(Aktivan("About_us_ekran"));
		Assert.True(Aktivan("Dnevna_Soba"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PrijavaIOdjavaMenjajuNatpis()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		Assert.True(Aktivan("tekst_Gplus_sign_in"));
		Assert.False(Aktivan("tekst_Gplus_sign_out"));
		Linija("click Polje_cool_stuff");
		// The same field signs in and out, and the LogovanSaGoogle key exists only while signed
		// in.
		Assert.True(Social.localUser.authenticated);
		Assert.True(PlayerPrefs.HasKey("LogovanSaGoogle"));
		Assert.False(Aktivan("tekst_Gplus_sign_in"));
		Assert.True(Aktivan("tekst_Gplus_sign_out"));
		Linija("click Polje_cool_stuff");
		Assert.False(Social.localUser.authenticated);
		Assert.False(PlayerPrefs.HasKey("LogovanSaGoogle"));
		Assert.True(Aktivan("tekst_Gplus_sign_in"));
		Assert.False(Aktivan("tekst_Gplus_sign_out"));

		// Signed in when leaving, signed in again at the next start.
		Linija("click Polje_cool_stuff");
		// The test restarts while signed in; the stored key signs the player in again at the next
		// start.
		Pokreni();
		UScenuJedan(false);
		Assert.True(Social.localUser.authenticated);
		OtvoriPodesavanja();
		Assert.True(Aktivan("tekst_Gplus_sign_out"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void IgraSeCuvaNaOblakIUcitavaSaNjega()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		// Load stays hidden while there is no saved game.
		Assert.False(Aktivan("dugme_Load"));
		// Not signed in: Save only signs in.
		Linija("click dugme_Save");
		Assert.True(Social.localUser.authenticated);
		// While signed out, the first Save signs in and writes no save folder.
		Assert.False(Directory.Exists(SacuvaneIgre));
		PlayerPrefs.SetInt("broj_novcica", 777);
		// 3725 seconds is 1 h 2 min 5 s, which the description file shows as 01:02:05.
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", 3725f);
		// The pet's needs as they are now, not as the last pause wrote them.
		Energija.DodajEnergijuKuhinja(9, 2);
		Linija("click dugme_Save");
		// A save writes three files under one name: .bin data, a .txt whose lines hold the level
		// and then the play time, and a .png that must decode as an image.
		string igra = Path.GetFileNameWithoutExtension(Assert.Single(Directory.GetFiles(SacuvaneIgre, "*.bin")));
		string[] opis = File.ReadAllLines(Path.Combine(SacuvaneIgre, igra + ".txt"));
		Assert.StartsWith("Level : " + Leveli_Glavna.trenutni_nivo + " at ", opis[0]);
		Assert.Equal("01:02:05", opis[1]);
		Assert.True(new Texture2D().LoadImage(File.ReadAllBytes(Path.Combine(SacuvaneIgre, igra + ".png"))));

		// With a saved game the screen offers Load; loading restarts at scene 0 with the saved data.
		Linija("click Polje_exit");
		OtvoriPodesavanja();
		Assert.True(Aktivan("dugme_Load"));
		PlayerPrefs.SetInt("broj_novcica", 5);
		Linija("click dugme_Load");
		Assert.Equal(0, Application.loadedLevel);
		// The saved coins are back while still in scene 0, before scene 1 runs.
		Assert.Equal(777, PlayerPrefs.GetInt("broj_novcica"));
		UScenuJedan(false);
		Assert.Equal(777, PlayerPrefs.GetInt("broj_novcica"));
		// 64 is the kitchen energy as it was at the moment of saving.
		Assert.Equal(64, Energija.Get_Enerija_Kuhinja());
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void UcitavanjeVracaBasSacuvaneKljuceve()
	{
		UScenuJedan();
		PlayerPrefs.SetInt("Dress_Zid_2_kategorija", 3);
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", 3725.5f);
		PlayerPrefs.SetString("otkljucani_elementi_5", "1,0,1");
		// A key deleted before the save must also be absent after the load.
		PlayerPrefs.DeleteKey("pobede");
		OtvoriPodesavanja();
		Linija("click Polje_cool_stuff");
		Linija("click dugme_Save");

		// After the save: the player's keys change, and so does a device key (sound), which a load leaves alone.
		PlayerPrefs.DeleteKey("Dress_Zid_2_kategorija");
		PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", 1f);
		PlayerPrefs.SetString("otkljucani_elementi_5", "0,0,0");
		PlayerPrefs.SetInt("pobede", 9);
		// sound_on counts as a device setting, so its newer value has to survive the load.
		PlayerPrefs.SetInt("sound_on", 0);
		Linija("click Polje_exit");
		OtvoriPodesavanja();
		Linija("click dugme_Load");
		Assert.Equal(3, PlayerPrefs.GetInt("Dress_Zid_2_kategorija"));
		Assert.Equal(3725.5f, PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji"));
		Assert.Equal("1,0,1", PlayerPrefs.GetString("otkljucani_elementi_5"));
		// A key that was missing from the save is deleted by the load, not left at its newer
		// value.
		Assert.False(PlayerPrefs.HasKey("pobede"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound_on"));
		// The sign-in key is kept through the load.
		Assert.True(PlayerPrefs.HasKey("LogovanSaGoogle"));
	}

	[Fact]
	public void DijalogZaPrijavuNudiUcitavanjeKadImaSacuvanih()
	{
		UScenuJedan();
		OtvoriPodesavanja();
		// While signed out, Settings comes up with the Google Play dialog showing its login text.
		Assert.True(Aktivan("tekst_login"));
		// Signed in with no saved game: the dialog closes.
		Linija("click Dugme_Yes");
		Assert.True(Social.localUser.authenticated);
		Assert.False(Aktivan("LoginDijalogGoogleGameServices"));
		PlayerPrefs.SetInt("broj_novcica", 777);
		Linija("click dugme_Save");

		PlayerPrefs.SetInt("broj_novcica", 5);
		// After the restart the player is signed out, so the dialog asks to sign in again.
		Pokreni();
		UScenuJedan(false);
		OtvoriPodesavanja();
		Linija("click Dugme_Yes");
		// Once signed in with a save present, the dialog switches to its load text and does not
		// close.
		Assert.True(Aktivan("tekst_load"));
		Assert.False(Aktivan("tekst_login"));
		// The second Yes loads the save and restarts at scene 0.
		Linija("click Dugme_Yes");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(777, PlayerPrefs.GetInt("broj_novcica"));
	}

	[Fact]
	public void RezultatiIDostignucaSamoPrijavljenom()
	{
		UScenuJedan();
		GPlaySkripta gp = GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>();
		GameObject komunikacija = GameObject.Find("Komunikacija");
		komunikacija.SendMessage("SkorZaMastermind", 300);
		gp.OtkljucajAch(2);
		// Before sign-in, neither the score nor the achievement leaves a log line.
		Assert.False(Pise("Social score"));
		Assert.False(Pise("Social achievement"));

		// The leaderboard signs in on demand and shows Mastermind's board; then scores are reported and achievements unlock.
		gp.ShowLeaderBoard(5);
		Assert.True(Social.localUser.authenticated);
		Assert.True(PlayerPrefs.HasKey("LogovanSaGoogle"));
		// Board index 5 maps to LEADERBOARD_ID_6, so ids run one above the index.
		Assert.True(Pise("PlayGames leaderboard LEADERBOARD_ID_6"));
		komunikacija.SendMessage("SkorZaMastermind", 300);
		// The same Mastermind score sent again now reaches that board.
		Assert.True(Pise("Social score 300 on LEADERBOARD_ID_6"));
		gp.OtkljucajAch(2);
		// Achievement 2 maps to ACHIEVEMENT_ID_3 and is reported at 100%.
		Assert.True(Pise("Social achievement ACHIEVEMENT_ID_3: 100%"));
	}
}
