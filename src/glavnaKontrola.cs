using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;
using ArabicSupport;

/// <summary>
/// Main controller for one round: counts hits and misses, shows hearts, saves best score and coin
/// total, and routes taps and button clicks between start, gameplay, pause and end screens.
/// </summary>
public class glavnaKontrola : MonoBehaviour
{
	public KontrolaZvuka pustiZvuk;
	public GameObject[] srca;
	public Transform holderZombija;
	public GameObject gameplayEkran;
	public GameObject pauzaEkran;
	public GameObject pocetniEkran;
	public GameObject krajEkran;
	int brojaUbistva;//broj losih ubistvi je preslikavanje u brojcanu vrednost ubistava
	int brojaPromasaja;
	int resetVrednost;//kolika je pocetna vrednost za brojUbistva i brojPromasaja
	int brojNovcica;
	public TextMesh brojUbistvaTXT;//ovde se cuva broj ubistva koji zombiji kad posalju poruku se doda broj u promenljivu i tako se preslikava na TextMesh
	public TextMesh brojCoinaTXT;//ovde se cuva broj novcica koji zombiji kad posalju poruku se doda broj u promenljivu i tako se preslikava na TextMesh
	public TextMesh vrednostScoreTXT;
	public TextMesh trenutnavrednostScoreTXT;
	public TextMesh BrojSakupljenihNovcicaTXT;//preslikacija brojNovcica koliko je sakupljeno u trenutnoj igri
	public static bool upaljenaPauza;// da li je pauza u toku
	public static bool aktivanPocetniEkran;//da li je pocetni ekran palen
	public static bool aktivanKrajEkran;//da li je kraj igre ekran palen
	/// <summary>
	/// Static so it survives the scene reload in Restartuj; PodesiNaPocetku reads it to skip the
	/// start screen and then clears it.
	/// </summary>
	public static bool restartujem;
	public int KojaIgrica;//ovde cuvaj igre redom 1(PacijentJureZombi),2(RazbijZid)...
	private string rez;//pamti kojem dugmetu je pristupljen
	bool upalioKraj;// da li se upalio Kraj Igre ekran
	bool blokirajKliknaSek;//ovde se blokira klik na Restart,Leadeboard i Quit na 1s da se igrac ne bi sluccajno predomislio ili prekinuo upaljenu animaciju

	public GameObject Loader;//animacija za prikaz kada se krece u novu igricu

	public glavnaKontrola()
    {
    }

	/// <summary>
	/// Resets timeScale first because the scene may be reloaded while paused at timeScale 0.
	/// </summary>
	void Start()//ovde se resetuje igra
	{
			Time.timeScale = 1;
			
			gameplayEkran.SetActive (false);
			pauzaEkran.SetActive (false);
			pocetniEkran.SetActive (false);
			krajEkran.SetActive (false);
			
			PodesiNaPocetku ();
			upalioKraj = false;
	}

	void PodesiNaPocetku()
	{
			if (!restartujem) {
					pocetniEkran.SetActive (true);
					aktivanPocetniEkran = true;
			} else {
					restartujem = false;
					gameplayEkran.SetActive (true);
			}
			
			upaljenaPauza = false;
			KrajIgre = false;
			aktivanKrajEkran = false;
			
			// resetVrednost is never assigned here, so it stays at the int default of 0.
			brojaUbistva = resetVrednost;
			brojaPromasaja = resetVrednost;
			
			brojUbistvaTXT.text = resetVrednost.ToString ();
			brojCoinaTXT.text = resetVrednost.ToString ();
			vrednostScoreTXT.text = resetVrednost.ToString ();
			trenutnavrednostScoreTXT.text = resetVrednost.ToString ();
	}

