/*
 * Drives the game-over screen shared by the mini games, which are told apart by scene index and by
 * KojaIgrica. Start restores the time scale, counts the play in PlayerPrefs, sends an analytics
 * event, unlocks an achievement after enough plays and shows either the double-coins button or its
 * animation. Update handles the back key and taps on named buttons. A button acts only when the
 * press and the release both hit the same named collider.
 */
using UnityEngine;

public class KrajIgrice : MonoBehaviour {

	public AudioSource KlikZvuk;
	private string rez;
	/// <summary>
	/// Used as the leaderboard index for ShowLeaderBoard and as the suffix of the Reklame call. A
	/// value of 7 also triggers the glavnaKontrola reset on PlayAgain.
	/// </summary>
	public int KojaIgrica;
	public static int BrojSmrti = 1;
	
	public GameObject Loading_Ekran;
	public GameObject DugmeDoubleCoins;
	public GameObject AnimacijaDoubleCoins;
	
	void Start()
	{
        ProveriDoubleCoins();
		// Time.timeScale is global, so a zero left over from a pause screen would otherwise freeze
		// this screen.
		Time.timeScale=1;
		// Each game over counts one play: per scene index, and in "odigrana_partija" until the return to the pet.
		int br = PlayerPrefs.GetInt("odigrana_partija_igre_" + Application.loadedLevel,0) + 1;
		PlayerPrefs.SetInt("odigrana_partija_igre_" + Application.loadedLevel, br);
		PlayerPrefs.SetInt("odigrana_partija", PlayerPrefs.GetInt("odigrana_partija", 0) + 1);
		
		// A scene index outside 2 to 11 leaves the game name empty in the event.
		string nazivIgrice = string.Empty;
		if( Application.loadedLevel == 2 )
			nazivIgrice = "Flappy";
		else if( Application.loadedLevel == 3 )
			nazivIgrice = "Food Drop";
		else if( Application.loadedLevel == 4 )
			nazivIgrice = "Watch Out";
		else if( Application.loadedLevel == 5 )
			nazivIgrice = "Spikes";
		else if( Application.loadedLevel == 6 )
			nazivIgrice = "Jump";
		else if( Application.loadedLevel == 7 )
			nazivIgrice = "Mastermind";
		else if( Application.loadedLevel == 8 )
			nazivIgrice = "X-O";
		else if( Application.loadedLevel == 9 )
			nazivIgrice = "Jelly Smash";
		else if( Application.loadedLevel == 10 )
			nazivIgrice = "Bubble Shoot";
		else if( Application.loadedLevel == 11 )
			nazivIgrice = "Wolf and eggs";

		// Pads the count with zeros to four digits. For example, 7 gives "0007" and 42 gives
		// "0042", while counts of 1000 or more are used as they are.
		string res = string.Empty;
		if (br < 10)
			res = "000" + br;
		else if (br < 100)
			res = "00" + br;
		else if (br < 1000)
			res = "0" + br;
		else
			res = br.ToString();
		
		// From the 50th play of any of these five scenes onward, every game over calls
		// OtkljucajAch again.
		if( br >= 50 )
		{
			// 0 0 - wolf egg
			// 1 1 - bubble shoot
			// 2 2 - Jelly smash
			// 3 3 - Jump
			// 4 4 - Watch out
			if( Application.loadedLevel == 11 )
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(0);
			if( Application.loadedLevel == 10 )
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(1);
			if( Application.loadedLevel == 9 )
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(2);
			if( Application.loadedLevel == 6 )
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(3);
			if( Application.loadedLevel == 4 )
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(4);
		}
		
		Komunikacija.Sistem.Eventi_Param("MINI GAMES - GAME OVER - " + nazivIgrice, res );
		Komunikacija.Sistem.Eventi_Param_Int("MINI GAMES - GAME OVER - " + nazivIgrice, br );
		

		if( Podesavanja.DoubleCoins || PlayerPrefs.GetInt("double_coins",0) == 1 )
			AnimacijaDoubleCoins.SetActive(true);	
	}

	void ProveriDoubleCoins()
	{
		Debug.Log("Proveri Double Coins: " + Podesavanja.DoubleCoins );
		Debug.Log("Proveri Double Coins: " + PlayerPrefs.GetInt("double_coins",0) );
		// Double coins count as active when either the static flag is set or the stored
		// "double_coins" value is 1.
		if( Podesavanja.DoubleCoins || PlayerPrefs.GetInt("double_coins",0) == 1 )
		{
			DugmeDoubleCoins.SetActive(false);
			AnimacijaDoubleCoins.SetActive(true);
		}
		else
		{
			DugmeDoubleCoins.SetActive(true);
		}
	}
	
	void OnApplicationPause(bool paused)
	{
		// Runs the check again each time the app resumes.
		if(!paused)
			ProveriDoubleCoins();
	}
	
	void Update()
	{
		if ( Input.GetKeyUp(KeyCode.Escape) && !Podesavanja.NativeInterstitialOn )
		{
			// While the Chartboost flag is set, Back only dismisses it. Otherwise it leaves
			// through the loading screen much as Quit does, but without the Reklame call.
			if( !Komunikacija.Sistem.Chartboost )
			{
				
				if( PlayerPrefs.HasKey("TutorialWolfAndEggs") )
					PlayerPrefs.DeleteKey("TutorialWolfAndEggs");
				
				Time.timeScale=1;
				kontrolaEkrana.izIgrica = true;
				Loading_Ekran.SetActive(true);
				this.gameObject.SetActive(false);
			}
			else
			{
				Komunikacija.Sistem.SkloniChartboost();
			}
		}
		
		if( Input.GetMouseButtonDown(0) )
		{
			// The name of the pressed object stays in rez until the release.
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
				// Releasing over a different object, or over nothing, cancels the press.
				if (rez == rez2)
				{
					if (rez2 == "LeaderBoardSve")
					{
						KlikZvuk.Play();
						Debug.Log ("Otvori leaderboard za ovu igicu");
						GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);
                    }
					else if (rez2 == "Restart")
                    {
						KlikZvuk.Play();
						Komunikacija.Sistem.MoreGames();
					}
					else if (rez2 == "Quit")
					{
						if( Komunikacija.Sistem != null )
							Komunikacija.Sistem.Reklame("KrajMiniIgrice" + KojaIgrica );
						KlikZvuk.Play();
						kontrolaEkrana.izIgrica = true;
						Loading_Ekran.SetActive(true);
						this.gameObject.SetActive(false);

						if( PlayerPrefs.HasKey("TutorialWolfAndEggs") )
							PlayerPrefs.DeleteKey("TutorialWolfAndEggs");
					}
					else if (rez2 == "Dugme_Double_coins")
					{
						KlikZvuk.Play();
						Komunikacija.Sistem.DoubleCoins();
					}
					else if (rez2 == "PlayAgain")
					{
						if( Komunikacija.Sistem != null )
							Komunikacija.Sistem.Reklame("KrajMiniIgrice" + KojaIgrica );

						KlikZvuk.Play();
						// Game 7 (the zombie game, glavnaKontrola) keeps static state that must be reset before the scene reloads.
						if( KojaIgrica == 7 )
						{
							glavnaKontrola.aktivanKrajEkran = false;
							glavnaKontrola.restartujem = true;
						}
						// Reloads the current scene to start a new game.
						Application.LoadLevel(Application.loadedLevel);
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
