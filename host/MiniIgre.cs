// The mini-game scenes that have code: Watch Out (4), Mastermind (7) and the zombie game of glavnaKontrola (9, Jelly Smash:
// KrajIgrice names scene 9 so, Mini_Games_Ekran's button 8 loads it, and it reports to the Smash leaderboard, 7).
using System;
using System.Linq;
using UnityEngine;
using static Pozornica;

public static class MiniIgre
{
	/// <summary>What every mini-game scene holds: settings, the Android bridge with its games service.</summary>
	static void ServisiIgre()
	{
		O("Podesavanja", null, true, typeof(Podesavanja));
		O("Game", null, true, typeof(Game));
		O("Komunikacija", null, true, typeof(Komunikacija)).GetComponent<Komunikacija>().GplaySkripta = O("GooglePlay", null, true, typeof(GPlaySkripta)).transform;
	}

	/// <summary>An active object at a place under its parent.</summary>
	static GameObject P(string ime, Transform roditelj, float x, float y, params Type[] skripte)
	{
		GameObject g = O(ime, roditelj, true, skripte);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>A button: an active object with a collider, found by name when tapped.</summary>
	static GameObject D(string ime, Transform roditelj, float x = 0, float y = 0) { return P(ime, roditelj, x, y, typeof(BoxCollider)); }

	static TextMesh T(string ime, Transform roditelj) { return O(ime, roditelj, true, typeof(TextMesh)).GetComponent<TextMesh>(); }

	static AudioSource[] Zvuci(Transform roditelj, int n) { return Enumerable.Range(0, n).Select(i => O("Zvuk" + i, roditelj, true, typeof(AudioSource)).GetComponent<AudioSource>()).ToArray(); }

	/// <summary>Prefabs are not in the scene: active objects under an inactive holder, so only their copies run.</summary>
	static GameObject Prefab(Transform prefabi, string ime, params Type[] skripte) { return O(ime, prefabi, true, skripte); }

	/// <summary>The shared game-over screen: leaderboard, more games ("Restart"), quit, double coins, play again.</summary>
	static GameObject Kraj(int kojaIgrica, GameObject loader, string novcici, out TextMesh tekst)
	{
		KrajIgrice k = O("KrajEkran", null, false, typeof(KrajIgrice)).GetComponent<KrajIgrice>();
		k.KojaIgrica = kojaIgrica;
		k.Loading_Ekran = loader;
		string[] dugmici = { "LeaderBoardSve", "Restart", "Quit", "PlayAgain" };
		for (int i = 0; i < dugmici.Length; i++) D(dugmici[i], k.transform, -1.5f + i, -2);
		k.DugmeDoubleCoins = D("Dugme_Double_coins", k.transform, 0, -3);
		k.AnimacijaDoubleCoins = O("AnimacijaDoubleCoins", k.transform, false, typeof(DoubleCoinsMiniGamesAnimation));
		k.AnimacijaDoubleCoins.GetComponent<DoubleCoinsMiniGamesAnimation>().dodatiNovcici = tekst = T(novcici, k.transform);
		return k.gameObject;
	}

	/// <summary>The pause screen: resume, restart, quit through the loader to the pet.</summary>
	static GameObject Pauza(string ime, GameObject hud, GameObject loader)
	{
		PauseScript p = O(ime, null, false, typeof(PauseScript)).GetComponent<PauseScript>();
		p.HUD = hud;
		p.Loader = loader;
		D("Resume", p.transform, 0, 1);
		D("Restart", p.transform, 0, 0);
		D("Quit", p.transform, 0, -1);
		return p.gameObject;
	}

	/// <summary>Scene 4: the explanation, then two figures (one big, one small a side) sliding toward each other.</summary>
	public static void WatchOut()
	{
		ServisiIgre();
		GameObject loader = O("Loader", null, false, typeof(Loader));
		KontrolaWatchOut k = O("Kontrola", null, false, typeof(KontrolaWatchOut)).GetComponent<KontrolaWatchOut>();

		ObjasnjenjeWatch o = O("Objasnjenje", null, true, typeof(ObjasnjenjeWatch)).GetComponent<ObjasnjenjeWatch>();
		o.Sredina = O("Sredina", o.transform, true);
		o.Desno = O("Desno", o.transform, false);
		o.Levo = O("Levo", o.transform, false);
		o.Tap = O("Tap", o.transform, false);
		o.Kontrola = k.gameObject;

		k.Levo = O("LeviHolder", k.transform, true).transform;
		k.Desno = O("DesniHolder", k.transform, true).transform;
		// Delovi: left big, left small, right big, right small; a small one dies on touching a "Veliki".
		string[] delovi = { "LevoVeliki", "LevoMali", "DesnoVeliki", "DesnoMali" };
		k.Delovi = delovi.Select((ime, i) => O(ime, i < 2 ? k.Levo : k.Desno, true, ime.EndsWith("Mali")
			? new[] { typeof(BoxCollider), typeof(Animation), typeof(ZavrshioSkok), typeof(TriggerMali) }
			: new[] { typeof(BoxCollider), typeof(Animation), typeof(ZavrshioSkok) })).ToArray();
		k.Levo1 = k.Delovi[0]; k.Levo2 = k.Delovi[1]; k.Desno1 = k.Delovi[2]; k.Desno2 = k.Delovi[3];
		// The screen's edges: a figure that runs off one ends the pass.
		D("IvicaLeva", k.transform, -6).AddComponent<SkriptaOpet>();
		D("IvicaDesna", k.transform, 6).AddComponent<SkriptaOpet>();
		// The two halves of the screen, where a tap lands.
		D("LevaPolovina", k.transform, -2);
		D("DesnaPolovina", k.transform, 2);

		k.Boje = new[] { Color.white, Color.yellow, Color.green, Color.cyan, Color.blue, Color.magenta, Color.red, Color.gray };
		k.Belo = O("Belo", k.transform, true, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		k.Sivo = O("Sivo", k.transform, true, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		k.Belo2 = O("Belo2", k.transform, true, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		k.Sivo2 = O("Sivo2", k.transform, true, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		k.PrvaPozadina = O("PrvaPozadina", null, true);
		k.DrugaPozadina = O("DrugaPozadina", null, false);

		k.HUD = O("HUD", null, true);
		D("PauzaDugme", k.HUD.transform, 2, 4);
		k.Brojka = T("Brojka", k.HUD.transform);
		k.ScoreTextHud = T("ScoreTextHud", k.HUD.transform);
		k.HighscoreTextHud = T("HighscoreTextHud", k.HUD.transform);
		k.coinHUDicon = P("coinHUDicon", k.HUD.transform, -2, 4).transform;
		k.novcic = O("novcic", null, false);
		O("Novcic", k.novcic.transform, true);
		k.zvezdice = Prefab(O("Prefabi", null, false).transform, "zvezdice", typeof(KretanjeZvezdica));
		O("Efekat", O("PustiEfekat", null, true, typeof(PustiEfekat)).transform, false);

		k.KrajEkran = Kraj(2, loader, "NovciciBroj", out k.NovciciBroj);
		k.ScoreText = T("ScoreText", k.KrajEkran.transform);
		k.HighscoreText = T("HighscoreText", k.KrajEkran.transform);
		k.PauzaEkran = Pauza("PauzaEkran", k.HUD, loader);
	}

	/// <summary>Scene 7: the start menu over the board (first run: the explanation), eight guess rows, the end screens.</summary>
	public static void Mastermind()
	{
		ServisiIgre();
		GameObject loader = O("Loader", null, false, typeof(Loader));
		ZvuciMaster zvuci = O("ZvuciMaster", null, true, typeof(ZvuciMaster)).GetComponent<ZvuciMaster>();
		zvuci.Zvuci = Zvuci(zvuci.transform, 6);
		O("Kupi", null, true);

		Galavana g = O("Master", null, true, typeof(Galavana)).GetComponent<Galavana>();
		PocetniMastermind p = O("PocetniMastermind", null, true, typeof(PocetniMastermind)).GetComponent<PocetniMastermind>();
		p.Master = g.gameObject;
		p.Tutorijal = O("Tutorijal", null, false, typeof(ObjashnjenjeMaster));
		string[] meni = { "PlayDugme", "HowToDugme", "LeaderboardDugme", "ExitDugme" };
		for (int i = 0; i < meni.Length; i++) D(meni[i], p.transform, 0, 1.5f - i);

		Transform tabla = O("Tabla", g.transform, true, typeof(Animation)).transform;
		g.Tabla = tabla.gameObject;
		g.Tatko = tabla;
		g.TatkoLinija = Enumerable.Range(0, 8).Select(i => P("Linija" + i, tabla, 0, -6.6f + 1.98f * i).transform).ToArray();
		g.ParentZaTackice = O("Tackice", tabla, true).transform;
		g.TatkoZaKombinaciju = O("Kombinacija", tabla, true);
		g.dugmiciboje = Enumerable.Range(0, 6).Select(i => D("Boja" + i, g.transform, -2.5f + i, -8)).ToArray();
		Transform prefabi = O("Prefabi", null, false).transform;
		g.prefabovi = Enumerable.Range(0, 6).Select(i => Prefab(prefabi, "Loptica" + i, typeof(BoxCollider))).ToArray();
		g.CrnaTackaPrefab = Prefab(prefabi, "CrnaTacka");
		g.BelaTackaPrefab = Prefab(prefabi, "BelaTacka");
		g.DugmeOK = O("DugmeOK", g.transform, false, typeof(BoxCollider));
		g.DugmePauza = D("DugmePauza", g.transform, 2.5f, 9);
		g.skor = T("skor", g.transform);
		g.ScoreText = T("ScoreText", g.transform);
		g.HighScoreText = T("HighScoreText", g.transform);
		g.HolderPauza = Pauza("HolderPauza", O("HUD", null, true), loader);

		// The end screens are YouWon and YouLost themselves (Galavana shows them as KrajHolder and KrajHolder2).
		GameObject[] kraj = new[] { "YouWon", "YouLost" }.Select(ime =>
		{
			YouWon y = O(ime, null, false, typeof(YouWon)).GetComponent<YouWon>();
			y.iksic = D("Iksic", y.transform, 2.5f, 4);
			y.DugmeContinue = D("Continue", y.transform, 0, -3);
			y.DugmeBuy = D("DugmeBuy", y.transform, 0, -4);
			y.HolderBuy = O("HolderBuy", y.transform, false);
			return y.gameObject;
		}).ToArray();
		g.YouWon = g.KrajHolder = kraj[0];
		g.YouLost = g.KrajHolder2 = kraj[1];
		g.dobijeni_novcici_won = T("dobijeni_novcici_won", g.YouWon.transform);
	}

	/// <summary>Scene 9: start, gameplay with five hearts and a horde of zombies coming down, pause and the game-over screen.</summary>
	public static void Zombiji()
	{
		ServisiIgre();
		GameObject loader = O("Loader", null, false, typeof(Loader));
		glavnaKontrola k = O("GlavnaKontrola", null, true, typeof(glavnaKontrola)).GetComponent<glavnaKontrola>();
		k.Loader = loader;
		k.pustiZvuk = O("KontrolaZvuka", null, true, typeof(KontrolaZvuka)).GetComponent<KontrolaZvuka>();
		k.pustiZvuk.Zvuci = Zvuci(k.pustiZvuk.transform, 7);
		k.pustiZvuk.Zvuci[5].loop = true;

		k.pocetniEkran = O("PocetniEkran", null, true);
		D("StartDugme", k.pocetniEkran.transform, 0, 0);
		D("LeaderboardDugme", k.pocetniEkran.transform, 0, -1);
		k.gameplayEkran = O("GameplayEkran", null, false);
		D("PauzaDugme", k.gameplayEkran.transform, 2, 4);
		k.srca = Enumerable.Range(0, 5).Select(i => O("Srce" + i, k.gameplayEkran.transform, true, typeof(Animation))).ToArray();
		k.brojUbistvaTXT = T("BrojUbistva", k.gameplayEkran.transform);
		k.brojCoinaTXT = T("BrojCoina", k.gameplayEkran.transform);
		// Zombie names: an 11-letter kind, then the child index; they start above the screen, one after another.
		k.holderZombija = O("Zombiji", k.gameplayEkran.transform, true).transform;
		string[] vrste = { "ZombiObican", "ZombiCikCak", "ZombiDuploJ", "ZombiPropus", "ZombiObican", "ZombiObican" };
		for (int i = 0; i < vrste.Length; i++)
		{
			P(vrste[i] + i, k.holderZombija, -2 + i * 0.8f, 6 + 4 * i, typeof(SpriteRenderer), typeof(BoxCollider), typeof(kretanjeZombija)).GetComponent<kretanjeZombija>().kontrola = k;
		}

		k.pauzaEkran = O("PauzaEkran", null, false);
		D("ResumeDugme", k.pauzaEkran.transform, 0, 1);
		D("RestartDugme", k.pauzaEkran.transform, 0, 0);
		D("QuitDugme", k.pauzaEkran.transform, 0, -1);

		k.krajEkran = Kraj(7, loader, "BrojSakupljenihNovcica", out k.BrojSakupljenihNovcicaTXT);
		k.vrednostScoreTXT = T("NajboljiScore", k.krajEkran.transform);
		k.trenutnavrednostScoreTXT = T("TrenutniScore", k.krajEkran.transform);
	}
}
