// The mini-games: Watch Out (4), Mastermind (7), the zombie game (9), their pause and game-over screens.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Shared base for the mini-game test classes. Each step is a script line passed to Linija, such as
/// "wait", "click" or "touch". The helpers below build the common Watch Out sequences that the test
/// classes reuse.
/// </summary>
public abstract class MiniIgra : Igra
{
	/// <summary>Loads a mini-game scene, as the mini-games menu does, and runs its first frame.</summary>
	protected void Udji(int scena)
	{
		Application.LoadLevel(scena);
		// Tests that assert on scene objects right after entering scene 4, 7 or 9 depend on this
		// short wait.
		Linija("wait 0.05");
	}

	// Watch Out: the figures on screen now, a cleared pass, a hit, a game after the explanation was seen.
	protected static string Mali { get { return Aktivan("LevoMali") ? "LevoMali" : "DesnoMali"; } }
	protected static string Veliki { get { return Aktivan("LevoVeliki") ? "LevoVeliki" : "DesnoVeliki"; } }

	/// <summary>A pass the small one clears: a tap on its half just before they meet, then the end of its jump.</summary>
	protected void Poen()
	{
		// The side is captured before the wait so that the tap and the Hop message both go to the
		// figure that was active when the pass began.
		string mali = Mali;
		Linija("wait 1");
		// A small figure on the left (LevoMali) gets a tap on LevaPolovina; any other side gets
		// DesnaPolovina.
		Linija("click " + (mali == "LevoMali" ? "LevaPolovina" : "DesnaPolovina"));
		Linija("wait 0.6");
		Linija("message " + mali + " Hop");
		Linija("wait 0.6");
	}

	/// <summary>The big one runs into the small one; the game-over screen follows a second later.</summary>
	protected void Udarac()
	{
		// The touch between the two active figures makes the collision. The 1.1 s wait covers the
		// one-second delay before the game-over screen appears.
		Linija("touch " + Mali + " " + Veliki);
		Linija("wait 1.1");
	}

	protected void IgrajWatchOut()
	{
		// The flag set here is the same value that the explanation screens store. With it, scene 4
		// goes straight to the Tap screen, and one click starts play.
		PlayerPrefs.SetString("tutWatch", "aa");
		Udji(4);
		Linija("click Tap");
	}

}

