/*
 * Start menu of the game: the first launch opens the tutorial once, and later loads can go
 * straight to the game through the static IzMastermind flag. A button acts only when the press and
 * the release both hit the same object whose name contains "Dugme". Play opens the game, how-to
 * opens the tutorial, the leaderboard button opens the leaderboard, and exit loads scene 1.
 */
using UnityEngine;

public class PocetniMastermind : MonoBehaviour {

	public static bool IzMastermind = false; 

	private string rez;

	public GameObject Tutorijal, Master;

	// Use this for initialization
	void Start () {
		// The "MasterPrvi" key only marks that the tutorial has been shown; its value is never
		// read.
		if(!PlayerPrefs.HasKey("MasterPrvi"))
        {
			PlayerPrefs.SetString("MasterPrvi","aa");
			Tutorijal.SetActive(true);
            gameObject.SetActive(false);
		}
		else if (IzMastermind)
        {
			Master.SetActive(true);
			gameObject.SetActive(false);
		}
        // Set after the first Start, so a reload of this scene skips the menu and goes
        // straight to the game; the mini-games menu clears it to show the menu again.
        IzMastermind = true;
    }
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape) && !Podesavanja.NativeInterstitialOn)
		{
			// When the Chartboost flag is set, Escape asks Komunikacija to dismiss it and does not
			// leave the scene.
			if (!Komunikacija.Sistem.Chartboost) {
				kontrolaEkrana.izIgrica = true;
				Application.LoadLevel (1);
			} else {
				GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
			}
		}

		if (Input.GetMouseButtonDown (0))
		{
			rez = RaycastFunct (Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0) && rez.Contains("Dugme"))
        {
			string rez2 = RaycastFunct(Input.mousePosition);
			// Comparing the press and release names cancels a tap that slides off the button.
			if (rez == rez2)
			{
				if (rez2 == "PlayDugme") {
					GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 1);
					Master.SetActive (true);
					this.gameObject.SetActive (false);
				} else if (rez2 == "HowToDugme")
                {
					GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 1);
					Tutorijal.SetActive (true);
					this.gameObject.SetActive (false);
				} else if (rez2 == "LeaderboardDugme")
                {
					GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(5);
					GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 1);
				} else if (rez2 == "ExitDugme")
                {
					GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 1);
					kontrolaEkrana.izIgrica = true;
					Application.LoadLevel (1);
				}
			}
		}
	}

	string RaycastFunct(Vector3 tach)
	{
			RaycastHit hit;
        Ray ray; 
		ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		// An empty name means no hit, so the caller's Contains check simply fails.
		return string.Empty;
	}
}
