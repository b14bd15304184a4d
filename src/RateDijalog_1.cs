using UnityEngine;

/// <summary>
/// Rating prompt with Quit, Yes, No and Maybe buttons. On enable it hides the top interface's
/// speech and think bubbles. A press records which button the main-camera raycast hit in
/// temp_transform, and a release acts only if it hits that same button. Yes activates
/// Rate_2_Dijalog and then hides this dialog, while the other three only hide it. The child swap on
/// release runs only when pustena_animacija_dugmeta is set.
/// </summary>
public class RateDijalog_1 : MonoBehaviour {

	public Transform Dugme_Quit;
	public Transform Dugme_Yes;
	public Transform Dugme_No;
	public Transform Dugme_Maybe;

	/// <summary>
	/// Activated by the Yes button, which opens the second rating step.
	/// </summary>
	public GameObject Rate_2_Dijalog;

	public Transform TopInterfejs;
	
	private Transform temp_transform;
	private Transform transform_koji_se_animira;
	private bool pustena_animacija_dugmeta = false;

	void OnEnable()
	{
		//ovde samo zatvaram speek i think bubbles nista vise

		TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();		
		
	}

	/// <summary>
	/// Hides the dialog exactly as Close does.
	/// </summary>
	void Close_this_ekran()
	{
		gameObject.SetActive(false);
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
			
			// obican rajkast
			Ray raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(raycast,out raycastHit))
			{				
				
				
				// These are separate ifs on distinct fields, so only one matches when the four
				// buttons are different transforms.
				if(raycastHit.transform==Dugme_Quit )
				{
					temp_transform=Dugme_Quit;
				}
				
				if(raycastHit.transform==Dugme_Yes )
				{					
					temp_transform=Dugme_Yes;
				}

				if(raycastHit.transform==Dugme_No )
				{					
					temp_transform=Dugme_No;
				}

				if(raycastHit.transform==Dugme_Maybe )
				{					
					temp_transform=Dugme_Maybe;
				}
				
				
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(pustena_animacija_dugmeta)
			{
				// Expects the button's second child to have at least three children, because
				// GetChild throws on a missing index; this hides the first and shows the second
				// and third.
				transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
				transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
				transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);


				pustena_animacija_dugmeta=false;
				
			}									
						
			Ray raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			
			if (Physics.Raycast(raycast,out raycastHit))
			{
				
				if(raycastHit.transform==Dugme_Quit && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8
					Close_this_ekran();
				}
				
				if(raycastHit.transform==Dugme_Yes && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8					
					// Activated before this dialog hides, so Rate_2_Dijalog's OnEnable runs while
					// this dialog is still active.
					Rate_2_Dijalog.SetActive(true);
					Close_this_ekran();
				}

				if(raycastHit.transform==Dugme_No && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8					
					Close_this_ekran();
				}

				if(raycastHit.transform==Dugme_Maybe && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8					
					// Maybe closes the same way No and Quit do, with nothing recorded.
					Close_this_ekran();
				}
				
			}			
			
		}		
		
	}
}
