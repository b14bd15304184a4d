/*
 * Confirms a saved game. Enabling it deactivates every dialog listed in dijalozi_za_iskljucivanje.
 * Quit and Yes each count as clicked on a press and release over the same collider, and either one
 * plays a sound and hides the dialog.
 */
using UnityEngine;

public class SuccessfullySavedGameDijalog : MonoBehaviour {

	public Transform Dugme_Quit;
	public Transform Dugme_Yes;
	public GameObject SaveGameEkran;
	public GameObject[] dijalozi_za_iskljucivanje;
	
	Transform temp_transform;
	
	Transform transform_koji_se_animira;
	bool pustena_animacija_dugmeta;

	void OnEnable () {
		for(int i = 0; i < dijalozi_za_iskljucivanje.Length; i++)
		{
			dijalozi_za_iskljucivanje[i].SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) 
		{
			// Cleared on every press, so a press that misses both buttons cannot pair with a
			// release over a button that was pressed earlier.
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.transform == Dugme_Quit)
				{
					temp_transform = Dugme_Quit;
				}
				if(hit.transform == Dugme_Yes)
				{
					temp_transform = Dugme_Yes;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(pustena_animacija_dugmeta)
			{
				
				// Runs only after the flag has been set; it switches the children of the button's
				// second child to their released state.
				transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
				transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
				transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
				
				
				pustena_animacija_dugmeta = false;
			}
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.transform == temp_transform)
				{
					if(hit.transform == Dugme_Quit)
					{
						Zvuci.mZvuci.Pusti_Zvuk_8_();
						
						Close_this_ekran();
						
					}
					if(hit.transform == Dugme_Yes)
					{
						Zvuci.mZvuci.Pusti_Zvuk_8_();
						
						Close_this_ekran();
						
					}
					
				}
			}
		}
	}

	void Close_this_ekran()
	{
		gameObject.SetActive(false);

	}

	void Close()
	{
		gameObject.SetActive(false);
	}

	void Klik_na_dole_na_dugme(Transform dugme)
	{
		// Only records the button for the release handler. It changes no visuals itself.
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
	}


}
