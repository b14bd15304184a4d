/*
 * Stores the dress-up catalogue state and the coin balance in PlayerPrefs and pushes that state
 * into the Dress_Up_Glavna instance. On the first launch, Start has that object parse its XML and
 * then writes each element's bought, unlocked, price, level and viewed values out as one array per
 * category. OnEnable reads those arrays back into niz_kategorija, reapplies the saved character
 * and four-room choices, and shows the stored balance. Osvezi_broj_novcica fills
 * niz_medjuvrednosti_novcica and resets indeks_, and Update then steps the shown balance through
 * those values to the new one. Unity runs OnEnable before Start on the same object.
 */
using UnityEngine;

public class Menadzer_Podataka : MonoBehaviour {


	public Dress_Up_Glavna _Dress_up_Glavna;
	/// <summary>
	/// Time.time after which Update may show the next intermediate balance.
	/// </summary>
	float vreme;
	/// <summary>
	/// True while Update is stepping through niz_medjuvrednosti_novcica.
	/// </summary>
	bool animacija_novcici;
	/// <summary>
	/// Next slot of niz_medjuvrednosti_novcica to display. Osvezi_broj_novcica resets it to 0.
	/// </summary>
	int indeks_;
	/// <summary>
	/// Seconds between count steps. Twenty steps at 0.025 s give at least 0.5 s per animation.
	/// </summary>
	float korak = 0.025f;
	/// <summary>
	/// The length of this array sets both the number of count steps and the divisor used in
	/// Osvezi_broj_novcica.
	/// </summary>
	int[] niz_medjuvrednosti_novcica = new int[20];
	/// <summary>
	/// Every text mesh here shows the same balance. Osvezi_broj_novcica parses element 0 as the
	/// previous value, so the array needs at least one entry.
	/// </summary>
	public TextMesh[] niz_tekstova_za_balans_novcica;
	/// <summary>
	/// Balance read from the "broj_novcica" key. Negative values are shown as 0 but are not written
	/// back.
	/// </summary>
	int broj_novcica;


	void Start () {

		// The flag is only ever set to 1, so this block runs once per install, or again if the key
		// is deleted.
		if (PlayerPrefs.GetInt ("procitan_xml", 0) != 1) { // Ako "procitan_xml" nije 1, znaci da je prvi put, i samo pokupi default vrednosti iz XML_a
			_Dress_up_Glavna.ProcitajXML ();

			// The flag is stored before the Upisi_ calls. An interruption during those calls would
			// not rerun this block.
			PlayerPrefs.SetInt ("procitan_xml", 1);

			// Because OnEnable runs first, the Procitaj_ calls there happen before these writes
			// create the array keys on the very first launch.
			Upisi_Kupljene_Elemente ();
			Upisi_Otkljucane_Elemente ();
			Upisi_Cene_Elemenata ();
			Upisi_Levele_Elemenata ();
			Upisi_Pregledane_Elemente ();
		}
	}

	void OnEnable () {
		// Each Procitaj_ call loads one field of every element from a key named by category index.
		Procitaj_Kupljene_Elemente ();
		Procitaj_Cene_Elemenata ();
		Procitaj_Levele_Elemenata ();
		// Procitaj_Otkljucane_Elemente compares each element against na_kom_nivou_se_otkljucava,
		// so it must stay after Procitaj_Levele_Elemenata, which loads that value.
		Procitaj_Otkljucane_Elemente ();
		Procitaj_Pregledane_Elemente ();

		// Character choices are applied before the four rooms (indices 0 to 3) and before the
		// balance display.
		Procitaj_Player_Prefs_Za_Dress_Up_Karaktera ();
		for (int i = 0; i <= 3; i++) {
			Procitaj_Player_Prefs_Za_Dress_Up_Sobe (i);
		}
		// The balance text is written without animation here.
		Osvezi_broj_novcica_start ();
	}






