// Scene 1, caring for the pet: rooms, needs over time, feeding, the food shop, washing, sleep, play, poop and health, talk,
// the return from a mini-game.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Nega : Igra
{
	/// <summary>
	/// Count of recorded Android calls at the moment the living room is reached. NoviPozivi skips
	/// that many, so a test sees only the calls its own steps caused.
	/// </summary>
	int pozivaPre;

	/// <summary>At the pet's living room, counting the calls to the Android side from there on.</summary>
	void KodLjubimca()
	{
		DoLjubimca();
		// Scene 1 has to be loaded here. Otherwise every later Find and assert would look at the
		// wrong scene.
		Assert.Equal(1, Application.loadedLevel);
		// This is taken after the room is reached, so calls made while loading stay out of
		// NoviPozivi. A test that needs those calls reads AndroidJavaObject.Pozivi as a whole.
		pozivaPre = AndroidJavaObject.Pozivi.Count;
	}

	/// <summary>The time of the last exit, as the game saves it, moved back.</summary>
	static void Odsutan(double sati) { PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddHours(-sati).ToBinary().ToString()); }

	/// <summary>
	/// The needs come in the order living room, kitchen, health, bedroom. The saved keys
	/// EnergijaSobaIgra, EnergijaKuhinja, EnergijaKupatilo and EnergijaSpavacaSoba follow the same
	/// order, and the pause test reads their unset values as 25, 55, 65 and 85.
	/// </summary>
	static int[] Potrebe { get { EnergyKontroler e = Energija; return new[] { e.Get_Enerija_Dnevna(), e.Get_Enerija_Kuhinja(), e.Get_Enerija_Zdravlje(), e.Get_Enerija_Spavaca() }; } }
	/// <summary>
	/// Reads the IndeksAnim integer of the Animator on the object named Avatar. Tests compare it
	/// only with the number they expect.
	/// </summary>
	static int Animacija { get { return GameObject.Find("Avatar").GetComponent<Animator>().GetInteger("IndeksAnim"); } }
	/// <summary>
	/// Calls recorded since KodLjubimca, in order. pozivaPre stays fixed, so each read also picks
	/// up any calls added in the meantime.
	/// </summary>
	string[] NoviPozivi { get { return AndroidJavaObject.Pozivi.Skip(pozivaPre).ToArray(); } }
	/// <summary>
	/// Keeps the active names in the order given. An equality assert on the result therefore checks
	/// both which objects are on and that the others are off.
	/// </summary>
	static string[] Aktivni(params string[] imena) { return imena.Where(Aktivan).ToArray(); }
	/// <summary>
	/// Room roots in the order that dugme_next walks them.
	/// </summary>
	static readonly string[] Sobe = { "Dnevna_Soba", "Kuhinja_Soba", "Zdravlje_Soba", "Spavaca_Soba" };

	[Fact]
	public void SobeIduUKruguSaTrakomProcentomITablom()
	{
		KodLjubimca();
		// The title board of the living room has played its drop-down clip.
		Assert.Contains("TitleTablaNaDole", GameObject.Find("Dnevna_Soba/Naslov/Tabla").GetComponent<Animation>().Pustene);
		// The first visit of each room with a hint shows it: 0 living room, 1 kitchen, 3 bedroom.
		Assert.Equal(new[] { "Bot_interfejs_Dnevna", "Oblacic0" }, Aktivni("Bot_interfejs_Dnevna", "Oblacic0", "Oblacic1", "Oblacic3"));
		Linija("click dugme_next");
		Assert.Equal(new[] { "Kuhinja_Soba" }, Aktivni(Sobe));
		Assert.True(Aktivan("Bot_interfejs_Kuhinja") && Aktivan("Oblacic1") && !Aktivan("Oblacic0"));
		Assert.Equal(new[] { "Procenti1" }, Aktivni("Procenti0", "Procenti1", "Procenti2", "Procenti3"));
		// 55 is the default kitchen need. Only the entered room's percentage, Procenti1, is shown.
		Assert.Equal("55 %", Tekst("Procenti1"));
		Linija("click dugme_next");
		Assert.Equal(new[] { "Zdravlje_Soba" }, Aktivni(Sobe));
		Assert.True(Aktivan("Bot_interfejs_Zdravlje"));
		Linija("click dugme_next");
		Assert.Equal(new[] { "Spavaca_Soba" }, Aktivni(Sobe));
		// Spavaca_soba, with a lower-case s, is not the room root Spavaca_Soba. It sits among the
		// bottom interfaces checked further down.
		Assert.True(Aktivan("Spavaca_soba") && Aktivan("Oblacic3"));
		Linija("click dugme_next");
		Assert.Equal(new[] { "Dnevna_Soba" }, Aktivni(Sobe));
		// On a second visit the living room no longer shows its hint.
		Assert.False(Aktivan("Oblacic0"));
		// Going back from the living room wraps around to the bedroom.
		Linija("click dugme_previous");
		Assert.Equal(new[] { "Spavaca_Soba" }, Aktivni(Sobe));
		Linija("click dugme_health");
		Assert.Equal(new[] { "Zdravlje_Soba" }, Aktivni(Sobe));
		Assert.Equal(new[] { "Bot_interfejs_Zdravlje" }, Aktivni("Bot_interfejs_Dnevna", "Bot_interfejs_Kuhinja", "Bot_interfejs_Zdravlje", "Spavaca_soba"));
		// Jumping straight to the health room shows its default of 65. The label is gone again
		// after about 3 s.
		Assert.Equal("65 %", Tekst("Procenti2"));
		Linija("wait 3.1");
		Assert.False(Aktivan("Procenti2"));
		Linija("click dugme_kuhinja");
		// The kitchen was already visited, so its hint stays off.
		Assert.False(Aktivan("Oblacic1"));
		// No exception may have been recorded during the whole run.
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PotrebeOpadajuPoJednuNaDvadesetSekundiDoNule()
	{
		PlayerPrefs.SetInt("EnergijaSobaIgra", 0);
		PlayerPrefs.SetInt("EnergijaKuhinja", 10);
		KodLjubimca();
		// 12 s is less than one 20 s step, so only the two preset values differ from the defaults:
		// living room 0, kitchen 10, health 65, bedroom 85.
		Linija("wait 12");
		Assert.Equal(new[] { 0, 10, 65, 85 }, Potrebe);
		// At 20 s every need above zero loses one point: 10→9, 65→64, 85→84. The living room stays
		// at its floor of 0.
		Linija("wait 8");
		Assert.Equal(new[] { 0, 9, 64, 84 }, Potrebe);
		// These three flags are set with the living room at 0, kitchen at 9 and health at 64. With
		// bedroom at 84 and health at 64, umoranJe and pishkiMuSe stay false.
		Assert.True(EnergyKontroler.smorenJe && EnergyKontroler.gladanJe && EnergyKontroler.prljavJe);
		Assert.False(EnergyKontroler.umoranJe || EnergyKontroler.pishkiMuSe);
		// The animation number expected once these needs hold.
		Assert.Equal(32, Animacija);
		EnergyKontroler e = Energija;
		Assert.Equal(Color.red, e.bar_ovi[1].color);
		// 0.91 for the kitchen at 9 matches 1 − 9/100, checked to 2 decimals.
		Assert.Equal(0.91f, e.maske[1].localScale.y, 2);
		Assert.Equal(Color.red, e.bar_ovi[0].color);
		// Health at 64 gets the green (0, 211, 53), while the bars at 0 and 9 are red.
		Assert.Equal(new Color(0, 211 / 255f, 53 / 255f), e.bar_ovi[2].color);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PauzaCuvaPotrebeIZakazujeJedanPodsetnikZaPrvuKojaSePrazni()
	{
		// The health need starts at 5, the lowest of the four.
		PlayerPrefs.SetInt("EnergijaKupatilo", 5);
		KodLjubimca();
		Linija("pause");
		// Pause has written each need back to its key. 25, 55 and 85 are the defaults; 5 is the
		// value set above.
		Assert.Equal(new[] { 25, 55, 5, 85 }, new[] { "EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba" }.Select(k => PlayerPrefs.GetInt(k)));
		// The pet was not asleep at pause, so "ne" is saved.
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		// All reminders are cancelled before any new one is scheduled.
		Assert.Equal("Otkazi_sve_notifikacije()", NoviPozivi.First());
		// Exactly one reminder is scheduled, even though all four needs drain.
		string zakazano = Assert.Single(NoviPozivi, p => p.StartsWith("_Zakazi_notifikaciju("));
		// The reminder uses text entry 11. At 5 points and 20 s a point, the health need empties
		// after 100 s, before the others.
		Assert.StartsWith("_Zakazi_notifikaciju(\"" + Spisak_Tekstova.niz_tekstova_za_notifikacije[11] + "\", ", zakazano);
	}

	[Fact]
	public void TihiSatiGledajuSatPrazenjaPoslePonoci()
	{
		// Saved here so that finally can restore the process's TZ for the tests that follow.
		string tz = Environment.GetEnvironmentVariable("TZ");
		try
		{
			// Local time 21:xx; sleep empties 50000 s later, near 11:00 tomorrow, outside the quiet hours 22-9.
			int pomak = (21 - DateTime.UtcNow.Hour + 24) % 24;
			// Offsets above 14 become negative, keeping the result between −9 and 14. For example,
			// at 3 UTC the value 18 becomes −6.
			if (pomak > 14) pomak -= 24;
			// Etc/GMT names carry the reversed sign: Etc/GMT-11 is UTC+11 and Etc/GMT+6 is UTC−6.
			Environment.SetEnvironmentVariable("TZ", pomak >= 0 ? "Etc/GMT-" + pomak : "Etc/GMT+" + -pomak);
			// TimeZoneInfo caches the local zone. Clearing the cache lets the new TZ reach
			// DateTime.Now.
			TimeZoneInfo.ClearCachedData();
			// All four needs start full, so with equal rates they all empty at the same time.
			foreach (string k in new[] { "EnergijaSobaIgra", "EnergijaKuhinja", "EnergijaKupatilo", "EnergijaSpavacaSoba" }) PlayerPrefs.SetInt(k, 100);
			KodLjubimca();
			EnergyKontroler e = Energija;
			// 100 points at 500 s each take 50000 s to empty.
			e.sekundeZaSmanjenjeDnevna = e.sekundeZaSmanjenjeKuhinja = e.sekundeZaSmanjenjeKupatilo = e.sekundeZaSmanjenjeSpavaca = 500;
			Linija("pause");
			// The expected delay is 50120 s, 120 more than the 50000 s drain, and it uses text
			// entry 10.
			Assert.Contains("_Zakazi_notifikaciju(\"" + Spisak_Tekstova.niz_tekstova_za_notifikacije[10] + "\", 50120, 100)", NoviPozivi);
		}
		finally
		{
			Environment.SetEnvironmentVariable("TZ", tz);
			// Cleared again so that the restored zone is read.
			TimeZoneInfo.ClearCachedData();
		}
	}

	[Fact]
	public void PovratakNadoknadiOdsustvoGovnaPosleOsamIsesnaestSatiBolestPosleDanaIPol()
	{
		KodLjubimca();
		// The moved exit time is written between pause and resume, and resume reads it.
		Linija("pause");
		Odsutan(0.2);
		Linija("resume");
		// 720 s at 20 s a point: 36 from each need, never below 0.
		Assert.Equal(new[] { 0, 19, 29, 49 }, Potrebe);
		// After the absence the game comes back to the living room.
		Assert.Equal(new[] { "Dnevna_Soba" }, Aktivni(Sobe));
		// After 12 minutes pishkiMuSe is already set, with no poop and no sickness yet.
		Assert.True(EnergyKontroler.pishkiMuSe);
		Assert.False(Aktivan("govno_1") || Aktivan("govno_2") || EnergyKontroler.bolestanJe);
		Linija("pause");
		// Each absence is measured from now. After 8.1 h every need is at 0 and the first poop
		// shows.
		Odsutan(8.1);
		Linija("resume");
		Assert.Equal(new[] { 0, 0, 0, 0 }, Potrebe);
		Assert.True(Aktivan("govno_1"));
		Assert.False(Aktivan("govno_2") || EnergyKontroler.bolestanJe);
		Linija("pause");
		// After 16.1 h the second poop shows, but there is still no sickness or thermometer.
		Odsutan(16.1);
		Linija("resume");
		Assert.True(Aktivan("govno_2"));
		Assert.False(EnergyKontroler.bolestanJe || Aktivan("toplomer"));
		Linija("pause");
		// After 24.1 h the pet is sick, the thermometer shows, the animation is 7, and Reklame(1)
		// has been called.
		Odsutan(24.1);
		Linija("resume");
		Assert.True(EnergyKontroler.bolestanJe && Aktivan("toplomer"));
		Assert.Equal(7, Animacija);
		Assert.Contains("Reklame(1)", NoviPozivi);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PosleDvaDanaBolestanITermometarIGovnaOstajuDokSeNeOciste()
	{
		KodLjubimca();
		// The exit time is moved two days back, and the new run through KodLjubimca reads it.
		Odsutan(48);
		KodLjubimca();
		// The whole record is searched, because NoviPozivi leaves out calls made before the room
		// was reached again.
		Assert.Contains("Otkazi_sve_notifikacije()", AndroidJavaObject.Pozivi);
		Assert.True(EnergyKontroler.bolestanJe && Aktivan("toplomer") && Aktivan("govno_1") && Aktivan("govno_2"));
		Assert.Equal(new[] { 0, 0, 0, 0 }, Potrebe);
		// Cleaning takes time: the poop is still there right after the tap and gone after 0.6 s.
		Linija("click govno_2");
		Assert.True(Aktivan("govno_2"));
		Linija("wait 0.6");
		Assert.False(Aktivan("govno_2"));
		// Sent to the background and closed there, then started again: the saved flags bring back the sickness
		// and the poop not cleaned.
		Linija("pause");
		// A new run starts after pause, without a resume.
		KodLjubimca();
		Assert.True(EnergyKontroler.bolestanJe && Aktivan("toplomer") && Aktivan("govno_1"));
		Assert.False(Aktivan("govno_2"));
		Linija("wait 2");
		// The thermometer is still on 2 s later, while the pet stays sick.
		Assert.True(Aktivan("toplomer"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void HranaSePrelistavaIVuceDoUstaPrvaIzDrugeKategorijeDajeSvojuEnergiju()
	{
		// 94 food slots: one of item 0, two of item 12, all others empty.
		int[] zaliha = new int[94];
		zaliha[0] = 1;
		zaliha[12] = 2;
		PlayerPrefsX.SetIntArray("namirnice", zaliha);
		KodLjubimca();
		Linija("click dugme_kuhinja");
		// The kitchen opens on the first stocked slot, item 0, with its count of 1.
		Assert.Equal("1", Tekst("tekst_ispod_namirnice"));
		// Next skips the empty slots between 0 and 12. A second next wraps from 12 back to 0, and
		// previous wraps from 0 to 12.
		Linija("click dugme_sledeci_item");
		Assert.Equal("2", Tekst("tekst_ispod_namirnice"));
		Linija("click dugme_sledeci_item");
		Assert.Equal("1", Tekst("tekst_ispod_namirnice"));
		Linija("click dugme_prethodni_item");
		Assert.Equal("2", Tekst("tekst_ispod_namirnice"));
		// Item 12 is the first vegetable: 8 energy, 8 XP, one fewer in stock.
		Linija("drag dugme_item Avatar");
		// 55 + 8 = 63.
		Assert.Equal(63, Energija.Get_Enerija_Kuhinja());
		Assert.Equal(8, PlayerPrefs.GetInt("xp_igraca"));
		// The saved array is read again for each index. Both counts are now 1.
		Assert.Equal(new[] { 1, 1 }, new[] { 0, 12 }.Select(i => PlayerPrefsX.GetIntArray("namirnice", 0, 94)[i]));
		// The label shows item 12's remaining count of 1.
		Assert.Equal("1", Tekst("tekst_ispod_namirnice"));
		Assert.Equal(10, Animacija);
		Assert.Equal(new[] { "Usta1" }, Aktivni("Usta0", "Usta1", "Usta2", "Usta3"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SitLjubimacOdbijaHranuAXPSeDajeSamoDoSto()
	{
		int[] zaliha = new int[94];
		zaliha[0] = 2;
		PlayerPrefsX.SetIntArray("namirnice", zaliha);
		PlayerPrefs.SetInt("EnergijaKuhinja", 97);
		KodLjubimca();
		Linija("click dugme_kuhinja");
		Linija("drag dugme_item Avatar");
		// 97 plus the food is capped at 100.
		Assert.Equal(100, Energija.Get_Enerija_Kuhinja());
		// The XP is 3, matching only the 3 points from 97 to 100.
		Assert.Equal(3, PlayerPrefs.GetInt("xp_igraca"));
		Assert.Equal(1, PlayerPrefsX.GetIntArray("namirnice", 0, 94)[0]);
		// Waiting 3 s lets the first meal end before the second drag.
		Linija("wait 3");
		Linija("drag dugme_item Avatar");
		// A full pet refuses the food: animation 6, and stock and XP stay the same.
		Assert.Equal(6, Animacija);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("namirnice", 0, 94)[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("xp_igraca"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void ProdavnicaHraneNaplacujeZakljucanoINedovoljnoNovcicaIVracaZvuke()
	{
		KodLjubimca();
		Linija("click dugme_kuhinja");
		Linija("click dugme_kupovina_namirnica");
		Assert.True(Aktivan("Grad_Ekran"));
		Assert.Empty(Aktivni(Sobe));
		// Sound 27 is at volume 0 while the city screen is open and back at 1 after leaving it.
		Assert.Equal(0f, Zvuci.mZvuci.Zvuk_27.volume);
		Linija("click dugme_povrce");
		Assert.False(Aktivan("Grad_Ekran"));
		Linija("click Dugme1");
		// Coins start at 1000. Vegetable Dugme1 costs 15 and adds one of item 13.
		Assert.Equal(1000 - 15, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Equal(1, PlayerPrefsX.GetIntArray("namirnice", 0, 94)[13]);
		Linija("click Dugme5");
		Assert.True(Aktivan("Locked_Food_Dijalog"));
		// Dugme5 is locked until level 10, and nothing is charged for the tap.
		Assert.Equal("10", Tekst("TextNivoBroj"));
		Assert.Equal(985, PlayerPrefs.GetInt("broj_novcica"));
		Linija("click dugme_close");
		// Polje_back leads from a category back to the city screen, and Polje_exit leads from
		// there to the kitchen.
		Linija("click Polje_back");
		Assert.True(Aktivan("Grad_Ekran"));
		Linija("click Polje_exit");
		Assert.Equal(new[] { "Kuhinja_Soba" }, Aktivni(Sobe));
		Assert.Equal(1f, Zvuci.mZvuci.Zvuk_27.volume);
		// Only item 13 is in stock now, so the label shows its count of 1.
		Assert.Equal("1", Tekst("tekst_ispod_namirnice"));
		// 12 coins are fewer than the price of liquids Dugme1, which is item 1.
		PlayerPrefs.SetInt("broj_novcica", 12);
		Linija("click dugme_kupovina_namirnica");
		Linija("click dugme_tecnosti");
		Linija("click Dugme1");
		Assert.True(Aktivan("NotEnoughCoinsDijalog"));
		Assert.Equal(0, PlayerPrefsX.GetIntArray("namirnice", 0, 94)[1]);
		Linija("click dugme_Go_to_shop");
		Assert.True(Aktivan("Shop_Ekran"));
		Assert.False(Aktivan("NotEnoughCoinsDijalog"));
		// Go to shop in the locked-food dialog opens the coin shop too.
		Linija("click Full_Screen/Shop_Ekran/Polje_exit");
		Assert.False(Aktivan("Shop_Ekran"));
		Linija("click Dugme5");
		Assert.True(Aktivan("Locked_Food_Dijalog"));
		Linija("click dugme_Go_to_shop");
		Assert.True(Aktivan("Shop_Ekran"));
		Assert.False(Aktivan("Locked_Food_Dijalog"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void KupatiloToaletSapunIspiranjeINagradaKadJePaloIspodPedeset()
	{
		// EnergijaKupatilo is the key of the health need, which starts here at 30.
		PlayerPrefs.SetInt("EnergijaKupatilo", 30);
		KodLjubimca();
		Linija("click dugme_health");
		Linija("click dugme_sapun");
		// Soap takes 30 to 75, the toilet leaves it at 75, and the shower fills it to 100.
		Assert.Equal(75, Energija.Get_Enerija_Zdravlje());
		Linija("click dugme_wc");
		Assert.Equal(75, Energija.Get_Enerija_Zdravlje());
		Linija("click dugme_tus");
		Assert.Equal(100, Energija.Get_Enerija_Zdravlje());
		Assert.False(EnergyKontroler.prljavJe || EnergyKontroler.pishkiMuSe);
		// A shower from below 50 pays 5 coins (1000 → 1005) and shows the coin.
		Assert.Equal(1005, PlayerPrefs.GetInt("broj_novcica"));
		Assert.True(Aktivan("novcic"));
		Assert.Equal("100 %", GameObject.Find("TopInterfejs").GetComponent<TopInterfejs>().tekstovi_procenti_soba[2].GetComponent<TextMesh>().text);
		// Dropped to 60 and rinsed: no reward. Dropped below 50, to the toilet, soaped and rinsed: no reward either,
		// since the toilet already lifted it to 50; rinsed straight from below 50: the reward again.
		Linija("pause");
		// 800 s at 20 s a point is 40 points, so 100 → 60.
		Odsutan(800 / 3600.0);
		Linija("resume");
		Assert.Equal(60, Energija.Get_Enerija_Zdravlje());
		Linija("click dugme_wc");
		Assert.Equal(60, Energija.Get_Enerija_Zdravlje());
		Linija("click dugme_tus");
		Assert.Equal(100, Energija.Get_Enerija_Zdravlje());
		Assert.Equal(1005, PlayerPrefs.GetInt("broj_novcica"));
		Linija("pause");
		// 1200 s is 60 points, so 100 → 40. The toilet then lifts the value to 50.
		Odsutan(1200 / 3600.0);
		Linija("resume");
		Assert.Equal(40, Energija.Get_Enerija_Zdravlje());
		Linija("click dugme_wc");
		Assert.Equal(50, Energija.Get_Enerija_Zdravlje());
		Linija("click dugme_sapun");
		Linija("click dugme_tus");
		// No reward, because the wash started from 50 and not below it.
		Assert.Equal(1005, PlayerPrefs.GetInt("broj_novcica"));
		Linija("pause");
		Odsutan(1200 / 3600.0);
		Linija("resume");
		// After another 60 points away, a shower straight from below 50 pays again (1010). Washing
		// adds no XP.
		Linija("click dugme_tus");
		Assert.Equal(100, Energija.Get_Enerija_Zdravlje());
		Assert.Equal(1010, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Equal(0, PlayerPrefs.GetInt("xp_igraca"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SvetloUspavljujeSpavanjePuniPaBudiIPesmaSePustaIGasi()
	{
		KodLjubimca();
		// The bedroom shows its hint.
		Linija("click dugme_spavanje");
		Assert.True(Aktivan("Oblacic3"));
		Linija("click dugme_svetlo");
		// The light switch puts the pet to sleep, with the dark overlay and the sleep particles
		// on, and animation 30.
		Assert.True(EnergyKontroler.spavaTrenutno && Aktivan("mrak") && Aktivan("partikli_spavanja"));
		Assert.Equal(30, Animacija);
		Linija("wait 0.1");
		// Reklame(3) is called within 0.1 s of falling asleep.
		Assert.Contains("Reklame(3)", NoviPozivi);
		Linija("wait 20");
		// Asleep, sleep rises a point each 20 s while the others drain; XP 1 for every other point.
		Assert.Equal(new[] { 24, 54, 64, 86 }, Potrebe);
		Assert.Equal(1, PlayerPrefs.GetInt("xp_igraca"));
		// Left asleep: three minutes away give 9 more, and the bedroom comes back.
		Linija("pause");
		// Pausing while asleep saves "da".
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Odsutan(0.05);
		Linija("resume");
		Assert.Equal(95, Energija.Get_Enerija_Spavaca());
		// A pet left asleep brings the return to the bedroom instead of the living room.
		Assert.Equal(new[] { "Spavaca_Soba" }, Aktivni(Sobe));
		Assert.True(EnergyKontroler.spavaTrenutno);
		Linija("click dugme_svetlo");
		Assert.False(EnergyKontroler.spavaTrenutno || Aktivan("mrak") || Aktivan("partikli_spavanja"));
		// A second press of the light wakes the pet, and the animation is back to 0.
		Assert.Equal(0, Animacija);
		Linija("click dugme_radio");
		Assert.True(Aktivan("Songs_Dijalog"));
		// Song 1's length is shown as minutes:seconds without padding.
		Assert.Equal("2:0", GameObject.Find("Dijalozi/Songs_Dijalog/Pesma1/Trajanje").GetComponent<TextMesh>().text);
		Linija("click Pesma1");
		Assert.True(Aktivan("Dijalozi/Songs_Dijalog/Pesma1/Pesmica") && Aktivan("Dijalozi/Songs_Dijalog/Pesma1/On"));
		// A second tap on the playing song stops it.
		Linija("click Pesma1");
		Assert.False(Aktivan("Dijalozi/Songs_Dijalog/Pesma1/Pesmica"));
		Linija("back");
		Assert.False(Aktivan("Songs_Dijalog"));
		// Closed while a song plays, it opens again at the next tap, with the songs stopped.
		Linija("click dugme_radio");
		Linija("click Pesma1");
		// Dugme_exit closes the dialog in the middle of a song.
		Linija("click Dugme_exit");
		Linija("click dugme_radio");
		Assert.True(Aktivan("Songs_Dijalog") && !Aktivan("Dijalozi/Songs_Dijalog/Pesma1/Pesmica"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PreumornomSeNudiNapitakSpavacaIliGrad()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		KodLjubimca();
		Linija("click dugme_mini_games");
		// With sleep at 5, mini-game Dugme2 opens the too-tired dialog, which shows 0 potions.
		Linija("click Dugme2");
		Assert.Equal("0", Tekst("kolicina_napitaka"));
		// The sleep button closes that dialog and goes to the bedroom.
		Linija("click dugme_spavaca");
		Assert.Equal(new[] { "Spavaca_Soba" }, Aktivni(Sobe));
		Assert.False(Aktivan("TooTiredToPlayDijalog"));
		Linija("click dugme_play_room");
		Linija("click dugme_mini_games");
		Linija("click Dugme2");
		// With no potions, the energy button opens the city screen and saves 2 in
		// grad_ukljucen_start.
		Linija("click dugme_energy");
		Assert.True(Aktivan("Grad_Ekran"));
		Assert.Empty(Aktivni(Sobe));
		Assert.Equal(2, PlayerPrefs.GetInt("grad_ukljucen_start"));
		Linija("click Polje_exit");
		// One potion in slot 1 of the 7 slots.
		PlayerPrefsX.SetIntArray("napici", new[] { 0, 1, 0, 0, 0, 0, 0 });
		Linija("click dugme_play_room");
		Linija("click dugme_mini_games");
		Linija("click Dugme2");
		Assert.Equal("1", Tekst("kolicina_napitaka"));
		Linija("click dugme_energy");
		// Drinking it fills sleep to 100 and uses up the potion.
		Assert.Equal(100, Energija.Get_Enerija_Spavaca());
		Assert.Equal(0, PlayerPrefsX.GetIntArray("napici", 0, 7)[1]);
		Assert.False(Aktivan("TooTiredToPlayDijalog") || EnergyKontroler.umoranJe);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void DnevnaSobaIgreKlavirIKovcezicSaVideom()
	{
		KodLjubimca();
		Linija("click dugme_mini_games");
		Assert.True(Aktivan("Mini_Games_Ekran"));
		Assert.Empty(Aktivni(Sobe));
		Linija("click Polje_exit");
		Assert.Equal(new[] { "Dnevna_Soba" }, Aktivni(Sobe));
		Linija("click dugme_klavir");
		// While the piano is open, the next and mini-games buttons are hidden.
		Assert.True(Aktivan("klavir") && !Aktivan("dugme_next") && !Aktivan("dugme_mini_games"));
		Linija("click Nota3");
		Linija("click Nota3");
		// Each tap on a note plays only that note's source.
		Assert.Equal(2, GameObject.Find("Nota3").GetComponent<AudioSource>().BrojPustanja);
		Assert.Equal(0, GameObject.Find("Nota4").GetComponent<AudioSource>().BrojPustanja);
		Linija("click dugme_za_iskljucivanje_klavira");
		Assert.True(!Aktivan("klavir") && Aktivan("dugme_next") && Aktivan("dugme_mini_games"));
		// The chest stays hidden until the Android side reports a video.
		Assert.False(Aktivan("dugme_kovcezic"));
		Linija("native Komunikacija ImaVideo 1");
		// The first two taps ask first. Go to shop in that dialog starts the video.
		for (int i = 0; i < 2; i++)
		{
			Linija("click dugme_kovcezic");
			Assert.True(Aktivan("WatchVideoForCoinsDijalog"));
			Linija("click dugme_Go_to_shop");
			Assert.False(Aktivan("WatchVideoForCoinsDijalog"));
		}
		Linija("click dugme_kovcezic");
		Assert.False(Aktivan("WatchVideoForCoinsDijalog"));
		// Three video calls in total: two through the dialog and one direct.
		Assert.Equal(3, NoviPozivi.Count(p => p == "Video_Reklame()"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SwipePrekoLjubimcaPustaAnimacijuVecegPomeraja()
	{
		KodLjubimca();
		// Both axes pass the tap limit on the first frame of the move; the larger one decides.
		GameObject cilj = new GameObject("Cilj");
		cilj.transform.position = GameObject.Find("Avatar").transform.position + new Vector3(4f, 6f, 0);
		Linija("drag Avatar Cilj");
		// Offset (4, 6): the y distance is larger, giving animation 4.
		Assert.Equal(4, Animacija);
		cilj.transform.position = GameObject.Find("Avatar").transform.position + new Vector3(-6f, 4f, 0);
		Linija("drag Avatar Cilj");
		// Offset (−6, 4): the x distance is larger in size, giving animation 3.
		Assert.Equal(3, Animacija);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void UvoSlusaPetSekundiPaLjubimacPonavljaABezDozvoleTost()
	{
		KodLjubimca();
		Linija("click Dugme_Slusaj");
		Linija("click Dugme_Slusaj");
		// Each tap before an answer asks for the microphone, yet only one toast appears for the
		// two taps.
		Assert.Equal(2, NoviPozivi.Count(p => p == "CheckMicPermision(\"aaa\")"));
		Assert.Equal(new[] { "Toastuj(\"" + Spisak_Tekstova.tekst_za_permisiju + "\")" }, NoviPozivi.Where(p => p.StartsWith("Toastuj")));
		Assert.False(Aktivan("Mikrofon_2D_pet"));
		// The second answer of the Android side after the permission was asked: granted, so it listens.
		PlayerPrefs.SetInt("ProverenaPermisijaPrviPut", 2);
		Linija("native Komunikacija ImaPermisiju microphone");
		Assert.True(Aktivan("Mikrofon_2D_pet") && Aktivan("ikonica_slusa"));
		// Listening sets sound 8 to volume 0.
		Assert.Equal(0f, Zvuci.mZvuci.Zvuk_8.volume);
		Linija("wait 5.1");
		// After 5 s listening turns to talking: animation 12, and the sound is back.
		Assert.True(Aktivan("ikonica_prica"));
		Assert.Equal(12, Animacija);
		Assert.Equal(1f, Zvuci.mZvuci.Zvuk_8.volume);
		Linija("wait 5.5");
		// About 10.5 s after the start the ear icon is back and the microphone is off.
		Assert.True(Aktivan("ikonica_uvo") && !Aktivan("Mikrofon_2D_pet"));
		Assert.Equal(0, Animacija);
		// Granted now: a tap listens at once; refused again, the taps only toast.
		Linija("click Dugme_Slusaj");
		Assert.True(Aktivan("Mikrofon_2D_pet") && Aktivan("ikonica_slusa"));
		// Waiting 11 s lets the whole listen-and-talk cycle finish.
		Linija("wait 11");
		Linija("native Komunikacija NemaPermisiju microphone");
		Linija("click Dugme_Slusaj");
		Linija("click Dugme_Slusaj");
		Assert.True(Aktivan("ikonica_uvo") && !Aktivan("Mikrofon_2D_pet"));
		// The two taps after the refusal add one toast, so there are two since KodLjubimca.
		Assert.Equal(2, NoviPozivi.Count(p => p.StartsWith("Toastuj")));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PovratakIzMiniIgreDajeNovciceXPIMenjaPotrebe()
	{
		KodLjubimca();
		Linija("click dugme_mini_games");
		Linija("click Dugme6");
		Linija("wait 0.05");
		// Dugme6 has loaded level 7 after 0.05 s.
		Assert.Equal(7, Application.loadedLevel);
		// What two games played would have left.
		PlayerPrefs.SetInt("dodati_novcici_", 30);
		PlayerPrefs.SetInt("odigrana_partija", 2);
		// The tutorial, the pause button and quit lead back from the mini-game.
		Linija("click Tutorijal");
		Linija("click DugmePauza");
		Linija("click Quit");
		Linija("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Aktivan("Mini_Games_Ekran"));
		// 1000 + 30 coins. Both keys are reset to 0, so the games are paid only once.
		Assert.Equal(1030, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Equal(0, PlayerPrefs.GetInt("dodati_novcici_"));
		Assert.Equal(0, PlayerPrefs.GetInt("odigrana_partija"));
		// 5 XP for the return, and the living room's 50 points give their XP too.
		Assert.Equal(new[] { 75, 45, 65, 75 }, Potrebe);
		Assert.Equal(55, PlayerPrefs.GetInt("xp_igraca"));
		Assert.Empty(Engine.Izuzeci);
	}
}
