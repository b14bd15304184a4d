/*
 * Runs a confirmation dialog whose buttons are 3D colliders, found by a raycast from the main
 * camera through the mouse position. A click counts only when the left button is pressed over a
 * button and released over that same button. Every button plays sound 8 and deactivates this
 * dialog's GameObject. Yes first sends UcitajIgru to SaveGameEkran, and because SendMessage calls
 * synchronously, that load runs before the dialog closes.
 */
using UnityEngine;
using static Zvuci;
///<summary>
///Skripta koja se koristi u ekranu kada se vraca iz menija u igru.
///<para>Redom:</para>
///<para>1.Dugme_Quit - zatvara ovaj ekran</para>
///<para>2.Dugme_Yes - zatvara ovaj ekran i Ucitava igru</para>
///<para>3.Dugme_No - zatvara ovaj ekran</para>
///</summary>
public class AreYouSureYouWantToLoadGameDijalog : MonoBehaviour {

	public Transform Dugme_Quit = null;
	public Transform Dugme_Yes = null;
	public Transform Dugme_No = null;
	public GameObject SaveGameEkran = null;
	public Transform TopInterfejs = null;

	private Transform temp_transform = null;

	/// <summary>
	/// Button set by Klik_na_dole_na_dugme. On the next release, child 0 of its GetChild(1) is
	/// hidden and children 1 and 2 are shown, so that child needs at least three children of its
	/// own.
	/// </summary>
	private Transform transform_koji_se_animira = null;
	private bool pustena_animacija_dugmeta = false;


	void OnEnable(){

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
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if (hit.transform == Dugme_Quit) {
					// Remembers the pressed button, because the release handler acts only if its
					// raycast hits this same transform.
					temp_transform = Dugme_Quit;
				}
				if (hit.transform == Dugme_Yes) {
					temp_transform = Dugme_Yes;
				}
				if (hit.transform == Dugme_No) {
					temp_transform = Dugme_No;
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (pustena_animacija_dugmeta == true) {
				transform_koji_se_animira.GetChild (1).GetChild (0).gameObject.SetActive (false);
				transform_koji_se_animira.GetChild (1).GetChild (1).gameObject.SetActive (true);
				transform_koji_se_animira.GetChild (1).GetChild (2).gameObject.SetActive (true);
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
					SaveGameEkran.SendMessage ("UcitajIgru");
					Close_this_ekran ();
				}
				if (hit.transform == Dugme_No) {
					mZvuci.Pusti_Zvuk_8_();
					Close_this_ekran ();
				}
			}
		}
	}

}
