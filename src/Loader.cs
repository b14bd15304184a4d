/*
 * Loads scene 1 behind a progress bar whose x scale shows progress. On enable it resets the time
 * scale, saves and mutes the audio volume, and forces portrait before loading. Loaduj_Scenu_Free
 * fills the bar instead in 51 timed steps, giving x scales of 0 to 100, and then loads
 * synchronously.
 */
using UnityEngine;
using System.Collections;
using static Komunikacija;

public class Loader : MonoBehaviour {
	public Transform loader_bar;
	private AsyncOperation async;
	private float procenat;

	private bool vratiovolume = false;

	void OnEnable()
	{
		Time.timeScale = 1;

		// Start_ runs until its first yield, so async is set before the first Update reads it.
		StartCoroutine (Start_ ());
	}

	IEnumerator Loaduj_Scenu_Free()
	{
		loader_bar.transform.localScale = new Vector3 (0f, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		if (Screen.orientation != ScreenOrientation.Portrait) {
			Screen.orientation = ScreenOrientation.Portrait;
		}

		for (int i = 0; i < 51; i++) {
			yield return new WaitForSeconds(0.01f);
			loader_bar.transform.localScale = new Vector3 (2*i, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		}

		Application.LoadLevel (1);
	}

	IEnumerator Start_()
	{
		Sistem.volumeLevel = AudioListener.volume;
		AudioListener.volume = 0.0f;

		loader_bar.transform.localScale = new Vector3 (0f, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		if (Screen.orientation != ScreenOrientation.Portrait) {
			Screen.orientation = ScreenOrientation.Portrait;
		}

		async = Application.LoadLevelAsync (1);
		
		yield return async;
	}

	// Update is called once per frame
	void Update () {

		// A progress of 0.5 gives a bar x scale of 50.
		procenat = async.progress*100f;
		loader_bar.transform.localScale = new Vector3 (procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
	}
}
