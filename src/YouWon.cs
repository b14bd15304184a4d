using UnityEngine;
using System.Collections;

public class YouWon : MonoBehaviour {

	public GameObject iksic, DugmeContinue;
	public TextMesh Vreme, BrojSijalica, VremeThai;
	public GameObject Score;
	private System.TimeSpan razlika;

	public GameObject UkljucenaSijalica, DugmeBuy, HolderBuy;
	public GameObject PozadinaZaVremeISijalice; //U slucaju da je kupovina da se pomere dugmici

	bool kontrola = true;
	int stanje = 1;

	// Use this for initialization
	void OnEnable () {
		PlayerPrefs.SetInt ("odigrana_partija", PlayerPrefs.GetInt ("odigrana_partija", 0) + 1);
		if (PlayerPrefs.GetInt ("inapp") != 1) {
			StartCoroutine("Reklame2", "na you won");
		}
		ZaOnEnable ();
	}
	
	public void ZaOnEnable () {
		if (PlayerPrefs.GetInt ("inapp") != 1) {
			if (PlayerPrefs.GetInt ("sijalice") < 5) {


				if (PlayerPrefs.GetInt ("sijalice") < 1) {
					kontrola = false;
				}
			}
			BrojSijalica.text = "x" + PlayerPrefs.GetInt ("sijalice");
		} else {
			PozadinaZaVremeISijalice.SetActive (false);
			Debug.Log ("pomeri pozadinu za score");
			Score.transform.localPosition = new Vector3 (Score.transform.localPosition.x, 8.37f, Score.transform.localPosition.z);
			BrojSijalica.text = string.Empty;
			Vreme.text = string.Empty;
			VremeThai.text = string.Empty;
		}
	}

	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("inapp") == 1) {
			BrojSijalica.text = string.Empty;
			Vreme.text = string.Empty;
			VremeThai.text = string.Empty;
			DugmeBuy.SetActive (false);
        }

    if(Input.GetMouseButtonUp(0))
    {
			
        RaycastHit Klik;
        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        if (Physics.Raycast (ray, out Klik))
        {
                
            if(Klik.transform == iksic.transform)
            {
                    kontrolaEkrana.izIgrica = true;
                    Time.timeScale = 1;
                    PlayerPrefs.SetInt ("skor", 0);
                    Application.LoadLevel (0);
			} else if (Klik.transform == DugmeContinue.transform)
            {
					kontrolaEkrana.izIgrica = true;
					if (!(this.gameObject.name == "YouLost"))
					{
                    Time.timeScale = 1;
						if(kontrola)
						{
							GameObject.Find ("Kupi").SendMessage ("Obustavi");
							Application.LoadLevel(1);
						}
						else
						{
							PlayerPrefs.SetInt ("skor", 0);
							Application.LoadLevel(0);
						}
					} else {
						GameObject.Find ("Kupi").SendMessage ("Obustavi");
						
						PlayerPrefs.SetInt ("skor", 0);
                    Application.LoadLevel(0);
                }


            }else if(Klik.transform == DugmeBuy.transform)
            {
					if (this.gameObject.name == "YouWon") {
						PlayerPrefs.SetString ("flurikupovina", "You_Won_ekrana");
					} else if (this.gameObject.name == "YouLost") {
						PlayerPrefs.SetString ("flurikupovina", "You_Lost_ekrana");
				}

					HolderBuy.SetActive (true);
            }
        }
    }

        if(Input.GetKeyUp(KeyCode.Escape) && !Podesavanja.NativeInterstitialOn)
        {
				if (stanje == 1) {
					stanje = 0;
				GameObject.Find ("Kupi").SendMessage ("Obustavi");
				} else {
					kontrolaEkrana.izIgrica = true;
					Time.timeScale = 1;
					PlayerPrefs.SetInt ("skor", 0);
					Application.LoadLevel (0);
				}
			}
    }

	IEnumerator Reklame2(string odakle) {
		#if UNITY_ANDROID
		using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				obj_Activity.Call("reklame2");
			}
		}
		#endif
		yield return null;

	}
}
