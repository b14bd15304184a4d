/*
 * Runs the settings screen: each frame Update raycasts the mouse press and release, and a release
 * over the transform the press hit is routed by Kliknuto_dugme to a toggle, a sub-screen or an
 * action. The three toggles flip a static Podesavanja flag, store it in PlayerPrefs as 0 or 1 and
 * show or hide a check mark. Sub-screens open by resetting their board with Idi_nazad, activating
 * their object and then deactivating this one. OnEnable brings check marks, the language flag,
 * TopInterfejs and the sign-in texts in line with current state, and OnDisable hands the muted
 * sounds back through TopInterfejs.
 */
using UnityEngine;
using static Zvuci;
using static Komunikacija;

public class Settings_Ekran : MonoBehaviour
{

	/// <summary>
	/// Kliknuto_dugme matches the hit transform by reference against these fields and against
	/// dugme_Save and dugme_Load, so a hit on any other collider does nothing.
	/// </summary>
	public Transform Polje_sound, Polje_notifications, Polje_widget, Polje_language, Polje_how_to_play, Polje_share_and_contact, Polje_more_games, Polje_cool_stuff, Polje_exit;

	/// <summary>
	/// temp_transform holds what the press hit, or null when the press hit nothing;
	/// transform_koji_se_animira is the last pressed transform and the target of the Bounce3
	/// replay.
	/// </summary>
	Transform temp_transform, transform_koji_se_animira;
	/// <summary>
	/// A release plays Bounce3 only while this is true, then clears it, so each bounce needs the
	/// flag to be set again.
	/// </summary>
	bool pustena_animacija_dugmeta = false;
	public GameObject tekst_Gplus_sign_in, tekst_Gplus_sign_out;
	public Transform dugme_Save, dugme_Load;
	public GameObject Ekran_Save_Game;
	public Transform tabla_za_ekran_save_game;
	public GameObject Ekran_Load_Game;
	public Transform tabla_za_ekran_load_game;

	public GameObject check_sound, check_notfications, check_widget;

	public Transform zastavice_jezika_parent;
	public Transform Pozadina_Title;
	public GameObject Ekran_Choose_Language;
	public Transform tabla_za_ekran_choose_language;
	public GameObject Ekran_How_to_play;
	public Transform tabla_za_ekran_how_to_play;
	public GameObject Ekran_About_us;
	public Transform tabla_za_ekran_about_us;
	public GPlaySkripta _gplayskripta;
	public GameObject TopInterfejs;

