/*
 * Shows a dialog whose only control is Dugme_Quit. A press on that button is recorded, and a
 * release over the same button plays a sound, calls Aktiviraj_Sobu___ with 0 on TopInterfejs and
 * hides the dialog.
 */
using UnityEngine;

public class TryTheseDijalog : MonoBehaviour {
	public Transform Dugme_Quit;
	public Transform Top_Interfejs;
	private Transform temp_transform;

	private Transform transform_koji_se_animira;
	private bool pustena_animacija_dugmeta = false;
	// Use this for initialization
	void Start () {
	
	}
	void Close_this_ekran () {
		Top_Interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___(0);
		gameObject.SetActive (false);
	}
	void Close () {
		Top_Interfejs.GetComponent<TopInterfejs> ().Aktiviraj_Sobu___(0);
		gameObject.SetActive (false);

	}
	/// <summary>
	/// Switches the button to its pressed look through its second child: children 0 and 2 are shown
	/// and child 1 is hidden. The button needs a child at index 1 that has at least three children
	/// of its own.
	/// </summary>
	void Klik_na_dole_na_dugme(Transform dugme){
		pustena_animacija_dugmeta = true;

		transform_koji_se_animira=dugme;
		transform_koji_se_animira.GetChild (1).GetChild (0).gameObject.SetActive (true);
		transform_koji_se_animira.GetChild (1).GetChild (1).gameObject.SetActive (false);
		transform_koji_se_animira.GetChild (1).GetChild (2).gameObject.SetActive (true);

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
				if(hit.transform==Dugme_Quit)
				{
					temp_transform=Dugme_Quit;
				}
			}
		}
		else if (Input.GetMouseButtonUp (0)) {
			// Restores the normal look: child 0 is hidden, and children 1 and 2 are shown.
			if (pustena_animacija_dugmeta) {
				transform_koji_se_animira.GetChild (1).GetChild (0).gameObject.SetActive (false);
				transform_koji_se_animira.GetChild (1).GetChild (1).gameObject.SetActive (true);
				transform_koji_se_animira.GetChild (1).GetChild (2).gameObject.SetActive (true);
				pustena_animacija_dugmeta = false;
			}
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit))
				if (hit.transform == temp_transform) {
					if (hit.transform == Dugme_Quit) {
						Zvuci.mZvuci.Pusti_Zvuk_8_ ();
						Close_this_ekran ();
					}
				}
		}
			
	}
}
