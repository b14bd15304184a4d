// Scene 1, coins: the coin shop, purchases, double coins, the special offer, free coins, the small dialogs and ads.
// The Android side grants nothing: a purchase or a reward comes only as the message the activity would send.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Novcici : Igra
{
	/// <summary>The first run after the tutorial, at the living room.</summary>
	void DoSobe()
	{
		DoLjubimca();
		// Cleared once the room is reached, so Poziva counts only the calls the test's own steps
		// cause.
		AndroidJavaObject.Pozivi.Clear();
	}

	/// <summary>A later run of the program on the same saves, up to the living room.</summary>
	void PonovoDoSobe()
	{
		Pokreni();
		// 8 s is the wait each run needs here to reach the living room.
		Linija("wait 8");
	}

	/// <summary>The app goes to the background for some minutes and comes back.</summary>
	void Odsutan(int minuta)
	{
		Linija("pause");
		// The moved exit time is written between pause and resume, and resume reads it.
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddMinutes(-minuta).ToBinary().ToString());
		Linija("resume");
	}

	/// <summary>
	/// The coin balance, which is 1000 at the start of these tests.
	/// </summary>
	static int Stanje { get { return PlayerPrefs.GetInt("broj_novcica"); } }
	/// <summary>
	/// Counts exact matches only, so the arguments must match too.
	/// </summary>
	static int Poziva(string poziv) { return AndroidJavaObject.Pozivi.Count(p => p == poziv); }
	static Shop_Ekran Shop { get { return GameObject.Find("Shop_Ekran").GetComponent<Shop_Ekran>(); } }
	/// <summary>The shop's shown buttons, top to bottom.</summary>
	static string[] Vidljivi() { return Shop.dugmici.Where(d => d.gameObject.activeSelf).OrderByDescending(d => d.localPosition.y).Select(d => d.name).ToArray(); }
	/// <summary>
	/// The price labels, in the shop's own order.
	/// </summary>
	static string[] Cene() { return Shop.cene_sa_store_a.Select(c => c.text).ToArray(); }
	/// <summary>
	/// Parses "m:s" into seconds without needing padding: "30:0" → 30 × 60 + 0 = 1800.
	/// </summary>
	static int Sekundi(string mmss) { string[] d = mmss.Split(':'); return int.Parse(d[0]) * 60 + int.Parse(d[1]); }

	static readonly string[] Paketi = { "Paket1", "Paket2", "Paket3", "Paket4", "Paket5" };

	[Fact]
	public void ProdavnicaKupujeKrozAndroidANovciciStizuPorukom()
	{
		DoSobe();
		Linija("click dugme_shop");
		Assert.True(Aktivan("Shop_Ekran"));
		// With no offer and no social apps, only the packs and double coins show.
		Assert.Equal(Paketi.Append("DupliNovcici"), Vidljivi());
		// Default prices. The seventh is the first offer's price and the eighth the second
		// offer's.
		Assert.Equal(new[] { "$2.99", "$1.99", "$4.99", "$9.99", "$19.99", "$49.99", "$1.99", "$4.99" }, Cene());
		Linija("click Paket3");
		// The purchase only asks the Android side. The balance stays at 1000 until the message
		// arrives.
		Assert.Equal(1, Poziva("KupiConsumableInApp(\"hoardofcoins\")"));
		Linija("wait 1");
		Assert.Equal(1000, Stanje);
		Assert.False(Aktivan("ReceivedCoinsDijalog"));
		Linija("native Game KupioHoardOfCoins hoardofcoins");
		Assert.Equal("+100000", Tekst("brojNovcica"));
		Assert.Equal(101000, Stanje);
		// The top label still shows 1000 while the received dialog is open, and updates after it
		// closes.
		Assert.Equal("1000", Tekst("Novcici_tekst"));
		Linija("click dugme_close");
		Linija("wait 1");
		Assert.False(Aktivan("ReceivedCoinsDijalog"));
		Assert.Equal("101000", Tekst("Novcici_tekst"));
		Linija("click Polje_exit");
		Assert.False(Aktivan("Shop_Ekran"));
		Assert.True(Aktivan("Dnevna_Soba"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SvakiPaketTraziSvojProizvodIDonosiSvojeNovcice()
	{
		DoSobe();
		Linija("click dugme_shop");
		foreach (string paket in Paketi) Linija("click " + paket);
		// One product id per pack, in the order of the packs.
		Assert.Equal(new[] { "stashofcoins", "heapofcoins", "hoardofcoins", "mountainofcoins", "bankofcoins" }.Select(p => "KupiConsumableInApp(\"" + p + "\")"),
			AndroidJavaObject.Pozivi.Where(p => p.StartsWith("Kupi")));
		string[] poruke = { "Stash_of_Coins", "Heap_of_Coins", "Hoard_of_Coins", "Mountain_of_Coins", "Bank_of_Coins" };
		int[] iznosi = { 10000, 45000, 100000, 220000, 650000 };
		int ukupno = 1000;
		for (int i = 0; i < poruke.Length; i++)
		{
			// Each message adds its own pack's amount, checked against a running total.
			Linija("native Komunikacija Kupljen_" + poruke[i] + " x");
			ukupno += iznosi[i];
			Assert.Equal(ukupno, Stanje);
			Assert.Equal("+" + iznosi[i], Tekst("brojNovcica"));
		}
	}

	[Fact]
	public void CeneStizuSaStoraKaoListaIOstaju()
	{
		DoSobe();
		Linija("click dugme_shop");
		// The first field is saved as the currency, and the eight prices follow in shop order.
		Linija("native Game Hvata_Cene_Sa_Stora EUR|2,49 EUR|1,49 EUR|3,99 EUR|7,99 EUR|15,99 EUR|39,99 EUR|1,49 EUR|3,99 EUR");
		Assert.Equal("EUR", PlayerPrefs.GetString("store_valuta"));
		Assert.Equal(new[] { "2,49 EUR", "1,49 EUR", "3,99 EUR", "7,99 EUR", "15,99 EUR", "39,99 EUR", "1,49 EUR", "3,99 EUR" }, Cene());
		// Longer than 6 characters: shrunk in proportion.
		Assert.Equal(0.09f * 6 / 9, Shop.cene_sa_store_a[4].transform.localScale.x, 4);
		PonovoDoSobe();
		Linija("click dugme_shop");
		// The store's prices are kept for the next run.
		Assert.Equal("2,49 EUR", Cene()[0]);
	}

	[Fact]
	public void DupliNovciciGaseSvojeDugmeIReklame()
	{
		DoSobe();
		Linija("click dugme_shop");
		Linija("click DupliNovcici");
		// Double coins is bought as a durable product, and nothing changes until the message.
		Assert.Equal(1, Poziva("KupiDurableInApp(\"doublecoins\")"));
		Assert.Equal(0, PlayerPrefs.GetInt("double_coins"));
		Linija("native Game KupioDoubleCoins doublecoins");
		Assert.Equal(1, PlayerPrefs.GetInt("double_coins"));
		// Once bought, DupliNovcici stays hidden, in this run and in the next.
		Assert.Equal(Paketi, Vidljivi());
		PonovoDoSobe();
		// What the mini-games read to double their coins.
		Assert.True(Podesavanja.DoubleCoins);
		Linija("click dugme_shop");
		Assert.Equal(Paketi, Vidljivi());
		// Away long enough for an ad: the update check goes, the ad does not.
		Odsutan(11);
		Assert.Contains("ProveriUpdate()", AndroidJavaObject.Pozivi);
		// With double coins bought, an 11-minute absence still checks for an update but shows no
		// ad.
		Assert.DoesNotContain(AndroidJavaObject.Pozivi, p => p.StartsWith("Reklame("));
	}

	[Fact]
	public void PosebnaPonudaOdbrojavaKupujeSeIZatvara()
	{
		DoSobe();
		// The Android side starts an offer by writing these saved keys.
		PlayerPrefs.SetInt("spec_offer_setuj", 1);
		PlayerPrefs.SetInt("spec_offer_aktivan", 1);
		PonovoDoSobe();
		Assert.True(Aktivan("SpecialOfferHolder"));
		// Below level 15 the small offer is the one logged.
		Assert.Equal(1, Poziva("Flurry_Event(\"malapromocija30\")"));
		int ostalo = Sekundi(Tekst("vreme"));
		// Half an hour is 1800 s, minus up to 10 s spent reaching the room.
		Assert.InRange(ostalo, 1790, 1800);
		Linija("wait 3");
		Assert.Equal(ostalo - 3, Sekundi(Tekst("vreme")));
		Linija("click dugme_shop");
		// Ponuda1 leads the shop's list while the offer runs.
		Assert.Equal(new[] { "Ponuda1" }.Concat(Paketi).Append("DupliNovcici"), Vidljivi());
		Linija("click Polje_exit");
		Linija("click SpecialOffersDugme");
		Assert.Equal("+24000", Tekst("novcici_koji_se_dobijaju"));
		Assert.Equal("$1.99", Tekst("cena"));
		Linija("click Dugme_Buy_Now");
		Assert.Equal(1, Poziva("KupiConsumableInApp(\"specialoffer1\")"));
		// Buy now closes the dialog, but the offer stays until the purchase message.
		Assert.False(Aktivan("SpecialOffersDijalog"));
		Assert.True(Aktivan("SpecialOfferHolder"));
		Assert.Equal(1000, Stanje);
		Linija("native Komunikacija KupioSpecialOffer1 specialoffer1");
		Assert.False(Aktivan("SpecialOfferHolder"));
		Assert.Equal(0, PlayerPrefs.GetInt("spec_offer_aktivan"));
		// 1000 + 24000.
		Assert.Equal(25000, Stanje);
		Assert.Equal("+24000", Tekst("brojNovcica"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void IznadPetnaestogNivoaDrugaPonudaPoCeniSaStora()
	{
		DoSobe();
		PlayerPrefs.SetInt("lvl_igraca", 16);
		PlayerPrefs.SetInt("spec_offer_setuj", 1);
		PlayerPrefs.SetInt("spec_offer_aktivan", 1);
		PonovoDoSobe();
		// At level 16 the large offer is logged.
		Assert.Equal(1, Poziva("Flurry_Event(\"velikapromocija30\")"));
		Linija("click dugme_shop");
		// The eighth price, $5.49, is the one the second offer shows.
		Linija("native Komunikacija Hvata_Cene_Sa_Stora $|1|2|3|4|5|6|7|$5.49");
		Assert.Equal("Ponuda2", Vidljivi()[0]);
		Linija("click Ponuda2");
		Assert.Equal(1, Poziva("KupiConsumableInApp(\"specialoffer2\")"));
		Linija("click Polje_exit");
		Linija("click SpecialOffersDugme");
		Assert.Equal("+120000", Tekst("novcici_koji_se_dobijaju"));
		Assert.Equal("$5.49", Tekst("cena"));
		// Quit closes the dialog without a second purchase request.
		Linija("click Dugme_Quit");
		Assert.False(Aktivan("SpecialOffersDijalog"));
		Assert.Equal(1, Poziva("KupiConsumableInApp(\"specialoffer2\")"));
		Linija("native Komunikacija KupioSpecialOffer2 specialoffer2");
		// 1000 + 120000.
		Assert.Equal(121000, Stanje);
		Assert.False(Aktivan("SpecialOfferHolder"));
	}

	[Fact]
	public void PonudaDrziSvojSatProveravaSePosleVisePolaSataIIstice()
	{
		DoSobe();
		Linija("pause");
		PlayerPrefs.SetInt("spec_offer_setuj", 1);
		PlayerPrefs.SetInt("spec_offer_aktivan", 1);
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddMinutes(-20).ToBinary().ToString());
		Linija("resume");
		// A 20-minute absence does not start the saved offer.
		Assert.False(Aktivan("SpecialOfferHolder"));
		Odsutan(31);
		// A 31-minute absence does, with a fresh 30:0.
		Assert.True(Aktivan("SpecialOfferHolder"));
		Assert.Equal("30:0", Tekst("vreme"));
		string istek = PlayerPrefs.GetString("VremeIstekaPonude");
		// A later run goes on with the same half hour.
		PonovoDoSobe();
		Assert.True(Aktivan("SpecialOfferHolder"));
		Assert.Equal(istek, PlayerPrefs.GetString("VremeIstekaPonude"));
		// The same saved expiry holds, minus the seconds the restart took.
		Assert.InRange(Sekundi(Tekst("vreme")), 1780, 1799);
		// The half hour runs out while the app is in the background.
		Linija("pause");
		// The expiry is moved 1 s into the past while paused, so resume ends the offer.
		PlayerPrefs.SetString("VremeIstekaPonude", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
		Linija("resume");
		Assert.False(Aktivan("SpecialOfferHolder"));
		Assert.Equal(0, PlayerPrefs.GetInt("spec_offer_aktivan"));
	}

	[Fact]
	public void TvitSeNudiSaAplikacijomIPlacaJednom()
	{
		DoSobe();
		Linija("native Komunikacija ImaTwitterApp twitter");
		Linija("click dugme_shop");
		// With the Twitter app reported, Tvit and Zaprati show.
		Assert.Equal(Paketi.Concat(new[] { "DupliNovcici", "Tvit", "Zaprati" }), Vidljivi());
		Linija("click Tvit");
		Assert.Equal(1, Poziva("Tvitni(0)"));
		Linija("wait 2");
		Assert.Equal(1000, Stanje);
		Linija("native Game Tvitovao tweet");
		Linija("native Game Tvitovao tweet");
		Linija("wait 2");
		// Two messages pay 200 only once.
		Assert.Equal(1200, Stanje);
		Assert.Equal("+200", Tekst("brojNovcica"));
		Linija("click dugme_close");
		// Tvit is hidden once the dialog closes.
		Assert.Equal(Paketi.Concat(new[] { "DupliNovcici", "Zaprati" }), Vidljivi());
		Linija("native Game Tvitovao tweet");
		Linija("wait 2");
		Assert.Equal(1200, Stanje);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void DrustveneNagradeStizuJednomIGaseSvojaDugmadAPozivPlacaSvaki()
	{
		DoSobe();
		foreach (string app in new[] { "ImaVKApp", "ImaYoutubeApp", "ImaFacebookApp", "ImaTwitterApp", "ImaVideo" }) Linija("native Komunikacija " + app + " x");
		Linija("click dugme_shop");
		Assert.Equal(new[] { "Video" }.Concat(Paketi).Concat(new[] { "DupliNovcici", "VK", "YouTube", "Lajk", "Lajk2", "Share", "Tvit", "Zaprati" }), Vidljivi());
		// 14 buttons, 8 in view: the list scrolls 6 steps.
		Assert.Equal(6f, Shop.SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_);
		// Scrolled to a step before the end, a short drag up stops the list on the end, not past it.
		Transform lista = Shop.SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().objekat_koji_se_pomera;
		// Dragging from Paket4 up to Video moves the list to step 5.
		Linija("drag Paket4 Video");
		Linija("wait 2");
		Assert.Equal(5f, lista.localPosition.y);
		// The finger target is 0.87 above Video, a short drag past the last step.
		new GameObject("Prst").transform.position = GameObject.Find("Video").transform.position + new Vector3(0, 0.87f, 0);
		Linija("drag Video Prst");
		Linija("wait 2");
		Assert.Equal(6f, lista.localPosition.y);
		AndroidJavaObject.Pozivi.Clear();
		// One call per button. Calls containing _Event are filtered out of the comparison.
		foreach (string dugme in new[] { "VK", "YouTube", "Lajk", "Lajk2", "Share", "Tvit", "Zaprati" }) Linija("click " + dugme);
		Assert.Equal(new[] { "Rusko_Govno()", "YouTubeFja()", "Lajkuj()", "Lajkuj_2()", "ShareUj()", "Tvitni(0)", "Tvitni_Zaprati()" },
			AndroidJavaObject.Pozivi.Where(p => !p.Contains("_Event")));
		string[] poruke = { "Zapratio_na_ruskom_govnetu", "Zapratio", "Lajkovao", "Lajkovao_2", "Shareovao", "YoutubeSubscribovao" };
		for (int krug = 0; krug < 2; krug++)
		{
			foreach (string p in poruke) Linija("native Game " + p + " x");
			Linija("wait 4");
			// The six messages add 1000 once, for 2000 in total. The second round adds nothing.
			Assert.Equal(1000 + 200 + 150 + 200 + 200 + 150 + 100, Stanje);
		}
		Linija("click dugme_close");
		Assert.Equal(new[] { "Video" }.Concat(Paketi).Concat(new[] { "DupliNovcici", "Tvit" }), Vidljivi());
		// The 8 buttons left all fit, so there is nothing to scroll.
		Assert.Equal(0f, Shop.SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_);
		Linija("native Game Inviteovao x");
		Linija("native Game Inviteovao x");
		// Each invite pays 300, both times.
		Assert.Equal(2000 + 600, Stanje);
	}

	[Fact]
	public void YouTubeIShareSePlacajuPoPovratkuUIgru()
	{
		DoSobe();
		Linija("native Komunikacija ImaYoutubeApp x");
		Linija("native Komunikacija ImaFacebookApp x");
		Linija("click dugme_shop");
		Linija("click YouTube");
		Assert.Equal(1, Poziva("YouTubeFja()"));
		Linija("pause");
		Linija("resume");
		Linija("wait 2");
		// YouTube pays 100 once the game comes back from the background.
		Assert.Equal(1100, Stanje);
		Linija("click dugme_close");
		Linija("click Share");
		Assert.Equal(1, Poziva("ShareUj()"));
		Linija("pause");
		Linija("resume");
		Linija("wait 2");
		// Share pays 150 the same way.
		Assert.Equal(1250, Stanje);
		Linija("click dugme_close");
		Assert.DoesNotContain("YouTube", Vidljivi());
		Assert.DoesNotContain("Share", Vidljivi());
		Linija("pause");
		Linija("resume");
		Linija("wait 2");
		// Neither pays a second time.
		Assert.Equal(1250, Stanje);
	}

	[Fact]
	public void NagradniVideoPlacaSamoOdgledanSnimak()
	{
		DoSobe();
		Linija("click dugme_shop");
		// The video button is hidden until ImaVideo, and then it is first in the list.
		Assert.DoesNotContain("Video", Vidljivi());
		Linija("native Komunikacija ImaVideo x");
		Assert.Equal("Video", Vidljivi()[0]);
		Linija("click Video");
		Assert.Equal(1, Poziva("Video_Reklame()"));
		// The game is muted while the video plays.
		Assert.Equal(0f, AudioListener.volume);
		Linija("native Komunikacija Odgledan_Video x");
		// A watched video pays 200 and restores the volume. Proveri_Video has been called twice by
		// then.
		Assert.Equal(1200, Stanje);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(2, Poziva("Proveri_Video()"));
		Linija("click dugme_close");
		Linija("click Video");
		Linija("native Komunikacija Greska_Video x");
		// An error pays nothing but still restores the volume.
		Assert.Equal(1200, Stanje);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void KovcezicDvaPutaPitaPaOdmahPustaVideo()
	{
		DoSobe();
		Assert.False(Aktivan("dugme_kovcezic"));
		Linija("native Komunikacija ImaVideo x");
		Linija("click dugme_kovcezic");
		Assert.True(Aktivan("WatchVideoForCoinsDijalog"));
		Linija("click dugme_close");
		Assert.False(Aktivan("WatchVideoForCoinsDijalog"));
		// Closing the dialog plays no video.
		Assert.Equal(0, Poziva("Video_Reklame()"));
		Linija("click dugme_kovcezic");
		Linija("click dugme_Go_to_shop");
		Assert.False(Aktivan("WatchVideoForCoinsDijalog"));
		Assert.Equal(1, Poziva("Video_Reklame()"));
		Linija("click dugme_kovcezic");
		Assert.False(Aktivan("WatchVideoForCoinsDijalog"));
		// The third tap plays the video without asking.
		Assert.Equal(2, Poziva("Video_Reklame()"));
		Linija("native Komunikacija NemaVideo x");
		Assert.False(Aktivan("dugme_kovcezic"));
	}

	[Fact]
	public void OcenaSeNudiOdCetvrtogUlaskaKadJeNaMrezi()
	{
		DoSobe();
		// Three saved entries, so the next run is the fourth.
		PlayerPrefs.SetInt("broj_ulazaka_u_igru", 3);
		// Nobody answers the online check: no rate dialog.
		PonovoDoSobe();
		Assert.Contains("Proveri_Net_za_Rate()", AndroidJavaObject.Pozivi);
		Assert.False(Aktivan("RateDijalog_1"));
		// The Android side answers the check, asked as the scene loads, before the scene starts.
		Pokreni();
		// Waits at most 600 × 1/30 s = 20 s for scene 1.
		for (int i = 0; i < 600 && Application.loadedLevel != 1; i++) Program.Cekaj(1f / 30);
		Linija("native Komunikacija Ima_Net_za_rate online");
		Assert.True(Aktivan("RateDijalog_1"));
		Linija("click Dugme_Yes");
		Assert.False(Aktivan("RateDijalog_1"));
		Assert.True(Aktivan("RateDijalog_2"));
		Linija("click Dugme_Yes");
		Assert.False(Aktivan("RateDijalog_2"));
		Assert.Equal(1, Poziva("Rate()"));
	}

	[Fact]
	public void ImeLjubimcaSePitaJednomPosleTutorijala()
	{
		Linija("wait 8");
		// A first run: skipping the tutorial leads to the name dialog, not the room.
		Linija("click Skip");
		Linija("wait 1");
		Assert.True(Aktivan("NameYourPetParent"));
		Assert.False(Aktivan("Dnevna_Soba"));
		Linija("back");
		Assert.False(Aktivan("NameYourPetParent"));
		PonovoDoSobe();
		// The pet's name is not asked again on the next run.
		Assert.False(Aktivan("NameYourPetParent"));
		Assert.True(Aktivan("Dnevna_Soba"));
	}

	[Fact]
	public void TryTheseVodiUDnevnuSobu()
	{
		DoSobe();
		Linija("click dugme_kuhinja");
		// Nothing in the game opens it; the scene may hold it open.
		GameObject.Find("Dijalozi").transform.Find("TryTheseDijalog").gameObject.SetActive(true);
		Linija("click Dugme_Quit");
		Assert.False(Aktivan("TryTheseDijalog"));
		// Quitting it goes to the living room, not back to the kitchen.
		Assert.True(Aktivan("Dnevna_Soba"));
		Assert.False(Aktivan("Kuhinja_Soba"));
	}

	[Fact]
	public void PredpermisijaUSpavacojJavljaPristanak()
	{
		DoSobe();
		Linija("click dugme_spavanje");
		// In the bedroom this message opens the pre-permission dialog.
		Linija("native Komunikacija IzSistemaTraziPredPermisiju x");
		Assert.True(Aktivan("PredpermisijaZaNotif"));
		Linija("click dugme_ok");
		Assert.False(Aktivan("PredpermisijaZaNotif"));
		// OK saves 1 in both keys.
		Assert.Equal(1, PlayerPrefs.GetInt("predpermisijaNotif"));
		Assert.Equal(1, PlayerPrefs.GetInt("permisijaNotif"));
	}

	[Fact]
	public void PojacajZvukPosleNativnePorukeNaSledecemUlasku()
	{
		DoSobe();
		Pokreni();
		// The message arrives while the new run is loading, before the 8 s wait.
		Linija("native Komunikacija PumpUpVolume x");
		Linija("wait 8");
		Assert.True(Aktivan("Pump_up_volume_dijalog"));
		// The flag is cleared once the dialog has been shown.
		Assert.False(TopInterfejs.prikaziPumpUpDijalog);
		Linija("click dugme_OK");
		Assert.False(Aktivan("Pump_up_volume_dijalog"));
	}

	[Fact]
	public void NemaDovoljnoNovcicaVodiUProdavnicu()
	{
		DoSobe();
		PlayerPrefs.SetInt("broj_novcica", 5);
		Linija("click dugme_kuhinja");
		Linija("click dugme_kupovina_namirnica");
		Linija("click dugme_povrce");
		Linija("click Dugme1");
		Assert.True(Aktivan("NotEnoughCoinsDijalog"));
		Assert.Equal(5, Stanje);
		Linija("click dugme_Go_to_shop");
		Assert.False(Aktivan("NotEnoughCoinsDijalog"));
		Assert.True(Aktivan("Shop_Ekran"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void UpdateBanerNudiInstalaciju()
	{
		DoSobe();
		Linija("wait 5");
		// The update check has been made after 5 s.
		Assert.Equal(1, Poziva("ProveriUpdate()"));
		Linija("native Komunikacija ImaUpdate x");
		Assert.True(Aktivan("UpdateAvailableBanner"));
		Animation baner = GameObject.Find("UpdateAvailableBanner").GetComponent<Animation>();
		Linija("click DugmeInstall");
		Assert.Equal(1, Poziva("UpdateUjIgru()"));
		Linija("wait 1");
		Assert.False(Aktivan("UpdateAvailableBanner"));
		// It went up by its drop-in clip played backwards.
		Assert.Equal(new[] { "spusti_baner_update" }, baner.Pustene);
		// Shown again in the same scene: Install closes it again.
		Linija("native Komunikacija ImaUpdate x");
		// Install hides the banner a second time too.
		Linija("click DugmeInstall");
		Linija("wait 1");
		Assert.False(Aktivan("UpdateAvailableBanner"));
	}

	[Fact]
	public void UpdateSeProveravaJednomPoPokretanju()
	{
		DoSobe();
		Linija("wait 5");
		Assert.Equal(1, Poziva("ProveriUpdate()"));
		// Back from a mini-game: the same run.
		Linija("click dugme_mini_games");
		Linija("click Dugme6");
		Linija("wait 0.05");
		Linija("click Tutorijal");
		Linija("click DugmePauza");
		Linija("click Quit");
		Linija("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
		Linija("wait 6");
		// The return from a mini-game is the same run, so there is no second check.
		Assert.Equal(1, Poziva("ProveriUpdate()"));
		// The next run checks again.
		PonovoDoSobe();
		Linija("wait 5");
		// A new run makes one check again.
		Assert.Equal(1, Poziva("ProveriUpdate()"));
	}

	[Fact]
	public void ReklamaPosleOdsustvaANemaReklameIgraIde()
	{
		DoSobe();
		Odsutan(11);
		// An 11-minute absence brings one ad and an update check.
		Assert.Equal(1, Poziva("Reklame(1)"));
		Assert.Contains("ProveriUpdate()", AndroidJavaObject.Pozivi);
		Linija("click dugme_shop");
		Assert.True(Aktivan("Shop_Ekran"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void ReklameImajuRazmakOdTridesetSekundi()
	{
		DoSobe();
		Odsutan(5);
		// 5 minutes away is too short for an ad.
		Assert.Equal(0, Poziva("Reklame(1)"));
		Odsutan(11);
		// Right after the first ad, a second 11-minute absence falls inside the 30 s spacing.
		Odsutan(11);
		Assert.Equal(1, Poziva("Reklame(1)"));
		Linija("wait 30");
		Odsutan(11);
		// After 30 s the next absence brings an ad again.
		Assert.Equal(2, Poziva("Reklame(1)"));
	}
}
