/*
 * Shows a level-up screen with previews of the items that unlock at the next level. OnEnable
 * shrinks and lifts the shared character, empties the three preview slots back into their pools,
 * and fills the slot arrays with dress-up elements unlocking at trenutni_nivo + 1. A slot left at
 * -1 gets a food item instead. Update pairs a mouse press and release on the same collider to pick
 * a button or the exit field. Each button opens a room chosen from its slot's category and then
 * deactivates this object, so OnDisable puts the character and the other interface back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level_progress_Ekran : MonoBehaviour 
{
	public Transform Dugme_1, Dugme_2, Dugme_3;
	public Transform[] parenti_za_slicice;
	public Dress_Up_Glavna Dress_skripta;
	public Prodavnica_Hrane_I_Pica Prodavnica_Hrane_skripta;
	public Transform Top_interfejs;
	public GameObject ostalo, Bottom_Interfejs_Kuhinja;
	Transform karakter;
	public GameObject partikli_spavanje, Leveli_Glavna_Skripta, Ruka;
	public GameObject[] aktivni_dugmici;
	public Transform Polje_exit;
	Transform temp_transform;
	Transform transform_koji_se_animira;
	bool pustena_animacija_dugmeta;
	/// <summary>
	/// Parallel per-slot arrays indexed like parenti_za_slicice and Dugme_1..3. Here -1 means no
	/// dress-up element was found for that slot. OnEnable fills them, and Kliknuto_Dugme_N reads
	/// them.
	/// </summary>
	int[] kategorija_koja_se_otkljucava = new int[3] {-1, -1, -1};
	int[] element_koji_se_otkljucava = new int[3] {-1, -1, -1};

	public Transform Speech_Bubbles, Thought_Bubbles;
	/// <summary>
	/// Wakes the character: it clears the sleep flag, hides the sleep particles and stops sound 27.
	/// Only the three buttons call it, not the exit field.
	/// </summary>
	void ProbudiKaraktera()
	{
		EnergyKontroler.spavaTrenutno = false;
		partikli_spavanje.SetActive (false);
		Zvuci.mZvuci.Zaustavi_Zvuk_27 ();
	}
	/// <summary>
	/// Undoes the shrink, lift and animator freeze that OnEnable applied to the character, then
	/// replays its default animation.
	/// </summary>
	void Vrati_Karakter_U_Predjasnje_Stanje()
	{
		if (karakter != null) 
		{
			//ako deaktiviram pri kraju izvrsavanja animacije dolazi do zbacivanja kapa koji se vade back in the pool
			karakter.localPosition = new Vector3 (0f, 0f, 0f);
			karakter.localScale = new Vector3 (1f, 1f, 1f);
			karakter.GetChild (0).GetComponent<Animator> ().enabled = true;
			karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
		}
	}
	/// <summary>
	/// Runs whenever Close deactivates the screen. If the player left through the exit field, the
	/// character was never woken, so the sleep particles come back here.
	/// </summary>
	void OnDisable()
	{if (Top_interfejs != null)
			Top_interfejs.GetComponent<TopInterfejs> ().VratiZvukPospanBolestan ();
		
		if (ostalo != null)
			ostalo.SetActive (true);

		Vrati_Karakter_U_Predjasnje_Stanje ();

		if (EnergyKontroler.spavaTrenutno)
			partikli_spavanje.SetActive (true);

	}
	/// <summary>
	/// The half-second delay gives the Animator time to apply IndeksAnim 0 before it is frozen. The
	/// character then stays still while the screen is open.
	/// </summary>
	IEnumerator Cekaj_Pa_Onemoguci_Animator()
	{yield return new WaitForSeconds (0.5f);
		karakter.GetChild (0).GetComponent<Animator> ().enabled = false;
	}
	/// <summary>
	/// The order matters: the character is read from TopInterfejs before it is moved. Old previews
	/// go back to their pools before new ones are taken, because child indices are read by position
	/// later on.
	/// </summary>
	void OnEnable () 
	{
			Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava ();
			Deaktiviraj_Speech_i_Thought_Bubbles ();

		if (EnergyKontroler.spavaTrenutno)
			partikli_spavanje.SetActive (false);
		ostalo.SetActive (false);
		Top_interfejs.GetComponent<TopInterfejs> ().Aktiviran_Full_Screen_Ekran (0);

		// This y value of 2.1 is kept when the parent's x scale matches none of the listed values.
		Vector3 lok_pozicija = new Vector3 (0f, 2.1f, 0f);
		Vector3 lok_skala = new Vector3 (0.6f, 0.6f, 1f);
		karakter = Top_interfejs.GetComponent<TopInterfejs> ().Karakter.transform;
		karakter.GetChild(0).GetComponent<Animator>().SetInteger("IndeksAnim", 0);
		StartCoroutine (Cekaj_Pa_Onemoguci_Animator ());
			karakter.GetChild (0).transform.localScale = new Vector3(1f,1f,1f);
			// Each 0.05 drop in parent scale raises y by 0.1, so 1.2 gives 1.75, 1.0 gives 2.15
			// and 0.8 gives 2.55. The comparisons use exact float equality, so only these exact
			// values change y.
			if (karakter.parent.localScale.x == 1.2f) {
			lok_pozicija.y = 1.75f;
		} else if (karakter.parent.localScale.x == 1.15f) {
			lok_pozicija.y = 1.85f;
		} else if (karakter.parent.localScale.x == 1.1f) {
			lok_pozicija.y = 1.95f;
		} else if (karakter.parent.localScale.x == 1.05f) {
			lok_pozicija.y = 2.05f;
		} else if (karakter.parent.localScale.x == 1f) {
			lok_pozicija.y = 2.15f;
		} else if (karakter.parent.localScale.x == 0.95f) {
			lok_pozicija.y = 2.25f;
		} else if (karakter.parent.localScale.x == 0.9f) {
			lok_pozicija.y = 2.35f;
		} else if (karakter.parent.localScale.x == 0.85f) {
			lok_pozicija.y = 2.45f;
		} else if (karakter.parent.localScale.x == 0.8f) {
			lok_pozicija.y = 2.55f;
		}

		karakter.localPosition = lok_pozicija;
		karakter.localScale = lok_skala;
		if (karakter.gameObject.activeInHierarchy == false)
			karakter.gameObject.SetActive (true);

		// Empties every slot so that the new previews become its only children. Children are
		// walked from the last index down, which keeps the lower indices valid if returning a
		// child detaches it.
		for (int i = 0; i < parenti_za_slicice.Length; i++) 
		{
			if (parenti_za_slicice [i].childCount > 0)
			{for (int j = parenti_za_slicice [i].childCount - 1; j > -1; j--) 
					{parenti_za_slicice [i].localScale = new Vector3 (1f, 1f, 1f);
						parenti_za_slicice [i].localPosition = new Vector3 (0f, 0f, 0f); 
						parenti_za_slicice [i].GetChild (j).GetComponent<PoolKapUMoru> ().VracajSeUBazenFja ();
						
					}
			}
		}

		// Puts each button into its released look (child 0 hidden, children 1 and 2 shown), the
		// same state Update sets on mouse release.
		Dugme_1.GetChild (1).GetChild(0).gameObject.SetActive (false);
		Dugme_1.GetChild (1).GetChild(1).gameObject.SetActive (true);
		Dugme_1.GetChild (1).GetChild(2).gameObject.SetActive (true);
		Dugme_2.GetChild (1).GetChild(0).gameObject.SetActive (false);
		Dugme_2.GetChild (1).GetChild(1).gameObject.SetActive (true);
		Dugme_2.GetChild (1).GetChild(2).gameObject.SetActive (true);
		Dugme_3.GetChild (1).GetChild(0).gameObject.SetActive (false);
		Dugme_3.GetChild (1).GetChild(1).gameObject.SetActive (true);
		Dugme_3.GetChild (1).GetChild(2).gameObject.SetActive (true);

		for (int i = 0; i < kategorija_koja_se_otkljucava.Length; i++)
		{
			kategorija_koja_se_otkljucava [i] = -1;
			element_koji_se_otkljucava [i] = -1;
		}

		// Previews show what unlocks at the level after the current one.
		int nivo = Leveli_Glavna.trenutni_nivo + 1;
		int iterator = 0;
		// Only categories without subcategories and with at least one element are checked. At most
		// one element per category is taken, the first that unlocks at nivo, and slots fill in
		// category order. Example: if categories 5, 318 and 400 qualify, 5 fills slot 0, 318 is
		// skipped because it would be slot 1, and 400 fills slot 1.
		for (int i = 0; i < Dress_skripta.niz_kategorija.Length; i++) 
		{
			if (Dress_skripta.niz_kategorija [i].ima_subkategorije == false && Dress_skripta.niz_kategorija [i].niz_elemenata.Length != 0)
			{
				for (int j = 0; j < Dress_skripta.niz_kategorija [i].niz_elemenata.Length; j++) 
				{if (Dress_skripta.niz_kategorija [i].niz_elemenata [j].na_kom_nivou_se_otkljucava == nivo)
					{
						if (iterator == 1 && i == 318) {
						
						} else 
						{
							kategorija_koja_se_otkljucava [iterator] = i;
							element_koji_se_otkljucava [iterator] = j;
							iterator += 1;
						}
						break;
					}
				}
			}
			// The scan stops once three slots are filled.
			if (iterator > 2) {
				iterator = 0;
				break;
			}
		}

		//OVDE DODAVANJE ELEMENATA DRESS UPA
		bool FOUND_hrana = false;
		// Each slot shows either its dress-up element's sprites or, if it is -1, a food item.
		for (int i = 0; i < parenti_za_slicice.Length; i++) 
		{if (kategorija_koja_se_otkljucava[i] != -1)
			{for (int j = 0; j < Dress_skripta.niz_kategorija [kategorija_koja_se_otkljucava[i]].niz_elemenata [element_koji_se_otkljucava[i]].slicice_za_element.Length; j++) 
				{
					// Each sprite of the element comes from its own pool and is parented to the
					// slot. GetChild(j) below assumes the j-th activated sprite became the j-th
					// child of the emptied slot.
					Dress_skripta.niz_kategorija [kategorija_koja_se_otkljucava [i]].niz_elemenata [element_koji_se_otkljucava [i]].slicice_za_element [j].bazen_iz_koga_se_vade_slicice.Aktiviraj_i_Parentuj (parenti_za_slicice[i].transform.position, parenti_za_slicice[i]);
				if (Dress_skripta.niz_kategorija [kategorija_koja_se_otkljucava [i]].niz_elemenata [element_koji_se_otkljucava [i]].slicice_za_element [j].podesavanje_boje)
					{
						parenti_za_slicice [i].GetChild (j).GetComponent<SpriteRenderer> ().color = Dress_skripta.niz_kategorija [kategorija_koja_se_otkljucava [i]].niz_elemenata [element_koji_se_otkljucava [i]].slicice_za_element [j].boja_za_sprajt;
					}
	
					if(parenti_za_slicice[i].GetChild(j).GetComponent<SpriteRenderer>() != null)
					{parenti_za_slicice[i].GetChild(j).GetComponent<SpriteRenderer>().sortingLayerName = "Interfejs";
						for (int k = 0; k < parenti_za_slicice [i].GetChild (j).childCount; k++)
						{
							if(parenti_za_slicice[i].GetChild(j).GetChild(k).GetComponent<SpriteRenderer>() != null)
							{
								parenti_za_slicice [i].GetChild (j).GetChild (k).GetComponent<SpriteRenderer> ().sortingLayerName = "Interfejs";	
							}
						}
					}
                

					// Each preview sprite takes the local position of its pool's prefab.
					parenti_za_slicice[i].GetChild(j).localPosition = new Vector3(Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[i]].niz_elemenata[element_koji_se_otkljucava[i]].slicice_za_element[j].bazen_iz_koga_se_vade_slicice.prefab_objekta.transform.localPosition.x, Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[i]].niz_elemenata[element_koji_se_otkljucava[i]].slicice_za_element[j].bazen_iz_koga_se_vade_slicice.prefab_objekta.transform.localPosition.y, Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[i]].niz_elemenata[element_koji_se_otkljucava[i]].slicice_za_element[j].bazen_iz_koga_se_vade_slicice.prefab_objekta.transform.localPosition.z);

				}
                // The slot's scale and position come from the element itself. The next OnEnable
                // resets them to 1 and 0.
                parenti_za_slicice[i].localScale = Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[i]].niz_elemenata[element_koji_se_otkljucava[i]].lok_skala_parenta;
                parenti_za_slicice[i].localPosition = Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[i]].niz_elemenata[element_koji_se_otkljucava[i]].lok_pozicija_parenta;
            }
            else if (!FOUND_hrana) //AKO NIJE DRESS UP PROVERAVA DA LI JE KUHINJA
			{
                // Only the first slot that is -1 gets food, because FOUND_hrana stays true
                // afterwards. That slot gets the first item unlocking at nivo, placed 0.3 below
                // the slot. Example: if slots 1 and 2 are both -1, slot 1 shows food and slot 2
                // stays empty.
                for (int j = 0; j < Prodavnica_Hrane_skripta.kategorije_.Length; j++)
                {for (int k = 0; k < Prodavnica_Hrane_skripta.kategorije_[j].itemi.Length; k++)
                    {
                        if (Prodavnica_Hrane_skripta.kategorije_[j].itemi[k].nivo_na_kome_se_otkljucava == nivo)
                        {
                            Prodavnica_Hrane_skripta.kategorije_[j].itemi[k].bazen_iz_koga_se_vade_slicice.Aktiviraj_i_Parentuj(new Vector3(parenti_za_slicice[i].transform.position.x, parenti_za_slicice[i].transform.position.y - 0.3f, parenti_za_slicice[i].transform.position.z), parenti_za_slicice[i]);
                            // Child 0 is the food sprite just added, since the slot was emptied
                            // earlier.
                            parenti_za_slicice[i].GetChild(0).GetComponent<SpriteRenderer>().sortingLayerName = "Interfejs";
                            FOUND_hrana = true;
                            break;
                        }
                    }
                    if (FOUND_hrana)
                        break;
                }
            }
		}
		Ruka.SetActive (false);
		Aktiviraj_dugme ();
		// The level script refreshes its texts by message name, then the game autosaves with the
		// new previews shown.
		Leveli_Glavna_Skripta.SendMessage ("Update_uj_tekstove_za_velicinu");
		Komunikacija.Sistem.AutoSaveKomunikacija();
        
    }
	/// <summary>
	/// Hides every entry in aktivni_dugmici except the first.
	/// </summary>
	void Aktiviraj_dugme()
	{
		for (int i = 0; i < aktivni_dugmici.Length; i++) 
		{
			aktivni_dugmici [i].SetActive (false);
		}
		aktivni_dugmici [0].SetActive (true);
	}

	public void Aktiviraj_Ruku()
	{
		Ruka.SetActive (true);
	}
	/// <summary>
	/// Hides the hand five seconds after it starts.
	/// </summary>
	IEnumerator Iskljuci_Ruku()
	{
		yield return new WaitForSeconds (5f);
		Ruka.SetActive (false);
	}
	/// <summary>
	/// Categories below 290 open room 3 with Dress_Up, and 290 or above open room 0 with
	/// Customizacija. Either way the category is saved to PlayerPrefs first, so the opened screen
	/// can read it. Example: 120 goes to dress-up, 300 to customization. A slot of -1 opens the
	/// kitchen shop in room 1. Unlike the exit path, Deaktiviran_Full_Screen_Ekran is not called.
	/// </summary>
	void Kliknuto_Dugme_1()
	{
		
		if (kategorija_koja_se_otkljucava [0] != -1) 
		{if (kategorija_koja_se_otkljucava [0] < 290)
			{
				Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (3);
				PlayerPrefs.SetInt ("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava [0]);
				Top_interfejs.GetComponent<TopInterfejs> ().Dress_Up ();
			} 
		else 
			{
			Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (0);
			PlayerPrefs.SetInt ("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava [0]);
			Top_interfejs.GetComponent<TopInterfejs> ().Customizacija ();
			}
		} 
		else 
		{Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (1);
			Bottom_Interfejs_Kuhinja.SendMessage ("Otvori_Prodavnicu");
		}
		Close ();
	}
	/// <summary>
	/// Same routing as Kliknuto_Dugme_1, for slot 1.
	/// </summary>
	void Kliknuto_Dugme_2()
	{if (kategorija_koja_se_otkljucava [1] != -1) 
		{
			if (kategorija_koja_se_otkljucava [1] < 290)
			{
				Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (3);
				PlayerPrefs.SetInt ("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava [1]);
				Top_interfejs.GetComponent<TopInterfejs> ().Dress_Up ();
			} 
			else 
			{
				Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (0);
				PlayerPrefs.SetInt ("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava [1]);
				Top_interfejs.GetComponent<TopInterfejs> ().Customizacija ();
			}
		} 
		else 
		{Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (1);
			Bottom_Interfejs_Kuhinja.SendMessage ("Otvori_Prodavnicu");
		}
		Close ();
	}
	/// <summary>
	/// Same routing as Kliknuto_Dugme_1, for slot 2.
	/// </summary>
	void Kliknuto_Dugme_3()
	{
		if (kategorija_koja_se_otkljucava [2] != -1) 
		{
			if (kategorija_koja_se_otkljucava [2] < 290)
			{
				Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (3);
				PlayerPrefs.SetInt ("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava [2]);
				Top_interfejs.GetComponent<TopInterfejs> ().Dress_Up ();
			} 
			else 
			{
				Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (0);
				PlayerPrefs.SetInt ("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava [2]);
				Top_interfejs.GetComponent<TopInterfejs> ().Customizacija ();
			}
		} 
		else 
		{Top_interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___ (1);
			Bottom_Interfejs_Kuhinja.SendMessage ("Otvori_Prodavnicu");
		}
		Close ();
	}
	void Start()
	{
	}
	/// <summary>
	/// Shows the pressed look (child 0 on, child 1 off) and remembers the button so the release can
	/// undo it.
	/// </summary>
	void Klik_na_dole_na_dugme(Transform dugme)
	{pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
		transform_koji_se_animira.GetChild (1).GetChild (0).gameObject.SetActive (true);
		transform_koji_se_animira.GetChild (1).GetChild (1).gameObject.SetActive (false);
		transform_koji_se_animira.GetChild (1).GetChild (2).gameObject.SetActive (true);
	}
	/// <summary>
	/// Uses a 3D Physics.Raycast from the main camera, so the buttons and the exit field need 3D
	/// colliders. A release counts only if it hits the collider that was pressed.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonDown (0)) 
		{
			// A press that hits nothing leaves this null, so the following release triggers
			// nothing.
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) 
			{
				//interfejs
				if (hit.transform == Polje_exit)
				{
					temp_transform = Polje_exit;
				}
				if (hit.transform == Dugme_1) 
				{
					Klik_na_dole_na_dugme (Dugme_1);
					temp_transform = Dugme_1;
				}
				if (hit.transform == Dugme_2) 
				{
					Klik_na_dole_na_dugme (Dugme_2);
					temp_transform = Dugme_2;
				} 
				if (hit.transform == Dugme_3) 
				{
					Klik_na_dole_na_dugme (Dugme_3);
					temp_transform = Dugme_3;
				} 
			} 
		} else if (Input.GetMouseButtonUp (0)) 
		{
			// The pressed look is undone wherever the release lands, even off the button.
			if (pustena_animacija_dugmeta) 
			{
				transform_koji_se_animira.GetChild (1).GetChild (0).gameObject.SetActive (false);
				transform_koji_se_animira.GetChild (1).GetChild (1).gameObject.SetActive (true);
				transform_koji_se_animira.GetChild (1).GetChild (2).gameObject.SetActive (true);
				pustena_animacija_dugmeta = false;
			}

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) 
			{
				//interfejs
				if (hit.transform == Polje_exit && hit.transform == temp_transform) {
					Zvuci.mZvuci.Pusti_Zvuk_8_ ();
					Close_this_ekran ();
				}
				if (hit.transform == Dugme_1 && hit.transform == temp_transform) {
					Zvuci.mZvuci.Pusti_Zvuk_8_ ();
					// The character is woken before routing, so OnDisable does not turn the sleep
					// particles back on.
					ProbudiKaraktera ();
					Kliknuto_Dugme_1 ();
				} else if (hit.transform == Dugme_2 && hit.transform == temp_transform) {
					Zvuci.mZvuci.Pusti_Zvuk_8_ ();
					ProbudiKaraktera ();
					Kliknuto_Dugme_2 ();
				} else if (hit.transform == Dugme_3 && hit.transform == temp_transform) {
					Zvuci.mZvuci.Pusti_Zvuk_8_ ();
					ProbudiKaraktera ();
					Kliknuto_Dugme_3 ();
				}
			}
		}
	}

	/// <summary>
	/// Takes the same path as the exit field, without the click sound.
	/// </summary>
	void Close_Escape()
	{
		Close_this_ekran ();
	}
	void Close_this_ekran()
	{
		Top_interfejs.GetComponent<TopInterfejs> ().Deaktiviran_Full_Screen_Ekran (0);
		Close ();
	}
	void Close()
	{
		// Deactivating this object triggers OnDisable, which restores the character and the rest
		// of the interface.
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Hides all speech and thought bubbles so none show over this screen.
	/// </summary>
	void Deaktiviraj_Speech_i_Thought_Bubbles()
	{
		Speech_Bubbles.GetComponent<Talk_bubbles> ().Deaktiviraj_Sve ();
		Thought_Bubbles.GetComponent<Think_bubbles> ().Deaktiviraj_sve ();
	}



}
