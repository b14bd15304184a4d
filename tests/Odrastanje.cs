// Scene 1, growing up: XP and levels, the grow-up, level-up and level-progress screens, dress-up, room decor,
// and the first start of the saved dress-up data.
using System;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

public class Odrastanje : Igra
{
	/// <summary>A save past the egg and the tutorial, at a level with XP gathered on it and a size.</summary>
	static void Sacuvano(int nivo, int xp, int velicina)
	{
		PlayerPrefs.SetString("pokreniJednomTut", "sss");
		PlayerPrefs.SetInt("ZaIntro", 1);
		PlayerPrefs.SetInt("tutorial_zavrsen", 1);
		PlayerPrefs.SetInt("lvl_igraca", nivo);
		PlayerPrefs.SetInt("xp_igraca", xp);
		PlayerPrefs.SetInt("velicina_igraca", velicina);
	}

	/// <summary>Such a save: the loader brings the game to the living room.</summary>
	void Ljubimac(int nivo = 1, int xp = 0, int velicina = 0)
	{
		Sacuvano(nivo, xp, velicina);
		Pokreni();
		Linija("wait 8");
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>A round of Watch Out left through its pause screen: back to the pet, with the mini-game's XP.</summary>
	void IzIgre(int nivo, int xp, int velicina = 0)
	{
		Sacuvano(nivo, xp, velicina);
		PlayerPrefs.SetString("tutWatch", "aa");
		Pokreni();
		Application.LoadLevel(4);
		Linija("wait 0.05");
		Linija("click Tap");
		Linija("click PauzaDugme");
		Linija("click Quit");
		Linija("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		// What the mini-game's pause screen threw is not what these tests look at.
		Engine.Izuzeci.Clear();
	}

	const string Avatar = "Karakter_Holder/Karakter/Avatar/";
	static Color Boja(string ime) { return GameObject.Find(ime).GetComponent<SpriteRenderer>().color; }
	static Color Hex(int rgb) { return new Color(((rgb >> 16) & 255) / 255f, ((rgb >> 8) & 255) / 255f, (rgb & 255) / 255f); }
	static Leveli_Glavna Leveli { get { return GameObject.Find("Leveli_Glavna").GetComponent<Leveli_Glavna>(); } }
	static Dress_Up_Glavna.Element Element(int kategorija, int element)
	{
		return GameObject.Find("Menadzer_Podataka").GetComponent<Menadzer_Podataka>()._Dress_up_Glavna.niz_kategorija[kategorija].niz_elemenata[element];
	}
	/// <summary>The names of the active buttons of the dress-up slider.</summary>
	static string[] Dugmici { get { return GameObject.Find("Meniji/Slajder_i_kliker/Dugmici").transform.Cast<Transform>().Where(d => d.gameObject.activeSelf).Select(d => d.name).ToArray(); } }
	static void Klik(string dugme) { Program.Izvrsi("click Meniji/Slajder_i_kliker/" + dugme); Program.Izvrsi("wait 0.1"); }
	static string Slika(string ekran, int mesto) { Transform t = GameObject.Find("Full_Screen/" + ekran + "/Slicice" + mesto).transform; return t.childCount == 0 ? null : t.GetChild(0).name; }

	[Fact]
	public void SanDajeXPNoviNivoSePrikazujeIOstajePosleRestarta()
	{
		// Left asleep an hour ago at half sleep: the catch-up fills sleep by 50, which gives 25 XP.
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddHours(-1).ToBinary().ToString());
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50);
		Ljubimac(1, 80);
		Linija("wait 1.5");
		Assert.Equal(2, Leveli_Glavna.trenutni_nivo);
		Assert.Equal(5, PlayerPrefs.GetInt("xp_igraca"));
		Assert.True(Aktivan("Level_up_Ekran"));
		Assert.False(Aktivan("Grow_up_Ekran"));
		Assert.Equal("2", Tekst("Full_Screen/Level_up_Ekran/text_broj_levela_2"));
		Assert.Equal("LEVEL 2", Tekst("Full_Screen/Level_up_Ekran/text_broj_levela_1"));
		Assert.Equal("BABY", Tekst("Leveli_Glavna/tekst_velicina"));
		// Level 2 unlocks the wall decor (the shelf, 318, never shares the screen with it) and one drink.
		Assert.Equal(new[] { "Slicica_316_0(Clone)", "Namirnica_0_3(Clone)", null }, Enumerable.Range(0, 3).Select(i => Slika("Level_up_Ekran", i)));
		Assert.Empty(Engine.Izuzeci);

		// Sent to the background and closed there: the next start is at level 2, and the screen is not shown again.
		Linija("pause");
		Pokreni();
		Linija("wait 10");
		Assert.Equal(2, Leveli_Glavna.trenutni_nivo);
		Assert.False(Aktivan("Level_up_Ekran"));
	}

