/*
 * Runs a two-button notice dialog. Enabling it deactivates every GameObject in
 * dijalozi_za_iskljucivanje. Either button, after a press and release over the same collider,
 * plays sound 8, sends Close_Escape to SaveGameEkran and deactivates this dialog. Because
 * SendMessage is synchronous, the save screen handles Close_Escape before this dialog closes.
 */
using UnityEngine;
using static Zvuci;
/// <summary>
/// Skrpita za ha pise da nije dostupan ucim.
/// <para>Redom:</para>
/// <para>1.Dugme_Quit - Zatvara ovaj disalog i zatvara ekran za savegame</para>
/// <para>2.Dugme_Yes - Zatvara ovaj disalog i zatvara ekran za savegame</para>
/// </summary>
public class iCLoudNotAvailableDijalog : MonoBehaviour {


	public Transform Dugme_Quit = null;
	public Transform Dugme_Yes = null;
	public GameObject SaveGameEkran = null;
	public GameObject[] dijalozi_za_iskljucivanje;

	private Transform temp_transform = null;

	/// <summary>
	/// Button set by Klik_na_dole_na_dugme. On the next release, child 0 of its GetChild(1) is
	/// hidden and children 1 and 2 are shown.
	/// </summary>
	private Transform transform_koji_se_animira = null;
	private bool pustena_animacija_dugmeta = false;



	void OnEnable(){
		for (int i = 0 ; i < dijalozi_za_iskljucivanje.Length ; i++){
			dijalozi_za_iskljucivanje [i].SetActive (false);
		}
	}

	void Close_this_ekran(){
		this.gameObject.SetActive (false);
	}

	void Close(){
		this.gameObject.SetActive (false);
	}



	void Klik_na_dole_na_dugme(Transform dugme){
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
	}


	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// Cleared on every press, so a press that misses both buttons cannot match a button
			// pressed earlier.
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if (hit.transform == Dugme_Quit) {
					temp_transform = Dugme_Quit;
				}
				if (hit.transform == Dugme_Yes) {
					temp_transform = Dugme_Yes;
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (pustena_animacija_dugmeta == true) {
				transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
				transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
				transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
				pustena_animacija_dugmeta = false;
			}
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit) && hit.transform == temp_transform){
				if (hit.transform == Dugme_Quit) {
					mZvuci.Pusti_Zvuk_8_();
					// SendMessage without options requires a receiver, so SaveGameEkran needs a
					// Close_Escape method or Unity logs an error.
					SaveGameEkran.SendMessage ("Close_Escape");
					Close_this_ekran ();
				}
				if (hit.transform == Dugme_Yes) {
					mZvuci.Pusti_Zvuk_8_();
					SaveGameEkran.SendMessage ("Close_Escape");
					Close_this_ekran ();
				}
			}
		}
	}


}
