using UnityEngine;

/// <summary>
/// Shows coins received; they are saved already, and closing it shows them in the balance.
/// </summary>
public class ReceivedCoinsDijalog : MonoBehaviour {

	public Transform dugme_close;
	public Transform dugme_Go_to_shop;
	public GameObject TopInterfejs;      
	public TextMesh brojNovcica;

	private Transform temp_transform;
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;

	void OnEnable()
	{
		this.TopInterfejs.transform.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();		
		
	}
	
	public void PostaviBrNovcica(int br)
	{	
		
		// A plus sign is prepended, so 25 shows "+25" and a negative gives "+-3".
		brojNovcica.text="+"+br.ToString();
	}

	
	void Close()
	{
		// The shown balance is refreshed only when the dialog closes, so hiding it another way skips this.
		Komunikacija.Sistem.StvarnoDodaj();
		gameObject.SetActive(false);
		
	}
	
	private void Klik_na_dole_na_dugme(Transform dugme)
	{
		
		transform_koji_se_animira = dugme;		
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			
			// obican rajkast
			Ray raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(raycast,out raycastHit))
			{
				
				
				if(raycastHit.transform==dugme_close )
				{
					temp_transform=dugme_close;
					Klik_na_dole_na_dugme(dugme_close);
				}
				
				if(raycastHit.transform==dugme_Go_to_shop )
				{					
					temp_transform=dugme_Go_to_shop;
					Klik_na_dole_na_dugme(dugme_Go_to_shop);					
				}
				
				
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			
			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time=0f;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta=false;
				
			}
			
			
			Ray raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			
			if (Physics.Raycast(raycast,out raycastHit))
			{
				
				
				if(raycastHit.transform==dugme_close && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8
					Close();
				}
				
				// This button also only closes, so both buttons refresh the balance.
				if(raycastHit.transform==dugme_Go_to_shop && raycastHit.transform==temp_transform) 
				{					
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8					
					
					
					Close();
					
				}
			}
			
			
		}
		
		
	}
	

}