	/// <summary>
	/// Each slot is saved as two ints, "_kategorija" and "_dugme". A missing or -1 kategorija sends
	/// that slot to its Default_ method. Only kategorija is checked, so a missing dugme key reads
	/// as 0. For example, Dress_Kape_kategorija = 2 with Dress_Kape_dugme = 5 calls Dress_Kape(2,
	/// 5, false).
	/// </summary>
	void Procitaj_Player_Prefs_Za_Dress_Up_Karaktera () {
		if (PlayerPrefs.GetInt ("Dress_Boje_Tela_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Boje_Tela (PlayerPrefs.GetInt ("Dress_Boje_Tela_kategorija"), PlayerPrefs.GetInt ("Dress_Boje_Tela_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Boje_Tela ();
		}

		if (PlayerPrefs.GetInt ("Dress_Paterni_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Paterni (PlayerPrefs.GetInt ("Dress_Paterni_kategorija"), PlayerPrefs.GetInt ("Dress_Paterni_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Paterni ();
		}

		if (PlayerPrefs.GetInt ("Dress_Tetovaze_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Tetovaze (PlayerPrefs.GetInt ("Dress_Tetovaze_kategorija"), PlayerPrefs.GetInt ("Dress_Tetovaze_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Tetovaze ();
		}




		if (PlayerPrefs.GetInt ("Dress_Boje_Ociju_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Boje_Ociju (PlayerPrefs.GetInt ("Dress_Boje_Ociju_kategorija"), PlayerPrefs.GetInt ("Dress_Boje_Ociju_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Boje_Ociju ();
		}

		if (PlayerPrefs.GetInt ("Dress_Trepavice_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Trepavice (PlayerPrefs.GetInt ("Dress_Trepavice_kategorija"), PlayerPrefs.GetInt ("Dress_Trepavice_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Trepavice ();
		}

		if (PlayerPrefs.GetInt ("Dress_Naocare_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Naocare (PlayerPrefs.GetInt ("Dress_Naocare_kategorija"), PlayerPrefs.GetInt ("Dress_Naocare_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Naocare ();
		}

		if (PlayerPrefs.GetInt ("Dress_Nos_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Nos (PlayerPrefs.GetInt ("Dress_Nos_kategorija"), PlayerPrefs.GetInt ("Dress_Nos_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Nos ();
		}

		if (PlayerPrefs.GetInt ("Dress_Brkovi_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Brkovi (PlayerPrefs.GetInt ("Dress_Brkovi_kategorija"), PlayerPrefs.GetInt ("Dress_Brkovi_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Brkovi ();
		}



		if (PlayerPrefs.GetInt ("Dress_Noge_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Noge (PlayerPrefs.GetInt ("Dress_Noge_kategorija"), PlayerPrefs.GetInt ("Dress_Noge_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Noge ();
		}

		if (PlayerPrefs.GetInt ("Dress_Ruke_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Ruke (PlayerPrefs.GetInt ("Dress_Ruke_kategorija"), PlayerPrefs.GetInt ("Dress_Ruke_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Ruke ();
		}

		if (PlayerPrefs.GetInt ("Dress_Usi_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Usi (PlayerPrefs.GetInt ("Dress_Usi_kategorija"), PlayerPrefs.GetInt ("Dress_Usi_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Usi ();
		}

		if (PlayerPrefs.GetInt ("Dress_Rep_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Rep (PlayerPrefs.GetInt ("Dress_Rep_kategorija"), PlayerPrefs.GetInt ("Dress_Rep_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Rep ();
		}

		if (PlayerPrefs.GetInt ("Dress_Perike_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Perike (PlayerPrefs.GetInt ("Dress_Perike_kategorija"), PlayerPrefs.GetInt ("Dress_Perike_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Perike ();
		}

		if (PlayerPrefs.GetInt ("Dress_Kape_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Kape (PlayerPrefs.GetInt ("Dress_Kape_kategorija"), PlayerPrefs.GetInt ("Dress_Kape_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Kape ();
		}

		if (PlayerPrefs.GetInt ("Dress_Outfits_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Outfits (PlayerPrefs.GetInt ("Dress_Outfits_kategorija"), PlayerPrefs.GetInt ("Dress_Outfits_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Outfits ();
		}

		// This slot is applied last in the sequence.
		if (PlayerPrefs.GetInt ("Dress_Celokupni_kostimi_kategorija", -1) != -1) {
			_Dress_up_Glavna.Dress_Celokupni_kostimi (PlayerPrefs.GetInt ("Dress_Celokupni_kostimi_kategorija"), PlayerPrefs.GetInt ("Dress_Celokupni_kostimi_dugme"), false);
		} else {
			_Dress_up_Glavna.Default_Dress_Celokupni_kostimi ();
		}
	}







	void Procitaj_Player_Prefs_Za_Dress_Up_Sobe_ () {
		for (int i = 0; i <= 3; i++) {
			Procitaj_Player_Prefs_Za_Dress_Up_Sobe (i);
		}
	}

	/// <summary>
	/// Uses the same kategorija and dugme key pairs as the character slots, with the room index in
	/// each key name, for example "Dress_Pod_2_kategorija". Indices other than 0 to 3 change
	/// nothing.
	/// </summary>
	void Procitaj_Player_Prefs_Za_Dress_Up_Sobe (int indeks_sobe) {
		if (indeks_sobe == 0) {
			if (PlayerPrefs.GetInt ("Dress_Zid_0_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Zid (PlayerPrefs.GetInt ("Dress_Zid_0_kategorija"), PlayerPrefs.GetInt ("Dress_Zid_0_dugme"), 0, false);
			} else {
				// The Default_ methods receive the room index, while the Dress_ calls above
				// receive the literal room number.
				_Dress_up_Glavna.Default_Dress_Zid (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Pod_0_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Pod (PlayerPrefs.GetInt ("Dress_Pod_0_kategorija"), PlayerPrefs.GetInt ("Dress_Pod_0_dugme"), 0, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Pod (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Tepih_0_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Tepih (PlayerPrefs.GetInt ("Dress_Tepih_0_kategorija"), PlayerPrefs.GetInt ("Dress_Tepih_0_dugme"), 0, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Tepih (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Wall_Decor_0_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Wall_Decor (PlayerPrefs.GetInt ("Dress_Wall_Decor_0_kategorija"), PlayerPrefs.GetInt ("Dress_Wall_Decor_0_dugme"), 0, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Wall_Decor (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Floor_Decor_0_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Floor_Decor (PlayerPrefs.GetInt ("Dress_Floor_Decor_0_kategorija"), PlayerPrefs.GetInt ("Dress_Floor_Decor_0_dugme"), 0, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Floor_Decor (indeks_sobe);
			}
		} else if (indeks_sobe == 1) {
			if (PlayerPrefs.GetInt ("Dress_Zid_1_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Zid (PlayerPrefs.GetInt ("Dress_Zid_1_kategorija"), PlayerPrefs.GetInt ("Dress_Zid_1_dugme"), 1, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Zid (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Pod_1_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Pod (PlayerPrefs.GetInt ("Dress_Pod_1_kategorija"), PlayerPrefs.GetInt ("Dress_Pod_1_dugme"), 1, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Pod (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Tepih_1_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Tepih (PlayerPrefs.GetInt ("Dress_Tepih_1_kategorija"), PlayerPrefs.GetInt ("Dress_Tepih_1_dugme"), 1, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Tepih (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Wall_Decor_1_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Wall_Decor (PlayerPrefs.GetInt ("Dress_Wall_Decor_1_kategorija"), PlayerPrefs.GetInt ("Dress_Wall_Decor_1_dugme"), 1, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Wall_Decor (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Floor_Decor_1_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Floor_Decor (PlayerPrefs.GetInt ("Dress_Floor_Decor_1_kategorija"), PlayerPrefs.GetInt ("Dress_Floor_Decor_1_dugme"), 1, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Floor_Decor (indeks_sobe);
			}
		} else if (indeks_sobe == 2) {
			if (PlayerPrefs.GetInt ("Dress_Zid_2_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Zid (PlayerPrefs.GetInt ("Dress_Zid_2_kategorija"), PlayerPrefs.GetInt ("Dress_Zid_2_dugme"), 2, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Zid (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Pod_2_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Pod (PlayerPrefs.GetInt ("Dress_Pod_2_kategorija"), PlayerPrefs.GetInt ("Dress_Pod_2_dugme"), 2, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Pod (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Tepih_2_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Tepih (PlayerPrefs.GetInt ("Dress_Tepih_2_kategorija"), PlayerPrefs.GetInt ("Dress_Tepih_2_dugme"), 2, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Tepih (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Wall_Decor_2_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Wall_Decor (PlayerPrefs.GetInt ("Dress_Wall_Decor_2_kategorija"), PlayerPrefs.GetInt ("Dress_Wall_Decor_2_dugme"), 2, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Wall_Decor (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Floor_Decor_2_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Floor_Decor (PlayerPrefs.GetInt ("Dress_Floor_Decor_2_kategorija"), PlayerPrefs.GetInt ("Dress_Floor_Decor_2_dugme"), 2, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Floor_Decor (indeks_sobe);
			}
		} else if (indeks_sobe == 3) {
			if (PlayerPrefs.GetInt ("Dress_Zid_3_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Zid (PlayerPrefs.GetInt ("Dress_Zid_3_kategorija"), PlayerPrefs.GetInt ("Dress_Zid_3_dugme"), 3, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Zid (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Pod_3_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Pod (PlayerPrefs.GetInt ("Dress_Pod_3_kategorija"), PlayerPrefs.GetInt ("Dress_Pod_3_dugme"), 3, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Pod (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Tepih_3_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Tepih (PlayerPrefs.GetInt ("Dress_Tepih_3_kategorija"), PlayerPrefs.GetInt ("Dress_Tepih_3_dugme"), 3, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Tepih (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Wall_Decor_3_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Wall_Decor (PlayerPrefs.GetInt ("Dress_Wall_Decor_3_kategorija"), PlayerPrefs.GetInt ("Dress_Wall_Decor_3_dugme"), 3, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Wall_Decor (indeks_sobe);
			}

			if (PlayerPrefs.GetInt ("Dress_Floor_Decor_3_kategorija", -1) != -1) {
				_Dress_up_Glavna.Dress_Floor_Decor (PlayerPrefs.GetInt ("Dress_Floor_Decor_3_kategorija"), PlayerPrefs.GetInt ("Dress_Floor_Decor_3_dugme"), 3, false);
			} else {
				_Dress_up_Glavna.Default_Dress_Floor_Decor (indeks_sobe);
			}

		}
	}




	/// <summary>
	/// Saved keys are built from the category's position in niz_kategorija. Reordering categories
	/// or their elements would pair saved values with the wrong items. The array taken from prefs
	/// is indexed straight into niz_elemenata, so it must not be longer than that category.
	/// </summary>
	public void Procitaj_Otkljucane_Elemente () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {

			bool[] niz_otkljucanih_unutar_kategorije = PlayerPrefsX.GetBoolArray ("otkljucani_elementi_" + i_category, false, _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length);
			for (int i_element = 0; i_element < niz_otkljucanih_unutar_kategorije.Length; i_element++) {

				// trenutni_nivo is read from static state in Leveli_Glavna, so that state must be
				// set before this method runs.
				int trenutni_nivo = Leveli_Glavna.trenutni_nivo;
				int na_kom_nivou_se_otkljucava = _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].na_kom_nivou_se_otkljucava;

				// A saved flag matters only for elements whose unlock level is still above the
				// current level; any other element is forced unlocked. For example, with the
				// current level at 3, an element at level 5 keeps its saved flag, while one at
				// level 3 becomes unlocked. The forced value is not written back to prefs here.
				if (na_kom_nivou_se_otkljucava > trenutni_nivo) {
					_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].otkljucan = niz_otkljucanih_unutar_kategorije [i_element];
				} else {
					_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].otkljucan = true;
				}

			}
		}
	}

	/// <summary>
	/// Takes one bool per element, in element order, and saves it as the array
	/// "otkljucani_elementi_&lt;category index&gt;". Calling Procitaj_Otkljucane_Elemente and then
	/// this method persists any level-based unlocks.
	/// </summary>
	public void Upisi_Otkljucane_Elemente () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {

			bool[] niz_otkljucanih_unutar_kategorije = new bool[_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length];
			for (int i_element = 0; i_element < niz_otkljucanih_unutar_kategorije.Length; i_element++) {
				niz_otkljucanih_unutar_kategorije [i_element] = _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].otkljucan;
			}
			PlayerPrefsX.SetBoolArray ("otkljucani_elementi_" + i_category, niz_otkljucanih_unutar_kategorije);

		}
	}

	/// <summary>
	/// Copies the stored bought flags onto each element. The key index is the category's array
	/// position, so it must stay in step with Upisi_Kupljene_Elemente.
	/// </summary>
	public void Procitaj_Kupljene_Elemente () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			bool[] niz_kupljenih_unutar_kategorije = PlayerPrefsX.GetBoolArray ("kupljeni_elementi_" + i_category, false, _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length);
			for (int i_element = 0; i_element < niz_kupljenih_unutar_kategorije.Length; i_element++) {
				
				_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].kupljen = niz_kupljenih_unutar_kategorije [i_element];
			}
		}
	}

	/// <summary>
	/// Saves the bought flags as "kupljeni_elementi_&lt;category index&gt;".
	/// </summary>
	public void Upisi_Kupljene_Elemente () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			bool[] niz_kupljenih_unutar_kategorije = new bool[_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length];
			for (int i_element = 0; i_element < niz_kupljenih_unutar_kategorije.Length; i_element++) {
				niz_kupljenih_unutar_kategorije [i_element] = _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].kupljen;
			}
			PlayerPrefsX.SetBoolArray ("kupljeni_elementi_" + i_category, niz_kupljenih_unutar_kategorije);

		}
	}

	/// <summary>
	/// Prices come from "cene_elemenata_&lt;category index&gt;". After the first launch these
	/// stored prices replace whatever the XML gives on later reads.
	/// </summary>
	public void Procitaj_Cene_Elemenata () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			int[] niz_cena_unutar_kategorije = PlayerPrefsX.GetIntArray ("cene_elemenata_" + i_category, 0, _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length);
			for (int i_element = 0; i_element < niz_cena_unutar_kategorije.Length; i_element++) {
				
				_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].cena_elementa = niz_cena_unutar_kategorije [i_element];
			}
		}
	}

	/// <summary>
	/// Saves the current prices in element order. After that, the stored copy is what
	/// Procitaj_Cene_Elemenata loads.
	/// </summary>
	public void Upisi_Cene_Elemenata () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			int[] niz_cena_unutar_kategorije = new int[_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length];
			for (int i_element = 0; i_element < niz_cena_unutar_kategorije.Length; i_element++) {
				niz_cena_unutar_kategorije [i_element] = _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].cena_elementa;
			}
			PlayerPrefsX.SetIntArray ("cene_elemenata_" + i_category, niz_cena_unutar_kategorije);

		}
	}

	/// <summary>
	/// Loads each element's unlock level. Procitaj_Otkljucane_Elemente depends on these values
	/// being set first.
	/// </summary>
	public void Procitaj_Levele_Elemenata () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			int[] niz_levela_unutar_kategorije = PlayerPrefsX.GetIntArray ("leveli_elemenata_" + i_category, 0, _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length);
			for (int i_element = 0; i_element < niz_levela_unutar_kategorije.Length; i_element++) {
				
				_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].na_kom_nivou_se_otkljucava = niz_levela_unutar_kategorije [i_element];
			}
		}
	}

	/// <summary>
	/// Saves the unlock levels as "leveli_elemenata_&lt;category index&gt;".
	/// </summary>
	public void Upisi_Levele_Elemenata () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			int[] niz_levela_unutar_kategorije = new int[_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length];
			for (int i_element = 0; i_element < niz_levela_unutar_kategorije.Length; i_element++) {
				niz_levela_unutar_kategorije [i_element] = _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].na_kom_nivou_se_otkljucava;
			}
			PlayerPrefsX.SetIntArray ("leveli_elemenata_" + i_category, niz_levela_unutar_kategorije);

		}
	}

	/// <summary>
	/// Saves the viewed flags as "pregledani_elementi_&lt;category index&gt;".
	/// </summary>
	public void Upisi_Pregledane_Elemente () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			bool[] niz_pregledanih_unutar_kategorije = new bool[_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length];
			for (int i_element = 0; i_element < niz_pregledanih_unutar_kategorije.Length; i_element++) {
				niz_pregledanih_unutar_kategorije [i_element] = _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].pregledan;
			}
			PlayerPrefsX.SetBoolArray ("pregledani_elementi_" + i_category, niz_pregledanih_unutar_kategorije);

		}
	}