public class WatchOut : MiniIgra
{
	[Fact]
	public void ObjasnjenjePaPoenPaUdaracZavrsavaIgru()
	{
		Udji(4);
		// Without the flag, the three explanation screens must be clicked in this order. Kontrola
		// stays inactive until Tap is clicked.
		foreach (string ekran in new[] { "Sredina", "Desno", "Levo" }) Linija("click " + ekran);
		Assert.False(Aktivan("Kontrola"));
		Linija("click Tap");
		Assert.True(Aktivan("Kontrola"));
		Assert.Equal("aa", PlayerPrefs.GetString("tutWatch"));
		Poen();
		Assert.Equal("1", Tekst("Brojka"));
		Udarac();
		Assert.True(Aktivan("KrajEkran"));
		Assert.Equal("1", Tekst("ScoreText"));
		Assert.Equal(1, PlayerPrefs.GetInt("HighScoreWatch"));
		// One point earns one coin. Watch Out reports itself as game 2, and it uses the same
		// number for its leaderboard.
		Assert.Equal(1, PlayerPrefs.GetInt("dodati_novcici_"));
		Assert.True(Pise("igrica br: 2 salje skor: 1"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void SvakihPetPoenaMenjajuBojuIUbrzavaju()
	{
		IgrajWatchOut();
		Transform levi = GameObject.Find("LeviHolder").transform;
		float x = levi.position.x;
		Linija("wait 0.01");
		// At the start, LeviHolder moves 0.065 along x in each 0.01 s step.
		Assert.Equal(0.065f, levi.position.x - x, 4);
		// Four passes leave Belo white. The fifth pass turns it yellow and raises the step to
		// 0.075.
		for (int i = 0; i < 4; i++) Poen();
		Assert.Equal(Color.white, GameObject.Find("Belo").GetComponent<SpriteRenderer>().color);
		Poen();
		Assert.Equal(Color.yellow, GameObject.Find("Belo").GetComponent<SpriteRenderer>().color);
		x = levi.position.x;
		Linija("wait 0.01");
		Assert.Equal(0.075f, levi.position.x - x, 4);
		// A new round after a death starts from the middle at the first speed.
		Udarac();
		// PocniOpet is sent straight to Kontrola. After one step x equals 0.065, which is the
		// first speed measured from x = 0.
		GameObject.Find("Kontrola").SendMessage("PocniOpet");
		Linija("wait 0.01");
		Assert.Equal(0.065f, levi.position.x, 4);
	}

	[Fact]
	public void SlabijiRezultatCuvaRekordIJavljaGa()
	{
		// The stored record of 5 is higher than this round's score of 1. The record is kept and
		// reported, but the coins still come from the score of 1.
		PlayerPrefs.SetInt("HighScoreWatch", 5);
		IgrajWatchOut();
		Poen();
		Udarac();
		Assert.Equal(5, PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.Equal("5", Tekst("HighscoreText"));
		Assert.True(Pise("igrica br: 2 salje skor: 5"));
		Assert.Equal(1, PlayerPrefs.GetInt("dodati_novcici_"));
	}

	[Fact]
	public void DupliNovciciDuplirajuZaraduAPrviPutIKraj()
	{
		IgrajWatchOut();
		// The native callback marks double coins as bought. After that, two points give 2 × 2 = 4
		// coins at the moment of the touch, before any wait.
		Linija("native Komunikacija Kupljen_Double_Coins doublecoins");
		Poen();
		Poen();
		Linija("touch " + Mali + " " + Veliki);
		Assert.Equal(4, PlayerPrefs.GetInt("dodati_novcici_"));
		Linija("wait 2");
		// Once the purchase is made, the end screen hides the buy button. The stored total then
		// grows from 4 to 6.
		Assert.False(Aktivan("Dugme_Double_coins"));
		Assert.Equal("4", Tekst("NovciciBroj"));
		// The first time ever, the end screen's animation credits the round's coins once more.
		Assert.Equal(6, PlayerPrefs.GetInt("dodati_novcici_"));
	}

	[Fact]
	public void PedesetaPartijaOtkljucavaDostignuce()
	{
		// The login flag is set so that the achievement report is made. With the counter at 48,
		// the first game brings it to 49 and reports nothing.
		PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		PlayerPrefs.SetInt("odigrana_partija_igre_4", 48);
		IgrajWatchOut();
		Udarac();
		Assert.Equal(49, PlayerPrefs.GetInt("odigrana_partija_igre_4"));
		Assert.False(Pise("Social achievement ACHIEVEMENT_ID_5"));
		// PlayAgain followed by Tap starts a second game, which brings the counter to 50 and
		// reports the achievement as complete. The overall played counter goes to 2.
		Linija("click PlayAgain");
		Linija("wait 0.05");
		Linija("click Tap");
		Udarac();
		Assert.Equal(50, PlayerPrefs.GetInt("odigrana_partija_igre_4"));
		Assert.Equal(2, PlayerPrefs.GetInt("odigrana_partija"));
		Assert.True(Pise("Social achievement ACHIEVEMENT_ID_5: 100%"));
	}
}

public class Mastermind : MiniIgra
{
	/// <summary>
	/// Counts the instantiated feedback pegs of one kind under Tackice, across all rows so far. The
	/// count is cumulative, so row results add up, as in 1, then 2, then 6 black.
	/// </summary>
	static int Broj(string ime) { return GameObject.Find("Tackice").transform.Cast<Transform>().Count(t => t.name == ime + "(Clone)"); }
	/// <summary>
	/// Reads the digit at index 7 of each child's name under Kombinacija. The children's order
	/// gives the hidden code in order.
	/// </summary>
	static int[] Kod { get { return GameObject.Find("Kombinacija").transform.Cast<Transform>().Select(t => t.name[7] - '0').ToArray(); } }

	void Red(params int[] boje)
	{
		// Picks colour b for each of the four slots, then DugmeOK submits the row.
		foreach (int b in boje) Linija("click Boja" + b);
		Linija("click DugmeOK");
	}

	/// <summary>Mastermind after its first run: the start menu shows; the hidden code is fixed by the seed (1,1,2,3).</summary>
	void Meni()
	{
		// With the MasterPrvi flag set, the start menu shows in place of the tutorial, as
		// PrviPutUputstvoPaTablaBezMenija shows for the unset case.
		PlayerPrefs.SetString("MasterPrvi", "aa");
		Udji7(380);
		Assert.Equal(new[] { 1, 1, 2, 3 }, Kod);
	}

	/// <summary>Loads scene 7 with the code's colours drawn from the seed.</summary>
	void Udji7(int seme)
	{
		Application.LoadLevel(7);
		Linija("wait 0.01");
		// The seed is set between two frames. Meni then checks that seed 380 yields 1,1,2,3, the
		// code that the winning rows submit.
		UnityEngine.Random.InitState(seme);
		Linija("wait 0.01");
	}

	[Fact]
	public void MeniPaPobedaPrikazujeRezultatINovcice()
	{
		// Starting at the pet scene lets Iksic lead through scene 0 back to scene 1, where the
		// win's coins are added to the 1000 already held.
		DoLjubimca();
		Meni();
		Assert.True(Aktivan("PocetniMastermind"));
		Linija("click LeaderboardDugme");
		Assert.True(Pise("prikazi leaderboard 5"));
		Linija("click PlayDugme");
		Assert.False(Aktivan("PocetniMastermind"));
		// A win after 10 s scores 200 for the first row plus 10000 / 10² = 100 for the time, which
		// gives the 300 asserted.
		Linija("wait 10");
		Red(1, 1, 2, 3);
		Linija("wait 2");
		Assert.True(Aktivan("YouWon"));
		Assert.Equal("300", Tekst("ScoreText"));
		Assert.Equal("2", Tekst("dobijeni_novcici_won"));
		Assert.Equal(2, PlayerPrefs.GetInt("dodati_novcici_"));
		Linija("click Iksic");
		Assert.Equal(0, Application.loadedLevel);
		// Back at the pet as from any mini-game: the win's coins are paid.
		Linija("wait 9");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1000 + 2, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PrviPutUputstvoPaTablaBezMenija()
	{
		Udji(7);
		Assert.True(Aktivan("Tutorijal"));
		Assert.False(Aktivan("PocetniMastermind"));
		Linija("click Tutorijal");
		Assert.False(Aktivan("Tutorijal"));
		Assert.True(Aktivan("Boja0"));
	}

	[Fact]
	public void CrneZaMestoBeleZaBojuPaPobedaUTrecemRedu()
	{
		Meni();
		Linija("click PlayDugme");
		// The code is 1,1,2,3. The first slot matches for 1 black. Of the leftover {1,2,3} and
		// {2,1,4}, the 2 and the 1 match colour, giving 2 white.
		Red(1, 2, 1, 4);
		Assert.Equal(1, Broj("CrnaTacka"));
		Assert.Equal(2, Broj("BelaTacka"));
		// Only the last slot matches, adding 1 black and no white, so the totals become 2 black
		// and 2 white.
		Red(3, 3, 3, 3);
		Assert.Equal(2, Broj("CrnaTacka"));
		Assert.Equal(2, Broj("BelaTacka"));
		Linija("wait 9");
		Red(1, 1, 2, 3);
		Linija("wait 2");
		Assert.True(Aktivan("YouWon"));
		// The winning row adds 4 black pegs to the 2 already shown. A third-row win earns 75 for
		// the row.
		Assert.Equal(6, Broj("CrnaTacka"));
		Assert.Equal(75 + 10000 / (10 * 10), PlayerPrefs.GetInt("skor"));
	}

	[Fact]
	public void PobedaCuvaRekordSledecaDodajeNaRezultatIViseNovcica()
	{
		Meni();
		Linija("click PlayDugme");
		Linija("wait 10");
		Red(1, 1, 2, 3);
		Linija("wait 2");
		Assert.Equal(300, PlayerPrefs.GetInt("high"));
		// Reloading the scene keeps the stored skor of 300, so the next win adds to it. The second
		// win pays 3 coins on top of the first 2.
		Udji7(380);
		Linija("wait 20");
		Red(1, 1, 2, 3);
		Linija("wait 2");
		// 300 carried over, 200 for the first row, 10000 / 20² for the time.
		Assert.Equal(525, PlayerPrefs.GetInt("skor"));
		Assert.Equal(525, PlayerPrefs.GetInt("high"));
		Assert.Equal("3", Tekst("dobijeni_novcici_won"));
		Assert.Equal(2 + 3, PlayerPrefs.GetInt("dodati_novcici_"));
	}

	[Fact]
	public void PobedaUPrvojSekundiDajePunBonus()
	{
		Meni();
		Linija("click PlayDugme");
		Red(1, 1, 2, 3);
		Linija("wait 2");
		Assert.True(Aktivan("YouWon"));
		// A win within the first second earns the time term as the full 10000.
		Assert.Equal(200 + 10000, PlayerPrefs.GetInt("skor"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void OsamPromasenihRedovaGubiIPonistavaRezultat()
	{
		// The stored skor of 50 is what the loss moves into high and reports as game 5, before
		// skor is reset to 0.
		PlayerPrefs.SetInt("skor", 50);
		Meni();
		Linija("click PlayDugme");
		// The code contains no colour 0, so all eight rows miss. YouLost appears only after the 2
		// s wait.
		for (int i = 0; i < 8; i++) Red(0, 0, 0, 0);
		Assert.False(Aktivan("YouLost"));
		Linija("wait 2");
		Assert.True(Aktivan("YouLost"));
		Assert.False(Aktivan("YouWon"));
		Assert.Equal(50, PlayerPrefs.GetInt("high"));
		Assert.Equal(0, PlayerPrefs.GetInt("skor"));
		Assert.Equal(1, PlayerPrefs.GetInt("odigrana_partija"));
		Assert.True(Pise("igrica br: 5 salje skor: 50"));
	}
}

public class Zombiji : MiniIgra
{
	/// <summary>
	/// Counts the active hearts among Srce0 to Srce4, so the value runs from 0 to 5.
	/// </summary>
	static int Srca { get { return Enumerable.Range(0, 5).Count(i => Aktivan("Srce" + i)); } }

	void Pocni()
	{
		Udji(9);
		// Scene 9 opens on its start screen, and StartDugme switches to gameplay.
		Linija("click StartDugme");
	}

	[Fact]
	public void DodiriPogadjajuDuploJakiTraziDvaPetPromasajaZavrsavaju()
	{
		Pocni();
		Assert.True(Aktivan("GameplayEkran"));
		Linija("wait 6");
		// An ordinary zombie dies from one tap. The twice-strong one turns red on the first tap
		// and counts 2 kills on the second, giving 1 + 2 = 3.
		Linija("click ZombiObican0");
		Assert.Equal("1", Tekst("BrojUbistva"));
		Linija("click ZombiDuploJ2");
		Assert.Equal(Color.red, GameObject.Find("ZombiDuploJ2").GetComponent<SpriteRenderer>().color);
		Linija("click ZombiDuploJ2");
		Linija("wait 0.1");
		Assert.Equal(Color.white, GameObject.Find("ZombiDuploJ2").GetComponent<SpriteRenderer>().color);
		Assert.Equal("3", Tekst("BrojUbistva"));
		Assert.Equal(5, Srca);
		// Hearts stay at 5 until at least 11 s and drop to 4 by 16 s. The game ends within the
		// next 20 s, storing 3 as the best score because none was set before.
		Linija("wait 5");
		Assert.Equal(4, Srca);
		Linija("wait 20");
		Assert.True(Aktivan("KrajEkran"));
		Assert.False(Aktivan("Zombiji"));
		Assert.Equal(3, PlayerPrefs.GetInt("Score"));
		Assert.Equal("3", Tekst("TrenutniScore"));
		Assert.True(Pise("igrica br: 7 salje skor: 3"));
		Assert.Empty(Engine.Izuzeci);
	}

	[Fact]
	public void PropustenZombiNeKostaSrce()
	{
		Pocni();
		Linija("wait 14");
		Assert.Equal(2, Srca);
		Linija("click ZombiObican0");
		Linija("wait 2.5");
		// ZombiPropus3 got through at 16 s and went back to its start without costing a heart.
		Assert.True(GameObject.Find("ZombiPropus3").transform.localPosition.y > 15);
		Assert.Equal(2, Srca);
	}

	[Fact]
	public void NovciciSamoZaObelezeneZombijeANajboljiOstaje()
	{
		PlayerPrefs.SetInt("Score", 10);
		Pocni();
		Linija("wait 15");
		// ZombiObican4 gives no coin and ZombiObican5 gives one; each coin is counted 0.6 s after
		// the tap.
		Linija("click ZombiObican4");
		Linija("wait 0.6");
		Assert.Equal("0", Tekst("BrojCoina"));
		Linija("click ZombiObican5");
		Linija("wait 0.6");
		Assert.Equal("1", Tekst("BrojCoina"));
		Linija("wait 10");
		// The preset best of 10 beats this round, so it is kept and shown, while the single coin
		// is still paid.
		Assert.Equal(10, PlayerPrefs.GetInt("Score"));
		Assert.Equal("10", Tekst("NajboljiScore"));
		Assert.Equal("1", Tekst("BrojSakupljenihNovcica"));
		Assert.Equal(1, PlayerPrefs.GetInt("dodati_novcici_"));
	}

	[Fact]
	public void PauzaZaustavljaZombijeDoNastavka()
	{
		Pocni();
		Linija("wait 1");
		Linija("pause");
		Assert.True(Aktivan("PauzaEkran"));
		Transform z = GameObject.Find("ZombiObican0").transform;
		float y = z.localPosition.y;
		// The resume step alone leaves the zombie frozen. Only ResumeDugme starts it moving down
		// again, by more than 1 in a second.
		Linija("resume");
		Linija("wait 1");
		Assert.Equal(y, z.localPosition.y);
		Linija("click ResumeDugme");
		Linija("wait 1");
		Assert.False(Aktivan("PauzaEkran"));
		Assert.True(z.localPosition.y < y - 1);
		// The back step opens the pause screen again during play.
		Linija("back");
		Assert.True(Aktivan("PauzaEkran"));
	}
}

public class PauzaIKraj : MiniIgra
{
	[Fact]
	public void PauzaNastavljaIliPocinjeIspocetka()
	{
		IgrajWatchOut();
		// Pausing sets timeScale to 0 and hides the HUD. Both Resume and Restart bring timeScale
		// back to 1.
		Linija("click PauzaDugme");
		Assert.True(Aktivan("PauzaEkran"));
		Assert.False(Aktivan("HUD"));
		Assert.Equal(0f, Time.timeScale);
		Linija("click Resume");
		Assert.False(Aktivan("PauzaEkran"));
		Assert.True(Aktivan("HUD"));
		Assert.Equal(1f, Time.timeScale);
		Linija("click PauzaDugme");
		Linija("click Restart");
		Linija("wait 0.05");
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(Aktivan("Tap"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void KrajNudiDupleNovciceRangListuINovuIgru()
	{
		IgrajWatchOut();
		Udarac();
		// The button only requests the purchase. It stays visible and double_coins stays at 0
		// until the native callback arrives, as in DupliNovciciDuplirajuZaraduAPrviPutIKraj.
		Linija("click Dugme_Double_coins");
		Assert.True(Pise("Android: KupiDurableInApp(\"doublecoins\")"));
		Assert.True(Aktivan("Dugme_Double_coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("double_coins"));
		Linija("click LeaderBoardSve");
		Assert.True(Pise("prikazi leaderboard 2"));
		Linija("click PlayAgain");
		Linija("wait 0.05");
		Assert.True(Aktivan("Tap"));
		Assert.False(Aktivan("KrajEkran"));
	}

	[Fact]
	public void ZombiDodirNaPropustenogZavrsavaPaIgraPonovoBezPocetnogEkrana()
	{
		Udji(9);
		Linija("click StartDugme");
		Linija("wait 9");
		// Tapping ZombiPropus3 ends the game, but the end screen appears only after 0.7 s.
		// PlayAgain then skips PocetniEkran.
		Linija("click ZombiPropus3");
		Assert.False(Aktivan("KrajEkran"));
		Linija("wait 0.7");
		Assert.True(Aktivan("KrajEkran"));
		Linija("click LeaderBoardSve");
		Assert.True(Pise("prikazi leaderboard 7"));
		Linija("click PlayAgain");
		Linija("wait 0.05");
		Assert.True(Aktivan("GameplayEkran"));
		Assert.False(Aktivan("PocetniEkran"));
	}

}

public class MeniMiniIgara : MiniIgra
{
	[Fact]
	public void MeniVodiUProdavnicuIIgruPovratakIsplacujeNovcice()
	{
		DoLjubimca();
		int hrana = Energija.Get_Enerija_Kuhinja();
		Linija("click dugme_mini_games");
		// Dugme11 only asks Android to open a store link. Dugme3 loads Watch Out without the
		// explanation flag, so all four screens are clicked.
		Linija("click Dugme11");
		Assert.True(Pise("Android: OtvoriLinkIgra(\"market://details?id=com.example.relatedgame.one\")"));
		Linija("click Dugme3");
		Linija("wait 0.05");
		Assert.Equal(4, Application.loadedLevel);
		foreach (string ekran in new[] { "Sredina", "Desno", "Levo", "Tap" }) Linija("click " + ekran);
		Poen();
		Udarac();
		// Quit returns to scene 1, where the one coin is paid into broj_novcica and
		// dodati_novcici_ is reset to 0.
		Linija("click Quit");
		Linija("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1000 + 1, PlayerPrefs.GetInt("broj_novcica"));
		Assert.Equal(0, PlayerPrefs.GetInt("dodati_novcici_"));
		// One game played costs 5 of the kitchen's energy.
		Assert.Equal(hrana - 5, Energija.Get_Enerija_Kuhinja());
	}

	[Fact]
	public void UmoranLjubimacDobijaDijalogUmestoIgre()
	{
		Linija("wait 8");
		Linija("click Skip");
		Linija("wait 1");
		// The bedroom energy is set to 5 before the restart. With it, Dugme3 keeps the pet scene
		// and shows the tired dialog.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		Pokreni();
		Linija("wait 8");
		Linija("click dugme_mini_games");
		Linija("click Dugme3");
		Linija("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Aktivan("TooTiredToPlayDijalog"));
		Assert.False(Aktivan("Mini_Games_Ekran"));
	}

	[Fact]
	public void MastermindIzMenijaUvekPocinjeSvojimMenijem()
	{
		DoLjubimca();
		Linija("click dugme_mini_games");
		Linija("click Dugme6");
		Linija("wait 0.05");
		// The first entry shows Tutorijal. After quitting through the pause screen, the second
		// entry opens on PocetniMastermind, and ExitDugme returns to scene 1.
		Linija("click Tutorijal");
		Linija("click DugmePauza");
		Linija("click Quit");
		Linija("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
		Linija("click dugme_mini_games");
		Linija("click Dugme6");
		Linija("wait 0.05");
		Assert.Equal(7, Application.loadedLevel);
		Assert.True(Aktivan("PocetniMastermind"));
		Linija("click ExitDugme");
		Linija("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}
}
