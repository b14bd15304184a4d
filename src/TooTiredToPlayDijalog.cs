/*
 * Shows a dialog with three buttons: close, dugme_energy and dugme_spavaca. The count shown is
 * slot 1 of the "napici" array, which is loaded into napici on each enable and written back after
 * it is spent. The press records the hit button and marks it for the Bounce3 animation. The
 * release acts only over that same button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TooTiredToPlayDijalog : MonoBehaviour {

	public Transform dugme_close;
	public Transform dugme_energy;
	public Transform dugme_spavaca;
	public TextMesh kolicina_napitaka;
	private int kolicina;
	private int[] napici = new int[7];
	public Transform Kontroler_Energije;
	public GameObject LeveliGlavna;
	private Transform temp_transform;
	private bool pustena_animacija_dugmeta=false;
	private Transform transform_koji_se_animira;
	public Transform Top_Interfejs;
	public GameObject Ekran_Grad;
	void OnEnable () {
		// The whole seven-slot array is read, so saving it back after slot 1 is spent keeps the
		// other slots as they were.
		napici = PlayerPrefsX.GetIntArray ("napici", 0, 7);
		kolicina=napici [1];
		kolicina_napitaka.text = kolicina.ToString ();
		Top_Interfejs.GetComponent<TopInterfejs> ().Deaktiviraj_Speech_I_Think_Bubbles ();
	}
	IEnumerator Iskljuci_za_5(){
		yield return new WaitForSeconds (5f);
		Close ();
	}
	void Close () {
		gameObject.SetActive (false);
	
	}

	/// <summary>
	/// DodajEnergijuSpavanje(100, 2) and the UkljuciReachedLevel message come first. Slot 1 is then
	/// decremented and the full array is saved, so the spent count persists even though the dialog
	/// closes right after.
	/// </summary>
	void Popio_energiju(){
		Kontroler_Energije.GetComponent<EnergyKontroler> ().DodajEnergijuSpavanje (100, 2);
		LeveliGlavna.SendMessage ("UkljuciReachedLevel",1f);
		napici [1]--;
		PlayerPrefsX.SetIntArray ("napici", napici);
		kolicina_napitaka.text=napici[1].ToString();

		Close ();
	}

	void Idi_u_spavacu(){
		Zvuci.mZvuci.Pusti_Zvuk_37 ();
		Top_Interfejs.SendMessage ("Aktiviraj_Sobu",3);
		Close ();
	}

	void Otvori_Napitke(){
		PlayerPrefs.SetInt ("grad_ukljucen_start", 2);
		Ekran_Grad.SetActive (true);
		Close ();
	}

	void Klik_na_dole_na_dugme(Transform dugme){
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira=dugme;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;

			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform==dugme_close)
				{
					temp_transform=dugme_close;
					Klik_na_dole_na_dugme (dugme_close);
				}
				if(hit.transform==dugme_energy)
				{
					temp_transform=dugme_energy;
					Klik_na_dole_na_dugme (dugme_energy);
				}
				if(hit.transform==dugme_spavaca)
				{
					temp_transform=dugme_spavaca;
					Klik_na_dole_na_dugme (dugme_spavaca);
				}
			}
		}
		else if (Input.GetMouseButtonUp (0)) {
			if (pustena_animacija_dugmeta) {
				transform_koji_se_animira.GetComponent<Animation> () ["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation> ().Play ("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
				if (hit.transform == temp_transform) {
					if (hit.transform == dugme_close) {
						Zvuci.mZvuci.Pusti_Zvuk_8_ ();
						Close ();
					}
					if (hit.transform == dugme_energy) {
						Zvuci.mZvuci.Pusti_Zvuk_8_ ();
						// This checks the copy loaded in OnEnable. At 0, Ekran_Grad is opened with
						// grad_ukljucen_start set to 2. Deaktiviraj_Sve_Sobe_i_Lika still runs
						// after this dialog has deactivated itself, because SetActive(false) does
						// not stop the current method.
						if (napici [1] > 0)
							Popio_energiju ();
						else{
							PlayerPrefs.SetInt ("grad_ukljucen_start", 2);
							Otvori_Napitke ();
							Top_Interfejs.GetComponent<TopInterfejs> ().Deaktiviraj_Sve_Sobe_i_Lika ();
						}
					}
					if (hit.transform == dugme_spavaca) {
						Zvuci.mZvuci.Pusti_Zvuk_8_ ();
						// Idi_u_spavacu plays its own sound, then sends Aktiviraj_Sobu with 3 to
						// Top_Interfejs before closing.
						Idi_u_spavacu ();
					}
				}
		}
			
	}
}
