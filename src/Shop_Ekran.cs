/*
 * Runs the shop screen: on enable it stores default prices once, fills the reward amounts and
 * calls Proveri_Dugmice_i_Podesi. That method picks which purchase and reward buttons are visible,
 * stacks them one unit apart with the video button first, sets the scroll limit and writes scaled
 * price texts. Update reacts only to the exit and back fields, firing when press and release hit
 * the same one. Exit tells TopInterfejs that full-screen 5 ended, and back opens the settings
 * screen in its place.
 */
using UnityEngine;
using System.Collections;
using static Zvuci;
using static Komunikacija;

public class Shop_Ekran : MonoBehaviour
{

	public Transform Polje_exit, Polje_back;

	public GameObject TopInterfejs;
	public Transform SlajderIKliker;

	/// <summary>
	/// novcici_free_stuff takes nine reward amounts by fixed index, and cene_sa_store_a[i] shows
	/// the PlayerPrefs key cenaSaStorea plus i.
	/// </summary>
	public TextMesh[] kolicina_novcica, novcici_free_stuff, cene_sa_store_a;
	/// <summary>
	/// Slot i sits at y = 2.5 - i: slot 0 at 2.5, slot 1 at 1.5, slot 7 at -4.5.
	/// </summary>
	Vector3[] lok_pozicije_dugmici;
	public Transform[] dugmici;

	public GameObject SpecialOfferHolder;

	Transform temp_transform, transform_koji_se_animira;
	bool pustena_animacija_dugmeta = false;

	public GameObject Settings_ekran;
	public Transform tabla_za_Settings_ekran;
	public Transform Pozadina_Title;

	void Awake()
	{
		// There is one slot per button, so even if every button is visible, each gets its own
		// slot.
		lok_pozicije_dugmici = new Vector3[dugmici.Length];
		for (int i = 0; i < lok_pozicije_dugmici.Length; i++)
		{
			lok_pozicije_dugmici[i] = new Vector3(0, 2.5f - i, 0);
		}
	}

	void OnEnable()
	{
		// Written on every open; Proveri_Dugmice_i_Podesi reads this key for dugmici[9], so after
		// an open that button stays hidden.
		PlayerPrefs.SetInt("subscribeovao", 1);

		// Defaults for keys 0 to 7 are written only while store_valuta is absent; after that,
		// stored prices are left as they are.
		if (!PlayerPrefs.HasKey("store_valuta"))
		{
			PlayerPrefs.SetString("store_valuta", "$");
			PlayerPrefs.SetString("cenaSaStorea0", "$2.99");
			PlayerPrefs.SetString("cenaSaStorea1", "$1.99");
			PlayerPrefs.SetString("cenaSaStorea2", "$4.99");
			PlayerPrefs.SetString("cenaSaStorea3", "$9.99");
			PlayerPrefs.SetString("cenaSaStorea4", "$19.99");
			PlayerPrefs.SetString("cenaSaStorea5", "$49.99");
			PlayerPrefs.SetString("cenaSaStorea6", "$1.99");
			PlayerPrefs.SetString("cenaSaStorea7", "$4.99");
		}

		// Indices 2 and 3 both show novcici_za_lajk.
		novcici_free_stuff[0].text = Sistem.novcici_za_rusko_govno.ToString();
		novcici_free_stuff[1].text = Sistem.novcici_za_youtube.ToString();
		novcici_free_stuff[2].text = Sistem.novcici_za_lajk.ToString();
		novcici_free_stuff[3].text = Sistem.novcici_za_lajk.ToString();
		novcici_free_stuff[4].text = Sistem.novcici_za_share.ToString();
		novcici_free_stuff[5].text = Sistem.novcici_za_tweet.ToString();
		novcici_free_stuff[6].text = Sistem.novcici_za_pracenje.ToString();
		novcici_free_stuff[7].text = Sistem.novcici_za_invite.ToString();
		novcici_free_stuff[8].text = Sistem.novcici_za_free_video.ToString();
		PlayerPrefs.SetInt("inviteovao", 6);
		Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
		TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(5);
		TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
		Spusti_Tablu();
		// This runs before Proveri_Dugmice_i_Podesi, which reads Sistem.ima_video for dugmici[8].
		Sistem.Proveri_Video();
		Proveri_Dugmice_i_Podesi();
		Resources.UnloadUnusedAssets();
	}

	void OnDisable()
	{

		if (TopInterfejs != null)
			TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();

	}

