/*
 * Animates a TextMesh coin count up to double its starting value once the component starts, and
 * the first time it ever runs it also adds the starting amount to the saved "dodati_novcici_"
 * total in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class DoubleCoinsMiniGamesAnimation : MonoBehaviour {
	public TextMesh dodatiNovcici;

	// Use this for initialization
	void Start () {
		StartCoroutine (DodajNovcice ());
	}

	IEnumerator DodajNovcice()
	{
		int startni = System.Convert.ToInt32 (dodatiNovcici.text);
		int krajnji = startni * 2;

		float delilac = 30;
		int granicabrojaca = 30;

		// Small gains get one step per coin and larger ones get 30 steps. With 10 coins, 10 steps
		// of 1 show 10 to 19. With 100 coins, 30 steps of about 3.33 show 100, 103, … 196, then
		// the final line writes 200.
		if ((krajnji - startni) < 30) {
			granicabrojaca = (krajnji - startni);
			delilac = granicabrojaca;
		}

		float razlika = ((float)startni / delilac);
		for (int i = 0; i < granicabrojaca; i++) {
			dodatiNovcici.text = ((int)((float)startni + (float)i * razlika)).ToString ();
			yield return new WaitForSeconds (0.07f);
		}

		dodatiNovcici.text = (krajnji).ToString ();

		// The key's presence alone marks the first run, so the saved total grows only once per
		// install.
		if (!PlayerPrefs.HasKey ("duplirajNovcicePrviPut")) {
			PlayerPrefs.SetString ("duplirajNovcicePrviPut", "sss");
			DuplirajPrviPutSamo (startni);
		}
	}

	void DuplirajPrviPutSamo (int coins)
	{
		int savedCoins = PlayerPrefs.GetInt ("dodati_novcici_", 0);
		savedCoins = savedCoins + coins;
		PlayerPrefs.SetInt ("dodati_novcici_", savedCoins);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
