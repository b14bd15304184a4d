/*
 * Shows a timed loading bar when enabled, then hands control to the Komunikacija.Sistem ad logic.
 * If that logic reports an interstitial, a continue button appears, and pressing it calls Reklame_
 * with 4; otherwise PosleUvodneReklame is called at once. UcitajOdgovarajucuScenu starts the
 * tutorial on the first run and loads build index 1 on later runs.
 */
using UnityEngine;
using System.Collections;

public class LoaderIntro : MonoBehaviour {

	public GameObject loader;
	public GameObject dugmeContinue;

	public Transform loader_bar;
	public ZaIntroTest introSkripta;

	AsyncOperation async;

	float procenat;
	bool vratiovolume = false;

	void OnEnable()
	{
		// WaitForSeconds runs on scaled time, so a timeScale left at 0 would freeze the bar
		// coroutine.
		Time.timeScale = 1;
		dugmeContinue.SetActive(false);
		loader.SetActive(true);
		StartCoroutine(Loaduj_Scenu_Free());
	}

	/// <summary>
	/// The bar's x scale becomes i/2 every 0.02 s for i = 0..203. It ends at 101.5 after about 4.1
	/// s, independent of any real loading.
	/// </summary>
	IEnumerator Loaduj_Scenu_Free()
	{
		loader_bar.transform.localScale = new Vector3(0.0f, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);

		if (Screen.orientation != ScreenOrientation.Portrait)
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}

		for (int i = 0; i < 204; i++)
		{
			yield return new WaitForSeconds(0.02f);
			loader_bar.transform.localScale = new Vector3(i/2f, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		}

		loader.SetActive(false);

		Komunikacija.Sistem.ProveriReklame();

		yield return new WaitForSeconds(0.3f);

		// This check runs only after ProveriReklame has had 0.3 s.
		if (Komunikacija.Sistem.JelImaInterstitial()){
			dugmeContinue.SetActive(true);
		}
		else{
			
			Komunikacija.Sistem.PosleUvodneReklame();
		}
	}

	public void KliknutoContinue(){
		Debug.Log("********* LOADER INTRO KLIKNUTO CONTINUE *********");
		dugmeContinue.SetActive(false);
		Komunikacija.Sistem.Reklame_(4);
	}

	public void UcitajOdgovarajucuScenu(){
		Debug.Log("********* LOADER INTRO UCITAJ ODGOVARAJUCU SCENU *********");
		if (PlayerPrefs.HasKey("pokreniJednomTut") != true) {//stiklivimo tutorijal
			PlayerPrefs.SetString("pokreniJednomTut", "sss");//upisi da jeste pokrenut da se nebi vise nikada pokrenuo
			introSkripta.UpaliTutorijalPosleLoadera();//pokreni tutorijal i nemoj ucitati scenu free 1 yet
		}
		else{
			loader.SetActive(true);
			// Index 1 is the build-settings position of the scene, so that order must be kept.
			Application.LoadLevelAsync(1);
		}
		
	}

	IEnumerator Start_()
	{
		Komunikacija.Sistem.volumeLevel = AudioListener.volume;
		AudioListener.volume = 0.0f;
		loader_bar.transform.localScale = new Vector3(0.0f, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);

		if(Screen.orientation != ScreenOrientation.Portrait)
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}

		async = Application.LoadLevelAsync(1);
		yield return async;
		
	}

    Transform temp_transform;
    public Transform DugmeContinue;

    // Update is called once per frame
    void Update()
	{
		// A click counts only when both the press raycast and the release raycast hit
		// DugmeContinue, which therefore needs a collider. temp_transform carries the press target
		// over to the release.
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform == DugmeContinue)
				{
                    temp_transform = hit.transform;
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit))
			{
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == DugmeContinue)
                    {
                        KliknutoContinue();
                    }
                }
            }
		}
	}
}
