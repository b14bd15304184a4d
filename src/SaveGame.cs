using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Pakuje igraceve PlayerPrefs kljuceve u bajtove za cloud save i vraca ih nazad (GPlaySkripta).
/// PlayerPrefs ne zna koje kljuceve ima, pa je spisak ovde: napredak igraca (energije, novcici,
/// nivo, obucenost i sobe, kupljeno i otkljucano, namirnice, rekordi, vec dobijene nagrade).
/// Kljucevi uredjaja (jezik, zvuk, dozvole, cene iz prodavnice, notifikacije, Google login) se ne
/// prenose. Format: jedan kljuc po redu, "tip TAB kljuc TAB vrednost", tip je i, f ili s.
/// Nije MonoBehaviour: nista u sceni ga ne postavlja, a nema stanje.
/// </summary>
public class SaveGame {

	public static SaveGame control = new SaveGame();

	/// <summary>
	/// "tip kljuc"; # je broj: sobe 0-3, a kategorije idu redom dok god kljuc postoji.
	/// PlayerPrefsX cuva bool kao int, a nizove kao string (vrednosti odvojene zarezom).
	/// </summary>
	static string[] kljucevi = new string[] {
		"i EnergijaSobaIgra", "i EnergijaKuhinja", "i EnergijaKupatilo", "i EnergijaSpavacaSoba",
		"s StaroVremeIzlaz", "s OstavljenDaSpava", "i BolestanPriIzlazu", "i AktivnoGovno1", "i AktivnoGovno2",
		"i broj_novcica", "i dodati_novcici_", "i double_coins", "i odigrana_partija", "f ukupnoVremeUApplikaciji",
		"i lvl_igraca", "i xp_igraca", "i velicina_igraca", "i indeks_zadnje_aktivirane_kategorije", "i procitan_xml",
		"s otkljucani_elementi_#", "s kupljeni_elementi_#", "s cene_elemenata_#", "s leveli_elemenata_#", "s pregledani_elementi_#",
		"s namirnice", "s napici", "i grad_ukljucen_start",
		"i tutorial_zavrsen", "i skipovano", "i ZaIntro", "s pokreniJednomTut", "s jednomPrikaziNamePet",
		"i ulazak_u_dnevnu", "i ulazak_u_kuhinju", "i ulazak_u_spavacu",
		"i Score", "i HighScoreWatch", "i high", "i pobede",
		"i lajkovao", "i lajkovao_2", "i shareovao", "i tvitovao", "i zapratio", "i zapratio_rusko_govno_korutina",
		"i inviteovao", "i subscribeovao", "i subscribovaoYouTube"
	};

	/// <summary>
	/// Dress_..._kategorija i Dress_..._dugme (int) za svaki deo lika i svaku sobu.
	/// </summary>
	static string[] dress_delovi = new string[] { "Boje_Tela", "Paterni", "Tetovaze", "Boje_Ociju", "Trepavice", "Naocare", "Nos", "Brkovi",
		"Noge", "Ruke", "Usi", "Rep", "Perike", "Kape", "Outfits", "Celokupni_kostimi", "Zid_#", "Pod_#", "Tepih_#", "Wall_Decor_#", "Floor_Decor_#" };

	/// <summary>
	/// Parovi {tip, kljuc} za sve kljuceve sa spiska koji sada postoje.
	/// </summary>
	List<string[]> Postojeci_kljucevi () {
		List<string> spisak = new List<string> (kljucevi);
		for (int i = 0; i < dress_delovi.Length; i++) {
			spisak.Add ("i Dress_" + dress_delovi [i] + "_kategorija");
			spisak.Add ("i Dress_" + dress_delovi [i] + "_dugme");
		}
		List<string[]> postojeci = new List<string[]> ();
		foreach (string s in spisak) {
			string tip = s.Substring (0, 1);
			string kljuc = s.Substring (2);
			if (!kljuc.Contains ("#")) {
				if (PlayerPrefs.HasKey (kljuc))
					postojeci.Add (new string[] { tip, kljuc });
				continue;
			}
			for (int i = 0; i < 4 || PlayerPrefs.HasKey (kljuc.Replace ("#", i.ToString ())); i++) {
				if (PlayerPrefs.HasKey (kljuc.Replace ("#", i.ToString ())))
					postojeci.Add (new string[] { tip, kljuc.Replace ("#", i.ToString ()) });
			}
		}
		return postojeci;
	}

	public byte[] GetPlayerData () {
		// EnergyKontroler upisuje energije samo pri pauzi i gasenju, pa ih ovde prvo upise.
		EnergyKontroler energija = Object.FindObjectOfType<EnergyKontroler> ();
		if (energija != null)
			energija.SendMessage ("SacuvajVremenaIzlaz");
		StringBuilder sb = new StringBuilder ();
		foreach (string[] k in Postojeci_kljucevi ()) {
			string vrednost;
			if (k [0] == "i")
				vrednost = PlayerPrefs.GetInt (k [1]).ToString (CultureInfo.InvariantCulture);
			else if (k [0] == "f")
				vrednost = PlayerPrefs.GetFloat (k [1]).ToString ("R", CultureInfo.InvariantCulture);
			else
				vrednost = PlayerPrefs.GetString (k [1]);
			sb.Append (k [0] + "\t" + k [1] + "\t" + vrednost + "\n");
		}
		return Encoding.UTF8.GetBytes (sb.ToString ());
	}

	/// <summary>
	/// Brise kljuceve sa spiska pa upisuje ucitane, tako da posle ucitavanja ostaje bas sacuvana igra.
	/// </summary>
	public void SetPlayerData (byte[] data) {
		Upisi (data);
		// Scena 1 pri gasenju (EnergyKontroler.OnDisable) ponovo upise svoje energije preko ucitanih,
		// pa se ucitani podaci upisu jos jednom kad se ucita sledeca scena.
		UnityAction<Scene, LoadSceneMode> posle = null;
		posle = (scena, nacin) => { SceneManager.sceneLoaded -= posle; Upisi (data); };
		SceneManager.sceneLoaded += posle;
	}

	void Upisi (byte[] data) {
		foreach (string[] k in Postojeci_kljucevi ())
			PlayerPrefs.DeleteKey (k [1]);

		foreach (string red in Encoding.UTF8.GetString (data).Split ('\n')) {
			string[] delovi = red.Split ('\t');
			if (delovi.Length < 3)
				continue;
			if (delovi [0] == "i")
				PlayerPrefs.SetInt (delovi [1], int.Parse (delovi [2], CultureInfo.InvariantCulture));
			else if (delovi [0] == "f")
				PlayerPrefs.SetFloat (delovi [1], float.Parse (delovi [2], CultureInfo.InvariantCulture));
			else
				PlayerPrefs.SetString (delovi [1], delovi [2]);
		}
		PlayerPrefs.Save ();
	}
}