	/// <summary>
	/// A name containing "ZombiPropus" ends the round straight away; the listed names earn 1, 2 or
	/// 3 coins after a short delay.
	/// </summary>
	void PodesiBrojUbisva(string arg,bool ubiven_dupli)
	{
			brojaUbistva++;
			
			brojUbistvaTXT.text = brojaUbistva.ToString ();
			
			if (arg.Contains ("ZombiPropus")) {
				
					StartCoroutine ("upalikrajekran");
					
			} else if (arg.Contains ("ZombiDuploJ")) {
				
					if (ubiven_dupli)
							pustiZvuk.PustiZvuk (0);
					else
							pustiZvuk.PustiZvuk (3);

			} else if (arg == "ZombiObican5" || arg == "ZombiCikCak16" || arg == "ZombiObican59" || arg == "ZombiObican70" || arg == "ZombiObican36"
				         || arg == "ZombiObican31" || arg == "ZombiCikCak44" || arg == "ZombiObican65" || arg == "ZombiObican80" || arg == "ZombiObican72") {
					
					pustiZvuk.PustiZvuk (6);
				
			} else
					pustiZvuk.PustiZvuk (0);

			if(arg == "ZombiObican5" || arg == "ZombiCikCak16" || arg == "ZombiObican59" || arg == "ZombiObican70" || arg == "ZombiObican36")//scale 212
				StartCoroutine (DodajNovcice (1));
			else if(arg == "ZombiObican31" || arg == "ZombiCikCak44" || arg == "ZombiObican65")//scale 263
				StartCoroutine (DodajNovcice (2));
			else if(arg == "ZombiObican80" || arg == "ZombiObican72")//scale 283
				StartCoroutine (DodajNovcice (3));
			

	}

	/// <summary>
	/// Counts the coins at once, so the end screen and Quit include a coin earned right as the round
	/// ends, and shows them after a 0.5 s delay.
	/// </summary>
	IEnumerator DodajNovcice(int arg)
	{
		brojNovcica+=arg;
		
		yield return new WaitForSeconds (0.5f);
		
		brojCoinaTXT.text = brojNovcica.ToString ();


	}

	public void PodesiBrojPromasaja()
	{
			brojaPromasaja++;//povecava broj promasaja u nizu ovome odgovara broj srca
			
			// Only the first five misses animate hearts; srca must hold at least five entries or
			// indexing past its end throws.
			if (brojaPromasaja <= 5) {
					
					for (int i = 0; i < brojaPromasaja; i++) {//ovde se palin animacije kotrljanja srca
							srca[i].GetComponent<Animation>().Play("srca");
							// Started once per loop pass, so a miss at count n runs n coroutines,
							// each hiding the first n hearts.
							StartCoroutine("UgasiPosleAnimacije",brojaPromasaja);
					}
					pustiZvuk.PustiZvuk (1);//pusti Ouch zvuk
			}

	}

	/// <summary>
	/// Hides hearts 0..arg-1 after the roll animation, then checks the live miss count, not arg,
	/// before ending the round.
	/// </summary>
	IEnumerator UgasiPosleAnimacije(int arg)
	{
			yield return new WaitForSeconds (0.35f);
			
			for (int i = 0; i < arg; i++) {//gasi se scale da se ne vidi na svakoj poziciji srca
					
					srca[i].SetActive(false);
					
			}
			
			yield return new WaitForSeconds (0.5f);
			
			
			if (brojaPromasaja >= 5)//posle 5 promasaja
			{
					UpaliKraj();
			}
	}
	
	
	/// <summary>
	/// Sets KrajIgre at once so taps stop during the 0.6 s siren delay before the end screen opens.
	/// </summary>
	IEnumerator upalikrajekran()
	{
			KrajIgre=true;
			pustiZvuk.PustiZvuk(2);//pusti sirenu
			
			yield return new WaitForSeconds (0.6f);//malo sacekaj
			UpaliKraj();
	}
	
