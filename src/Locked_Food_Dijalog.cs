/*
 * Dialog that shows a level number the player has not reached yet. On enable it hides the top
 * interface's speech and think bubbles and writes the static nivo_koji_nije_dostignut into
 * TextNivoBroj. Update raycasts from the main camera on mouse press and again on release, and a
 * button acts only when the release hits the same button the press recorded. The close button only
 * hides the dialog, while the shop button messages the menu and top interface before hiding it.
 */
using UnityEngine;

public class Locked_Food_Dijalog : MonoBehaviour {

	public Transform dugme_close;
	public Transform dugme_Go_to_shop;
	public GameObject TopInterfejs;
	public GameObject Delovi_Meniji_Interfejs;

	public TextMesh TextNivoBroj;

	/// <summary>
	/// Static, so it must be set before the dialog is enabled; it is read only in OnEnable, so a
	/// change made while the dialog is open is not shown.
	/// </summary>
	public static int nivo_koji_nije_dostignut = 0;

	private Transform temp_transform;
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;

	void OnEnable()
	{
		
		this.TopInterfejs.transform.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();


		TextNivoBroj.text = nivo_koji_nije_dostignut.ToString();


	}

	void Go_To_Shop()
	{

		// SendMessage finds these receivers by method name at run time, so renaming the receiving
		// methods breaks these calls without a compile error.
		this.Delovi_Meniji_Interfejs.SendMessage("Kliknuto_OK");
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
			// Cleared on each press, so releasing after a press on empty space triggers no button.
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
				// Rewinding to time 0 restarts the bounce even if it is still playing from an
				// earlier click.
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
				
				if(raycastHit.transform==dugme_Go_to_shop && raycastHit.transform==temp_transform) 
				{					
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8
					
					
					Go_To_Shop();
					
				}
			}
			
			
		}


	}
}
