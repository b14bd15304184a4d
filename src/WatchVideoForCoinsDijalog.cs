/*
 * Shows a dialog with a close button and dugme_Go_to_shop. A release on dugme_Go_to_shop calls
 * Komunikacija.Sistem.Video_Reklame and then closes the dialog. The press stores the hit button in
 * temp_transform, and the release acts only when the ray hits that same button.
 */
using UnityEngine;

public class WatchVideoForCoinsDijalog : MonoBehaviour {
	public Transform dugme_close;
	public Transform dugme_Go_to_shop;
	private Transform temp_transform;
	public GameObject TopInterfejs;
	public GameObject Delovi_Meniji_Interfejs;
	private bool pustena_animacija_dugmeta=false;
	private Transform transform_koji_se_animira;
	/// <summary>
	/// Calls Deaktiviraj_Speech_I_Think_Bubbles each time the dialog is enabled.
	/// </summary>
	void OnEnable () {
		TopInterfejs.transform.GetComponent<TopInterfejs> ().Deaktiviraj_Speech_I_Think_Bubbles ();
	}
	/// <summary>
	/// Sends Kliknuto_OK to Delovi_Meniji_Interfejs and Aktiviraj_Shop to TopInterfejs, then
	/// closes.
	/// </summary>
	void Go_To_Shop () {
		Delovi_Meniji_Interfejs.SendMessage ("Kliknuto_OK");
		TopInterfejs.SendMessage ("Aktiviraj_Shop");
		Close ();
	}
	void Close () {
		gameObject.SetActive (false);

	}
	void Klik_na_dole_na_dugme(Transform dugme){
		transform_koji_se_animira=dugme;
	}
	// Update is called once per frame
	void Update () {
		// The two checks are separate ifs, but a single hit transform can match at most one of the
		// two buttons.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;

			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform==dugme_close)
				{
					temp_transform=dugme_close;
					Klik_na_dole_na_dugme (dugme_close);
				}
				if(hit.transform==dugme_Go_to_shop)
				{
					temp_transform=dugme_Go_to_shop;
					Klik_na_dole_na_dugme (dugme_Go_to_shop);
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
					if (hit.transform == dugme_Go_to_shop) {
						Zvuci.mZvuci.Pusti_Zvuk_8_ ();
						Komunikacija.Sistem.Video_Reklame();
						Close ();
					}
				}
		}

	}
}
