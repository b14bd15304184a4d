/*
 * Runs a round-based jump game. Each round one side shows its large piece and the other side shows
 * its small one, while the Levo and Desno transforms move in opposite directions along x at speed
 * Brzina every frame. A tap on one half of the screen plays that side's jump animation, once per
 * round. The first tap of a round starts ProveriSkok, which scores a point if the pieces have
 * crossed. KrajJedne starts the next round after a delay that depends on the score, Poginuo ends
 * the game and stores the high score and coins in PlayerPrefs, and PocniOpet resets everything for
 * a new game.
 */
using UnityEngine;
using System.Collections;

public class KontrolaWatchOut : MonoBehaviour {
	public AudioSource GameOver;
	public AudioSource Jump;
	
	public SpriteRenderer Belo;
	public SpriteRenderer Sivo;
	public SpriteRenderer Belo2;
	public SpriteRenderer Sivo2;
	
	public GameObject PrvaPozadina;
	public GameObject DrugaPozadina;
	public bool prva=true;
	
	/// <summary>
	/// Needs at least eight colors, because PromeniBoju indexes it with BojaPoRedu, which cycles
	/// through 0 to 7.
	/// </summary>
	public Color[] Boje;

	public TextMesh Brojka;
	

	private int broj=0;
	
	public Transform Levo;
	public Transform Desno;
	
	public GameObject[] Delovi;
	
	/// <summary>
	/// Distance both sides move in each Update through MoveTowards, so it is a per-frame step. It
	/// starts at 0.065 and grows with each point.
	/// </summary>
	private float Brzina=0.065f;
	
	/// <summary>
	/// Each side may jump once per round. Its counter reaches 1 on that side's jump and returns to
	/// 0 in Nova and PocniOpet.
	/// </summary>
	private int BrojKlikaLevo=0;
	private int BrojKlikaDesno=0;
	
	/// <summary>
	/// True while Delovi[0] and Delovi[3] are active, false while Delovi[1] and Delovi[2] are.
	/// KlikLevo and KlikDesno use it to pick which piece to animate.
	/// </summary>
	private bool LevoVeliki;
	private bool Kraj=false;
	
	public GameObject KrajEkran;

	public TextMesh ScoreText;
	public TextMesh HighscoreText;
	public TextMesh ScoreTextHud;
	public TextMesh HighscoreTextHud;
	public TextMesh NovciciBroj;

	private int BojaPoRedu;
	private string rez;

	public GameObject PauzaEkran;
	public GameObject HUD;
	
	public GameObject novcic;
	public GameObject Levo1;
	public GameObject Levo2;
	public GameObject Desno1;
	public GameObject Desno2;
	
	public GameObject zvezdice;
	public Transform coinHUDicon;
	public AudioSource novcic_zvuk;
	
	void Start()
	{
		if (Random.Range(0,100)<50)
			PustiLevoVeliki();
		else
			PustiDesnoVeliki();
		
		HighscoreTextHud.text="0";
	}
	
	public void PromeniBoju()
	{
		// The index advances before it is used, so the first change shows Boje[1]. After index 7
		// it wraps to 0 and the background swaps. With a change every 5 points, the swap comes at
		// scores 40, 80 and so on.
		BojaPoRedu++;
		
		if (BojaPoRedu == 8) {
			BojaPoRedu=0;
		}
		
		Belo.color=Boje[BojaPoRedu];
		Sivo.color=Boje[BojaPoRedu];
		Belo2.color=Boje[BojaPoRedu];
		Sivo2.color=Boje[BojaPoRedu];
		if (BojaPoRedu==0)
		{
			if (prva)
			{
				prva=false;
				PrvaPozadina.SetActive(false);
				DrugaPozadina.SetActive(true);
			}
			else
			{
				prva=true;
				PrvaPozadina.SetActive(true);
				DrugaPozadina.SetActive(false);
			}
		}
	}
	
