// The scenes as the engine would load them: for each scene index, the scripts it holds on objects named as the code looks them up.
// What a scene would wire and is left out here, the engine's blank scene fills by field name or type.
using System;
using UnityEngine;

public static class Pozornica
{
	public static void Registruj()
	{
		Engine.SvudaPrisutni.Add(typeof(Skriptica_za_tablu));
		Engine.RegistrujScenu(0, Scena0);
		Engine.RegistrujScenu(1, Scena1.Gradi);
		Engine.RegistrujScenu(4, MiniIgre.WatchOut);
		Engine.RegistrujScenu(7, MiniIgre.Mastermind);
		Engine.RegistrujScenu(9, MiniIgre.Zombiji);
		foreach (int i in new[] { 2, 3, 5, 6, 8, 10 }) Engine.RegistrujScenu(i, () => { });
	}

	/// <summary>An object under a parent (or at the root), active or not, carrying the scripts.</summary>
	public static GameObject O(string ime, Transform roditelj, bool aktivan, params Type[] skripte)
	{
		GameObject g = new GameObject(ime, skripte);
		if (roditelj != null) g.transform.SetParent(roditelj, false);
		g.SetActive(aktivan);
		return g;
	}

	/// <summary>n inactive objects named ime0, ime1 … under a parent.</summary>
	public static GameObject[] Niz(string ime, Transform roditelj, int n)
	{
		GameObject[] niz = new GameObject[n];
		for (int i = 0; i < n; i++) niz[i] = O(ime + i, roditelj, false);
		return niz;
	}

	/// <summary>The services every scene of the pet holds: settings, the Android bridge, sounds, texts, notifications.</summary>
	public static void Servisi()
	{
		O("Podesavanja", null, true, typeof(Podesavanja));
		O("Game", null, true, typeof(Game));
		O("Komunikacija", null, true, typeof(Komunikacija));
		O("Zvuci", null, true, typeof(Zvuci));
		O("Lokalizacija", null, true, typeof(Spisak_Tekstova));
		O("Notifikacije", null, true, typeof(Notifikacije));
	}

	/// <summary>Scene 0: the egg intro with its loaders, the microphone screens and the first-run tutorial.</summary>
	static void Scena0()
	{
		Servisi();
		Komunikacija k = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		k.mikrofonEkranAndroid = O("MikrofonEkran", null, false, typeof(MikrofonEkranPrvaScenaAndroid));
		O("Dugme_OK", k.mikrofonEkranAndroid.transform, true);
		O("Quit", k.mikrofonEkranAndroid.transform, true);
		k.mikrofonEkranAndroid2 = O("MikrofonEkran2", null, false, typeof(MikrofonEkranPrvaScenaAndroid2));
		O("Dugme_OK", k.mikrofonEkranAndroid2.transform, true);
		O("Quit", k.mikrofonEkranAndroid2.transform, true);

		ZaIntroTest intro = O("ZaIntroTest", null, true, typeof(ZaIntroTest)).GetComponent<ZaIntroTest>();
		k.zaIntroTest = intro.gameObject;
		intro.fakesplash = O("fakesplash", null, true);
		intro.splash = O("splash", null, false, typeof(LoaderIntro));
		LoaderIntro loader = intro.splash.GetComponent<LoaderIntro>();
		loader.loader = O("loader", intro.splash.transform, true);
		loader.loader_bar = O("loader_bar", loader.loader.transform, true).transform;
		loader.dugmeContinue = O("Continue", intro.splash.transform, false);
		loader.DugmeContinue = loader.dugmeContinue.transform;
		intro.Jaje = O("Jaje", intro.transform, true).transform;
		intro.osnovno_jajce = O("osnovno_jajce", intro.Jaje, true);
		intro.pukotine = Niz("pukotina", intro.Jaje, 3);
		foreach (string ime in new[] { "raspuknuto_jajce", "raspadnute_ljuske", "partikli", "Ruka_za_ljuskanje" })
			typeof(ZaIntroTest).GetField(ime).SetValue(intro, O(ime, intro.transform, false));
		intro.skip_dugme = O("Skip", intro.transform, true).transform;

		Tutorial_main tut = O("Tutorial_main", null, false, typeof(Tutorial_main)).GetComponent<Tutorial_main>();
		intro.Tutorial_main = tut.gameObject;
		tut.Splash = intro.splash;
		tut.skip_dugme = O("Skip", tut.transform, true).transform;
		tut.splashZaSkip = O("splashZaSkip", null, false, typeof(Loader));
		tut.Kontroler_Energije_Tutorial = O("Kontroler_Energije_Tutorial", tut.transform, true, typeof(EnergyKontroler_Tutorial)).transform;
		EnergyKontroler_Tutorial barovi = tut.Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>();
		barovi.maske = Array.ConvertAll(Niz("maska", barovi.transform, 4), g => g.transform);
		barovi.bar_ovi = Array.ConvertAll(Niz("bar", barovi.transform, 4), g => g.AddComponent<SpriteRenderer>());
		tut.speech_bubbles = Niz("speech_bubble", tut.transform, 8);
		tut.Ruke = Niz("Ruka", tut.transform, 8);
		tut.aktivni_dugmici = Niz("aktivno_dugme", tut.transform, 4);
		// Rooms (their board at child 1, child 0), bottom bars and room buttons start hidden; the steps show them.
		foreach (string soba in new[] { "Dnevna_Soba", "Kuhinja_Soba", "Zdravlje_Soba", "Spavaca_Soba" })
		{
			GameObject s = O(soba, tut.transform, soba == "Dnevna_Soba");
			O("Pod", s.transform, true);
			O("Tabla", s.transform, false);
			typeof(Tutorial_main).GetField(soba).SetValue(tut, s);
		}
		foreach (string ime in new[] { "Tabla_gore", "Dugme_dnevna_soba", "Dugme_Kuhinja", "Dugme_Zdravlje", "Dugme_Spavaca_Soba", "Kuhinja_Bottom_interfejs",
			"Zdravlje_Soba_Bottom_interfejs", "Dnevna_Soba_Bottom_interfejs", "Spavaca_Soba_Bottom_interfejs", "Partikli", "Set_name_ekran" })
			typeof(Tutorial_main).GetField(ime).SetValue(tut, O(ime, tut.transform, false));
	}
}