	/// <summary>
	/// Restores the viewed flags, using the same positional key scheme as the other arrays.
	/// </summary>
	public void Procitaj_Pregledane_Elemente () {
		for (int i_category = 0; i_category < _Dress_up_Glavna.niz_kategorija.Length; i_category++) {
			
			bool[] niz_pregledanih_unutar_kategorije = PlayerPrefsX.GetBoolArray ("pregledani_elementi_" + i_category, false, _Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata.Length);
			for (int i_element = 0; i_element < niz_pregledanih_unutar_kategorije.Length; i_element++) {
				
				_Dress_up_Glavna.niz_kategorija [i_category].niz_elemenata [i_element].pregledan = niz_pregledanih_unutar_kategorije [i_element];
			}
		}
	}


	void OdstampajNizInt (string ime_kategorije, string ime_niza, int[] niz) {
		string temp = ime_kategorije + " " + ime_niza + "\n";
		for (int i = 0; i < niz.Length; i++) {
			temp = temp + niz [i] + "\n";
		}
		Debug.Log (temp);
	}

	void OdstampajNizBool (string ime_kategorije, string ime_niza, bool[] niz) {
		string temp = ime_kategorije + " " + ime_niza + "\n";
		for (int i = 0; i < niz.Length; i++) {
			temp = temp + niz[i].ToString () + "\n";
		}
		Debug.Log (temp);
	}