	public void UpaliKraj()
	{
			// Guard makes this run once per round even though several coroutines may call it.
			if (!upalioKraj) {
					// Restart, Quit and Leaderboard clicks are ignored for 1 s after the end
					// screen opens.
					blokirajKliknaSek = true;
					StartCoroutine ("OdblokirajKlik");
					upalioKraj = true;
					KrajIgre = true;
					holderZombija.gameObject.SetActive (false);
					int x;
					x = PlayerPrefs.GetInt ("Score");
					if (brojaUbistva > x)
							PlayerPrefs.SetInt ("Score", brojaUbistva);
					
					BrojSakupljenihNovcicaTXT.text = brojNovcica.ToString ();
					
					int stariBrojNovcica;
					// The round's coins are added to the saved total here; Quit adds them only
					// when this has not run, so they are never counted twice.
					stariBrojNovcica = PlayerPrefs.GetInt ("dodati_novcici_");
					Debug.Log ("Stari Broj Novcica je " + stariBrojNovcica);
					
					int noviUkupanBrojNovcica = stariBrojNovcica + brojNovcica;
					Debug.Log ("Ukupan broj Novcica je " + noviUkupanBrojNovcica);
					
					PlayerPrefs.SetInt ("dodati_novcici_", noviUkupanBrojNovcica);
					
					
					
					krajEkran.SetActive (true);
					aktivanKrajEkran = true;
					
					int bestScore;//ovde se vadi score
					bestScore = PlayerPrefs.GetInt ("Score");
					vrednostScoreTXT.text = bestScore.ToString ();//prikaz najboljeg score igraca
					trenutnavrednostScoreTXT.text = brojaUbistva.ToString ();//prikaz trenutnog score igraca koliko je uspeo da obori
					pustiZvuk.PustiZvuk (4);//pusti mu zvuk clap clap
					// The score is passed on only if an object named "Komunikacija" is in the
					// scene.
					if (GameObject.Find ("Komunikacija") != null)
							GameObject.Find ("Komunikacija").SendMessage ("ScoreZaSmash", bestScore);
					Debug.Log ("Trenutni Skor je: " + brojaUbistva + " Najveci Skor je: " + bestScore);
					Debug.Log ("Kraj Igre moze Reklame");
			}
	}
	
	IEnumerator OdblokirajKlik()
	{
			yield return new WaitForSeconds(1);//na sekund se blokiraju dugmad pri klikanju
			blokirajKliknaSek = false;
	}
	
	void UpaliPauzu()
	{
			Debug.Log ("Palim pauzu");
			upaljenaPauza = true;
			pauzaEkran.SetActive (true);
			pustiZvuk.PauzirajPozadinskuMuziku ();
			// timeScale 0 also freezes WaitForSeconds, so pending coin, heart and end-screen
			// coroutines wait until resume.
			Time.timeScale = 0;
	}
	
	void UgasiPauzu()
	{
			Debug.Log ("Gasim pauzu");
			Time.timeScale = 1;
			pustiZvuk.PustiPozadinskuMuziku ();
			upaljenaPauza = false;
			pauzaEkran.SetActive (false);
	}
	
	void UpaliGamePlay()
	{
			pocetniEkran.SetActive (false);
			aktivanPocetniEkran = false;
			gameplayEkran.SetActive (true);
	}
	
	void Restartuj()
	{
			aktivanKrajEkran = false;
			restartujem = true;
			Application.LoadLevel (Application.loadedLevel);
	}