	public void Poginuo()
	{
		Debug.Log("Kraj");
		GameOver.Play();
		// Setting Kraj stops scoring in ProveriSkok, makes Update ignore taps and keeps Nova from
		// starting another round.
		Kraj = true;
		ScoreText.text = broj.ToString();
		NovciciBroj.text = broj.ToString();
		// The reported score is the larger of the stored best and this score, and the stored best
		// is only ever raised.
		if(PlayerPrefs.HasKey("HighScoreWatch"))
		{
			int HighScore = PlayerPrefs.GetInt("HighScoreWatch");
			if(HighScore < broj)
			{
				HighscoreText.text = broj.ToString();
				PlayerPrefs.SetInt("HighScoreWatch",broj);
				GameObject.Find("Komunikacija").SendMessage("WatchOutScore",broj);
			}
			else
			{
				HighscoreText.text = HighScore.ToString();
				GameObject.Find("Komunikacija").SendMessage("WatchOutScore",HighScore);
			}
		}
		else
		{
			HighscoreText.text = broj.ToString();
			PlayerPrefs.SetInt("HighScoreWatch",broj);
			GameObject.Find("Komunikacija").SendMessage("WatchOutScore",broj);
		}
		StartCoroutine("UpaliZadnji");
		
		ScoreTextHud.text=string.Empty;
		HighscoreTextHud.text=string.Empty;
		
		// Coins add up across games. For example, a score of 7 adds 7 coins, or 14 when
		// Podesavanja.DoubleCoins is set.
		int brojNovcica = PlayerPrefs.GetInt("dodati_novcici_",0);
		if( Podesavanja.DoubleCoins )
			brojNovcica += (broj * 2);
		else
			brojNovcica += broj;
		PlayerPrefs.SetInt("dodati_novcici_",brojNovcica);
	}
	
	IEnumerator UpaliZadnji()
	{
		yield return new WaitForSeconds(1);
		KrajEkran.SetActive(true);
	}
	