	/// <summary>
	/// Advances at most one count step per frame, so on frames longer than korak the animation runs
	/// slower than 0.5 s.
	/// </summary>
	void Update () {

		if (animacija_novcici) {
			// vreme is set to the current time plus korak, which paces the steps from when each
			// one actually runs.
			if (vreme < Time.time) {
				vreme = Time.time + korak;
				for (int i = 0; i < niz_tekstova_za_balans_novcica.Length; i++) {
					niz_tekstova_za_balans_novcica [i].text = niz_medjuvrednosti_novcica [indeks_].ToString();
				}
				indeks_++;
				// After the 20th value the real balance is shown, so any remainder lost to integer
				// division is corrected at the end.
				if (indeks_ == niz_medjuvrednosti_novcica.Length) {
					for (int i = 0; i < niz_tekstova_za_balans_novcica.Length; i++) {
						niz_tekstova_za_balans_novcica [i].text = broj_novcica.ToString();
					}
					animacija_novcici = false;
				}
			}
		}


	}

	/// <summary>
	/// On the first run the balance key is seeded with 1000, then the balance is read and shown
	/// directly with no animation.
	/// </summary>
	void Osvezi_broj_novcica_start () {
		int inicijalna_vrednost_novcica = 1000;

		if (!PlayerPrefs.HasKey ("broj_novcica")) {
			PlayerPrefs.SetInt ("broj_novcica", inicijalna_vrednost_novcica);
		}
		broj_novcica = PlayerPrefs.GetInt ("broj_novcica", inicijalna_vrednost_novcica);

		// Clamping changes only what is displayed; the stored key keeps its value.
		if (broj_novcica < 0) {
			broj_novcica = 0;
		}
		for (int i = 0; i < niz_tekstova_za_balans_novcica.Length; i++) {
			niz_tekstova_za_balans_novcica [i].text = broj_novcica.ToString();
		}
	}

