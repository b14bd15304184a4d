using UnityEngine;
using System.Xml;

/// <summary>
/// Food and drink shop, the parent of Grad_Ekran (the category picker). Its items come from
/// Resources/Prodavnica_Hrane.xml; counted across the categories in order they are the 94 places
/// of the "namirnice" stock that the kitchen feeds from. A tap on an item buys one for its price in
/// coins, unless the item is locked above the player's level or the coins don't reach.
/// </summary>
public class Prodavnica_Hrane_I_Pica : MonoBehaviour {

	[System.Serializable]
	public class Item {
		public int cena;
		public int procenat;
		public int nivo_na_kome_se_otkljucava;
		public PoolBoy bazen_iz_koga_se_vade_slicice;
	}

	[System.Serializable]
	public class Kategorija {
		public Item[] itemi;
	}

	public Kategorija[] kategorije_;

	public Transform Top_interfejs;
	public GameObject MenadzerPodataka;
	public GameObject Ekran_Grad;
	// Slajder_I_Kliker_Gore_Dole_Shop with one button per item; it sends Kliknuto_dugme here.
	public Transform Slajder_i_kliker;
	public Transform Polje_exit, Polje_back;
	public GameObject Locked_Dijalog, Not_Enough_Coins_Dijalog;

	int indeks_kategorije;
	Transform temp_transform;

	void Awake () {
		XmlDocument xmldoc = new XmlDocument ();
		xmldoc.LoadXml (((TextAsset)Resources.Load ("Prodavnica_Hrane")).text);
		XmlNodeList kategorije = xmldoc.DocumentElement.SelectNodes ("kategorija");

		kategorije_ = new Kategorija[kategorije.Count];
		for (int i = 0; i < kategorije.Count; i++) {
			XmlNodeList itemi = kategorije [i].SelectNodes ("i");
			kategorije_ [i] = new Kategorija ();
			kategorije_ [i].itemi = new Item[itemi.Count];
			for (int j = 0; j < itemi.Count; j++) {
				Item item = new Item ();
				item.cena = int.Parse (itemi [j].Attributes ["cena"].Value);
				item.procenat = int.Parse (itemi [j].Attributes ["procenat"].Value);
				item.nivo_na_kome_se_otkljucava = int.Parse (itemi [j].Attributes ["nivo"].Value);
				item.bazen_iz_koga_se_vade_slicice = Dress_Up_Glavna.Napravi_Bazen ("Namirnica_" + i + "_" + j, transform);
				kategorije_ [i].itemi [j] = item;
			}
		}
	}

	public void Selektovana_kategorija (int indeks) {
		indeks_kategorije = indeks;
	}

	/// <summary>
	/// Shows the list of the selected category: one button per item, scrolling when more than eight.
	/// </summary>
	public void Ukljuci_Kategoriju () {
		Slajder_I_Kliker_Gore_Dole_Shop slajder = Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop> ();
		int broj_itema = kategorije_ [indeks_kategorije].itemi.Length;
		for (int i = 0; i < slajder.parent_od_dugmica.childCount; i++)
			slajder.parent_od_dugmica.GetChild (i).gameObject.SetActive (i < broj_itema);

		if (broj_itema > 8)
			slajder.granica_ = broj_itema - 8;
		else
			slajder.granica_ = 0f;
		Slajder_i_kliker.gameObject.SetActive (true);
	}

	void Kliknuto_dugme (int indeks_dugmeta) {
		Zvuci.mZvuci.Pusti_Zvuk_8_ ();
		Item item = kategorije_ [indeks_kategorije].itemi [indeks_dugmeta];

		if (item.nivo_na_kome_se_otkljucava > Leveli_Glavna.trenutni_nivo) {
			Locked_Food_Dijalog.nivo_koji_nije_dostignut = item.nivo_na_kome_se_otkljucava;
			Locked_Dijalog.SetActive (true);
			return;
		}

		int broj_novcica = PlayerPrefs.GetInt ("broj_novcica", 1000);
		if (broj_novcica < item.cena) {
			Not_Enough_Coins_Dijalog.SetActive (true);
			return;
		}
		PlayerPrefs.SetInt ("broj_novcica", broj_novcica - item.cena);

		// The place in the stock counts the items of the categories before this one.
		int indeks_namirnice = indeks_dugmeta;
		for (int i = 0; i < indeks_kategorije; i++)
			indeks_namirnice += kategorije_ [i].itemi.Length;
		int[] namirnice = PlayerPrefsX.GetIntArray ("namirnice", 0, 94);
		namirnice [indeks_namirnice]++;
		PlayerPrefsX.SetIntArray ("namirnice", namirnice);

		MenadzerPodataka.SendMessage ("Osvezi_broj_novcica");
	}

	/// <summary>
	/// Back from a list returns to the category picker; exit, or back from the picker, returns to the
	/// kitchen and brings back the pet sounds that Grad_Ekran muted.
	/// </summary>
	void Nazad () {
		if (Slajder_i_kliker.gameObject.activeSelf) {
			Slajder_i_kliker.gameObject.SetActive (false);
			Ekran_Grad.SetActive (true);
		} else {
			Zatvori_Prodavnicu ();
		}
	}

	void Zatvori_Prodavnicu () {
		Slajder_i_kliker.gameObject.SetActive (false);
		Ekran_Grad.SetActive (false);
		Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (1);
		Top_interfejs.GetComponent<TopInterfejs> ().VratiZvukPospanBolestan ();
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
				temp_transform = hit.transform;
		} else if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// A tap counts only when press and release land on the same button.
			if (Physics.Raycast (ray, out hit) && hit.transform == temp_transform) {
				if (hit.transform == Polje_exit) {
					Zvuci.mZvuci.Pusti_Zvuk_8_ ();
					Zatvori_Prodavnicu ();
				} else if (hit.transform == Polje_back) {
					Zvuci.mZvuci.Pusti_Zvuk_8_ ();
					Nazad ();
				}
			}
		}
	}
}