	IEnumerator ProveriSkok()
	{
		// Runs once per round, half a second after the first jump. A point is given only if, by
		// then, the active left piece lies to the right of the active right piece on x.
		yield return new WaitForSeconds(0.5f);
		if (!Kraj)
		{
			bool poen=false;
			if (Levo1.activeInHierarchy)
			{
				if (Desno1.activeInHierarchy)
				{
					if (Levo1.transform.position.x>Desno1.transform.position.x)
						poen=true;
				}
				else
				{
					if (Levo1.transform.position.x>Desno2.transform.position.x)
						poen=true;
				}
			}
			else
			{
				if (Desno1.activeInHierarchy)
				{
					if (Levo2.transform.position.x>Desno1.transform.position.x)
						poen=true;
				}
				else
				{
					if (Levo2.transform.position.x>Desno2.transform.position.x)
						poen=true;
				}
			}
			
			if (poen)
			{
				// Deactivating and then activating restarts the coin even if it is still showing
				// from the previous point. The restarted Novcic coroutine hides it again 0.5 s
				// later.
				novcic.SetActive(false);
				novcic.SetActive(true);
				StopCoroutine("Novcic");
				StartCoroutine("Novcic");
				broj=broj+1;
				if (broj%5==0)
					PromeniBoju();
				
				// The increments shrink as the score rises. Nine points at 0.002 reach 0.083, ten
				// more at 0.001 reach 0.093, and after that each point adds 0.0005.
				if (broj<10)
					Brzina=Brzina+0.002f;
				else if (broj<20)
					Brzina=Brzina+0.001f;
				else
					Brzina=Brzina+0.0005f;
				
				Brojka.text=broj.ToString();
				
				HighscoreTextHud.text=broj.ToString();
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	IEnumerator Novcic()
	{
		yield return new WaitForSeconds(0.5f);
		novcic_zvuk.Play();
		// Spawns the star effect at the coin's first child and aims its KretanjeZvezdica at the
		// HUD coin icon. This needs novcic to have a child and zvezdice to carry that component.
		GameObject z = Instantiate(zvezdice);
		z.transform.position = novcic.transform.GetChild(0).transform.position;
		z.GetComponent<KretanjeZvezdica>().target = coinHUDicon.transform.position;
		novcic.SetActive(false);
	}
	
	void OnApplicationPause(bool paused)
	{
        // Sending the app to the background mid-game opens the same pause screen as the pause
        // button, unless that screen is already open or the game has ended.
        if( paused && !Kraj && !PauzaEkran.activeInHierarchy )
        {
			Debug.Log("pauza");
			Time.timeScale=0;
			PauzaEkran.SetActive(true);
			HUD.SetActive(false);
		}
	}
	
	
	
	void Update()
	{
		
		
		
		if (Input.GetMouseButtonDown(0))
		{
			
			// Once both sides have jumped in this round, taps are ignored until the counters are
			// reset.
			if (BrojKlikaLevo!=1 || BrojKlikaDesno!=1)
			{
				if (!Kraj)
				{
					if (!PauzaEkran.activeInHierarchy)
					{
						rez=RaycastFunct(Input.mousePosition);
						if (rez=="PauzaDugme")
						{
							Debug.Log("pauza");
							Time.timeScale=0;
							PauzaEkran.SetActive(true);
							HUD.SetActive(false);
						}
						else
						{
							
							// The tapped half of the screen, split at world x 0 of the main
							// camera, decides which side jumps. Only the first jump of a round
							// starts ProveriSkok.
							if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x<0)
							{
								if (BrojKlikaLevo==0)
								{
									Jump.Play();
									KlikLevo();
									BrojKlikaLevo++;
									if (BrojKlikaDesno+BrojKlikaLevo==1)
										StartCoroutine("ProveriSkok");
								}
							}
							else
							{
								if (BrojKlikaDesno==0)
								{
									Jump.Play();
									KlikDesno();
									BrojKlikaDesno++;
									if (BrojKlikaDesno+BrojKlikaLevo==1)
										StartCoroutine("ProveriSkok");
								}
							}
							
						}
					}
				}
			}
		}
		
		// Levo moves toward +x and Desno toward -x. After the game ends, only the side holding the
		// large piece keeps moving.
		if (!PauzaEkran.activeInHierarchy)
		{
			if (!Kraj)
			{
				Levo.transform.position = Vector3.MoveTowards(Levo.transform.position,new Vector3(1000,Levo.transform.position.y,0),Brzina);
				Desno.transform.position = Vector3.MoveTowards(Desno.transform.position,new Vector3(-1000,Desno.transform.position.y,0),Brzina);
			}
			else if (LevoVeliki)
				Levo.transform.position = Vector3.MoveTowards(Levo.transform.position,new Vector3(1000,Levo.transform.position.y,0),Brzina);
			else
				Desno.transform.position = Vector3.MoveTowards(Desno.transform.position,new Vector3(-1000,Desno.transform.position.y,0),Brzina);
		}
	}
	
	public void PocniOpet()
	{
		// Kraj is cleared before VratiPozicije is called, because VratiPozicije does nothing while
		// Kraj is true.
		Kraj=false;
		VratiPozicije();
		broj=0;
		Brzina=0.065f;
		Brojka.text="0";
		BrojKlikaLevo=0;
		BrojKlikaDesno=0;
	}

	public void KlikLevo()
	{
		Debug.Log("KlikLevo");
		if (LevoVeliki)
			Delovi[0].GetComponent<Animation>().Play("Skok");
		else
			Delovi[1].GetComponent<Animation>().Play("Skok");
	}
	
	public void KrajJedne()
	{
		if (!Kraj)
			StartCoroutine("Nova");
	}
	
	IEnumerator Nova()
	{
		// The delay before the next round shrinks with the score, from 0.5 s below 5 points down
		// to 0.2 s from 20 points on.
		if (broj<5)
			yield return new WaitForSeconds(0.5f);
		else if (broj<10)
			yield return new WaitForSeconds(0.4f);
		else if (broj<20)
			yield return new WaitForSeconds(0.3f);
		else
			yield return new WaitForSeconds(0.2f);
		
		
		// Checked again because the game may have ended during the wait.
		if (!Kraj)
		{
			BrojKlikaLevo=0;
			BrojKlikaDesno=0;
			
			if (Random.Range(0,100)<50)
				PustiLevoVeliki();
			else
				PustiDesnoVeliki();
		}
	}
	
	public void KlikDesno()
	{
		if (LevoVeliki)
			Delovi[3].GetComponent<Animation>().Play("Skok");
		else
			Delovi[2].GetComponent<Animation>().Play("Skok");
	}
	
	public void VratiPozicije()
	{
		if (!Kraj)
		{
			// Places the left pieces at local x -2.55 and the right pieces at 2.55, then puts both
			// parents at (0, -1.5, 0).
			Delovi[0].transform.localPosition=new Vector3(-2.55f,0,0);
			Delovi[1].transform.localPosition=new Vector3(-2.55f,0,0);
			Delovi[2].transform.localPosition=new Vector3(2.55f,0,0);
			Delovi[3].transform.localPosition=new Vector3(2.55f,0,0);
			
			Levo.transform.position=new Vector3(0,-1.5f,0);
			Desno.transform.position=new Vector3(0,-1.5f,0);
		}
	}
	
	public void PustiDesnoVeliki()
	{
		LevoVeliki = false;
		VratiPozicije();
		Delovi[0].SetActive(false);
		Delovi[1].SetActive(true);
		Delovi[2].SetActive(true);
		Delovi[3].SetActive(false);
	}
	
	public void PustiLevoVeliki()
	{
		LevoVeliki = true;
		VratiPozicije();
		Delovi[0].SetActive(true);
		Delovi[1].SetActive(false);
		Delovi[2].SetActive(false);
		Delovi[3].SetActive(true);
	}
	
	private RaycastHit hit;
	private string RaycastFunct(Vector3 tach)
	{
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		// Returns the name of the object hit within 30 units. It returns an empty string on a
		// miss, and also whenever Podesavanja.NativeInterstitialOn is set.
		if(Physics.Raycast(ray, out hit, 30) && !Podesavanja.NativeInterstitialOn) 
		{
			return hit.transform.name; 
		}
		return string.Empty;	
	}
}
