/*
 * Runs one round of a code-breaking game in which the player guesses a hidden row of four colours
 * chosen from six. Start builds the secret and shows it under TatkoZaKombinaciju. Update turns
 * clicks into placing or removing guess balls and into the OK and pause buttons. OK calls
 * KrajLinije, which scores the row and draws black and white pegs. After a full match, or once
 * eight rows are used, the Won or Lost coroutine shows the end panel and writes score, high score
 * and coins to PlayerPrefs. The kraj flag is shared by these steps and stops input and a second
 * ending once either coroutine starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Galavana : MonoBehaviour {

	public TextMesh ScoreText, HighScoreText;
	public Transform Tatko;
	public Transform[] TatkoLinija;
	public Transform ParentZaTackice;
 	private GameObject tackica;

	private int indekslinija;
 	private int iznakipoz;
 	private int samoznak;

	public TextMesh namestu, vanmesta, skor, dobijeni_novcici_won;

	private int poeni=0;

	public GameObject CrnaTackaPrefab;
	public GameObject BelaTackaPrefab;
	/// <summary>
	/// boje holds the colour index chosen for each of the four slots of the current row,
	/// kombinacija holds the secret, and temp is a scratch copy of the secret that KrajLinije marks
	/// while matching.
	/// </summary>
	private int[] boje= new int[4];
	private int[] kombinacija= new int[4];
	private int[] temp= new int[4];
	public GameObject[] dugmiciboje= new GameObject[6];

	public GameObject[] prefabovi = new GameObject[6];
	/// <summary>
	/// Local x offsets of the four slots inside a row; slot j of every row uses pozicije[j].x.
	/// </summary>
	private Vector3[] pozicije= new Vector3[]{new Vector3(-1.72f,0,0),new Vector3(-0.14f,0,0),new Vector3(1.43f,0,0),new Vector3(3f,0,0)};
	public GameObject TatkoZaKombinaciju;
	private GameObject LopticaKomb;

	/// <summary>
	/// Peg grid: each row's feedback is a 2x2 block starting at (tackica1x, tackica1y), with
	/// razlikamalax/razlikamalay between pegs and razlikavelikay between rows.
	/// </summary>
	private float tackica1y= -6.6f;
	private float razlikamalay=0.75f;
	private float tackica1x=-3.24f;
	private float razlikavelikay=1.98f;
	private float razlikamalax=0.77f;

	public GameObject YouWon, YouLost;
	public TextMesh poeniLost;
	public GameObject Tabla;
	public GameObject UkljucenaS,IskljucenaS, Provera, KrajHolder, KrajHolder2, ChallengeHolder;
	public GameObject DugmeOK, DugmePauza, HolderPauza;
	/// <summary>
	/// kraj stays true while the round is in play; it is cleared when Won or Lost starts, which
	/// blocks colour placement and the lost check in Update.
	/// </summary>
	bool jednom=false, Kliknuto=false, kraj = true;
	private bool onAppPause;
	/// <summary>
	/// Zabrisanje[j] is the ball in slot j of the current row, and postavljeno[j] says whether that
	/// slot is filled; removed balls are only deactivated.
	/// </summary>
	private GameObject[] Zabrisanje= new GameObject[4];
	private bool[] postavljeno=new bool[4];

	public GameObject HolderRate,HolderSubmitScore;

	public AudioSource Muzika;

	// Use this for initialization
	void Start () {
		// The score runs on from earlier rounds: Won saves poeni to "skor", and Lost resets it to
		// 0.
		if(PlayerPrefs.HasKey("skor"))
        {
			poeni= PlayerPrefs.GetInt("skor");
			skor.text= poeni.ToString();
		}else
        {
			PlayerPrefs.SetInt("skor",0);
			skor.text= "0";
		}

		// A challenge reads its secret from boja1..boja4, clears the flag and stores new random
		// colours, so the next challenge starts from a different secret.
		if(PlayerPrefs.HasKey("challenge"))   //da li je u pitanju challenge
        {
			if(PlayerPrefs.GetInt("challenge")==1) //ako je challenge
            {
				kombinacija[0]=PlayerPrefs.GetInt("boja1");
				kombinacija[1]=PlayerPrefs.GetInt("boja2");
				kombinacija[2]=PlayerPrefs.GetInt("boja3");
				kombinacija[3]=PlayerPrefs.GetInt("boja4");
				PlayerPrefs.SetInt("challenge",0);
				PlayerPrefs.SetInt("boja1",UnityEngine.Random.Range(0,6));
				PlayerPrefs.SetInt("boja2",UnityEngine.Random.Range(0,6));
				PlayerPrefs.SetInt("boja3",UnityEngine.Random.Range(0,6));
				PlayerPrefs.SetInt("boja4",UnityEngine.Random.Range(0,6));
			}else   //ako nije
            {
				for(int i=0; i<4;i++) //kombinacija se random izracunava
                {
					// Random.Range with int bounds excludes the upper bound, giving 0 to 5, one
					// index per entry of prefabovi.
					kombinacija[i]= UnityEngine.Random.Range(0,6);
				}
			}

		}else  // ako ovo nije ni challenge
        {
			for(int i=0; i<4;i++)
            {
				kombinacija[i]= UnityEngine.Random.Range(0,6);
			}
		}
		for(int i=0; i<4;i++)
        {
			// Each secret colour is placed at x = -0.526 + i*1.588, so i = 3 lands at 4.238.
			LopticaKomb=Instantiate(prefabovi[kombinacija[i]], new Vector3(-0.526f+ i*1.588f,9.808f,0),Quaternion.identity);
			LopticaKomb.transform.parent=TatkoZaKombinaciju.transform;
        }
		PlayerPrefs.SetInt("izdruge",1);
	}

    void Reklame2(string odakle)
    {
    }

    void SkloniReklame()
    {
    }

    void OnApplicationPause (bool status)
	{
		// Pausing is skipped while either end panel is showing; "klik" records whether OK was
		// already pressed this round.
		if (status && !(KrajHolder.activeSelf || KrajHolder2.activeSelf))
		{
			Time.timeScale = 0;
			if (Kliknuto)
				PlayerPrefs.SetInt ("klik", 1);
			else
				PlayerPrefs.SetInt ("klik", 0);
			HolderPauza.SetActive (true);
		}
		else if (status) {
			SkloniReklame ();
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) && !YouWon.activeSelf && !YouLost.activeSelf && !Podesavanja.NativeInterstitialOn)
        {
			// If onAppPause is set, this Escape press only clears it and does not pause.
			if(!onAppPause && !(KrajHolder.activeInHierarchy || KrajHolder2.activeInHierarchy))
			{

				Time.timeScale = 0;
				if (Kliknuto)
					PlayerPrefs.SetInt ("klik", 1);
				else
					PlayerPrefs.SetInt ("klik", 0);

				HolderPauza.SetActive (true);
			}
			else
				onAppPause = false;
		}
		if (Input.GetMouseButtonUp (0))
		{
			RaycastHit Klik;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out Klik))
			{
				for(int i=0; i<6; i++)
                {


					// A colour click only counts while kraj is true, and jednom lets it fill just
					// the first empty slot; clicking red with slots 0 and 2 filled fills slot 1.
					if(Klik.transform== dugmiciboje[i].transform && kraj)
					{
						jednom=true;
						for(int j=0; j<4; j++)
						{
							if(!postavljeno[j] && jednom)
							{
								jednom=false;
								postavljeno[j]=true;
								Zabrisanje [j] = Instantiate(prefabovi[i]);
								Zabrisanje[j].transform.parent = TatkoLinija[indekslinija].transform;
								Zabrisanje[j].transform.localPosition = new Vector3 (pozicije[j].x,0,0);
								boje[j]=i;

                                GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 2); //zvuk
                            }
						}
					}
				}
				// Clicking a placed ball empties its slot and hides OK, because the row is no
				// longer complete.
				for(int j=0; j<4;j++)
				{
					if(postavljeno[j])
					{
						if(Klik.transform == Zabrisanje[j].transform)
						{
							DugmeOK.SetActive(false);
							postavljeno[j]=false;
							Zabrisanje[j].SetActive(false);

                            GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 2); //zvuk
                        }
					}
				}
				// OK appears only when all four slots are filled, and KrajLinije checks the same
				// condition again.
				if((postavljeno[0] && postavljeno[1] && postavljeno [2] && postavljeno[3]))
				{
					DugmeOK.SetActive(true);
				}
				if(Klik.transform == DugmeOK.transform)
				{
					Kliknuto = true;
					DugmeOK.SetActive(false);
					// OK moves up one row before KrajLinije increments indekslinija; from row 0 it
					// goes to y = -1.3 + 1.98 = 0.68.
					DugmeOK.transform.localPosition= new Vector3(-3.06f, -1.3f+razlikavelikay*(indekslinija+1), 0);
					KrajLinije();

                    GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 3); //zvuk
                }else if(Klik.transform == DugmePauza.transform)
				{
					Time.timeScale = 0;
					if (Kliknuto)
						PlayerPrefs.SetInt ("klik", 1);
					else
						PlayerPrefs.SetInt ("klik", 0);
					HolderPauza.SetActive (true);

                    GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 1); //zvuk
                }
			}
		}

		// Eight rows without a win end the round. A win on the last row has already cleared kraj
		// inside KrajLinije, so Lost does not start as well.
		if(indekslinija > 7 && !YouWon.activeSelf && kraj){

            StartCoroutine(Lost());
			kraj = false;
		}
	}

	IEnumerator Lost()
    {
		Tabla.GetComponent<Animation>().Play("AnimacijaZaTablu");
		yield return new WaitForSeconds(2.0f);
		DugmeOK.SetActive(false);
		KrajHolder2.SetActive(true); 

		GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 5); //zvuk

        // The score is capped at 999999 before it is shown or saved.
        if (poeni > 999999)
        {
			poeni = 999999;
        }

		//ovde se seti highscore
		if (PlayerPrefs.HasKey("high"))
        {
			int highscore = PlayerPrefs.GetInt("high");
			if(highscore < poeni)
            {
				HighScoreText.text= poeni.ToString();
				PlayerPrefs.SetInt("high",poeni);

				// The leaderboard message goes out only when this score beats the stored high
				// score.
				GameObject.Find("Komunikacija").SendMessage("SkorZaMastermind", poeni);
			}
			else
            {
				HighScoreText.text= highscore.ToString();
				PlayerPrefs.SetInt("skor",0);
			}
		}else
        {
			HighScoreText.text= poeni.ToString();
			PlayerPrefs.SetInt("high",poeni);

			GameObject.Find("Komunikacija").SendMessage("SkorZaMastermind", poeni);
		}

		ScoreText.text= poeni.ToString();
		PlayerPrefs.SetInt("skor",0);
	}

	IEnumerator Won(){
		Tabla.GetComponent<Animation>().Play("AnimacijaZaTablu");
        yield return new WaitForSeconds(2.0f);
        DugmeOK.SetActive(false);
		KrajHolder.SetActive(true);
		GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 4); //zvuk

		// Coins per win grow with the total win count: 2 for the first, up to 15 from the 14th on;
		// DoubleCoins doubles them. The first-ever win takes the else branch, which adds 2 (or 4
		// when doubled).
		if (PlayerPrefs.HasKey("pobede")){
			Debug.Log ("JEBEM LI TI SVE KOSKU I MAJKU I SUNCE");
			int pobede = PlayerPrefs.GetInt ("pobede");
			pobede = pobede + 1;
			PlayerPrefs.SetInt ("pobede", pobede);
			int dodati_novcici = PlayerPrefs.GetInt ("dodati_novcici_", 0);
			int koliko_novci = 2;

			switch (pobede) {
			case 1:
				koliko_novci = 2;
				break;
			case 2:
				koliko_novci = 3;
				break;
			case 3:
				koliko_novci = 3;
				break;
			case 4:
				koliko_novci = 4;
				break;
			case 5:
				koliko_novci = 4;
				break;
			case 6:
				koliko_novci = 5;
				break;
			case 7:
				koliko_novci = 5;
				break;
			case 8:
				koliko_novci = 7;
				break;
			case 9:
				koliko_novci = 7;
				break;
			case 10:
				koliko_novci = 9;
				break;
			case 11:
				koliko_novci = 9;
				break;
			case 12:
				koliko_novci = 12;
				break;
			case 13:
				koliko_novci = 12;
				break;
			case 14:
				koliko_novci = 15;
				break;
			default:
				koliko_novci = 15;
				break;
			}
			dobijeni_novcici_won.text = koliko_novci.ToString();
			if (Podesavanja.DoubleCoins) {
				dodati_novcici = dodati_novcici + 2*koliko_novci;
			} else {
				dodati_novcici = dodati_novcici + koliko_novci;
			}
			PlayerPrefs.SetInt ("dodati_novcici_", dodati_novcici);
		} else {
			PlayerPrefs.SetInt ("pobede", 1);
			dobijeni_novcici_won.text = "2";
			int dodati_novcici = PlayerPrefs.GetInt ("dodati_novcici_", 0);
			if (Podesavanja.DoubleCoins) {
				dodati_novcici = dodati_novcici + 4;
			} else {
				dodati_novcici = dodati_novcici + 2;
			}
			PlayerPrefs.SetInt ("dodati_novcici_", dodati_novcici);
		}

		if (poeni > 999999)
		{

			poeni = 999999;
		}

		// Saving the score after a win carries it into the next round through Start.
		PlayerPrefs.SetInt ("skor", poeni);
		int highscore = PlayerPrefs.GetInt ("high", 0);
	
		if (highscore < poeni) {
			HighScoreText.text = poeni.ToString ();
			PlayerPrefs.SetInt ("high", poeni);
			// Unlike Lost, a win always sends a value: the new score if it is a record, otherwise
			// the old high score.
			GameObject.Find ("Komunikacija").SendMessage ("SkorZaMastermind", poeni);
		}
		else {
			HighScoreText.text = highscore.ToString ();
			GameObject.Find ("Komunikacija").SendMessage ("SkorZaMastermind", highscore);
		}

        ScoreText.text = poeni.ToString();
		yield return null;
	}

	public void KrajLinije()
	{
	
		// Calls made while the row is incomplete change nothing.
		if(postavljeno[0] && postavljeno[1] && postavljeno [2] && postavljeno[3])
		{
			indekslinija++;
			for(int i=0;i<4;i++)
			{
				temp[i]=kombinacija[i];
			}

			
			// Exact matches are counted first and marked with different values (100 in temp, 200
			// in boje) that are outside 0 to 5 and differ from each other, so they are never
			// counted again.
			for(int i=0;i<4;i++)
			{
				if(boje[i]==temp[i])
				{
					iznakipoz++;
					temp[i]=100;
					boje[i]=200;
				}
			}
			// Colour-only matches: each remaining guess peg takes the first unmarked secret peg of
			// the same colour. For secret 0,1,2,3 and guess 1,1,5,0, the first pass counts index 1
			// as exact and this pass matches guess 0 to secret 0, so the row gets one black and
			// one white peg.
			for(int i=0;i<4;i++)
			{
				for(int j=0;j<4;j++)
				{
					if(boje[i]==temp[j])
					{
						samoznak++;
						temp[j]=100;
						boje[i]=200;
					}
				}
			}

            if (iznakipoz == 4)
            {
                int vremebonus = 0;
                int vreme = 0;
                vreme = Mathf.Max((int)Time.timeSinceLevelLoad, 1);
                // Time bonus falls with the square of whole seconds since load (the first second
                // counts as 1): 10 s gives 10000/100 = 100, and 100 s gives 1.
                vremebonus = 10000 / (vreme * vreme);
                // Fewer rows earn more, from 200 on row 1 down to 10 on row 8; a win on row 3
                // after 20 seconds adds 75 + 10000/400 = 100.
                switch (indekslinija)
                {

                    case 1:
                        poeni = poeni + (200);
                        break;

                    case 2:
                        poeni = poeni + (100);
                        break;

                    case 3:
                        poeni = poeni + (75);
                        break;

                    case 4:
                        poeni = poeni + (50);
                        break;

                    case 5:
                        poeni = poeni + (30);
                        break;

                    case 6:
                        poeni = poeni + (20);
                        break;

                    case 7:
                        poeni = poeni + (15);
                        break;

                    case 8:
                        poeni = poeni + (10);
                        break;


                }
                poeni += vremebonus;

                PlayerPrefs.SetInt("skor", poeni);
                if (kraj)
                {
                    StartCoroutine(Won());
					kraj = false;
                }
            }
			Debug.Log("pogodjenih i mesta i znaka : " + iznakipoz + "    a pogodjenih samo znaka : " + samoznak);
			// Black pegs take slots 0 to iznakipoz-1 and white pegs continue from there, so 2
			// black and 1 white fill slots 0, 1 and 2. Even slots sit at tackica1x and odd slots
			// one razlikamalax to the right; slots 0 and 1 are razlikamalay above slots 2 and 3.
			// The row offset uses indekslinija-1 because indekslinija was already incremented.
			int x=0;
			//ovde se crta
			for(x=0; x<iznakipoz;x++)
			{
				if(x==0)
					tackica=Instantiate(CrnaTackaPrefab, new Vector3(tackica1x, tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				else if(x==1)
					tackica=Instantiate(CrnaTackaPrefab, new Vector3(tackica1x+razlikamalax, tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				else if(x==2)
					tackica=Instantiate(CrnaTackaPrefab, new Vector3(tackica1x, tackica1y+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				else if(x==3)
					tackica=Instantiate(CrnaTackaPrefab, new Vector3(tackica1x+razlikamalax, tackica1y+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				tackica.transform.parent=ParentZaTackice.transform;
			}

			for(int i=x; i<samoznak+x; i++)
			{
				if(i==0)
					tackica=Instantiate(BelaTackaPrefab, new Vector3(tackica1x, tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				else if(i==1)
					tackica=Instantiate(BelaTackaPrefab, new Vector3(tackica1x+razlikamalax, tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				else if(i==2)
					tackica=Instantiate(BelaTackaPrefab, new Vector3(tackica1x, tackica1y+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				else if(i==3)
					tackica=Instantiate(BelaTackaPrefab, new Vector3(tackica1x+razlikamalax, tackica1y+(indekslinija-1)*razlikavelikay, 0), Quaternion.identity);
				tackica.transform.parent=ParentZaTackice.transform;
			}

			// The counters and slot flags are reset so the next row starts empty; the old row's
			// balls stay on the board.
			iznakipoz=0;
			samoznak=0;

			for(int i=0;i<4;i++)
			{
				postavljeno[i]=false;
			}
		}
	}

}
