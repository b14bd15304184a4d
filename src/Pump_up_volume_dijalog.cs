using UnityEngine;

/// <summary>
/// Volume prompt with close and OK buttons that act the same way, playing a sound and hiding the
/// dialog. On enable it hides the top interface's speech and think bubbles. Update records the
/// button hit on mouse press, and on release it acts only when a raycast from the main camera hits
/// that same button again.
/// </summary>
public class Pump_up_volume_dijalog : MonoBehaviour {

	public Transform dugme_close;
	public Transform dugme_OK;
	/// <summary>
	/// Held as a Transform, so OnEnable reads the TopInterfejs component from it directly.
	/// </summary>
	public Transform TopInterfejs;

	private Transform temp_transform;
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;

	/// <summary>
	/// OnEnable and Close are public, so other scripts can call them directly.
	/// </summary>
	public void OnEnable()
	{
		this.TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();		        
	}

	public void Close()
	{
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
				
				if(raycastHit.transform==dugme_OK )
				{					
					temp_transform=dugme_OK;
					Klik_na_dole_na_dugme(dugme_OK);					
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
				
				// Both checks need the release to hit the same transform that was stored on press.
				if(raycastHit.transform==dugme_close && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8
					Close();
				}
				
				// OK closes exactly like the close button, with no further action.
				if(raycastHit.transform==dugme_OK && raycastHit.transform==temp_transform) 
				{					
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8					
					
					Close();
					
				}
			}
			
			
		}
		
		
	}
	

}
