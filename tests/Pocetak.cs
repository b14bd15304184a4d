// Scene 0: first start, the egg intro, the tutorial, the later start and the microphone screens.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts scene 0 from a fresh save and drives it through Linija script lines. Waits,
/// taps and Pokreni restarts must keep the order shown, because each assertion reads the effect of
/// the step just before it.
/// </summary>
public class Pocetak : Igra
{
	/// <summary>
	/// Hatches the pet for tests that start at the tutorial. The first wait lets the egg and its
	/// hand appear, four taps on Jaje crack it open, and the second wait lets the intro finish.
	/// </summary>
	void Izlegni()
	{
		Linija("wait 8");
		for (int i = 0; i < 4; i++) Linija("click Jaje");
		Linija("wait 8");
	}

	[Fact]
	public void PrviPutPisePodrazumevanoIPustaJaje()
	{
		Assert.Equal(1, PlayerPrefs.GetInt("sound_on"));
		Assert.Equal("Engleski", PlayerPrefs.GetString("setovan_jezik"));
		Assert.Equal("My Pet", Spisak_Tekstova.lokalizovano_ime_igrice);
		// The hand over the egg is not there at start; it is found only after the eight-second
		// wait.
		Assert.Null(GameObject.Find("Ruka_za_ljuskanje"));
		Linija("wait 8");
		Assert.NotNull(GameObject.Find("Ruka_za_ljuskanje"));
		Linija("click Jaje");
		// The test does not fix which crack appears on the first tap, so any of the three names
		// passes.
		Assert.NotNull(GameObject.Find("pukotina0") ?? GameObject.Find("pukotina1") ?? GameObject.Find("pukotina2"));
		for (int i = 0; i < 3; i++) Linija("click Jaje");
		// ZaIntro still reads 0 right after the fourth tap and reads 1 only after the following
		// wait.
		Assert.Equal(0, PlayerPrefs.GetInt("ZaIntro"));
		Linija("wait 8");
		Assert.Equal(1, PlayerPrefs.GetInt("ZaIntro"));
		Assert.NotNull(GameObject.Find("Tutorial_main"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void TutorijalOdPozdravaDoKrajaVodiUScenuJedan()
	{
		Izlegni();
		foreach (string linija in new[] { "wait 7", "click Dugme_Kuhinja", "click Kuhinja_Bottom_interfejs", "wait 4",
			"click Dugme_Zdravlje", "click Zdravlje_Soba_Bottom_interfejs", "wait 4", "click Dugme_dnevna_soba", "click Dnevna_Soba_Bottom_interfejs", "wait 4",
			"click Dugme_Spavaca_Soba", "click Spavaca_Soba_Bottom_interfejs", "wait 1", "click Spavaca_Soba_Bottom_interfejs", "wait 3" })
			Linija(linija);
		// A tap during the sleep does nothing: one fill, full when it ends.
		Assert.Equal(1, izlaz.ToString().Split("Spavanjac").Length - 1);
		// The tutorial is not yet marked finished at this point; only the last bedroom tap and its
		// wait set the flag.
		Assert.Equal(0, PlayerPrefs.GetInt("tutorial_zavrsen"));
		Linija("click Spavaca_Soba_Bottom_interfejs");
		Linija("wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial_zavrsen"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SkipNaJajetuPreskaceITutorijal()
	{
		Linija("wait 8");
		Linija("click Skip");
		Linija("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial_zavrsen"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SledeciPutIdePravoUScenuJedan()
	{
		Linija("wait 8");
		Linija("click Skip");
		Linija("wait 1");
		Pokreni();
		// Right after Pokreni the game is still in scene 0, and the loader moves on to scene 1 by
		// itself during the wait.
		Assert.Equal(0, Application.loadedLevel);
		Linija("wait 8");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial_zavrsen"));
		Assert.Null(GameObject.Find("Tutorial_main"));
	}

	[Theory]
	[InlineData("PrikaziPrviDijalog", "MikrofonEkran", "Dugme_OK")]
	[InlineData("PrikaziDrugiDijalog", "MikrofonEkran2", "Quit")]
	public void EkraniZaMikrofonNastavljajuUIgru(string poruka, string ekran, string dugme)
	{
		// The native message names which microphone screen to open. Each screen's button closes it
		// and the egg scene goes on, as the hand appearing afterwards shows.
		Linija("native Komunikacija " + poruka + " microphone");
		Assert.NotNull(GameObject.Find(ekran));
		Linija("click " + dugme);
		Linija("wait 1");
		Assert.Null(GameObject.Find(ekran));
		Assert.Equal("sss", PlayerPrefs.GetString("pokreniJednomTut"));
		Assert.NotNull(GameObject.Find("Ruka_za_ljuskanje"));
	}
}
