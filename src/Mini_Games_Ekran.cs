/*
 * Runs the mini-games menu screen. Enabling it mutes some sounds, marks full-screen screen 3 as
 * active on the top interface, drops the title board and autosaves. Disabling it restores those
 * sounds. Update closes the screen only when a mouse press and its release both raycast onto the
 * exit field. Kliknuto_dugme maps button indices to actions: 1–9 start a mini-game scene, 11–14
 * open external store pages, and a tired pet turns indices below 11 into a "too tired" dialog.
 */
using static Komunikacija;
using UnityEngine;
using static Zvuci;

public class Mini_Games_Ekran : MonoBehaviour
{
	private void OnEnable()
	{
		// Setup order: mute sounds through Zvuci, tell the top interface screen 3 is open, hide
		// its speech and think bubbles, play the title drop, then autosave.
		Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
		this.TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(3);
		this.TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
		this.Spusti_Tablu();
		Sistem.AutoSaveKomunikacija();
	}

	private void OnDisable()
	{
		// Unity's overloaded null check is also true for a destroyed object, so this skips sound
		// restoration when the interface is gone.
		if (this.TopInterfejs != null)
		{
			this.TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
		}
	}

	private void Klik_na_dole_na_dugme(Transform dugme)
	{
		this.transform_koji_se_animira = dugme;
	}

	private void Update()
	{
		// A click counts only as press plus release on the exit field; the press records the hit
		// transform in temp_transform for the release check.
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == this.Polje_exit)
			{
				this.Klik_na_dole_na_dugme(this.Polje_exit);
				this.temp_transform = this.Polje_exit;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (this.pustena_animacija_dugmeta)
			{
				// Rewinding to time zero makes Bounce3 replay from its start even if it is already
				// playing.
				this.transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
				this.transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				this.pustena_animacija_dugmeta = false;
			}
			RaycastHit hit;
			// Both conditions must hold, so pressing exit and releasing elsewhere does nothing.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == this.temp_transform && hit.transform == this.Polje_exit)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				this.Close_this_ekran();
			}
		}
	}

	private void Close_Escape()
	{
		// Takes the same closing path as the exit button, without the click sound.
		this.Close_this_ekran();
	}

	private void Close_this_ekran()
	{
		// The interface is reactivated before being told screen 3 closed, the same index passed in
		// OnEnable.
		if (!this.TopInterfejs.activeInHierarchy)
		{
			this.TopInterfejs.SetActive(true);
		}
		this.TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(3);
		this.Close();
	}

	private void Close()
	{
		base.gameObject.SetActive(false);
	}

	private void Spusti_Tablu()
	{
		this.Pozadina_Title.GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");
	}

	public void Kliknuto_dugme(int indeks_dugmeta)
	{
		// When not tired, indices 1–9 load scene index+1 (e.g. 4 loads level 5) after a sound, an
		// analytics event, an ad load and setting poceoMiniIgricu; 0 only logs, and 10 does
		// nothing.
		if (!EnergyKontroler.umoranJe)
		{
			if (indeks_dugmeta == 0)
			{
				Debug.Log("Top dugme prazno");
			}
			if (indeks_dugmeta == 1)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Flappy");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(2);
			}
			if (indeks_dugmeta == 2)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Food Drop");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(3);
			}
			if (indeks_dugmeta == 3)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Watch Out");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(4);
			}
			if (indeks_dugmeta == 4)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Spikes");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(5);
			}
			if (indeks_dugmeta == 5)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Jump");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(6);
			}
			if (indeks_dugmeta == 6)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Mastermind");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				// Mastermind is the only game that also resets PocetniMastermind.IzMastermind
				// before loading.
				PocetniMastermind.IzMastermind = false;
				Application.LoadLevel(7);
			}
			if (indeks_dugmeta == 7)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - X-O");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(8);
			}
			if (indeks_dugmeta == 8)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Jelly Smash");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(9);
			}
			if (indeks_dugmeta == 9)
			{
				Zvuci.mZvuci.Pusti_Zvuk_8_();
				Sistem.Eventi("MINI GAMES - START - Bubble Shoot");
				Sistem.LoadujMiniGamesReklamu();
				EnergyKontroler.poceoMiniIgricu = true;
				Application.LoadLevel(10);
			}
		}
		else if (indeks_dugmeta < 11)
		{
			this.Dijalog_too_tired_to_play.SetActive(true);
			this.Close_this_ekran();
		}
		// Store links open regardless of the energy state.
		if (indeks_dugmeta == 11)
		{
			Zvuci.mZvuci.Pusti_Zvuk_8_();
			Sistem.Eventi("MINI GAMES - Pregnant Emma");
			Sistem.OtvoriIgru("market://details?id=com.example.relatedgame.one");
		}
		if (indeks_dugmeta == 12)
		{
			Zvuci.mZvuci.Pusti_Zvuk_8_();
			Sistem.Eventi("MINI GAMES - Masha The Dog");
			Sistem.OtvoriIgru("market://details?id=com.example.relatedgame.two");
		}
		if (indeks_dugmeta == 13)
		{
			Zvuci.mZvuci.Pusti_Zvuk_8_();
			Sistem.Eventi("MINI GAMES - My Talking Emma");
			Sistem.OtvoriIgru("market://details?id=com.example.relatedgame.three");
		}
		if (indeks_dugmeta == 14)
		{
			Zvuci.mZvuci.Pusti_Zvuk_8_();
			Sistem.Eventi("MINI GAMES - My Virtual Tooth");
			Sistem.OtvoriIgru("market://details?id=com.example.relatedgame.four");
		}
	}

	public Transform Polje_exit;

	public GameObject TopInterfejs;

	/// <summary>
	/// Transform hit on the last press, compared against the release hit.
	/// </summary>
	private Transform temp_transform;

	private Transform transform_koji_se_animira;

	private bool pustena_animacija_dugmeta;

	public Transform Pozadina_Title;

	public GameObject Dijalog_too_tired_to_play;
}
