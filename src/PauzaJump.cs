/*
 * Runs a pause menu that talks to an object named kobeGlavni. Escape and Resume restore time scale
 * 1, show the HUD and send that object Odpauziraj. Restart and Quit clear Pudla.Mrtav, then reload
 * the scene or show Loader respectively. A button acts only when the press and the release hit the
 * same named collider.
 */
using UnityEngine;
using System.Collections;

public class PauzaJump : MonoBehaviour {
	
	private string rez;
	
	public GameObject HUD;
	public GameObject Loader;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetKeyUp(KeyCode.Escape) && !Podesavanja.NativeInterstitialOn )
        {
			Time.timeScale= 1;
			HUD.SetActive(true);
			GameObject.Find("kobeGlavni").SendMessage("Odpauziraj");
		}
		if( Input.GetMouseButtonDown(0) )
		{
			rez = RaycastFunct(Input.mousePosition);

			if (rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),2);
				string rez2 = RaycastFunct(Input.mousePosition);
				if (rez == rez2)
				{
					if (rez2 == "Restart")
					{
						Time.timeScale=1;
						StartCoroutine("UcitajPrvi");
					}
					else if (rez2 == "Quit")
					{
						kontrolaEkrana.izIgrica = true;
						Time.timeScale=1;
						StartCoroutine("UcitajDrugi");
					}
					else if (rez2 == "Resume")
					{
						Time.timeScale=1;
						HUD.SetActive(true);
						GameObject.Find("kobeGlavni").SendMessage("Odpauziraj");
					}
				}
			}
		}
	}
	
	IEnumerator UcitajPrvi()
	{
		// Waits one frame, then clears the static death flag before reloading, since a static
		// value outlives the scene load.
		yield return null;
		Pudla.Mrtav=false;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	IEnumerator UcitajDrugi()
	{
		yield return null;
		Pudla.Mrtav=false;
		// Quit clears the same flag and leaves the scene change to the Loader object.
		this.Loader.SetActive(true);
	}
	
	void AnimateButton (GameObject btn, int Onoff)
    {
    }
	
	private RaycastHit hit;
	private string RaycastFunct(Vector3 tach)
	{
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		if(Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name; 
		}
		return string.Empty;	
	}
}
