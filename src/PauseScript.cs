/*
 * Runs a pause menu. Escape or Resume restores time scale 1, shows the HUD and hides this menu.
 * Restart reloads the scene. Quit marks the return from the games, clears the wolf-and-eggs
 * tutorial key and shows Loader. A button acts only when the press and release raycasts hit the
 * same named collider.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public AudioSource KlikZvuk;
	private string rez;
	
	public GameObject HUD;
	public bool JesteGravitu;
	
	public bool landscape;

	public GameObject Crno;
	public GameObject Loader;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetKeyUp(KeyCode.Escape) && !Podesavanja.NativeInterstitialOn )
		{
			// While the Chartboost flag is set, Escape dismisses it and the game stays paused.
			if( !Komunikacija.Sistem.Chartboost )
			{
				Time.timeScale= 1;
				HUD.SetActive(true);
				gameObject.SetActive(false);
			}
			else
				Komunikacija.Sistem.SkloniChartboost();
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
						KlikZvuk.Play();
						// The time scale must be 1 before the reload, because the paused value of
						// 0 is global and would carry over into the new scene.
						Time.timeScale=1;
						Application.LoadLevel(Application.loadedLevel);
					}
					else if (rez2 == "Quit")
					{
						KlikZvuk.Play();
						kontrolaEkrana.izIgrica = true;
						Time.timeScale=1;
						
						
						if( PlayerPrefs.HasKey("TutorialWolfAndEggs") )
							PlayerPrefs.DeleteKey("TutorialWolfAndEggs");
						kontrolaEkrana.izIgrica = true;
						this.Loader.SetActive(true);
						
					}
					else if (rez2 == "Resume")
					{
						KlikZvuk.Play();
						Time.timeScale=1;
						HUD.SetActive(true);
						gameObject.SetActive(false);
					}
				}
			}
		}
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
