using UnityEngine;

/// <summary>
/// Second rating step with Quit, Yes and No buttons. On enable it hides the top interface's speech
/// and think bubbles and picks the Android rating text. Button handling matches the first step: the
/// main-camera raycast on press stores the hit button, and a release on that same button acts. Yes
/// plays a sound, calls Komunikacija.Sistem.Rate and hides the dialog, while Quit and No only play
/// the sound and hide it.
/// </summary>
public class RateDijalog_2 : MonoBehaviour {

	public Transform Dugme_Quit;
	public Transform Dugme_Yes;
	public Transform Dugme_No;

	public GameObject tekst_rate_android;
	public GameObject tekst_rate_ios;
	public GameObject tekst_rate_winphone;

	public Transform TopInterfejs;
	
	private Transform temp_transform;
	private Transform transform_koji_se_animira;
	private bool pustena_animacija_dugmeta = false;
	
	void OnEnable()
	{
		//ovde samo zatvaram speek i think bubbles nista vise

		TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();		

		//ovde da se sredi tekst za odredjenu platformu

		tekst_rate_android.SetActive(true);
		// The Android text is switched on unconditionally, so the iOS and Windows Phone texts stay
		// hidden on every platform.
		tekst_rate_ios.SetActive(false);
		tekst_rate_winphone.SetActive(false);
		
		
	}
	
	void Close_this_ekran()
	{
		// Matches Close, so either name hides the dialog.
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
				
				
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(pustena_animacija_dugmeta)
			{
				// GetChild throws if the button lacks a second child with three children of its
				// own.
				transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
				transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
				transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
				
				
				pustena_animacija_dugmeta=false;
				
			}									
			
			Ray raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			
			if (Physics.Raycast(raycast,out raycastHit))
			{
				
				// Each action needs the release to hit the same transform that was stored on
				// press, so a drag between buttons does nothing.
				if(raycastHit.transform==Dugme_Quit && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8
					Close_this_ekran();
				}
				
				if(raycastHit.transform==Dugme_Yes && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8	

					// The rating request is made before the dialog hides, inside this same frame.
					Komunikacija.Sistem.Rate();

					Close_this_ekran();
				}
				
				if(raycastHit.transform==Dugme_No && raycastHit.transform==temp_transform)
				{
					Zvuci.mZvuci.Pusti_Zvuk_8_();       //sve dugme jednaki zvuk Zvuk_8					
					Close_this_ekran();
				}

				
			}			
			
		}		
		
	}
}