	void Start()
	{
		// A stored 2 opens How to play as soon as the screen starts; the key goes back to 0 first,
		// so the forced open happens once.
		if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) == 2)
		{
			//forsiraj tutorial
			PlayerPrefs.SetInt("reaktiviran_tutorial", 0);
			How_To_Play();
		}
	}

	/// <summary>
	/// The sign-in text follows the sign-in state here too: UlogovaoSe from a sign-in at start does
	/// not reach this screen while it is inactive.
	/// </summary>
	void ProveraGPSJelLogovan()
	{
		// Save sits at y -4.5 and Load one unit below it at -5.5, reset on every check.
		Postavi_Dugmice_Save_Load();
		tekst_Gplus_sign_out.SetActive(_gplayskripta.JelLogovan());
		tekst_Gplus_sign_in.SetActive(!_gplayskripta.JelLogovan());
	}

	public void ImaSaveove(bool imaSaveove)
	{
		// The caller decides whether saves exist; only the Load button's visibility follows it,
		// and Save stays shown.
		dugme_Load.gameObject.SetActive(imaSaveove);
	}

	void OnApplicationPause(bool paused)
	{
		// Only a resume (paused false) refreshes the sign-in texts and reruns SettingsProvera, the
		// same two steps OnEnable ends with.
		if (!paused)
		{
			ProveraGPSJelLogovan();
			_gplayskripta.SettingsProvera();
		}
	}

	void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
	}

	void Kliknuto_dugme(Transform dugme)
	{
		Debug.Log("Kliknuto dugme settings " + dugme.name);
		// The toggles play no click sound here; they play Pusti_Zvuk_43 only when they switch
		// something on.
		if (dugme == Polje_sound)
		{
			Toggle_Sound();
		}
		else if (dugme == Polje_notifications)
		{
			Toggle_Notifications();
		}
		else if (dugme == Polje_widget)
		{
			Toggle_Widget();
		}
		else if (dugme == Polje_language)
		{
			mZvuci.Pusti_Zvuk_8_();
			Choose_Language();
		}
		else if (dugme == Polje_how_to_play)
		{
			mZvuci.Pusti_Zvuk_8_();
			How_To_Play();
		}
		else if (dugme == Polje_share_and_contact)
		{
			mZvuci.Pusti_Zvuk_8_();
			Share_and_contact();
		}
		else if (dugme == Polje_more_games)
		{
			mZvuci.Pusti_Zvuk_8_();
			More_games();
		}
		else if (dugme == Polje_cool_stuff)
		{
			mZvuci.Pusti_Zvuk_8_();
			Cool_Stuff();
		}
		else if (dugme == Polje_exit)
		{
			mZvuci.Pusti_Zvuk_8_();
			Close_this_ekran();
		}
		else if (dugme == dugme_Save)
		{
			mZvuci.Pusti_Zvuk_8_();
			Save_Game();
		}
		else if (dugme == dugme_Load)
		{
			mZvuci.Pusti_Zvuk_8_();
			Load_Game();
		}
	}

	public void Postavi_Dugmice_Save_Load()
	{
		dugme_Save.transform.localPosition = new Vector3(0, -4.5f, 0);
		dugme_Load.transform.localPosition = new Vector3(0, -5.5f, 0);
	}

	void Save_Game()
	{
		// Without sign-in, Save starts sign-in instead of saving; Load below makes no such check.
		if (_gplayskripta.JelLogovan())
			Komunikacija.Sistem.SaveGameKomunikacija();
		else
			_gplayskripta.LogujSe();
	}

	void Otvori_Ekran_Save()
	{
		// The board is reset before its screen is shown, and Close is used rather than
		// Close_this_ekran, so TopInterfejs is not told that full-screen 1 has ended.
		tabla_za_ekran_save_game.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
		Ekran_Save_Game.SetActive(true);
		Close();
	}

	void Load_Game()
	{
		Komunikacija.Sistem.LoadGame();
	}

	void Otvori_Ekran_Load()
	{
		tabla_za_ekran_load_game.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
		Ekran_Load_Game.SetActive(true);
		Close();
	}

	/// <summary>
	/// A field fires through Kliknuto_dugme only if the release hits the same transform the press
	/// hit, so dragging off the button cancels it.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit))
			{
				temp_transform = raycastHit.transform;
				Klik_na_dole_na_dugme(temp_transform);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit))
			{
				// A release over nothing, or over a different transform than the press hit,
				// triggers no action.
				if (raycastHit.transform == temp_transform)
				{
					Kliknuto_dugme(temp_transform);
				}
			}
		}
	}

	void Toggle_Sound()
	{
		// Turning sound on flips the flag before Pusti_Zvuk_43, so the confirmation sound can be
		// heard; turning it off plays nothing.
		if (Podesavanja.sound_on)
		{
			Podesavanja.sound_on = false;
			PlayerPrefs.SetInt("sound_on", 0);
			check_sound.SetActive(false);
		}
		else
		{
			Podesavanja.sound_on = true;
			PlayerPrefs.SetInt("sound_on", 1);
			check_sound.SetActive(true);
			mZvuci.Pusti_Zvuk_43();
		}
	}

	void Toggle_Notifications()
	{
		if (Podesavanja.notifications_on)
		{
			Podesavanja.notifications_on = false;
			PlayerPrefs.SetInt("notifications_on", 0);
			check_notfications.SetActive(false);
		}
		else
		{
			Podesavanja.notifications_on = true;
			PlayerPrefs.SetInt("notifications_on", 1);
			check_notfications.SetActive(true);
			mZvuci.Pusti_Zvuk_43();
		}
	}

	void Toggle_Widget()
	{
		if (Podesavanja.widget_on)
		{
			Podesavanja.widget_on = false;
			PlayerPrefs.SetInt("widget_on", 0);
			check_widget.SetActive(false);
		}
		else
		{
			Podesavanja.widget_on = true;
			PlayerPrefs.SetInt("widget_on", 1);
			check_widget.SetActive(true);
			mZvuci.Pusti_Zvuk_43();
		}
		// Proveri_Widget runs after either branch, so it always sees the flag already updated.
		Komunikacija.Sistem.Proveri_Widget();
	}

	void OnEnable()
	{
		// The sounds muted here are given back in OnDisable through
		// TopInterfejs.VratiZvukPospanBolestan.
		mZvuci.MutirajZvukeBolestanPospanGladanSpava();
		if (Podesavanja.sound_on)
			check_sound.SetActive(true);
		else
			check_sound.SetActive(false);

		if (Podesavanja.notifications_on)
			check_notfications.SetActive(true);
		else
			check_notfications.SetActive(false);

		if (Podesavanja.widget_on)
			check_widget.SetActive(true);
		else
			check_widget.SetActive(false);

		Proveri_Jezik();
		// 1 is this screen's number; Close_this_ekran passes the same 1 to
		// Deaktiviran_Full_Screen_Ekran, and the shop uses 5.
		TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(1);
		TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
		Spusti_Tablu();
		ProveraGPSJelLogovan();
		_gplayskripta.SettingsProvera();
	}

	void OnDisable()
	{
		// TopInterfejs can already be destroyed when this object is disabled during teardown, and
		// Unity's null check covers that case.
		if (TopInterfejs != null)
			TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();

	}

	void Proveri_Jezik()
	{
		// Every flag is hidden, then only the child at the saved index is shown; the index
		// defaults to 0 and must be below childCount.
		for (int i = 0; i < zastavice_jezika_parent.childCount; i++)
		{
			zastavice_jezika_parent.GetChild(i).gameObject.SetActive(false);
		}
		zastavice_jezika_parent.GetChild(PlayerPrefs.GetInt("setovan_indeks_jezik_a", 0)).gameObject.SetActive(true);
	}
	void Spusti_Tablu()
	{
		Pozadina_Title.GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");
	}

	void Dizi_Tablu()
	{
		Pozadina_Title.GetChild(0).GetComponent<Animation>().Play("TitleTablaNaGore");
	}

	void Choose_Language()
	{
		tabla_za_ekran_choose_language.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
		Ekran_Choose_Language.SetActive(true);
		Close();
	}

	void How_To_Play()
	{
		tabla_za_ekran_how_to_play.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
		Ekran_How_to_play.SetActive(true);
		Close();
	}

	void Share_and_contact()
	{
		Debug.Log("kliknuto na share and contact");
		tabla_za_ekran_about_us.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
		Ekran_About_us.SetActive(true);
		Close();
	}

	void More_games()
	{
		// More games keeps this screen open, unlike the sub-screen buttons.
		Sistem.MoreGames();
		Debug.Log("kliknuto na more games");
	}

	void Cool_Stuff()
	{
		// The same field signs in or signs out depending on the current state.
		if (_gplayskripta.JelLogovan())
			_gplayskripta.IzlogujSe();
		else
			_gplayskripta.LogujSe();

		Debug.Log("kliknuto na _gplayskripta");
	}

	void IzlogovaoSe()
	{
		// Both callbacks set the two texts directly instead of asking JelLogovan, then rerun
		// SettingsProvera.
		tekst_Gplus_sign_out.SetActive(false);
		tekst_Gplus_sign_in.SetActive(true);
		_gplayskripta.SettingsProvera();
	}

	void UlogovaoSe()
	{
		tekst_Gplus_sign_out.SetActive(true);
		tekst_Gplus_sign_in.SetActive(false);
		_gplayskripta.SettingsProvera();
	}

	void Close_Escape()
	{
		Close_this_ekran();
	}

	void Close_this_ekran()
	{
		// TopInterfejs is reactivated if hidden before it is told that full-screen 1 ended; plain
		// Close only hides this screen.
		if (!TopInterfejs.activeInHierarchy)
			TopInterfejs.SetActive(true);
		TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(1);
		Close();
	}

	void Close()
	{
		gameObject.SetActive(false);
	}
}