	public void Proveri_Dugmice_i_Podesi()
	{
		// An offer shows only while SpecialOfferHolder is active; level 16 and above selects offer
		// 2 (dugmici[1]), and level 15 or below selects offer 1 (dugmici[0]).
		bool special_offer_2_active = false;
		bool special_offer_1_active = false;

		if (SpecialOfferHolder.activeInHierarchy)
		{
			if (Leveli_Glavna.trenutni_nivo > 15)
			{
				special_offer_2_active = true;
			}
			else
			{
				special_offer_1_active = true;
			}
		}

		if (special_offer_2_active)
		{
			dugmici[1].gameObject.SetActive(true);
			dugmici[0].gameObject.SetActive(false);
		}
		else
		{
			dugmici[1].gameObject.SetActive(false);
			// When offer 1 is not active, dugmici[0] is left as is here, and the next block hides
			// it along with dugmici[1].
			if (special_offer_1_active)
				dugmici[0].gameObject.SetActive(true);
		}

		if (!special_offer_2_active && !special_offer_1_active)
		{
			dugmici[0].gameObject.SetActive(false);
			dugmici[1].gameObject.SetActive(false);
		}

		// Either the saved purchase or the runtime flag hides the double-coins button.
		if (PlayerPrefs.GetInt("double_coins", 0) == 1 || Podesavanja.DoubleCoins)
			dugmici[7].gameObject.SetActive(false);
		else
			dugmici[7].gameObject.SetActive(true);

		if (!Sistem.ima_video)
			dugmici[8].gameObject.SetActive(false);
		else
			dugmici[8].gameObject.SetActive(true);


		if (PlayerPrefs.GetInt("subscribeovao", 0) == 1)
			dugmici[9].gameObject.SetActive(false);
		else
			dugmici[9].gameObject.SetActive(true);

		// Each reward button shows only while its PlayerPrefs flag is not 1 and the matching app
		// is present; either condition alone hides it.
		if (PlayerPrefs.GetInt("zapratio_rusko_govno_korutina", 0) == 1 || !Komunikacija.ima_vk_app)
			dugmici[10].gameObject.SetActive(false);
		else
			dugmici[10].gameObject.SetActive(true);

		if (PlayerPrefs.GetInt("subscribovaoYouTube", 0) == 1 || !Komunikacija.ima_youtube_app)
			dugmici[11].gameObject.SetActive(false);
		else
			dugmici[11].gameObject.SetActive(true);

		// dugmici[12] and, below, dugmici[18] are hidden on every pass.
		dugmici[12].gameObject.SetActive(false);

		if (PlayerPrefs.GetInt("lajkovao", 0) == 1 || !Komunikacija.ima_facebook_app)
			dugmici[13].gameObject.SetActive(false);
		else
			dugmici[13].gameObject.SetActive(true);

		if (PlayerPrefs.GetInt("lajkovao_2", 0) == 1 || !Komunikacija.ima_facebook_app)
			dugmici[14].gameObject.SetActive(false);
		else
			dugmici[14].gameObject.SetActive(true);

		if (PlayerPrefs.GetInt("shareovao", 0) == 1 || !Komunikacija.ima_facebook_app)
			dugmici[15].gameObject.SetActive(false);
		else
			dugmici[15].gameObject.SetActive(true);

		if (PlayerPrefs.GetInt("tvitovao", 0) == 1 || !Komunikacija.ima_twitter_app)
			dugmici[16].gameObject.SetActive(false);
		else
			dugmici[16].gameObject.SetActive(true);

		if (PlayerPrefs.GetInt("zapratio", 0) == 1 || !Komunikacija.ima_twitter_app)
			dugmici[17].gameObject.SetActive(false);
		else
			dugmici[17].gameObject.SetActive(true);

		dugmici[18].gameObject.SetActive(false);

		// The video button, if visible, takes slot 0, and the other visible buttons follow in
		// array order; i != 8 keeps it from taking a second slot. With 8, 2 and 3 visible, 8 sits
		// at 2.5, 2 at 1.5 and 3 at 0.5. activeInHierarchy also requires the parents to be active.
		int index = 0;
		if (dugmici[8].gameObject.activeInHierarchy)
		{
			dugmici[8].transform.localPosition = lok_pozicije_dugmici[index];
			index++;
		}
		for (int i = 0; i < dugmici.Length; i++)
		{
			if (dugmici[i].gameObject.activeInHierarchy && i != 8)
			{
				dugmici[i].transform.localPosition = lok_pozicije_dugmici[index];
				index++;
			}
		}

		// The limit is the visible count minus 8: 12 visible buttons give 4, and 8 or fewer give
		// 0.
		if (index > 7)
			SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_ = index - 8;
		else
			SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_ = 0f;


		// The buttons' parent is pulled down to the new limit if it sits above it; for example, y
		// 5 with a limit of 2 becomes y 2.
		if (dugmici[0].transform.parent.localPosition.y > SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_)
			dugmici[0].transform.parent.localPosition = new Vector3(dugmici[0].transform.parent.localPosition.x, SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_, dugmici[0].transform.parent.localPosition.z);


		// SetujGranicu runs only after granica_ and the parent position are updated.
		SlajderIKliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().SetujGranicu();

		SetujCeneSaStorea();
	}

	bool OdgovarajuciUredjaj()
	{
		bool odgovarajuciUredjaj = false;

		odgovarajuciUredjaj = true;
		return odgovarajuciUredjaj;

	}

