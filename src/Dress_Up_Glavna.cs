/*
 * Builds the catalogue lazily from the XML: one Kategorija per index, with a tint per picture, and
 * price, level and flags filled in by ProcitajXML. It then drives the slider: Otvori_Kategoriju
 * shows one button per subcategory or element, and Kliknuto_Dugme either descends or picks an
 * element. Obuci maps a category to a body or room part through prve_kategorije_delova. It then
 * calls a Dress_ method that shows one child of that part and tints it. Saving writes the pair
 * <key>_kategorija and <key>_dugme to PlayerPrefs, and a try-on is undone by asking
 * Menadzer_Podataka to re-read those keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Dress-up and room-decor menus (on Meniji). The catalogue comes from Resources/Dress_Up_Elementi.xml:
/// categories below 290 dress the pet, from 290 the rooms. A category with subcategories lists them
/// on the slider; a category without lists its elements. A bought element is put on and saved at
/// once; any other is only tried on until the menu goes back, and can be bought with coins.
/// </summary>
public class Dress_Up_Glavna : MonoBehaviour {

	/// <summary>
	/// One picture place of an element: the pool its sprites come from and the tint applied to it.
	/// </summary>
	[System.Serializable]
	public class Slicica {
		public PoolBoy bazen_iz_koga_se_vade_slicice;
		public bool podesavanje_boje;
		public Color boja_za_sprajt = Color.white;
	}

	/// <summary>
	/// Per-element state; otkljucan, kupljen and pregledan are reset by ProcitajXML and saved
	/// through Menadzer_Podataka.
	/// </summary>
	[System.Serializable]
	public class Element {
		public bool otkljucan, kupljen, pregledan;
		public int cena_elementa, na_kom_nivou_se_otkljucava;
		public Vector3 lok_skala_parenta = Vector3.one;
		public Vector3 lok_pozicija_parenta = Vector3.zero;
		public Slicica[] slicice_za_element;
	}

	/// <summary>
	/// nadkategorija is -1 for a top category; subkategorije keeps the XML order, which is also the
	/// button order on the slider.
	/// </summary>
	[System.Serializable]
	public class Kategorija {
		public bool ima_subkategorije;
		public int nadkategorija = -1;
		public List<int> subkategorije = new List<int> ();
		public Element[] niz_elemenata = new Element[0];
	}

	public Transform Top_interfejs;
	public GameObject MenadzerPodataka;
	public Transform Slajder_i_kliker;
	public GameObject Not_Enough_Coins_Dijalog;

	// The pet's parts, indexed as in Grow_up_Ekran, and its eyelids.
	public Transform[] elementi_za_dress_up;
	public Transform[] kapci;
	// The rooms' parts: index soba * 5 + (0 wall, 1 floor, 2 carpet, 3 wall decor, 4 floor decor).
	public Transform[] elementi_za_dress_up_sobe;

	// First category of each part, in the order of the cases in Obuci; the last entry ends the rooms.
	int[] prve_kategorije_delova = { 0, 4, 26, 41, 43, 46, 68, 82, 99, 121, 143, 165, 182, 205, 227, 254, 290, 291, 293, 295, 315, 317, 319 };

	/// <summary>
	/// Indexed by the XML attribute "i", not by node order; stays null until the niz_kategorija
	/// getter first runs.
	/// </summary>
	Kategorija[] _niz_kategorija;
	/// <summary>
	/// Category whose buttons are shown now.
	/// </summary>
	int trenutna_kategorija;
	/// <summary>
	/// Index of the element picked in the current category, -1 when none is picked, which hides all
	/// three buy buttons.
	/// </summary>
	int izabrani_element = -1;
	/// <summary>
	/// Slider x position saved when leaving a parent for a subcategory. Being a single float, it
	/// holds only the position from the most recent descent.
	/// </summary>
	float pozicija_nadkategorije;
	/// <summary>
	/// Set when an unbought element is tried on; tells Vrati_Sacuvano a reload from the saved keys
	/// is needed.
	/// </summary>
	bool isproban_nekupljen;

	/// <summary>
	/// Built on first use: Menadzer_Podataka reads it in OnEnable while Meniji may still be inactive.
	/// </summary>
	public Kategorija[] niz_kategorija {
		get {
			if (_niz_kategorija == null)
				Napravi_Kategorije ();
			return _niz_kategorija;
		}
	}

	/// <summary>
	/// Loads and parses the text asset again on every call; Napravi_Kategorije and ProcitajXML each
	/// call it once.
	/// </summary>
	XmlNodeList Kategorije_Iz_XML () {
		XmlDocument xmldoc = new XmlDocument ();
		xmldoc.LoadXml (((TextAsset)Resources.Load ("Dress_Up_Elementi")).text);
		return xmldoc.DocumentElement.SelectNodes ("k");
	}

	/// <summary>
	/// int.Parse throws if the attribute's text is not a whole number, and indexing a missing
	/// attribute gives null, so every read attribute must exist.
	/// </summary>
	int Broj (XmlNode cvor, string ime) {
		return int.Parse (cvor.Attributes [ime].Value);
	}

	void Napravi_Kategorije () {
		XmlNodeList kategorije = Kategorije_Iz_XML ();
		// The array size comes from the last <k> node, so the XML must list its highest category
		// index last; gaps stay as empty categories.
		_niz_kategorija = new Kategorija[Broj (kategorije [kategorije.Count - 1], "i") + 1];
		for (int i = 0; i < _niz_kategorija.Length; i++)
			_niz_kategorija [i] = new Kategorija ();

		foreach (XmlNode k in kategorije) {
			int i = Broj (k, "i");
			Kategorija kategorija = _niz_kategorija [i];
			kategorija.nadkategorija = Broj (k, "p");
			// A child registers itself with its parent, so the parent's list grows in the order
			// the children appear in the XML.
			if (kategorija.nadkategorija != -1) {
				_niz_kategorija [kategorija.nadkategorija].ima_subkategorije = true;
				_niz_kategorija [kategorija.nadkategorija].subkategorije.Add (i);
			}

			// One pool per picture place of a category, shared by its elements.
			List<PoolBoy> bazeni = new List<PoolBoy> ();
			XmlNodeList elementi = k.SelectNodes ("e");
			kategorija.niz_elemenata = new Element[elementi.Count];
			for (int j = 0; j < elementi.Count; j++) {
				XmlNodeList slicice = elementi [j].SelectNodes ("s");
				Element element = new Element ();
				element.slicice_za_element = new Slicica[slicice.Count];
				for (int s = 0; s < slicice.Count; s++) {
					// Picture place s gets its pool the first time any element of the category
					// reaches it, so all elements share pools by position.
					if (bazeni.Count == s)
						bazeni.Add (Napravi_Bazen ("Slicica_" + i + "_" + s, transform));
					// The "c" attribute is parsed as hexadecimal RGB; for example "FF8000" gives r
					// = 255/255 = 1, g = 128/255 ≈ 0.502, b = 0, with alpha left at 1.
					int boja = System.Convert.ToInt32 (slicice [s].Attributes ["c"].Value, 16);
					element.slicice_za_element [s] = new Slicica ();
					element.slicice_za_element [s].bazen_iz_koga_se_vade_slicice = bazeni [s];
					element.slicice_za_element [s].podesavanje_boje = true;
					element.slicice_za_element [s].boja_za_sprajt = new Color (((boja >> 16) & 255) / 255f, ((boja >> 8) & 255) / 255f, (boja & 255) / 255f);
				}
				kategorija.niz_elemenata [j] = element;
			}
		}
		// By now _niz_kategorija is set, so ProcitajXML's use of the niz_kategorija getter does
		// not rebuild the array.
		ProcitajXML ();
	}

	/// <summary>
	/// Bazen slicica jednog elementa (i namirnice u Prodavnica_Hrane_I_Pica): neaktivan prefab sa sprajtom.
	/// </summary>
	public static PoolBoy Napravi_Bazen (string ime, Transform roditelj) {
		// The template object stays inactive so it is not drawn itself; PoolBoy makes the copies
		// from it.
		GameObject prefab = new GameObject (ime);
		prefab.AddComponent<SpriteRenderer> ();
		prefab.AddComponent<PoolKapUMoru> ();
		prefab.SetActive (false);
		prefab.transform.parent = roditelj;
		PoolBoy bazen = new GameObject ("Bazen_" + ime).AddComponent<PoolBoy> ();
		bazen.transform.parent = roditelj;
		bazen.prefab_objekta = prefab;
		return bazen;
	}

	/// <summary>
	/// Sets every element to the XML's defaults: price, unlock level, unlocked, bought, and not yet
	/// seen. Called on the first start, after Menadzer_Podataka's OnEnable has filled the arrays from
	/// empty prefs.
	/// </summary>
	public void ProcitajXML () {
		foreach (XmlNode k in Kategorije_Iz_XML ()) {
			XmlNodeList elementi = k.SelectNodes ("e");
			for (int j = 0; j < elementi.Count; j++) {
				Element element = niz_kategorija [Broj (k, "i")].niz_elemenata [j];
				element.cena_elementa = Broj (elementi [j], "cena");
				element.na_kom_nivou_se_otkljucava = Broj (elementi [j], "nivo");
				element.otkljucan = Broj (elementi [j], "otkljucan") == 1;
				element.kupljen = Broj (elementi [j], "kupljen") == 1;
				element.pregledan = false;
			}
		}
	}

	/// <summary>
	/// Unlocks every element whose level is at or below the current level and never locks one
	/// again, then saves the unlocked flags.
	/// </summary>
	public void Otkljucaj_Elemente_Na_Novom_Nivou () {
		for (int i = 0; i < niz_kategorija.Length; i++)
			for (int j = 0; j < niz_kategorija [i].niz_elemenata.Length; j++)
				if (niz_kategorija [i].niz_elemenata [j].na_kom_nivou_se_otkljucava <= Leveli_Glavna.trenutni_nivo)
					niz_kategorija [i].niz_elemenata [j].otkljucan = true;
		MenadzerPodataka.GetComponent<Menadzer_Podataka> ().Upisi_Otkljucane_Elemente ();
	}

	// ---------------- Menu ----------------

	/// <summary>
	/// Opens the category that the caller stored: 0 dress-up, 290 room decor, or the category of an
	/// element that a level screen showed.
	/// </summary>
	void OnEnable () {
		Otvori_Kategoriju (PlayerPrefs.GetInt ("indeks_zadnje_aktivirane_kategorije", 0), 0f);
	}

	/// <summary>
	/// pozicija is where the slider should stand; Kliknuto_Back passes the saved parent position
	/// and a descent passes 0.
	/// </summary>
	void Otvori_Kategoriju (int indeks_kategorije, float pozicija) {
		trenutna_kategorija = indeks_kategorije;
		// Clearing the selection before Osvezi_Dugmice runs hides Unlock and both Get It buttons
		// for the new list.
		izabrani_element = -1;
		Kategorija kategorija = niz_kategorija [indeks_kategorije];
		int broj_dugmica = kategorija.ima_subkategorije ? kategorija.subkategorije.Count : kategorija.niz_elemenata.Length;

		Slajder_i_Kliker slajder = Slajder_i_kliker.GetComponent<Slajder_i_Kliker> ();
		for (int i = 0; i < slajder.parent_od_dugmica.childCount; i++)
			slajder.parent_od_dugmica.GetChild (i).gameObject.SetActive (i < broj_dugmica);
		slajder.Deselektuj_Sve_Dugmice ();
		Slajder_i_kliker.SendMessage ("Zadnja_pozicija", pozicija);
		Slajder_i_kliker.SendMessage ("Setuj_Vrednosti", broj_dugmica);
		Osvezi_Dugmice ();
	}

	/// <summary>
	/// Unlock shows for a locked element, Get it (green, or grey when the coins don't reach the
	/// price) for an unlocked one that is not bought.
	/// </summary>
	void Osvezi_Dugmice () {
		Slajder_i_Kliker slajder = Slajder_i_kliker.GetComponent<Slajder_i_Kliker> ();
		Element element = izabrani_element == -1 ? null : niz_kategorija [trenutna_kategorija].niz_elemenata [izabrani_element];
		bool za_kupovinu = element != null && element.otkljucan && !element.kupljen;
		// A missing coin key counts as 1000 coins, the same default that Kupi uses.
		bool dovoljno_novcica = element != null && PlayerPrefs.GetInt ("broj_novcica", 1000) >= element.cena_elementa;

		slajder.dugme_Unlock.gameObject.SetActive (element != null && !element.otkljucan);
		slajder.dugme_Get_It_Zeleno.gameObject.SetActive (za_kupovinu && dovoljno_novcica);
		slajder.dugme_Get_It_Sivo.gameObject.SetActive (za_kupovinu && !dovoljno_novcica);
	}

	void Kliknuto_Dugme (int indeks_dugmeta) {
		Kategorija kategorija = niz_kategorija [trenutna_kategorija];
		// A parent category's buttons open subcategories; the current slider x is kept so that
		// Back can return to it.
		if (kategorija.ima_subkategorije) {
			pozicija_nadkategorije = Slajder_i_kliker.GetComponent<Slajder_i_Kliker> ().objekat_koji_se_pomera.localPosition.x;
			Otvori_Kategoriju (kategorija.subkategorije [indeks_dugmeta], 0f);
			return;
		}

		izabrani_element = indeks_dugmeta;
		Element element = kategorija.niz_elemenata [indeks_dugmeta];
		element.pregledan = true;
		// An unbought element is shown but not saved, because zapamti below is kupljen; the flag
		// makes Back or closing undo it.
		if (!element.kupljen)
			isproban_nekupljen = true;
		Obuci (trenutna_kategorija, indeks_dugmeta, element.kupljen);
		Slajder_i_kliker.GetComponent<Slajder_i_Kliker> ().Dugme_Selektovano (indeks_dugmeta);
		Osvezi_Dugmice ();
	}

	/// <summary>
	/// Used both for Unlock and for green Get It, so a locked element can also be bought outright
	/// with coins.
	/// </summary>
	void Kupi () {
		Element element = niz_kategorija [trenutna_kategorija].niz_elemenata [izabrani_element];
		// The coins are checked again here because the balance may have changed since
		// Osvezi_Dugmice ran.
		int broj_novcica = PlayerPrefs.GetInt ("broj_novcica", 1000);
		if (broj_novcica < element.cena_elementa) {
			Not_Enough_Coins_Dijalog.SetActive (true);
			return;
		}
		PlayerPrefs.SetInt ("broj_novcica", broj_novcica - element.cena_elementa);
		element.otkljucan = true;
		element.kupljen = true;
		MenadzerPodataka.GetComponent<Menadzer_Podataka> ().Upisi_Kupljene_Elemente ();
		MenadzerPodataka.GetComponent<Menadzer_Podataka> ().Upisi_Otkljucane_Elemente ();
		MenadzerPodataka.SendMessage ("Osvezi_broj_novcica");
		// Dresses again with zapamti true, so the bought element's keys are saved. A later
		// Vrati_Sacuvano then reloads this element instead of removing it.
		Obuci (trenutna_kategorija, izabrani_element, true);
		Osvezi_Dugmice ();
	}

	void Kliknuto_Unlock () {
		Kupi ();
	}

	void Kliknuto_Get_It_Zeleno () {
		Kupi ();
	}

	void Kliknuto_Get_It_Sivo () {
		Not_Enough_Coins_Dijalog.SetActive (true);
	}

	/// <summary>
	/// Takes off what was only tried on: the pet and rooms are dressed again from the saved keys.
	/// </summary>
	void Vrati_Sacuvano () {
		// The flag is cleared first, so the second call from Deaktiviraj_Meni after Kliknuto_Back
		// does nothing.
		if (isproban_nekupljen) {
			isproban_nekupljen = false;
			MenadzerPodataka.SendMessage ("Procitaj_Player_Prefs_Za_Dress_Up_Karaktera");
			MenadzerPodataka.SendMessage ("Procitaj_Player_Prefs_Za_Dress_Up_Sobe_");
		}
	}

	void Kliknuto_Back () {
		Vrati_Sacuvano ();
		// At a top category Back closes the menu, otherwise it returns to the parent at its saved
		// slider position.
		int nadkategorija = niz_kategorija [trenutna_kategorija].nadkategorija;
		if (nadkategorija == -1)
			Deaktiviraj_Meni ();
		else
			Otvori_Kategoriju (nadkategorija, pozicija_nadkategorije);
	}

	void Kliknuto_OK () {
		Deaktiviraj_Meni ();
	}

	void Close_Escape () {
		Kliknuto_Back ();
	}

	public void Deaktiviraj_Meni () {
		Vrati_Sacuvano ();
		// Only here are the pregledan flags written, so marking elements as seen persists when the
		// menu closes.
		MenadzerPodataka.GetComponent<Menadzer_Podataka> ().Upisi_Pregledane_Elemente ();
		gameObject.SetActive (false);
		Top_interfejs.GetComponent<TopInterfejs> ().Ukljuci_Dugmice ();
	}

	/// <summary>
	/// Index of the first active room, or 0 when none is active; the room parts are chosen by it.
	/// </summary>
	int Aktivna_Soba () {
		GameObject[] sobe = Top_interfejs.GetComponent<TopInterfejs> ().Sobe;
		for (int i = 0; i < sobe.Length; i++)
			if (sobe [i].activeSelf)
				return i;
		return 0;
	}

	void Obuci (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		int deo = 0;
		// Finds the last part whose first category is at or below the index. For example, category
		// 100 gives part 8 (99 ≤ 100 < 121) and category 292 gives part 17 (291 ≤ 292 < 293).
		while (indeks_kategorije >= prve_kategorije_delova [deo + 1])
			deo++;

		// A full costume hides legs to outfits, so choosing one of those takes the saved costume off.
		if (zapamti && deo >= 8 && deo <= 14) {
			PlayerPrefs.DeleteKey ("Dress_Celokupni_kostimi_kategorija");
			Default_Dress_Celokupni_kostimi ();
		}

		int soba = Aktivna_Soba ();
		// Part 16 (category 290) has no case, so nothing is dressed for it.
		switch (deo) {
		case 0: Dress_Boje_Tela (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 1: Dress_Paterni (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 2: Dress_Tetovaze (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 3: Dress_Boje_Ociju (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 4: Dress_Trepavice (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 5: Dress_Naocare (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 6: Dress_Nos (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 7: Dress_Brkovi (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 8: Dress_Noge (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 9: Dress_Ruke (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 10: Dress_Usi (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 11: Dress_Rep (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 12: Dress_Perike (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 13: Dress_Kape (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 14: Dress_Outfits (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 15: Dress_Celokupni_kostimi (indeks_kategorije, indeks_dugmeta, zapamti); break;
		case 17: Dress_Zid (indeks_kategorije, indeks_dugmeta, soba, zapamti); break;
		case 18: Dress_Pod (indeks_kategorije, indeks_dugmeta, soba, zapamti); break;
		case 19: Dress_Tepih (indeks_kategorije, indeks_dugmeta, soba, zapamti); break;
		case 20: Dress_Wall_Decor (indeks_kategorije, indeks_dugmeta, soba, zapamti); break;
		case 21: Dress_Floor_Decor (indeks_kategorije, indeks_dugmeta, soba, zapamti); break;
		}
	}

	// ---------------- Dressing (as Grow_up_Ekran dresses its preview) ----------------

	void Zapamti_U_Player_Prefs (string ime_f_je_tj_kljuc, int indeks_kategorije, int indeks_dugmeta) {
		// Writes two keys per choice, for example "Dress_Nos_kategorija" and "Dress_Nos_dugme".
		PlayerPrefs.SetInt (ime_f_je_tj_kljuc + "_kategorija", indeks_kategorije);
		PlayerPrefs.SetInt (ime_f_je_tj_kljuc + "_dugme", indeks_dugmeta);
	}

	void Deaktiviraj_Sve (Transform deo) {
		for (int i = 0; i < deo.childCount; i++)
			deo.GetChild (i).gameObject.SetActive (false);
	}

	/// <summary>
	/// Shows child (category - (base category + 1)) of the part and colours its pictures with the
	/// element's colours.
	/// </summary>
	void Dress_Up_Standardno (int indeks_kategorije, int indeks_dugmeta, Transform deo, int indeks_osnovne_kategorije) {
		Deaktiviraj_Sve (deo);
		// Child index = category - (base + 1); for example, with Dress_Paterni's base 4, category
		// 5 shows child 0.
		Transform predmet = deo.GetChild (indeks_kategorije - (indeks_osnovne_kategorije + 1));
		// The element needs at least as many pictures as the shown child has children, since
		// picture i tints child i.
		for (int i = 0; i < predmet.childCount; i++)
			predmet.GetChild (i).GetComponent<SpriteRenderer> ().color = niz_kategorija [indeks_kategorije].niz_elemenata [indeks_dugmeta].slicice_za_element [i].boja_za_sprajt;
		predmet.gameObject.SetActive (true);
	}

	void Dress_Standardno_I_Zapamti (string kljuc, int indeks_kategorije, int indeks_dugmeta, int indeks_dela, int indeks_osnovne_kategorije, bool zapamti) {
		Dress_Up_Standardno (indeks_kategorije, indeks_dugmeta, elementi_za_dress_up [indeks_dela], indeks_osnovne_kategorije);
		if (zapamti)
			Zapamti_U_Player_Prefs (kljuc, indeks_kategorije, indeks_dugmeta);
	}

	public void Dress_Boje_Tela (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		// Only picture 0 of the element is used; the eyelids get the same colour as the body.
		Color boja = niz_kategorija [indeks_kategorije].niz_elemenata [indeks_dugmeta].slicice_za_element [0].boja_za_sprajt;
		elementi_za_dress_up [0].GetChild (0).GetComponent<SpriteRenderer> ().color = boja;
		for (int i = 0; i < kapci.Length; i++)
			kapci [i].GetComponent<SpriteRenderer> ().color = boja;
		if (zapamti)
			Zapamti_U_Player_Prefs ("Dress_Boje_Tela", indeks_kategorije, indeks_dugmeta);
	}

	public void Dress_Paterni (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Paterni", indeks_kategorije, indeks_dugmeta, 1, 4, zapamti);
	}

	public void Dress_Tetovaze (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Tetovaze", indeks_kategorije, indeks_dugmeta, 18, 26, zapamti);
	}

	/// <summary>
	/// Parts 4, 6, 5 and 7 take the element's pictures 0, 1, 2 and 3.
	/// </summary>
	public void Dress_Boje_Ociju (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Slicica[] slicice = niz_kategorija [indeks_kategorije].niz_elemenata [indeks_dugmeta].slicice_za_element;
		elementi_za_dress_up [4].GetComponent<SpriteRenderer> ().color = slicice [0].boja_za_sprajt;
		elementi_za_dress_up [6].GetComponent<SpriteRenderer> ().color = slicice [1].boja_za_sprajt;
		elementi_za_dress_up [5].GetComponent<SpriteRenderer> ().color = slicice [2].boja_za_sprajt;
		elementi_za_dress_up [7].GetComponent<SpriteRenderer> ().color = slicice [3].boja_za_sprajt;
		if (zapamti)
			Zapamti_U_Player_Prefs ("Dress_Boje_Ociju", indeks_kategorije, indeks_dugmeta);
	}

	/// <summary>
	/// Button 0 is "no eyelashes", kept as no saved key (the default), since the readers show child
	/// button - 1; button 1 shows child 0.
	/// </summary>
	public void Dress_Trepavice (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Deaktiviraj_Sve (elementi_za_dress_up [10]);
		if (indeks_dugmeta > 0)
			elementi_za_dress_up [10].GetChild (indeks_dugmeta - 1).gameObject.SetActive (true);
		// Only the _kategorija key is deleted; the _dugme key may stay behind.
		if (zapamti && indeks_dugmeta == 0)
			PlayerPrefs.DeleteKey ("Dress_Trepavice_kategorija");
		else if (zapamti)
			Zapamti_U_Player_Prefs ("Dress_Trepavice", indeks_kategorije, indeks_dugmeta);
	}

	public void Dress_Naocare (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Naocare", indeks_kategorije, indeks_dugmeta, 11, 46, zapamti);
	}

	public void Dress_Nos (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Nos", indeks_kategorije, indeks_dugmeta, 12, 68, zapamti);
	}

	public void Dress_Brkovi (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Brkovi", indeks_kategorije, indeks_dugmeta, 13, 82, zapamti);
	}

	public void Dress_Noge (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Noge", indeks_kategorije, indeks_dugmeta, 14, 99, zapamti);
	}

	public void Dress_Ruke (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Ruke", indeks_kategorije, indeks_dugmeta, 15, 121, zapamti);
	}

	public void Dress_Usi (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Usi", indeks_kategorije, indeks_dugmeta, 16, 143, zapamti);
	}

	public void Dress_Rep (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Rep", indeks_kategorije, indeks_dugmeta, 17, 165, zapamti);
	}

	public void Dress_Perike (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Perike", indeks_kategorije, indeks_dugmeta, 2, 182, zapamti);
	}

	public void Dress_Kape (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Kape", indeks_kategorije, indeks_dugmeta, 3, 205, zapamti);
	}

	public void Dress_Outfits (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		Dress_Standardno_I_Zapamti ("Dress_Outfits", indeks_kategorije, indeks_dugmeta, 19, 227, zapamti);
	}

	/// <summary>
	/// A full costume hides legs, arms, ears, tail, wigs, hats and outfits.
	/// </summary>
	public void Dress_Celokupni_kostimi (int indeks_kategorije, int indeks_dugmeta, bool zapamti) {
		// The costume is saved first and the other parts are then hidden on screen only; their
		// saved keys are left untouched.
		Dress_Standardno_I_Zapamti ("Dress_Celokupni_kostimi", indeks_kategorije, indeks_dugmeta, 20, 254, zapamti);
		Default_Dress_Noge ();
		Default_Dress_Ruke ();
		Default_Dress_Usi ();
		Default_Dress_Rep ();
		Default_Dress_Perike ();
		Default_Dress_Kape ();
		Default_Dress_Outfits ();
	}

	public void Default_Dress_Boje_Tela () {
		Dress_Boje_Tela (2, 1, false);
	}

	public void Default_Dress_Paterni () { Deaktiviraj_Sve (elementi_za_dress_up [1]); }

	public void Default_Dress_Tetovaze () { Deaktiviraj_Sve (elementi_za_dress_up [18]); }

	public void Default_Dress_Boje_Ociju () {
		Dress_Boje_Ociju (42, 1, false);
	}

	public void Default_Dress_Trepavice () { Deaktiviraj_Sve (elementi_za_dress_up [10]); }

	public void Default_Dress_Naocare () { Deaktiviraj_Sve (elementi_za_dress_up [11]); }

	public void Default_Dress_Nos () { Deaktiviraj_Sve (elementi_za_dress_up [12]); }

	public void Default_Dress_Brkovi () { Deaktiviraj_Sve (elementi_za_dress_up [13]); }

	public void Default_Dress_Noge () { Deaktiviraj_Sve (elementi_za_dress_up [14]); }

	public void Default_Dress_Ruke () { Deaktiviraj_Sve (elementi_za_dress_up [15]); }

	public void Default_Dress_Usi () { Deaktiviraj_Sve (elementi_za_dress_up [16]); }

	public void Default_Dress_Rep () { Deaktiviraj_Sve (elementi_za_dress_up [17]); }

	public void Default_Dress_Perike () { Deaktiviraj_Sve (elementi_za_dress_up [2]); }

	public void Default_Dress_Kape () { Deaktiviraj_Sve (elementi_za_dress_up [3]); }

	public void Default_Dress_Outfits () { Deaktiviraj_Sve (elementi_za_dress_up [19]); }

	public void Default_Dress_Celokupni_kostimi () { Deaktiviraj_Sve (elementi_za_dress_up [20]); }

	// ---------------- Rooms: the same scheme, on the parts of room "soba", saved per room ----------------

	void Dress_Sobu (string ime, int indeks_kategorije, int indeks_dugmeta, int soba, int vrsta, int indeks_osnovne_kategorije, bool zapamti) {
		// Part index = soba * 5 + vrsta; for example, room 1's carpet (vrsta 2) is part 7.
		Dress_Up_Standardno (indeks_kategorije, indeks_dugmeta, elementi_za_dress_up_sobe [soba * 5 + vrsta], indeks_osnovne_kategorije);
		if (zapamti)
			Zapamti_U_Player_Prefs ("Dress_" + ime + "_" + soba, indeks_kategorije, indeks_dugmeta);
	}

	public void Dress_Zid (int indeks_kategorije, int indeks_dugmeta, int soba, bool zapamti) {
		Dress_Sobu ("Zid", indeks_kategorije, indeks_dugmeta, soba, 0, 291, zapamti);
	}

	public void Dress_Pod (int indeks_kategorije, int indeks_dugmeta, int soba, bool zapamti) {
		Dress_Sobu ("Pod", indeks_kategorije, indeks_dugmeta, soba, 1, 293, zapamti);
	}

	public void Dress_Tepih (int indeks_kategorije, int indeks_dugmeta, int soba, bool zapamti) {
		Dress_Sobu ("Tepih", indeks_kategorije, indeks_dugmeta, soba, 2, 295, zapamti);
	}

	public void Dress_Wall_Decor (int indeks_kategorije, int indeks_dugmeta, int soba, bool zapamti) {
		Dress_Sobu ("Wall_Decor", indeks_kategorije, indeks_dugmeta, soba, 3, 315, zapamti);
	}

	public void Dress_Floor_Decor (int indeks_kategorije, int indeks_dugmeta, int soba, bool zapamti) {
		Dress_Sobu ("Floor_Decor", indeks_kategorije, indeks_dugmeta, soba, 4, 317, zapamti);
	}

	// A room always has a wall and a floor: the first of each, which the XML gives.
	public void Default_Dress_Zid (int soba) {
		// Category 292 with base 291 shows child 292 - (291 + 1) = 0 of the wall part, with the
		// tint of element 0.
		Dress_Zid (292, 0, soba, false);
	}

	public void Default_Dress_Pod (int soba) {
		Dress_Pod (294, 0, soba, false);
	}

	public void Default_Dress_Tepih (int soba) { Deaktiviraj_Sve (elementi_za_dress_up_sobe [soba * 5 + 2]); }

	public void Default_Dress_Wall_Decor (int soba) { Deaktiviraj_Sve (elementi_za_dress_up_sobe [soba * 5 + 3]); }

	public void Default_Dress_Floor_Decor (int soba) { Deaktiviraj_Sve (elementi_za_dress_up_sobe [soba * 5 + 4]); }
}
