/*
 * Offers one of two coin bundles, chosen by the current level, and starts its purchase. Each time
 * it is enabled, OnEnable fills in the coin count and the price, and the price is read from
 * PlayerPrefs with a fallback string. Update treats a press and release on the same collider as a
 * click. Buy Now calls the matching Komunikacija.Sistem purchase method, and both buttons then
 * hide the dialog.
 */
using UnityEngine;

public class SpecialOffersDijalog : MonoBehaviour {

	public Transform Dugme_Quit;
	public Transform Top_Interfejs;
	public TextMesh novcici_koji_se_dobijaju;
	public TextMesh cena;
	public Transform Dugme_Buy_Now;

	bool special_offer_2_active;
	bool special_offer_1_active;

	Transform temp_transform;
	
	Transform transform_koji_se_animira;
	bool pustena_animacija_dugmeta;

	void OnEnable () {
		// Level 16 picks offer 2 and level 15 picks offer 1. The flags are only ever set to true,
		// so both can be true after several enables; offer 2 is tested first, so it wins.
		if(Leveli_Glavna.trenutni_nivo > 15)
		{
			special_offer_2_active = true;
		}
		else
		{
			special_offer_1_active = true;
		}
		if(special_offer_2_active)
		{
			novcici_koji_se_dobijaju.text = "+" +Komunikacija.Sistem.brojKoinaSpecialOffer2.ToString();
			cena.text = PlayerPrefs.GetString("cenaSaStorea7","$4.99");
		}
		else if(special_offer_1_active)
		{
			novcici_koji_se_dobijaju.text = "+" +Komunikacija.Sistem.brojKoinaSpecialOffer1.ToString();
			cena.text = PlayerPrefs.GetString("cenaSaStorea6","$1.99");
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) 
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{

				if(hit.transform == Dugme_Quit)
				{
					temp_transform = Dugme_Quit;
				}
				if(hit.transform == Dugme_Buy_Now)
				{
					temp_transform = Dugme_Buy_Now;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			
			if(pustena_animacija_dugmeta)
			{

				// Switches the parts under the button's second child to the released look: child 0
				// is hidden, and children 1 and 2 are shown.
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
					if(hit.transform == Dugme_Buy_Now)
					{
						Zvuci.mZvuci.Pusti_Zvuk_8_();
						
						
						// Uses the same order of flag tests as OnEnable, so the purchase matches
						// the bundle that was displayed.
						if(special_offer_2_active)
						{
							Komunikacija.Sistem.SpecialOffer2();
						}
						else
						{
							Komunikacija.Sistem.SpecialOffer1();
						}
						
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

	void KupiSpecialOffer()
	{
	}

	void Klik_na_dole_na_dugme(Transform dugme)
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
		
		// Pressed look: child 0 is shown, child 1 is hidden, and child 2 stays visible.
		transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(true);
		transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(false);
		transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
	}
}
