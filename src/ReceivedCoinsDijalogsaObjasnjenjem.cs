/*
 * Shows a coin-reward dialog whose amount the caller sets with PostaviBrNovcica, and hides the
 * speech and think bubbles through TopInterfejs each time it is enabled. A button counts as
 * clicked only when the mouse is pressed and then released over that same collider. Either button
 * plays a sound and closes the dialog, which first calls Komunikacija.Sistem.StvarnoDodaj.
 */
using UnityEngine;

public class ReceivedCoinsDijalogsaObjasnjenjem : MonoBehaviour {

	public Transform dugme_close;
	public Transform dugme_Go_to_shop;
	public GameObject TopInterfejs;
	public TextMesh brojNovcica;

	Transform temp_transform;
	
	bool pustena_animacija_dugmeta;
	Transform transform_koji_se_animira;

	void OnEnable () {
		TopInterfejs.transform.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();

	}

	public void PostaviBrNovcica(int br)
	{
		// For br = 25 the label reads +25.
		brojNovcica.text = "+" + br.ToString();
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) 
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.transform == dugme_close)
				{
					// Remembered so that the release handler can require the same button that was
					// pressed.
					temp_transform = dugme_close;
					Klik_na_dole_na_dugme(dugme_close);

				}
				if(hit.transform == dugme_Go_to_shop)
				{
					temp_transform = dugme_Go_to_shop;
					Klik_na_dole_na_dugme(dugme_Go_to_shop);
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{

			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0.0f;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
 			}

			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				// A release over a different collider than the pressed one is ignored.
				if(hit.transform == temp_transform)
				{
					if(hit.transform == dugme_close)
					{

						Zvuci.mZvuci.Pusti_Zvuk_8_();
						Close();
					}
					if(hit.transform == dugme_Go_to_shop)
					{

						Zvuci.mZvuci.Pusti_Zvuk_8_();
						Close();
					}

				}
			}
		}
	}

	void Close()
	{
		// StvarnoDodaj runs before deactivation, so it happens whichever button closed the dialog.
		Komunikacija.Sistem.StvarnoDodaj();
		gameObject.SetActive(false);
	}

	void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
	}


}
