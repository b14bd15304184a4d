/*
 * Routes messages between the Unity scenes and the native Android layer. Public methods that take
 * one string are callback targets for native code. They report purchases, social actions, video
 * and interstitial availability, permissions, store prices and installed apps. The other methods
 * forward UI actions to Game.mGame or call the current Android activity through AndroidJavaObject.
 * Coin purchases and rewards go through Dodaj_, which adds to the broj_novcica PlayerPrefs total
 * and opens ReceivedCoinsDialog. Interstitial requests share a 30 second limit kept in the static
 * vremePrikazaReklame. Most UI refreshes run only while build scene 1 is loaded.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class Komunikacija : MonoBehaviour
{
	/// <summary>
	/// The first instance becomes Sistem, and a later instance destroys its own GameObject. Awake
	/// then schedules a delayed notification cancel and asks the native side for connectivity. That
	/// answer comes back through Ima_Net_za_rate or Nema_Net_za_rate.
	/// </summary>
	private void Awake()
	{
        if (Sistem == null)
            Sistem = this;
        else if (Komunikacija.Sistem != this)
            UnityEngine.Object.Destroy(this.gameObject);

        StartCoroutine(CekajSekPaOtkaziNotif());
        InitializeNativeAll();
        Proveri_Net_za_Rate();
    }

    /// <summary>
    /// Start also cancels notifications, so this coroutine repeats the cancel one second after
    /// Awake.
    /// </summary>
    IEnumerator CekajSekPaOtkaziNotif()
    {
        yield return new WaitForSeconds(1f);
        Otkazi_sve_notifikacije();
    }

	public void OsveziGaleriju(string putanja_slike)
	{
		Game.mGame.OsveziGaleriju(putanja_slike);
	}

	public void Share_Photo_FB(string putanja_slike)
	{
		this.Eventi("SHARE IMAGE - Facebook");
		Game.mGame.Share_Photo_FB(putanja_slike);
	}

	public void Share_Photo_Twit(string putanja_slike, int indeks_jezika)
	{
		this.Eventi("SHARE IMAGE - Twitter");
		Game.mGame.Share_Photo_Twit(putanja_slike, indeks_jezika);
	}

	public void Share_Photo_Insta(string putanja_slike)
	{
		this.Eventi("SHARE IMAGE - Instagram");
		Game.mGame.Share_Photo_Insta(putanja_slike);
	}

	public void YouTube()
	{
		this.Eventi("SHOP - YouTube subscribe");
		Game.mGame.YouTube();
        youtubesub = true;
	}

	/// <summary>
	/// On resume (paused is false) the installed-app flags are recomputed. On pause in scene 1 with
	/// the settings screen closed, a share or YouTube tap from this session starts its reward
	/// coroutine. That coroutine pays out only while its PlayerPrefs flag is still 0, so repeated
	/// pauses pay at most once.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
        if (!paused)
            ProveriInstaliraneEksterneIgre();

        if (Application.loadedLevel == 1)
        {
            if (paused && !SettingsEkran.activeInHierarchy)
            {
                if (shareovao)
                {
                    Shareovao(string.Empty);
                }
                if (youtubesub)
                {
                    YoutubeSubscribovao(string.Empty);
                }
            }
        }

    }

    public void AutoSaveKomunikacija()
    {
        if (!SettingsEkran.activeInHierarchy)
        {
        }
    }

    private void Start()
	{
        Otkazi_sve_notifikacije();
		Proveri_Widget();
        ProveriInstaliraneEksterneIgre();
	}

    private void AmazonLegal(string s)
    {
        Podesavanja.AmazonLegal = true;
    }

    private void AmazonIlegal(string s)
    {
        Podesavanja.AmazonLegal = false;
    }

    /// <summary>
    /// StaroVremeIzlaz holds a DateTime.ToBinary value as text. When the key is missing the default
    /// is now, so ts is zero and nothing runs. Example: a time stored 45 minutes ago passes both
    /// checks, so Reklame_(1) and ProveriUpdate run, and in scene 1 the special offer check runs
    /// too. A gap of 20 minutes triggers only the first block.
    /// </summary>
    public void Resume()
	{
        DateTime now = DateTime.Now;
        // Convert.ToInt64 throws FormatException if the stored string is not a number.
        long binary = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", now.ToBinary().ToString()));
		DateTime staroVremeKojeSePamti = DateTime.FromBinary(binary);
		TimeSpan ts = now.Subtract(staroVremeKojeSePamti);
		if(ts.TotalMinutes>10)
        {
			Reklame_(1);
			ProveriUpdate();
		}

		if (ts.TotalMinutes > 30 && Application.loadedLevel == 1)
		{
			Top_Interfejs_transform.GetComponent<TopInterfejs>().Proveri_Special_Offer();
		}
	}

	public void RestorePurchase()
	{
	}

	public void Vrati_Restore(string s)
	{
	}

	public void SpecialOffer1()
	{
		Game.mGame.Kupi_Special_Offer_1();
	}

	public void SpecialOffer2()
	{
		Game.mGame.Kupi_Special_Offer_2();
	}

	public void DoubleCoins()
	{
		Game.mGame.Kupi_Double_Coins();
	}

	public void PrviItemUShopu()
	{
		Game.mGame.Kupi_Stash_of_Coins();
	}

	public void DrugiItemUShopu()
	{
		Game.mGame.Kupi_Heap_of_Coins();

	}

	public void TreciItemUShopu()
	{
		Game.mGame.Kupi_Hoard_of_Coins();
	}

	public void CetvrtiItemUShopu()
	{
		Game.mGame.Kupi_Mountain_of_Coins();
	}

	public void PetiItemUShopu()
	{
		Game.mGame.Kupi_Bank_of_Coins();
	}

	public void Lajkuj()
	{
		this.Eventi("SHOP - Lajkuj na FB");
		Game.mGame.Lajkuj();
	}

	public void InviteFriends()
	{
		// The count sent to both events is the stored invite count plus one. The stored count
		// itself goes up only in Inviteovao.
		this.Eventi_Param("SHOP - Invite Friends na FB", (PlayerPrefs.GetInt("inviteovao", 0) + 1).ToString());
		this.Eventi_Param_Int("SHOP - Invite Friends na FB", PlayerPrefs.GetInt("inviteovao", 0) + 1);
		Game.mGame.InviteFriends();
	}

	public void ShareUj()
	{
		this.Eventi("SHOP - Share this game");
		Game.mGame.ShareUj();
		shareovao = true;
	}

	public void Lajkuj_2()
	{
		Game.mGame.Lajkuj_2();
	}

	public void Tvitni()
	{
		this.Eventi("SHOP - Tweet about the game");
		Game.mGame.Tvitni(PlayerPrefs.GetInt("setovan_indeks_jezik_a", 0));
	}

	public void Tvitni_Zaprati()
	{
		this.Eventi("SHOP - Follow us on twitter");
		Game.mGame.Tvitni_Zaprati();
	}

	public void Rusko_Govno()
	{
		this.Eventi("SHOP - Follow us on VK");
		Game.mGame.Rusko_Govno();
	}

	/// <summary>
	/// Purchase callback. In scene 1 it hides the special-offer UI, logs the event and credits
	/// brojKoinaSpecialOffer1. That amount defaults to 24000, but a serialized inspector value
	/// overrides it.
	/// </summary>
	public void KupioSpecialOffer1(string s)
	{
		if (Application.loadedLevel == 1)
		{
			this.SpecialOffers.SendMessage("DeaktivirajSpecialOffer", SendMessageOptions.DontRequireReceiver);
		}
		this.Eventi("kupljenamalapromocija30");
		this.Dodaj_(brojKoinaSpecialOffer1);
	}

	public void KupioSpecialOffer2(string s)
	{
		if (Application.loadedLevel == 1)
		{
			this.SpecialOffers.SendMessage("DeaktivirajSpecialOffer", SendMessageOptions.DontRequireReceiver);
		}
		this.Eventi("kupljenavelikapromocija30");
		this.Dodaj_(brojKoinaSpecialOffer2);
	}

	public void Kupljen_Double_Coins(string s)
	{
		this.KupioDoubleCoins(s);
	}

	/// <summary>
	/// Persists double_coins = 1, which makes Reklame_ and Reklame skip their interstitial calls.
	/// Only the first end screen found, in the order checked below, gets the ProveriDoubleCoins
	/// message.
	/// </summary>
	public void KupioDoubleCoins(string s)
	{
		Podesavanja.DoubleCoins = true;
		PlayerPrefs.SetInt("double_coins", 1);
        imaNativeAdDreaming = false;
		this.Osvezi_Shop();
		this.Vrati_Restore(string.Empty);
		if (GameObject.Find("KrajEkran") != null)
		{
			GameObject.Find("KrajEkran").SendMessage("ProveriDoubleCoins", SendMessageOptions.DontRequireReceiver);
		}
		else if (GameObject.Find("KrajEkranPobedio") != null)
		{
			GameObject.Find("KrajEkranPobedio").SendMessage("ProveriDoubleCoins", SendMessageOptions.DontRequireReceiver);
		}
		else if (GameObject.Find("KrajEkranIzgubio") != null)
		{
			GameObject.Find("KrajEkranIzgubio").SendMessage("ProveriDoubleCoins", SendMessageOptions.DontRequireReceiver);
		}
		else if (GameObject.Find("Game_Over_Meni") != null)
		{
			GameObject.Find("Game_Over_Meni").SendMessage("ProveriDoubleCoins", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Each Kupljen_* callback forwards to its matching Kupio*ItemUShopu method with an empty
	/// string, so both names credit the same pack.
	/// </summary>
	public void Kupljen_Stash_of_Coins(string s)
	{
		this.KupioPrviItemUShopu(string.Empty);
	}

	public void KupioPrviItemUShopu(string s)
	{
		this.Dodaj_(this.brojKoinaPrviItem);
	}

	public void Kupljen_Heap_of_Coins(string s)
	{
		this.KupioDrugiItemUShopu(string.Empty);
	}

	public void KupioDrugiItemUShopu(string s)
	{
		this.Dodaj_(this.brojKoinaDrugiItem);
	}

	public void Kupljen_Hoard_of_Coins(string s)
	{
		this.KupioTreciItemUShopu(string.Empty);
	}

	public void KupioTreciItemUShopu(string s)
	{
		this.Dodaj_(this.brojKoinaTreciItem);
	}

	public void Kupljen_Mountain_of_Coins(string s)
	{
		this.KupioCetvrtiItemUShopu(string.Empty);
	}

	public void KupioCetvrtiItemUShopu(string s)
	{
		this.Dodaj_(this.brojKoinaCetvrtiItem);
	}

	public void Kupljen_Bank_of_Coins(string s)
	{
		this.KupioPetiItemUShopu(string.Empty);
	}

	public void KupioPetiItemUShopu(string s)
	{
		this.Dodaj_(this.brojKoinaPetiItem);
	}

	/// <summary>
	/// The new total is written to PlayerPrefs at once, and the default is 1000 when the key is
	/// missing. Example: a first purchase of the first pack gives 1000 + 10000 = 11000. The
	/// on-screen counter changes only when StvarnoDodaj messages Menadzer_Podataka.
	/// </summary>
	public void Dodaj_(int koliko_novcica)
	{
		this.ReceivedCoinsDialog.transform.GetComponent<ReceivedCoinsDijalog>().PostaviBrNovcica(koliko_novcica);
		this.ReceivedCoinsDialog.SetActive(true);
		int num = PlayerPrefs.GetInt("broj_novcica", 1000);
		num += koliko_novcica;
		PlayerPrefs.SetInt("broj_novcica", num);
	}

	public void StvarnoDodaj()
	{
		this.Menadzer_Podataka.SendMessage("Osvezi_broj_novcica");
		this.Osvezi_Shop();
		Zvuci.mZvuci.Pusti_Zvuk_28();
	}

	public void Tvitovao(string s)
	{
		// The coroutine is started by name, and it can be stopped by that name.
		base.StartCoroutine("Tvitovao_Tviter");
	}

	/// <summary>
	/// After 1.5 seconds, novcici_za_tweet is credited only if tvitovao is 0. The flag is then set
	/// to 1, so later callbacks add nothing.
	/// </summary>
	private IEnumerator Tvitovao_Tviter()
	{
		yield return new WaitForSeconds(1.5f);
		if (PlayerPrefs.GetInt("tvitovao", 0) == 0)
		{
			PlayerPrefs.SetInt("tvitovao", 1);
			this.Dodaj_(this.novcici_za_tweet);
		}
		yield break;
	}

	public void Zapratio(string s)
	{
		base.StartCoroutine("Zapratio_Tviter");
	}

	/// <summary>
	/// Uses the same one-time pattern with the zapratio flag and novcici_za_pracenje.
	/// </summary>
	private IEnumerator Zapratio_Tviter()
	{
		yield return new WaitForSeconds(1.5f);
		if (PlayerPrefs.GetInt("zapratio", 0) == 0)
		{
			PlayerPrefs.SetInt("zapratio", 1);
			this.Dodaj_(this.novcici_za_pracenje);
		}
		yield break;
	}

	public void Zapratio_na_ruskom_govnetu(string s)
	{
		base.StartCoroutine("Zapratio_Govno");
	}

	/// <summary>
	/// Uses the same one-time pattern with a 1 second wait, its own flag key and
	/// novcici_za_rusko_govno.
	/// </summary>
	private IEnumerator Zapratio_Govno()
	{
		yield return new WaitForSeconds(1f);
		if (PlayerPrefs.GetInt("zapratio_rusko_govno_korutina", 0) == 0)
		{
			PlayerPrefs.SetInt("zapratio_rusko_govno_korutina", 1);
			this.Dodaj_(this.novcici_za_rusko_govno);
		}
		yield break;
	}

	public void Shareovao(string s)
	{
		base.StartCoroutine("ShareovaoKor");
	}

	/// <summary>
	/// Uses the same one-time pattern with the shareovao PlayerPrefs key, which is separate from
	/// the shareovao field.
	/// </summary>
	private IEnumerator ShareovaoKor()
	{
		yield return new WaitForSeconds(1.5f);
		if (PlayerPrefs.GetInt("shareovao", 0) == 0)
		{
			PlayerPrefs.SetInt("shareovao", 1);
			this.Dodaj_(this.novcici_za_share);
		}
		yield break;
	}

	public void Lajkovao(string s)
	{
		base.StartCoroutine(this.LajkUvao());
	}

	/// <summary>
	/// The flag is set and the shop refreshed before the 3 second wait. A second callback during
	/// the wait finds the flag at 1 and adds nothing. The coins arrive only after the wait.
	/// </summary>
	private IEnumerator LajkUvao()
	{
		if (PlayerPrefs.GetInt("lajkovao", 0) == 0)
		{
			PlayerPrefs.SetInt("lajkovao", 1);
			this.Osvezi_Shop();
			yield return new WaitForSeconds(3f);
			this.Dodaj_(this.novcici_za_lajk);
		}
		yield break;
	}

	public void Lajkovao_2(string s)
	{
		base.StartCoroutine(this.LajkUvao_2());
	}

	/// <summary>
	/// Uses the same flow as LajkUvao under its own lajkovao_2 flag, paying the same
	/// novcici_za_lajk amount.
	/// </summary>
	private IEnumerator LajkUvao_2()
	{
		if (PlayerPrefs.GetInt("lajkovao_2", 0) == 0)
		{
			PlayerPrefs.SetInt("lajkovao_2", 1);
			this.Osvezi_Shop();
			yield return new WaitForSeconds(3f);
			this.Dodaj_(this.novcici_za_lajk);
		}
		yield break;
	}

	public void YoutubeSubscribovao(string s)
	{
		base.StartCoroutine("YoutubeSubscribovaoKor");
	}

	private IEnumerator YoutubeSubscribovaoKor()
	{
		yield return new WaitForSeconds(1.5f);
		if (PlayerPrefs.GetInt("subscribovaoYouTube", 0) == 0)
		{
			PlayerPrefs.SetInt("subscribovaoYouTube", 1);
			this.Dodaj_(this.novcici_za_youtube);
		}
		yield break;
	}

	/// <summary>
	/// This reward has no one-time flag. Every callback increments inviteovao and credits
	/// novcici_za_invite again.
	/// </summary>
	public void Inviteovao(string s)
	{
		int num = PlayerPrefs.GetInt("inviteovao", 0);
		num++;
		PlayerPrefs.SetInt("inviteovao", num);
		this.Dodaj_(this.novcici_za_invite);
		this.Osvezi_Shop();
	}

	/// <summary>
	/// Audio is muted before the video starts. Odgledan_Video and Greska_Video both restore volume
	/// 1, so success and failure each unmute.
	/// </summary>
	public void Video_Reklame()
	{
		this.Eventi("Video Reklame");
		this.UgasiZvukVideo();
		Game.mGame.Video_Reklame();
	}

	public void Proveri_Video()
	{
		Game.mGame.Proveri_Video();
	}

	/// <summary>
	/// Waits half a second, then asks the native side whether a video is available.
	/// </summary>
	private IEnumerator Proveri_Video_I_Daily_Bonus()
	{
		yield return new WaitForSeconds(0.5f);
		this.Proveri_Video();
		yield break;
	}

	/// <summary>
	/// ima_video is always stored. The shop and kovcezic are touched only in scene 1.
	/// </summary>
	public void ImaVideo(string s)
	{
		this.ima_video = true;
		if (Application.loadedLevel == 1)
		{
			this.Osvezi_Shop();
			this.kovcezic.SetActive(true);
		}
	}

	public void NemaVideo(string s)
	{
		this.ima_video = false;
		if (Application.loadedLevel == 1)
		{
			this.Osvezi_Shop();
			this.kovcezic.SetActive(false);
		}
	}

	/// <summary>
	/// Credits the video reward, then asks for availability again so the next video can be offered.
	/// </summary>
	public void Odgledan_Video(string s)
	{
		this.Dodaj_(this.novcici_za_free_video);
		this.Proveri_Video();
		this.VratiZvukPosleVidea();
	}

	public void Greska_Video(string s)
	{
		this.Proveri_Video();
		this.VratiZvukPosleVidea();
	}

	public void Osvezi_Shop()
	{
		// The refresh needs scene 1 and an active shop. DontRequireReceiver means a missing
		// handler produces no error.
		if (Application.loadedLevel == 1 && this.Shop_GO.activeInHierarchy)
		{
			this.Shop_GO.SendMessage("Proveri_Dugmice_i_Podesi", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Osvezi_Novcice()
	{
	}

	public void VratiZvukPosleVidea()
	{
		AudioListener.volume = 1f;
	}

	public void UgasiZvukVideo()
	{
		AudioListener.volume = 0f;
	}

	public void SkloniChartboost()
	{
    }

	private void Prikazan_Chartboost(string s)
	{
	}

	private void Sklonjen_Chartboost(string s)
	{
	}

	public void Proveri_Net_za_Rate()
	{
		Game.mGame.Proveri_Net_za_Rate();
	}

	public void Ima_Net_za_rate(string s)
	{
		this.is_online = true;
	}

	public void Nema_Net_za_rate(string s)
	{
		this.is_online = false;
	}

    /// <summary>
    /// Returns true when at least 30 seconds of real time have passed since the last allowed ad
    /// call. vremePrikazaReklame starts at -60, so the first call always passes. Example: after an
    /// ad at 100 s, a call at 125 s gives 25 &lt; 30, which is false; a call at 131 s is true.
    /// </summary>
    private bool OgranicenjeZaReklame()
    {
        float trenutnoVreme = Time.realtimeSinceStartup;
        Debug.Log("trenutnoVreme: " + trenutnoVreme);
        Debug.Log("razliak: " + (trenutnoVreme - vremePrikazaReklame));

        Debug.Log("vremePrikazaReklame: " + vremePrikazaReklame);

        if (trenutnoVreme - vremePrikazaReklame< 30)
        {
            return false;
        }

        return true;
    }

    public void Reklame_(int mesto_za_reklamu)
	{
        if (!OgranicenjeZaReklame())
        {
            Debug.Log("Zabranjen poziv reklame 30 sek");
            return;
        }

        Debug.Log("Reklame Unity : " + mesto_za_reklamu);
        // The timestamp is taken before the double_coins check. A request skipped because of that
        // purchase still restarts the 30 second window.
        vremePrikazaReklame = Time.realtimeSinceStartup;
        Debug.Log("vremePrikazaReklame1: " + vremePrikazaReklame);

        if (PlayerPrefs.GetInt("double_coins", 0)!=1)
        {
            Game.mGame.ChartboostReklame(mesto_za_reklamu);
        }        
	}

	/// <summary>
	/// The string argument is only logged. The slot passed on is 99 plus the loaded scene index, so
	/// scene 4 gives 103.
	/// </summary>
	public void Reklame(string mesto_za_reklamu)
	{
        if (!OgranicenjeZaReklame())
        {
            Debug.Log("Zabranjen poziv reklame 30 sek");
            return;
        }
        Debug.Log("Reklame Unity mini games : " + mesto_za_reklamu);
        vremePrikazaReklame = Time.realtimeSinceStartup;
        Debug.Log("vremePrikazaReklame2: " + vremePrikazaReklame);

        if (PlayerPrefs.GetInt("double_coins", 0) != 1)
        {
            Game.mGame.ChartboostReklame(99 + Application.loadedLevel);
        }
    }

	/// <summary>
	/// If the native interstitial flag is set and the NativeInterstitial object exists, that
	/// controller is switched on. If the flag is set but the object is missing, nothing is called.
	/// Otherwise Game is told to continue and the activity is notified through PosleUvodneReklame.
	/// </summary>
	public void ReklamePosleChartboosta(string s)
	{
        if (NativeInterstitialController.imaNativeAdInterstitial)
        {
            if (GameObject.Find("NativeInterstitial") != null)
            {
                GameObject.Find("NativeInterstitial").GetComponent<NativeInterstitialController>().Ukljuci();
            }
        }
        else
        {
            Game.mGame.ReklamePosleNativeInterstitiala();
            PosleUvodneReklame();
        }
	}

    public void Rate()
	{
		Debug.Log("Komunikacija.cs Rate()");
		Game.mGame.Rate();
	}

	public void MoreGames()
	{
		Debug.Log("Komunikacija.cs MoreGames()");
		Game.mGame.MoreApps();
	}

	public void CoolStuff()
	{
		Debug.Log("Komunikacija.cs CoolStuff()");
		Game.mGame.CoolStuff();
	}

	public void ContactUs()
	{
		Debug.Log("Komunikacija.cs ContactUs()");
		Game.mGame.ContactUs();
	}

	public void PrivacyPolicy()
	{
		Debug.Log("Komunikacija.cs PrivacyPolicy()");
		Game.mGame.PrivacyPolicy();
	}

	public void OtvoriLink(string link)
	{
		Debug.Log("Komunikacija.cs OtvoriLink()");
		Game.mGame.OtvoriLink(link);
	}

	public void Zakazi_notifikaciju_(string tekst_notifikacije, int vreme_notifikacije, int EclId)
	{
		Game.mGame.Zakazi_notifikaciju_(tekst_notifikacije, vreme_notifikacije, EclId);
	}

	public void Otkazi_sve_notifikacije()
	{
		Game.mGame.Otkazi_sve_notifikacije();
	}

	public void Eventi(string ime_eventa)
	{
		Game.mGame.Flurry_Event(ime_eventa);
		Game.mGame.Facebook_Event(ime_eventa);
	}

	public void EventiFlurry(string ime_eventa)
	{
		Game.mGame.Flurry_Event(ime_eventa);
	}

	public void Eventi_Param(string ime_eventa, string parametar)
	{
		Game.mGame.Flurry_Event_param(ime_eventa, parametar);
	}

	public void Eventi_Param_Int(string ime_eventa, int parametar)
	{
		Game.mGame.Facebook_Event_param(ime_eventa, parametar);
	}

	public void Eventi_Facebook(string ime_eventa)
	{
		Game.mGame.Facebook_Event(ime_eventa);
	}

	public void LogujDogadjaj(string ime_dogadjaja)
	{
		Game.mGame.Flurry_Event(ime_dogadjaja);
	}

	/// <summary>
	/// Each score method passes its own fixed index as the second SendScore argument. The nine
	/// methods here use indexes 0 to 8, each once.
	/// </summary>
	public void SkorZaFlappy(int skor)
	{
		Debug.Log("Skor za flappy : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor,0);
	}

	public void SkorZaFoodDrop(int skor)
	{
		Debug.Log("Skor za food drop je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor,1);
    }

	public void WatchOutScore(int skor)
	{		
		Debug.Log("Skor za watch out je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor, 2);
    }

	public void ScorezaCatSpikes(int skor)
	{
		Debug.Log("Skor za cat spikes je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor, 3);
    }

	public void ScorezaJump(int skor)
	{
		Debug.Log("Skor za jump je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor, 4);
    }

	public void SkorZaMastermind(int skor)
	{
		Debug.Log("Skor za mastermind je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor, 5);
    }

    public void ScoreZaSmash(int skor)
    {
        Debug.Log("Score Za Smash je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor, 7);
    }

    public void ScoreZaEggs(int skor)
    {
        Debug.Log("Score Za Eggs je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor, 8);
    }

    public void ScoreZaBubble(int skor)
    {
        Debug.Log("Score Za Eggs je : " + skor);
        GplaySkripta.GetComponent<GPlaySkripta>().SendScore(skor, 6);
    }

	/// <summary>
	/// All five flags are cleared before querying. An app removed since the last check therefore
	/// reads false after the next Start or resume.
	/// </summary>
	private void ProveriInstaliraneEksterneIgre()
	{
		ima_oscar = false;
		ima_masha = false;
		ima_emma = false;
		ima_zub = false;
        ima_pregnantEmma = false;
        if (this.IsAppInstalled(pregnantEmma))
        {
            ima_pregnantEmma = true;
        }

        if (this.IsAppInstalled(oscar))
        {
            ima_oscar = true;
        }
        if (this.IsAppInstalled(masha))
        {
            ima_masha = true;
        }
        if (this.IsAppInstalled(emma))
        {
            ima_emma = true;
        }
        if (this.IsAppInstalled(zub))
        {
            ima_zub = true;
        }
    }

	/// <summary>
	/// Android's getLaunchIntentForPackage returns null when the package has no launch intent,
	/// which includes not being installed. A Java exception is logged and also counts as not
	/// installed.
	/// </summary>
	public bool IsAppInstalled(string bundleID)
	{
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");

        Debug.Log(" ********LaunchOtherApp ");

        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        if (launchIntent == null)
            return false;
        else
            return true;
    }

	/// <summary>
	/// These static flags are set by native callbacks, so other scripts can read them without a
	/// reference to this component.
	/// </summary>
	public void ImaFacebookApp(string s)
	{
		Komunikacija.ima_facebook_app = true;
	}

	public void NemaFacebookApp(string s)
	{
		Komunikacija.ima_facebook_app = false;
	}

	public void ImaTwitterApp(string s)
	{
		Komunikacija.ima_twitter_app = true;
	}

	public void NemaTwitterApp(string s)
	{
		Komunikacija.ima_twitter_app = false;
	}

	public void ImaInstagramApp(string s)
	{
		Komunikacija.ima_instagram_app = true;
	}

	public void NemaInstagramApp(string s)
	{
		Komunikacija.ima_instagram_app = false;
	}

	public void ImaVKApp(string s)
	{
		Komunikacija.ima_vk_app = true;
	}

	public void NemaVKApp(string s)
	{
		Komunikacija.ima_vk_app = false;
	}

	public void ImaYoutubeApp(string s)
	{
		Komunikacija.ima_youtube_app = true;
	}

	public void NemaYoutubeApp(string s)
	{
		Komunikacija.ima_youtube_app = false;
	}

	public void PumpUpVolume(string s)
	{
		TopInterfejs.prikaziPumpUpDijalog = true;
	}

	public void OtvoriIgru(string link)
	{
		Game.mGame.OtvoriLinkIgra(link);
	}

	public void OtvoriMail(string atresa)
	{
		Game.mGame.OtvoriMail(atresa);
	}

	/// <summary>
	/// Mirrors Podesavanja.widget_on to the native side. It runs once from Start.
	/// </summary>
	public void Proveri_Widget()
	{
		if (Podesavanja.widget_on)
		{
			this.Ukljuci_Widget();
		}
		else
		{
			this.Iskljuci_Widget();
		}
	}

	public void Ukljuci_Widget()
	{
		Game.mGame.Ukljuci_Widget();
	}

	public void Iskljuci_Widget()
	{
		Game.mGame.Iskljuci_Widget();
	}

	public void LoadujMiniGamesReklamu()
	{
		Game.mGame.LoadujMiniGamesReklamu();
	}

	public void ZabraniChathead()
	{
		Game.mGame.ZabraniChathead();
	}

	/// <summary>
	/// Cloud save and load go through GPlaySkripta, and only in scene 1.
	/// </summary>
	public void SaveGameKomunikacija()
	{
		if (Application.loadedLevel == 1)
		{
			Debug.Log("Komunikacija.cs -> Save Game ");
            GplaySkripta.GetComponent<GPlaySkripta>()._SaveToCloud();       
        }

    }

	public void LoadGame()
	{
        if (Application.loadedLevel == 1)
        {
            Debug.Log("Komunikacija.cs -> Load Game ");
            GplaySkripta.GetComponent<GPlaySkripta>()._LoadFromCloud();
        }


    }

    public void LoadujIgruUnity(string putanja)
    {
    }

	/// <summary>
	/// The button index is 1-based, so button 1 reads putanjaFajla0. The literal "null" is the
	/// default for a missing key and means no file is loaded.
	/// </summary>
	public void LoadujIgruKomunikacijaIos(int indeks_dugmeta)
	{
		string putanja = PlayerPrefs.GetString("putanjaFajla" + (indeks_dugmeta - 1), "null");
		Debug.Log("Loaduje fajl : " + putanja);
		if (putanja != "null")
		{
			this.LoadujIgruUnity(putanja);
		}
	}

	public void ProveriUpdate()
	{
		Game.mGame.ProveriUpdate();
	}

	/// <summary>
	/// Only the scene 1 update banner reacts.
	/// </summary>
	public void ImaUpdate(string s)
	{
		if (Application.loadedLevel == 1)
		{
			this.UpdateBanner.GetComponent<UpdateBanner>().ImaUpdate();
		}
	}

	public void NemaUpdate(string s)
	{
		if (Application.loadedLevel == 1)
		{
			this.UpdateBanner.GetComponent<UpdateBanner>().NemaUpdate();
		}
	}

	public void UpdateUjIgru()
	{
		Game.mGame.UpdateUjIgru();
	}

	/// <summary>
	/// Language changes reach the Lokalizacija object only in scenes 0 and 1.
	/// </summary>
	public void PromeniJezikECL(string ime_jezika)
	{
		if (Application.loadedLevel == 0 || Application.loadedLevel == 1)
		{
			GameObject.Find("Lokalizacija").SendMessage("PromeniJezikECL", ime_jezika);
		}
	}

	/// <summary>
	/// Stores one price per callback under cenaSaStorea plus brojac, in arrival order. Example: the
	/// sixth call writes cenaSaStorea5 and brojac becomes 6, which exceeds 5, so the shop refreshes
	/// in scene 1. Every later call refreshes it too.
	/// </summary>
	public void HvataCeneSaStora(string cena)
	{
		PlayerPrefs.SetString("cenaSaStorea" + this.brojac, cena);
		this.brojac++;
		if (this.brojac > 5 && Application.loadedLevel == 1)
		{
			this.Osvezi_Shop();
		}
	}

	/// <summary>
	/// Expects the currency followed by eight prices, all separated by "|". With fewer than nine
	/// parts an index throws IndexOutOfRangeException before any PlayerPrefs write. Parts after the
	/// ninth are ignored. It uses the same price keys as HvataCeneSaStora.
	/// </summary>
	public void Hvata_Cene_Sa_Stora(string cene)
	{
		string[] array = cene.Split(new string[]
		{
			"|"
		}, StringSplitOptions.None);
		string valuta = array[0];
		string cena0 = array[1];
		string cena1 = array[2];
		string cena2 = array[3];
		string cena3 = array[4];
		string cena4 = array[5];
		string cena5 = array[6];
		string cena6 = array[7];
		string cena7 = array[8];
		PlayerPrefs.SetString("store_valuta", valuta);
		PlayerPrefs.SetString("cenaSaStorea0", cena0);
		PlayerPrefs.SetString("cenaSaStorea1", cena1);
		PlayerPrefs.SetString("cenaSaStorea2", cena2);
		PlayerPrefs.SetString("cenaSaStorea3", cena3);
		PlayerPrefs.SetString("cenaSaStorea4", cena4);
		PlayerPrefs.SetString("cenaSaStorea5", cena5);
		PlayerPrefs.SetString("cenaSaStorea6", cena6);
		PlayerPrefs.SetString("cenaSaStorea7", cena7);
		if (Application.loadedLevel == 1)
		{
			this.Osvezi_Shop();
		}
	}

	public void Proveri_Mikrofon()
	{
		if (Komunikacija.CheckMicPermision())
		{
		}
	}

	public void Proveri_Daily_Bonus(string s)
	{
		Debug.Log("Komunikacija.cs -> Proveri_Daily_Bonus(string s)");
	}

	public void UcitajProgresString(string s)
	{
		Debug.Log("Komunikacija.cs -> public void UcitajProgresString(string s)");
	}

	public void PodesiDijalogCaluda(string s)
	{
		Debug.Log("Komunikacija.cs -> public void PodesiDijalogCaluda(string s)");
	}

	/// <summary>
	/// Saves the pre-permission flag, then TraziPermisijuZaNotifikacije marks the full permission
	/// as granted as well. Both PlayerPrefs keys end at 1.
	/// </summary>
	public void ProsoPredPermisijuNotif(string s)
	{
		Komunikacija.prosoPredPermisijuZaNotifikacije = true;
		PlayerPrefs.SetInt("predpermisijaNotif", 1);
		this.TraziPermisijuZaNotifikacije();
	}

	public void IzSistemaTraziPredPermisiju(string s)
	{
		GameObject.Find("Spavaca_soba").SendMessage("AktivirajDijalogPermisija", SendMessageOptions.DontRequireReceiver);
	}

	public void ProsoPermisijuNotif(string s)
	{
		Komunikacija.prosoPermisijuZaNotifikacije = true;
		PlayerPrefs.SetInt("permisijaNotif", 1);
	}

	/// <summary>
	/// Restores the static permission flags from PlayerPrefs. It only ever sets them to true and
	/// never clears them.
	/// </summary>
	public void ProveriLokPermisijuZaNotif()
	{
		if (PlayerPrefs.GetInt("predpermisijaNotif", 0) == 1)
		{
			Komunikacija.prosoPredPermisijuZaNotifikacije = true;
		}
		if (PlayerPrefs.GetInt("permisijaNotif", 0) == 1)
		{
			Komunikacija.prosoPermisijuZaNotifikacije = true;
		}
	}

	public void TraziPermisijuZaNotifikacije()
	{
		this.ProsoPermisijuNotif(string.Empty);
	}

	public void TraziPredPermisijuZaNotifikacije()
	{
	}

	public void ForceToSpeaker(string s)
	{
	}

    private void InitializeNativeAll()
    {
    }

	/// <summary>
	/// Calls a Java method of the same name on the current activity and returns its bool. The
	/// string argument is passed through as given.
	/// </summary>
	public static bool CheckMicPermision()
	{
		bool result = false;
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				result = androidJavaObject.Call<bool>("CheckMicPermision", new object[]{"aaa"});
			}
		}
		return result;
	}

	/// <summary>
	/// Only the "microphone" argument is handled. The intro scene load and the microphone test
	/// button each run only if their object exists.
	/// </summary>
	public void ImaPermisiju(string arg)
	{
		Debug.Log("********** ImaPermisiju: " + arg);
		if (arg == "microphone")
		{
			if (GameObject.Find("ZaIntroTest") != null)
			{
				GameObject.Find("ZaIntroTest").GetComponent<ZaIntroTest>().UcitajScenu();
			}
			if (GameObject.Find("Dugme_Slusaj") != null)
			{
				GameObject.Find("Dugme_Slusaj").GetComponent<Test_za_mikrofon>().ImaMikrofon("da");
			}
		}
	}

	/// <summary>
	/// Mirrors ImaPermisiju but reports the negative result to Dugme_Slusaj.
	/// </summary>
	public void NemaPermisiju(string arg)
	{
		Debug.Log("********** NemaPermisiju: " + arg);
		if (arg == "microphone")
		{
			if (GameObject.Find("ZaIntroTest") != null)
			{
				GameObject.Find("ZaIntroTest").GetComponent<ZaIntroTest>().UcitajScenu();
			}
			if (GameObject.Find("Dugme_Slusaj") != null)
			{
				GameObject.Find("Dugme_Slusaj").GetComponent<Test_za_mikrofon>().NemaMikrofon("jok more");
			}
		}
	}

	/// <summary>
	/// Shows the first Android microphone screen only for the "microphone" argument.
	/// PrikaziDrugiDijalog does the same with the second screen.
	/// </summary>
	public void PrikaziPrviDijalog(string arg)
	{
		Debug.Log("********** PrikaziPrviDijalog: " + arg);
		if (arg == "microphone")
		{
			this.mikrofonEkranAndroid.SetActive(true);
		}
	}

	public void PrikaziDrugiDijalog(string arg)
	{
		Debug.Log("********** PrikaziDrugiDijalog: " + arg);
		if (arg == "microphone")
		{
			this.mikrofonEkranAndroid2.SetActive(true);
		}
	}

	public void PozoviPermisijuExternalStorage()
	{
	}

	public void PozoviPermisijuMicrophone()
	{
		this.RazneFunkcije("PozoviPermisijuMicrophone");
	}

	public void GoToSettingsExternalStorage()
	{
	}

	public void GoToSettingsMicrophone()
	{
		this.RazneFunkcije("GoToSettingsMicrophone");
	}

	public void ProveriPermisijuExternalStorage()
	{
	}

	/// <summary>
	/// Makes sure the NativeAdImage directory exists and writes a 256x256 RGB24 PNG at the logo
	/// path, so a file is present there. It then passes that path to the activity.
	/// </summary>
	private void PodesiPutanjeZaNativeAd()
	{
		Komunikacija.putanjaDoLogoaDreamingCloud = Application.persistentDataPath + "/NativeAdImage/logo_dreaming.png";
		if (!Directory.Exists(Application.persistentDataPath + "/NativeAdImage"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/NativeAdImage");
		}
		Texture2D texture2D = new Texture2D(256, 256, TextureFormat.RGB24, false);
		byte[] bytes = texture2D.EncodeToPNG();
		File.WriteAllBytes(Komunikacija.putanjaDoLogoaDreamingCloud, bytes);
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("PodesiPutanjuZaNativeAdLogo", new object[]
				{
					Komunikacija.putanjaDoLogoaDreamingCloud
				});
			}
		}
		Debug.Log("Steluje putanje na: " + Komunikacija.putanjaDoLogoaDreamingCloud);
	}

	public void OtvoriNativeAd()
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("OtvoriNativeAd", new object[]
				{
					"sss"
				});
			}
		}
    }

	/// <summary>
	/// Generic bridge: it sends a command name to the activity together with the saved language.
	/// That language defaults to "Engleski".
	/// </summary>
	public void RazneFunkcije(string arg)
	{
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("RazneFunkcije", new object[]
				{
					arg,
					PlayerPrefs.GetString("setovan_jezik", "Engleski")
				});
			}
		}
	}

	public void ProveriReklame()
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("ProveriSveReklame", new object[]
				{
					"aaa"
				});
			}
		}
	}

	/// <summary>
	/// Only the exact string "ima" marks an interstitial as available; any other value clears the
	/// flag.
	/// </summary>
	public void ImaInterstitial(string s)
	{
		if (s == "ima")
		{
			this.ima_Interstitial = true;
		}
		else
		{
			this.ima_Interstitial = false;
		}
	}

	/// <summary>
	/// True when either the regular interstitial or the native interstitial reports availability.
	/// </summary>
	public bool JelImaInterstitial()
	{
		if (this.ima_Interstitial)
		{
			return true;
		}
		if (NativeInterstitialController.imaNativeAdInterstitial)
			return true;
		return false;
	}

	/// <summary>
	/// Stopping by name before restarting leaves at most one pending coroutine after repeated
	/// calls. This works because the coroutine is started by its name.
	/// </summary>
	public void KrajNativeInterstitial()
	{
		this.StopCoroutine("PosleUvodneReklameKor");
		this.StartCoroutine("PosleUvodneReklameKor");
	}

    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale. The activity is notified only while build
    /// scene 0 is active.
    /// </summary>
    private IEnumerator PosleUvodneReklameKor()
	{
		yield return new WaitForSecondsRealtime(0.2f);
		Podesavanja.NativeInterstitialOn = false;
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
		{
			this.PosleUvodneReklame();
		}
		yield break;
	}

	/// <summary>
	/// Tells the current Android activity through UpaljenUnity that Unity may continue. It is
	/// reached from the native interstitial end, the ad fallback and the scene 0 ad callback.
	/// </summary>
	public void PosleUvodneReklame()
	{
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				androidJavaObject.Call("UpaljenUnity", new object[]
				{
					"asd"
				});
			}
		}
	}

	/// <summary>
	/// An ad report in scene 0 also releases the activity through PosleUvodneReklame.
	/// </summary>
	public void ChartboostPrikazujeReklamu(string s)
	{
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
		{
			this.PosleUvodneReklame();
		}
	}

	/// <summary>
	/// Singleton reference set in Awake.
	/// </summary>
	public static Komunikacija Sistem;

	public GameObject zaIntroTest;

	public GameObject mikrofonEkranAndroid;

	public GameObject mikrofonEkranAndroid2;

	public float volumeLevel = -1f;

	private static bool podesiPutanjuJednom = true;

    /// <summary>
    /// Set by YouTube and read on pause to trigger the subscription reward.
    /// </summary>
    private bool youtubesub;

	public GameObject SettingsEkran;

	public Transform Top_Interfejs_transform;

	public GameObject SpecialOffers;

	public GameObject Menadzer_Podataka;

	public GameObject ReceivedCoinsDialog;

	/// <summary>
	/// The pack amounts are private, so the inspector cannot change them. The public special-offer
	/// and reward amounts below are serialized, so inspector values replace these defaults.
	/// </summary>
	private int brojKoinaPrviItem = 10000;

	private int brojKoinaDrugiItem = 45000;

	private int brojKoinaTreciItem = 100000;

	private int brojKoinaCetvrtiItem = 220000;

	private int brojKoinaPetiItem = 650000;

	public int brojKoinaSpecialOffer1 = 24000;

	public int brojKoinaSpecialOffer2 = 120000;

	public int novcici_za_tweet = 200;

	public int novcici_za_pracenje = 150;

	public int novcici_za_rusko_govno = 200;

	public int novcici_za_lajk = 200;

	public int novcici_za_free_video = 200;

	public int novcici_za_share = 150;

	public int novcici_za_youtube = 100;

	public int novcici_za_invite = 300;

	public Transform EnergyKontroler;

	/// <summary>
	/// Set by ShareUj and read on pause to trigger the share reward.
	/// </summary>
	private bool shareovao;

	public GameObject kovcezic;

	public GameObject Shop_GO;

    public bool Chartboost;

    public bool ima_video;

    public bool is_online;

    private bool proveriPermisijePosleNativea;

	public Transform GplaySkripta;

	public static bool ima_facebook_app;

	public static bool ima_twitter_app;

	public static bool ima_instagram_app;

	public static bool ima_vk_app;

	public static bool ima_youtube_app;

	public static bool ima_oscar;

	public static bool ima_masha;

	public static bool ima_emma;

	public static bool ima_zub;

	public static bool ima_pregnantEmma;

	/// <summary>
	/// Package names checked by IsAppInstalled in ProveriInstaliraneEksterneIgre.
	/// </summary>
	public static string oscar = "com.oscarthecat.myvirtualpet";

	public static string masha = "com.mashathedog.myvirtualpet";

	public static string emma = "com.mycatemma.virtualpet";

	public static string zub = "com.mytooth.virtualpet";

    public static string pregnantEmma = "com.pregnantcatemma.virtualpet";

    public Transform UpdateBanner;

	/// <summary>
	/// Running index for HvataCeneSaStora. The shown code only increments it.
	/// </summary>
	private int brojac;

	/// <summary>
	/// Static notification-permission state, restored by ProveriLokPermisijuZaNotif.
	/// </summary>
	public static bool prosoPredPermisijuZaNotifikacije = false;

	public static bool prosoPermisijuZaNotifikacije = false;

	public static string putanjaDoLogoaDreamingCloud = string.Empty;

	public static string adtitleFaceDreaming = "FacebookTestAdFacebookTestAdFacebookTestAdFacebookTestAdFacebookTestAd";

	public static string adCalltoActionFaceDreaming = "InstallnowInstallnowInstallnowInstallnowInstallnowInstallnow";

	public static string adAdChoiceUrlDreaming = string.Empty;

	public static string adBodyDreaming = string.Empty;

	/// <summary>
	/// Cleared when double coins is bought.
	/// </summary>
	public static bool imaNativeAdDreaming = false;

	private bool ima_Interstitial;

	/// <summary>
	/// Real-time stamp of the last allowed ad call. It starts at -60 so the first request passes
	/// the 30 second limit.
	/// </summary>
	private static float vremePrikazaReklame = -60f;
}