	[Fact]
	public void NoviNivoCekaPovratakKadSeScenaNapustiPrePrikaza()
	{
		// The return's 5 XP reach level 2; Mastermind is opened before the screen shows, and left again.
		IzIgre(1, 95);
		Linija("wait 0.6");
		Linija("click Dugme6");
		Linija("wait 0.05");
		Linija("click Tutorijal");
		Linija("click DugmePauza");
		Linija("click Quit");
		Linija("wait 2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Aktivan("Level_up_Ekran"));
	}

	[Fact]
	public void PorasliLjubimacUSvojojOdeciPosleDveSekundeVodiNaNoviNivoISvakiPutCeka()
	{
		PlayerPrefs.SetInt("Dress_Boje_Tela_kategorija", 2);
		PlayerPrefs.SetInt("Dress_Boje_Tela_dugme", 0);
		PlayerPrefs.SetInt("Dress_Paterni_kategorija", 5);
		PlayerPrefs.SetInt("Dress_Paterni_dugme", 1);
		// 5 XP for the return and 25 for the living room's fun: level 6 is the second size.
		IzIgre(5, 495);
		Linija("wait 2");
		Assert.Equal(6, Leveli_Glavna.trenutni_nivo);
		Assert.Equal(25, PlayerPrefs.GetInt("xp_igraca"));
		Assert.Equal(1, PlayerPrefs.GetInt("velicina_igraca"));
		Assert.Equal("KINDERGARTEN", Tekst("Leveli_Glavna/tekst_velicina"));
		Assert.True(Aktivan("Grow_up_Ekran"));
		Assert.False(Aktivan("Level_up_Ekran"));
		Assert.Equal(Hex(0xF2A7C3), Boja("Full_Screen/Grow_up_Ekran/Deo0/Child0"));
		Assert.True(Aktivan("Full_Screen/Grow_up_Ekran/Deo1/Child0"));

		Linija("wait 0.5");
		Linija("click Full_Screen/Grow_up_Ekran/Dugme_2");
		Assert.True(Aktivan("Grow_up_Ekran"));
		Linija("wait 1.5");
		Linija("click Full_Screen/Grow_up_Ekran/Dugme_2");
		Assert.False(Aktivan("Grow_up_Ekran"));
		Assert.True(Aktivan("Level_up_Ekran"));
		Assert.Equal("6", Tekst("Full_Screen/Level_up_Ekran/text_broj_levela_2"));

		// Level 11 is the next size: the lock holds again, here and on the level-up screen.
		Linija("wait 2");
		Linija("click Full_Screen/Level_up_Ekran/Polje_exit");
		Leveli.DodajXP(4000 - 25);
		Leveli.UkljuciReachedLevel(0f);
		Linija("wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("velicina_igraca"));
		Linija("click Full_Screen/Grow_up_Ekran/Dugme_1");
		Assert.True(Aktivan("Grow_up_Ekran"));
		Linija("wait 2");
		Linija("click Full_Screen/Grow_up_Ekran/Polje_exit");
		Assert.True(Aktivan("Level_up_Ekran"));
		Linija("click Full_Screen/Level_up_Ekran/Polje_exit");
		Assert.True(Aktivan("Level_up_Ekran"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void NoviNivoDajeNovciceOtkljucavaIPokazujeStvariKojeOtvarajuSvojMeni()
	{
		PlayerPrefs.SetString("setovan_jezik", "Arapski");
		IzIgre(2, 195);
		Linija("wait 2");
		Assert.True(Aktivan("Level_up_Ekran"));
		// 1000, the mini-game's 20, the level-3 bonus of 350.
		Assert.Equal(1370, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Equal("+350", Tekst("Full_Screen/Level_up_Ekran/text_broj_novcica"));
		Linija("wait 1.5");
		Assert.Equal("1370", Tekst("Novcici_tekst"));
		Assert.Equal(ArabicSupport.ArabicFixer.Fix(Spisak_Tekstova.level_string + " 3"), Tekst("Full_Screen/Level_up_Ekran/text_broj_levela_1"));
		// Level 3 unlocks a body colour, a pattern and a food.
		Assert.Equal("Slicica_2_0(Clone)", Slika("Level_up_Ekran", 0));
		Assert.Equal(Hex(0xF2A7C3), Boja("Full_Screen/Level_up_Ekran/Slicice0/Slicica_2_0(Clone)"));
		Assert.Equal("Slicica_5_0(Clone)", Slika("Level_up_Ekran", 1));
		Assert.Equal(Hex(0xFF8C42), Boja("Full_Screen/Level_up_Ekran/Slicice1/Slicica_5_0(Clone)"));
		Assert.StartsWith("Namirnica_", Slika("Level_up_Ekran", 2));
		Assert.True(Element(2, 0).otkljucan);
		Assert.False(Element(2, 0).kupljen);
		Assert.Equal(new[] { true, true }, PlayerPrefsX.GetBoolArray("otkljucani_elementi_2", false, 2));

		Linija("click Full_Screen/Level_up_Ekran/Dugme_1");
		Assert.False(Aktivan("Level_up_Ekran"));
		Assert.True(Aktivan("Spavaca_Soba"));
		Assert.True(Aktivan("Meniji"));
		Assert.Equal(new[] { "Dugme0", "Dugme1" }, Dugmici);
		Klik("Dugmici/Dugme0");
		Assert.Equal(Hex(0xF2A7C3), Boja(Avatar + "Deo0/Child0"));
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Get_It_Zeleno"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void DrugiNoviNivoPokazujeSamoSvojeStvariIHranaOtvaraProdavnicu()
	{
		// Level 11 unlocks a wall and a floor; level 12 only a carpet, then food.
		IzIgre(10, 995, 2);
		Linija("wait 2");
		Assert.Equal("Slicica_292_0(Clone)", Slika("Level_up_Ekran", 0));
		Assert.Equal("Slicica_294_0(Clone)", Slika("Level_up_Ekran", 1));
		int novcici = PlayerPrefs.GetInt("broj_novcica");
		Linija("wait 2");
		Linija("click Full_Screen/Level_up_Ekran/Polje_exit");
		Assert.False(Aktivan("Level_up_Ekran"));

		Leveli.DodajXP(1100 - 25);
		Leveli.UkljuciReachedLevel(0f);
		Linija("wait 0.1");
		Assert.Equal(novcici + 800, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Equal("Slicica_296_0(Clone)", Slika("Level_up_Ekran", 0));
		Assert.Equal(1, GameObject.Find("Full_Screen/Level_up_Ekran/Slicice0").transform.childCount);
		Assert.StartsWith("Namirnica_", Slika("Level_up_Ekran", 1));
		Assert.Null(Slika("Level_up_Ekran", 2));
		Linija("wait 2");
		Linija("click Full_Screen/Level_up_Ekran/Dugme_2");
		Assert.True(Aktivan("Grad_Ekran"));
		Assert.False(Aktivan("Meniji"));
		// The wall's picture is back in its pool, which hands it out once.
		PoolBoy bazen = GameObject.Find("Menadzer_Podataka").GetComponent<Menadzer_Podataka>()._Dress_up_Glavna.transform.Find("Bazen_Slicica_292_0").GetComponent<PoolBoy>();
		Assert.NotSame(bazen.Instanciraj_i_Aktiviraj(), bazen.Instanciraj_i_Aktiviraj());
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void ViseNivoaOdjednomJedanEkranAVelicinaIBonusImajuGranicu()
	{
		// Two levels at once, the second a new size: one grow-up screen, then one level-up with the bonus of level 7.
		Ljubimac(5);
		Leveli.DodajXP(500 + 600 + 50);
		Assert.Equal(7, Leveli_Glavna.trenutni_nivo);
		Assert.Equal(50, PlayerPrefs.GetInt("xp_igraca"));
		Leveli.UkljuciReachedLevel(0f);
		Linija("wait 2.1");
		Assert.Equal(1, PlayerPrefs.GetInt("velicina_igraca"));
		Linija("click Full_Screen/Grow_up_Ekran/Polje_exit");
		Assert.Equal("7", Tekst("Full_Screen/Level_up_Ekran/text_broj_levela_2"));
		Assert.Equal("+550", Tekst("Full_Screen/Level_up_Ekran/text_broj_novcica"));
		Assert.Equal(1550, PlayerPrefs.GetInt("broj_novcica"));
		Pokreni();
		Linija("wait 8");
		Assert.Equal(7, Leveli_Glavna.trenutni_nivo);
		Assert.Equal("KINDERGARTEN", Tekst("Leveli_Glavna/tekst_velicina"));
		Assert.False(Aktivan("Grow_up_Ekran") || Aktivan("Level_up_Ekran"));

		// From level 26 on the pet stays an adult; above level 34 the bonus is 2000.
		PlayerPrefs.SetInt("velicina_igraca", 5);
		PlayerPrefs.SetInt("lvl_igraca", 34);
		Pokreni();
		Linija("wait 8");
		Leveli.DodajXP(3400);
		Leveli.UkljuciReachedLevel(0f);
		Linija("wait 0.1");
		Assert.Equal(35, Leveli_Glavna.trenutni_nivo);
		Assert.Equal(5, PlayerPrefs.GetInt("velicina_igraca"));
		Assert.Equal("ADULT", Tekst("Leveli_Glavna/tekst_velicina"));
		Assert.False(Aktivan("Grow_up_Ekran"));
		Assert.Equal("+2000", Tekst("Full_Screen/Level_up_Ekran/text_broj_novcica"));
		Assert.Equal(3550, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void NapredakPokazujeLjubimcaIStvariSledecegNivoaKojeOtvarajuSvojMeni()
	{
		Ljubimac();
		Linija("click dugme_lvl");
		Assert.True(Aktivan("Level_progress_Ekran"));
		Assert.True(Aktivan("Karakter"));
		Assert.False(Aktivan("Dnevna_Soba"));
		// Level 2 unlocks the wall decor (the shelf, 318, never shares the screen with it) and a drink.
		Assert.Equal("Slicica_316_0(Clone)", Slika("Level_progress_Ekran", 0));
		Assert.Equal(Hex(0xA47148), Boja("Full_Screen/Level_progress_Ekran/Slicice0/Slicica_316_0(Clone)"));
		Assert.Equal("Namirnica_0_3(Clone)", Slika("Level_progress_Ekran", 1));
		Assert.Null(Slika("Level_progress_Ekran", 2));

		Linija("click Full_Screen/Level_progress_Ekran/Dugme_1");
		Assert.False(Aktivan("Level_progress_Ekran"));
		Assert.True(Aktivan("Dnevna_Soba"));
		Assert.True(Aktivan("Meniji"));
		Assert.Equal(new[] { "Dugme0" }, Dugmici);
		Klik("Dugmici/Dugme0");
		Assert.True(Aktivan("Dnevna_Soba/Dekor/Deo3/Child0"));
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Unlock"));

		// Shown again, it has its pictures once; the food opens the food shop.
		Klik("dugme_ok");
		Linija("click dugme_lvl");
		Assert.Equal(1, GameObject.Find("Full_Screen/Level_progress_Ekran/Slicice0").transform.childCount);
		Assert.Equal("Namirnica_0_3(Clone)", Slika("Level_progress_Ekran", 1));
		Linija("click Full_Screen/Level_progress_Ekran/Dugme_2");
		Assert.True(Aktivan("Grad_Ekran"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void OblacenjeKupujeIOblaciASacuvanoSeVracaPosleRestarta()
	{
		Ljubimac();
		Linija("click dugme_dress_up");
		Assert.True(Aktivan("Meniji"));
		Assert.False(Aktivan("dugme_next"));
		Assert.Equal(16, Dugmici.Length);
		Linija("drag Meniji/Slajder_i_kliker/Dugmici/Dugme2 Meniji/Slajder_i_kliker/Dugmici/Dugme1");
		// The list scrolls: dragged a step to the left, it flings on and settles two steps along.
		Linija("wait 1");
		Transform traka = GameObject.Find("Meniji/Slajder_i_kliker/Dugmici").transform;
		float x = traka.localPosition.x;
		Assert.Equal(-3.76f, x, 3);
		// A category opens at its start; back from it, the strip is where it was.
		Klik("Dugmici/Dugme0");
		Assert.Equal(new[] { "Dugme0", "Dugme1" }, Dugmici);
		Assert.Equal(0f, traka.localPosition.x);

		// A locked body colour: tried on, then bought with coins and kept on.
		Klik("Dugmici/Dugme0");
		Assert.Equal(Hex(0xF2A7C3), Boja(Avatar + "Deo0/Child0"));
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Unlock"));
		Assert.False(Element(2, 0).kupljen);
		Klik("dugme_Unlock");
		Assert.Equal(850, PlayerPrefs.GetInt("broj_novcica"));
		int prikazano = int.Parse(Tekst("Novcici_tekst"));
		Assert.True(prikazano > 850 && prikazano < 1000, "shown " + prikazano);
		Linija("wait 1");
		Assert.Equal("850", Tekst("Novcici_tekst"));
		Assert.True(Element(2, 0).kupljen && Element(2, 0).otkljucan);
		Assert.False(Aktivan("Meniji/Slajder_i_kliker/dugme_Unlock"));
		Assert.Equal(new[] { true, true }, PlayerPrefsX.GetBoolArray("kupljeni_elementi_2", false, 2));
		Assert.Equal(2, PlayerPrefs.GetInt("Dress_Boje_Tela_kategorija"));
		Assert.Equal(0, PlayerPrefs.GetInt("Dress_Boje_Tela_dugme"));
		Klik("dugme_back");
		Assert.Equal(x, traka.localPosition.x);
		Klik("dugme_back");
		Assert.False(Aktivan("Meniji"));
		Assert.True(Aktivan("dugme_next"));

		Pokreni();
		Linija("wait 8");
		Assert.Equal(Hex(0xF2A7C3), Boja(Avatar + "Deo0/Child0"));
		Assert.Equal("850", Tekst("Novcici_tekst"));
		Assert.True(Element(2, 0).kupljen);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void BezDovoljnoNovcicaNistaSeNeKupujeAIsprobanoSeSkida()
	{
		PlayerPrefs.SetInt("broj_novcica", 150);
		Ljubimac();
		Linija("click dugme_dress_up");
		Klik("Dugmici/Dugme1");
		Assert.Equal(new[] { "Dugme0" }, Dugmici);
		Klik("Dugmici/Dugme0");
		Assert.Equal(new[] { "Dugme0", "Dugme1" }, Dugmici);
		// A pattern for 100 is green, the locked one for 200 is beyond the coins.
		Klik("Dugmici/Dugme0");
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Get_It_Zeleno"));
		Klik("Dugmici/Dugme1");
		Assert.True(Aktivan(Avatar + "Deo1/Child0"));
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Unlock"));
		Klik("dugme_Unlock");
		Assert.True(Aktivan("NotEnoughCoinsDijalog"));
		Assert.Equal(150, PlayerPrefs.GetInt("broj_novcica"));
		Assert.False(Element(5, 1).kupljen || Element(5, 1).otkljucan);
		Linija("back");
		Assert.False(Aktivan("NotEnoughCoinsDijalog"));
		// Back takes off what was only tried on.
		Klik("dugme_back");
		Assert.False(Aktivan(Avatar + "Deo1/Child0"));
		Assert.Equal(-1, PlayerPrefs.GetInt("Dress_Paterni_kategorija", -1));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void UredjenjeSobeKupujeZaTuSobuIVracaSePosleRestarta()
	{
		Ljubimac();
		Linija("click dugme_next");
		Linija("click dugme_customize_room");
		Assert.True(Aktivan("Meniji"));
		Assert.Equal(5, Dugmici.Length);
		Klik("Dugmici/Dugme2");
		Klik("Dugmici/Dugme0");
		Klik("Dugmici/Dugme0");
		Assert.True(Aktivan("Kuhinja_Soba/Dekor/Deo2/Child0"));
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Get_It_Zeleno"));
		Klik("dugme_Get_It_Zeleno");
		Assert.Equal(850, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Equal(296, PlayerPrefs.GetInt("Dress_Tepih_1_kategorija"));
		Assert.Equal(-1, PlayerPrefs.GetInt("Dress_Tepih_0_kategorija", -1));
		// Wall decor tried on and left with OK comes off again.
		Klik("dugme_back");
		Klik("dugme_back");
		Klik("Dugmici/Dugme3");
		Klik("Dugmici/Dugme0");
		Klik("Dugmici/Dugme0");
		Assert.True(Aktivan("Kuhinja_Soba/Dekor/Deo3/Child0"));
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Unlock"));
		Klik("dugme_ok");
		Assert.False(Aktivan("Meniji"));
		Assert.False(Aktivan("Kuhinja_Soba/Dekor/Deo3/Child0"));
		Assert.Equal(-1, PlayerPrefs.GetInt("Dress_Wall_Decor_1_kategorija", -1));

		Pokreni();
		Linija("wait 8");
		Assert.False(Aktivan("Dnevna_Soba/Dekor/Deo2/Child0"));
		Linija("click dugme_next");
		Assert.True(Aktivan("Kuhinja_Soba/Dekor/Deo2/Child0"));
		Assert.True(Element(296, 0).kupljen);
		Assert.Empty(Engine.Izuzeci);
	}

	/// <summary>Each element's unlocked and bought flags, in memory and saved, are the XML's.</summary>
	static void KaoUXML()
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(((TextAsset)Resources.Load("Dress_Up_Elementi")).text);
		foreach (XmlNode k in xml.DocumentElement.SelectNodes("k"))
		{
			int i = int.Parse(k.Attributes["i"].Value);
			XmlNodeList e = k.SelectNodes("e");
			bool[] otkljucani = PlayerPrefsX.GetBoolArray("otkljucani_elementi_" + i, false, e.Count), kupljeni = PlayerPrefsX.GetBoolArray("kupljeni_elementi_" + i, false, e.Count);
			for (int j = 0; j < e.Count; j++)
			{
				bool otkljucan = e[j].Attributes["otkljucan"].Value == "1", kupljen = e[j].Attributes["kupljen"].Value == "1";
				Assert.True(otkljucan == otkljucani[j] && otkljucan == Element(i, j).otkljucan, "unlocked " + i + "/" + j);
				Assert.True(kupljen == kupljeni[j] && kupljen == Element(i, j).kupljen, "bought " + i + "/" + j);
			}
		}
	}

	[Fact]
	public void PrviStartOstavljaOtkljucanoIKupljenoSamoStoXMLDaje()
	{
		Linija("wait 8");
		Linija("click Skip");
		Linija("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		KaoUXML();
		Linija("click dugme_dress_up");
		Klik("Dugmici/Dugme0");
		Klik("Dugmici/Dugme0");
		Assert.True(Aktivan("Meniji/Slajder_i_kliker/dugme_Unlock"));

		Pokreni();
		Linija("wait 8");
		KaoUXML();
		Assert.Empty(Engine.Izuzeci);
	}
}
