/*
 * Steps through a tutorial: each mouse release advances stanje and swaps the hints from Sredina to
 * Desno to Levo to Tap. At step 3 it enables Kontrola, hides itself and stores "tutWatch". Once
 * that key exists, later runs start at the Tap step. Start also sets global gravity to -20.
 */
using UnityEngine;

public class ObjasnjenjeWatch : MonoBehaviour {
	
	public GameObject Levo;
	public GameObject Desno;
	public GameObject Sredina;
	public GameObject Kontrola;
	public GameObject Tap;
	
	private int stanje=0;
	
	void Start()
	{
		Physics.gravity=new Vector3(0,-20,0);
		if (PlayerPrefs.HasKey("tutWatch")){
			Sredina.SetActive(false);
			Tap.SetActive(true);
			stanje=3;
		}
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0) && !Podesavanja.NativeInterstitialOn)
		{ 
			if (stanje==0)
			{
				Sredina.SetActive(false);
				Desno.SetActive(true);
			}
			else if (stanje==1)
			{
				Desno.SetActive(false);
				Levo.SetActive(true);
			}
			else if (stanje==2)
			{
				Levo.SetActive(false);
				Tap.SetActive(true);
			}
			else if (stanje==3){
				Tap.SetActive(false);
				Kontrola.SetActive(true);
				 gameObject.SetActive(false);
			    PlayerPrefs.SetString("tutWatch","aa");
			}
				stanje=stanje+1;
		}
	}
}
