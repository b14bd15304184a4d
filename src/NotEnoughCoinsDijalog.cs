using UnityEngine;

/// <summary>
/// Dialog telling the player they lack coins, offering close or shop. On enable it hides the top
/// interface's speech and think bubbles. Update raycasts from the main camera on press to record
/// which button was hit, then raycasts again on release and acts only if the same button is hit.
/// Close hides the dialog, while Go_To_Shop first messages Delovi_Meniji_Interfejs and
/// TopInterfejs, which must contain receivers named Kliknuto_OK and Aktiviraj_Shop.
/// </summary>
public class NotEnoughCoinsDijalog : MonoBehaviour {

	public Transform dugme_close;
	public Transform dugme_Go_to_shop;
	public GameObject TopInterfejs;
	public GameObject Delovi_Meniji_Interfejs;

	private Transform temp_transform;
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;

	void OnEnable()
	{
		
		// GetComponent returns null when TopInterfejs has no TopInterfejs component, and the call
		// then throws.
		this.TopInterfejs.transform.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
		
	}

	void Go_To_Shop()
	{
		this.Delovi_Meniji_Interfejs.SendMessage("Kliknuto_OK");//odsvetljuje ponovo dugme
		this.TopInterfejs.SendMessage("Aktiviraj_Shop");		
		Close();
	}

	void Close()
	{
		gameObject.SetActive(false);

	}
	
	private void Klik_na_dole_na_dugme(Transform dugme)
	{
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;		
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Reset on every press, so a release after pressing empty space matches no button.
			temp_transform = null;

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
				// Rewinding to time 0 makes each click replay the bounce from its start.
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
				
				// Matching against temp_transform means a drag from close onto shop triggers
				// neither button.
				if(raycastHit.transform==dugme_Go_to_shop && raycastHit.transform==temp_transform) 
				{					
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8					
					
					Go_To_Shop();
					
				}
			}
			
			
		}


	}


}
