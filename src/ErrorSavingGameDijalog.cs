/*
 * Runs a two-button dialog in which each button plays sound 8 and deactivates this dialog, after a
 * press and release over the same collider found by raycasting from the main camera. Enabling the
 * dialog first deactivates every GameObject in dijalozi_za_iskljucivanje, so that only this dialog
 * stays open.
 */
using UnityEngine;
using static Zvuci;
///<summary>
///Skripta koja se koristi za ekran za dijalog kada se nije sacuvala igra
///</summary>
public class ErrorSavingGameDijalog : MonoBehaviour {

	public Transform Dugme_Quit = null;
	public Transform Dugme_Yes = null;
	public GameObject SaveGameEkran = null;
	public GameObject[] dijalozi_za_iskljucivanje;

	private Transform temp_transform = null;

	private Transform transform_koji_se_animira = null;
	private bool pustena_animacija_dugmeta = false;



	/// <summary>
	/// Runs each time the dialog is activated, and every array slot must be assigned, because
	/// calling SetActive on an empty slot throws.
	/// </summary>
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
			// Cleared on every press, so a press that misses both buttons cannot pair with a
			// button pressed earlier.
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
			// On release the pressed visuals are restored before the click is judged, even when
			// the release lands away from the button.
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
					Close_this_ekran ();
				}
				if (hit.transform == Dugme_Yes) {
					mZvuci.Pusti_Zvuk_8_();
					Close_this_ekran ();
				}
			}
		}
	}

}