	void Update()//glavna kontrola igre koja ceka dodir na ekranu i hvata koordinate dodira ili pritisak na dugme
	{
		// Escape toggles pause only during gameplay, and not while a native interstitial is
		// showing.
		if (Input.GetKeyDown (KeyCode.Escape) && !Podesavanja.NativeInterstitialOn && !aktivanPocetniEkran && !aktivanKrajEkran) {
			if (!upaljenaPauza)
					UpaliPauzu ();
			else if (upaljenaPauza)
					UgasiPauzu ();
		}

		// Several fingers can begin touches in the same frame, and each is handled separately, so
		// one frame can score more than one zombie.
		if (Input.touchCount > 0 && !KrajIgre && !upaljenaPauza && !Podesavanja.NativeInterstitialOn) {//pocinje aktivan deo igre gde se cuva broj dodira na ekranu

						for (int x = 0; x < Input.touchCount; x++) {

								if (Input.touches [x].phase == TouchPhase.Began) {//igrac je dodirnuo ekran sa jednim ili vise prstiju ovde se proverava koliko je prsta bilo na ekranu

										string rez2;

										rez2 = RaycastFunct (Input.GetTouch (x).position);// dohvatanje koordinata
										if (rez2.Contains ("Zombi")) {//proveravam da li se u sebi sadrzi zombi tj da li je ispravan dodir

												string ime = rez2;
												// Drops the first 11 characters of the hit object's
												// name and parses the rest as a child index of
												// holderZombija, so tappable names must have exactly
												// an 11-character prefix followed by a number or
												// int.Parse throws.
												rez2 = rez2.Substring (11);//sledjena su 2 koraka dodira uz proveru da li je dodir pravi
												int broj = int.Parse (rez2);//konvertovanje broja zombija u texu u broj
									
												holderZombija.GetChild (broj).GetComponent<kretanjeZombija> ().KlikNaZombija (ime);//response ka zombiju koji je dodirnut tj slao mu se poslednji znak na koji ceka response

												bool ubiven_dupli = false;//da li je duplo jak ubiven
									
												// Read after KlikNaZombija has run, so a counter of
												// 0 here reflects the state left by this tap.
												if (holderZombija.GetChild (broj).GetComponent<kretanjeZombija> ().brojacDuploJaci == 0)//zombiji koji su dva puta jaci kad se prvi put dodirnu i povredi im se zdravlje imaju boju drugaciju i samo to se menja na dodir ojacanog zombija nakon toga nestane
														ubiven_dupli = true;
									
												PodesiBrojUbisva (ime, ubiven_dupli);
										}
								}
						}
				}
	//PAUSE
	if (Input.GetMouseButtonDown (0) && !Podesavanja.NativeInterstitialOn)//ovaj deo je slican dodiru na ekran ali sad cuvamo koja dugmad su kliknuta i ako je klik pravi svrstavamo ga gde treba
	        rez = RaycastFunct (Input.mousePosition);
	else if (Input.GetMouseButtonUp (0) && !Podesavanja.NativeInterstitialOn && rez != string.Empty) {

					string rez2;
					rez2 = RaycastFunct (Input.mousePosition);
					// A click counts only when press and release land on the same object.
					if (rez == rez2) {
							if (rez2 == "RestartDugme" && !blokirajKliknaSek) {
									Restartuj ();

							} else if (rez2 == "StartDugme")
									UpaliGamePlay ();
					else if (rez2 == "ResumeDugme")
							UgasiPauzu ();
					else if (rez2 == "QuitDugme" && !blokirajKliknaSek) {
							Time.timeScale = 1;
							kontrolaEkrana.izIgrica = true;

							if (!upalioKraj) {
								int stariBrojNovcica;
								stariBrojNovcica = PlayerPrefs.GetInt ("dodati_novcici_");
								Debug.Log ("Stari Broj Novcica je " + stariBrojNovcica);
	
								int noviUkupanBrojNovcica = stariBrojNovcica + brojNovcica;
								Debug.Log ("Ukupan broj Novcica je " + noviUkupanBrojNovcica);
	
								PlayerPrefs.SetInt ("dodati_novcici_", noviUkupanBrojNovcica);
							}

				Loader.SetActive (true);
					} else if (rez2 == "PauzaDugme")
							UpaliPauzu ();
					else if (rez2 == "LeaderboardDugme" && !blokirajKliknaSek) {
							Debug.Log ("Prikazi LeaderBoard");
					}
			}
					}				
	}

	void AnimateButton(GameObject btn,int Onoff)
	{
	}
	
	/// <summary>
	/// On resume with pause still on, the music is paused again so it does not play under the pause
	/// screen.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
			if (pause) {
					
					if (!aktivanPocetniEkran && !aktivanKrajEkran)
							UpaliPauzu ();
			} else {
					if (upaljenaPauza)
							pustiZvuk.PauzirajPozadinskuMuziku ();
			}
	}

	/// <summary>
	/// Pushes the screen point 4.71 units forward before making the ray, and casts up to 30 units;
	/// returns an empty string on a miss.
	/// </summary>
	private string RaycastFunct(Vector3 tach)//vraca ime objekta koji je dodirnut ili prazan string
	{
		RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }

			/// <summary>
			/// Static and checked in Update, so once set, touches stop being handled until the next
			/// reset in PodesiNaPocetku.
			/// </summary>
			public static bool KrajIgre = false;	
	
}