	void OnApplicationPause(bool paused)
	{
		if (!paused)
		{
			StartCoroutine(CekajPolaSekPaProveriApp());
		}
	}

	IEnumerator CekajPolaSekPaProveriApp()
	{

		yield return new WaitForSeconds(0.1f);
	}


	void Kliknuto_dugme(int indeks_dugmeta)
	{
		// Index 0 and values above 19 do nothing; 19 sends AktivirajSubscription to TopInterfejs
		// by message instead of calling Sistem.
		if (indeks_dugmeta == 1)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.DoubleCoins();
		}
		else if (indeks_dugmeta == 2)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.PrviItemUShopu();
		}
		else if (indeks_dugmeta == 3)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.DrugiItemUShopu();
		}
		else if (indeks_dugmeta == 4)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.TreciItemUShopu();
		}
		else if (indeks_dugmeta == 5)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.CetvrtiItemUShopu();
		}
		else if (indeks_dugmeta == 6)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.PetiItemUShopu();
		}
		else if (indeks_dugmeta == 7)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.Rusko_Govno();
		}
		else if (indeks_dugmeta == 8)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.YouTube();
		}
		else if (indeks_dugmeta == 9)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.Lajkuj();
		}
		else if (indeks_dugmeta == 10)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.Lajkuj_2();
		}
		else if (indeks_dugmeta == 11)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.ShareUj();
		}
		else if (indeks_dugmeta == 12)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.Tvitni();
		}
		else if (indeks_dugmeta == 13)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.Tvitni_Zaprati();
		}
		else if (indeks_dugmeta == 14)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.InviteFriends();
		}
		else if (indeks_dugmeta == 15)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.Video_Reklame();
		}
		else if (indeks_dugmeta == 16)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.SpecialOffer1();
		}
		else if (indeks_dugmeta == 17)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.SpecialOffer2();
		}
		else if (indeks_dugmeta == 18)
		{
			mZvuci.Pusti_Zvuk_8_();
			Sistem.RestorePurchase();
		}
		else if (indeks_dugmeta == 19)
		{
			mZvuci.Pusti_Zvuk_8_();
			TopInterfejs.SendMessage("AktivirajSubscription");
		}


	}

	void Klik_na_dole_na_dugme(Transform dugme)
	{
		// Marking the press here makes the following release replay Bounce3 on this field.
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit))
			{
				// Only the exit and back fields react; any other hit leaves temp_transform null,
				// so the release does nothing.
				if (raycastHit.transform == Polje_exit)
				{
					Klik_na_dole_na_dugme(Polje_exit);
					temp_transform = Polje_exit;
				}
				if (raycastHit.transform == Polje_back)
				{
					Klik_na_dole_na_dugme(Polje_back);
					temp_transform = Polje_back;
				}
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
				// Both tests are needed: the release must be on that field and on the same one the
				// press hit.
				if (raycastHit.transform == Polje_exit && raycastHit.transform == temp_transform)
				{
					mZvuci.Pusti_Zvuk_8_();
					Close_this_ekran();
				}
				if (raycastHit.transform == Polje_back && raycastHit.transform == temp_transform)
				{
					mZvuci.Pusti_Zvuk_8_();
					Otvori_Settings();
				}

			}
		}
	}

	void Close_Escape()
	{
		Close_this_ekran();
	}

	void Otvori_Settings()
	{
		// As in the settings screen, the board is reset, the target is shown and this screen
		// hides; Deaktiviran_Full_Screen_Ekran(5) is not called on this path.
		tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
		Settings_ekran.SetActive(true);
		Close();
	}

	void Close_this_ekran()
	{
		// TopInterfejs is reactivated if hidden before it is told that full-screen 5 ended.
		if (!TopInterfejs.activeInHierarchy)
			TopInterfejs.SetActive(true);
		TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(5);
		Close();
	}

	void Close()
	{
		gameObject.SetActive(false);
	}

	void Spusti_Tablu()
	{
		Pozadina_Title.GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");
	}

	public void SetujCeneSaStorea()
	{
		// Only prices whose key exists are written, and a missing key leaves that text and its
		// scale as they were.
		for (int i = 0; i < cene_sa_store_a.Length; i++)
		{
			if (PlayerPrefs.HasKey("cenaSaStorea" + i.ToString()))
			{
				cene_sa_store_a[i].text = PlayerPrefs.GetString("cenaSaStorea" + i.ToString());
				// Scale is reset to 0.09 first, so a short price after a long one returns to full
				// size.
				cene_sa_store_a[i].transform.localScale = new Vector3(0.09f, 0.09f, 1);
				if (cene_sa_store_a[i].text.Length > 6)
				{
					// Text over six characters shrinks to 0.09 × 6 / length: "$19.99" keeps 0.09,
					// and "$149.99" with 7 characters gets about 0.077.
					float templen = cene_sa_store_a[i].text.Length / 6f;
					float sc = 0.09f / templen;
					cene_sa_store_a[i].transform.localScale = new Vector3(sc, sc, 1);
				}
			}
		}

	}
}