	/// <summary>
	/// Compares the balance currently shown against the stored one. Sound 28 plays when the balance
	/// drops. A change of more than 10 either way starts the stepped count in Update; a smaller
	/// change updates the text at once.
	/// </summary>
	void Osvezi_broj_novcica () {
		// Convert.ToInt32 throws if the text of element 0 is not a plain integer.
		int staro_stanje_novcica = System.Convert.ToInt32(niz_tekstova_za_balans_novcica [0].text);
		broj_novcica = PlayerPrefs.GetInt ("broj_novcica", 1000);
		// razlika is positive when coins were spent. For example, going from 1000 shown to 800
		// stored gives 200.
		int razlika = staro_stanje_novcica - broj_novcica;

		if (razlika > 0) {
			Zvuci.mZvuci.Pusti_Zvuk_28 ();
		}

		// Changes of exactly 10 or less skip the animation and fall through to the direct text
		// update below.
		if (razlika > 10 || razlika < -10) {
			// Integer division. 200 / 20 gives 10, and 255 / 20 gives 12. A drop of 255 from 1000
			// therefore steps down to 760, and Update then shows the final 745. A rise from 800 to
			// 1000 gives -10, stepping up through 810 to 1000.
			int increment_razlike = razlika / niz_medjuvrednosti_novcica.Length;

			razlika = increment_razlike;
			// Slot i holds the old value minus (i + 1) times the increment, so slot 19 lands on or
			// near the new balance.
			for (int i = 0; i < niz_medjuvrednosti_novcica.Length; i++) {
				niz_medjuvrednosti_novcica [i] = staro_stanje_novcica - razlika;
				razlika = razlika + increment_razlike;
			}
			indeks_ = 0;
			animacija_novcici = true;
		}


		// The clamp is applied after the intermediate values have already been computed from the
		// unclamped balance.
		if (broj_novcica < 0) {
			broj_novcica = 0;
		}
		// While an animation is running, Update writes the final text, so this line only covers
		// the small-change path.
		if (!animacija_novcici) {
			for (int i = 0; i < niz_tekstova_za_balans_novcica.Length; i++) {
				niz_tekstova_za_balans_novcica [i].text = broj_novcica.ToString();
			}
		}

	}


}
