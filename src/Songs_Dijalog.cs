/*
 * Runs a song-list dialog in which at most one row is shown as selected, tracked by
 * indeks_pustene_pesme with -1 for none. Update records the button under the pointer on press and
 * acts only if the release hits that same button. A song button either selects its row through
 * Ukljuci_Pesmu or, if it is already selected, clears every row through Deaktiviraj_Sve. The exit
 * button closes the dialog.
 */
using UnityEngine;

public class Songs_Dijalog : MonoBehaviour {

	public Transform[] Tekstovi_off;
	public Transform[] Tekstovi_on;
	public Transform[] Tekstovi_trajanja;
	public GameObject[] pause_buttons;
	public AudioSource[] pesmice;
	public GameObject[] pesmice_go;
	public GameObject[] Dugmici;
	public Transform Dugme_exit;
	private Transform temp_transform;
	private Transform transform_koji_se_animira;
	private bool pustena_animacija_dugmeta = false;
	private int indeks_pustene_pesme = -1;
	public Transform TopInterfejs;
	/// <summary>
	/// On first opening, or after a song was stopped, this builds the list. If a song was still
	/// marked as playing, it rebuilds the list and stops everything, so the dialog opens idle.
	/// </summary>
	void OnEnable () {
		TopInterfejs.GetComponent<TopInterfejs> ().Deaktiviraj_Speech_I_Think_Bubbles ();
		// odredi koje koju pesmu da pustis
		if (indeks_pustene_pesme == -1) {
			indeks_pustene_pesme = -1;
			// Only the first four entries of pesmice and Tekstovi_trajanja are read. The loop
			// below tests i > 4, so index 4 is switched on here and then switched off again by the
			// later loop; with six buttons, indices 0 to 3 stay visible.
			int brojPesama = 4;
			for (int i = 0; i < Dugmici.Length; i++) {
				if (i > brojPesama)
					Dugmici [i].SetActive (false);
				else
					Dugmici [i].SetActive (true);
			}
			// Postavi sve tekstove trajanja pesama
			float[] trajanjapesama = new float[brojPesama];
			for (int i = 0; i < brojPesama; i++) {
				trajanjapesama [i] = pesmice [i].clip.length;
				// The cast binds before the division, so the length is cut to whole seconds first:
				// 135.7 becomes 135, giving 2 minutes and 15 seconds, shown as "2:15". Seconds are
				// not padded, so 62 seconds shows as "1:2".
				int minuta = (int)trajanjapesama [i] / 60;
				int sekunda = (int)trajanjapesama [i] - minuta * 60;
				Tekstovi_trajanja [i].GetComponent<TextMesh> ().text = minuta.ToString () + ":" + sekunda.ToString ();
			}

			// Tekstovi i objekti iskljuceni
			for (int i = brojPesama; i < Dugmici.Length; i++) {
				Tekstovi_on [i].gameObject.SetActive (false);
				Tekstovi_off [i].gameObject.SetActive (false);
				Tekstovi_trajanja [i].gameObject.SetActive (false);
				Dugmici [i].SetActive (false);
			}

			// Disabluj sve pesme, Tekst_on, Tekst_off
			Deaktiviraj_Sve ();
		} else {
			indeks_pustene_pesme = -1;
			int brojPesama = 4;
			for (int i = 0; i < Dugmici.Length; i++) {
				if (i > brojPesama)
					Dugmici [i].SetActive (false);
				else
					Dugmici [i].SetActive (true);
			}
			// Postavi sve tekstove trajanja pesama
			float[] trajanjapesama = new float[brojPesama];
			for (int i = 0; i < brojPesama; i++) {
				trajanjapesama [i] = pesmice [i].clip.length;
				int minuta = (int)trajanjapesama [i] / 60;
				int sekunda = (int)trajanjapesama [i] - minuta * 60;
				Tekstovi_trajanja [i].GetComponent<TextMesh> ().text = minuta.ToString () + ":" + sekunda.ToString ();
			}

			// Tekstovi i objekti iskljuceni
			for (int i = brojPesama; i < Dugmici.Length; i++) {
				Tekstovi_on [i].gameObject.SetActive (false);
				Tekstovi_off [i].gameObject.SetActive (false);
				Tekstovi_trajanja [i].gameObject.SetActive (false);
				Dugmici [i].SetActive (false);
			}

			// Disabluj sve pesme, Tekst_on, Tekst_off
			Deaktiviraj_Sve ();
		}

	}

	public void Iskljuci_spolja(){
		indeks_pustene_pesme = -1;
		Deaktiviraj_Sve ();
	}

	/// <summary>
	/// Puts every row in the stopped look: pause button hidden, off text shown, on text hidden and
	/// song object off. The loop runs to Dugmici.Length, so the other arrays must be at least that
	/// long; null entries in pesmice_go are skipped. The selected index is left as it is, so
	/// callers reset it themselves.
	/// </summary>
	public void Deaktiviraj_Sve(){
		for (int i = 0; i < Dugmici.Length; i++) {
			pause_buttons [i].SetActive (false);
			Tekstovi_off [i].gameObject.SetActive (true);
			Tekstovi_on [i].gameObject.SetActive (false);
			if (pesmice_go [i] != null)
				pesmice_go [i].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Clears all rows first, so only the chosen row shows its pause button, on text and song
	/// object; pesmice_go[indeks] must be assigned.
	/// </summary>
	void Ukljuci_Pesmu(int indeks){
		Deaktiviraj_Sve ();
		pause_buttons [indeks].SetActive (true);
		Tekstovi_off [indeks].gameObject.SetActive (false);
		Tekstovi_on [indeks].gameObject.SetActive (true);
		pesmice_go [indeks].gameObject.SetActive (true);
	}

	void Start () {
	
	}

	void Klik_na_dole_na_dugme(Transform dugme){
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira=dugme;
	}
	void Close(){
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		// Press phase: temp_transform is cleared, so a press that misses every button cannot
		// trigger anything on release. Only the exit button is marked for the Bounce3 animation;
		// song buttons are only recorded.
		if(Input.GetMouseButtonDown(0))
		{
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;

			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform==Dugme_exit)
				{
					temp_transform=Dugme_exit;
					Klik_na_dole_na_dugme (Dugme_exit);
				}
				else
				{
					for (int i = 0; i < Dugmici.Length; i++) {
						if (hit.transform == Dugmici [i].transform) {
							temp_transform = Dugmici [i].transform;
						}
					}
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
					if (hit.transform == Dugme_exit) {
						Zvuci.mZvuci.Pusti_Zvuk_8_ ();
						Close ();
					}
					else {
						for (int i = 0; i < Dugmici.Length; i++) {
							if (hit.transform == Dugmici [i].transform) {
								// Toggle example: with row 0 selected, a release on button 2 sets
								// the index to 2 and shows row 2. A second release on button 2
								// sets -1 and clears every row.
								if (i != indeks_pustene_pesme) {
									Zvuci.mZvuci.Pusti_Zvuk_8_ ();
									indeks_pustene_pesme = i;
									Ukljuci_Pesmu (i);
								} else {
									Zvuci.mZvuci.Pusti_Zvuk_8_ ();
									indeks_pustene_pesme = -1;
									Deaktiviraj_Sve ();
								}
							}
						}
					}
				}
		}
	}
}
