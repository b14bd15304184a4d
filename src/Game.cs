/*
 * Bridges Unity code and the Android activity. Outgoing methods each call a named method on
 * UnityPlayer's currentActivity through one of the Android_Funkcija_* helpers, covering sharing,
 * links, ads, rating, analytics events, notifications, widgets, in-app purchases and update
 * checks. Incoming methods each take one string and forward it, or an empty string, to
 * Komunikacija.Sistem. Awake keeps a single persistent instance in the static mGame.
 */
using UnityEngine;

public class Game: MonoBehaviour {
	/// <summary>
	/// Set by the first instance to run Awake; any later instance destroys its own GameObject
	/// instead.
	/// </summary>
	public static Game mGame;

	/// <summary>
	/// The image path is passed to Java unchanged.
	/// </summary>
	public void OsveziGaleriju(string putanja_slike)
	{
		Android_Funkcija_String("OsveziGaleriju",putanja_slike);
	}
	public void Share_Photo_FB(string putanja_slike)
	{
		Android_Funkcija_String("Share_Photo_FB",putanja_slike);
	}
	public void Share_Photo_Twit(string putanja_slike, int indeks_jezika)
	{
		// Besides the path, the Twitter share passes the language index as a second, int argument.
		Android_Funkcija_String_Int_Param("Share_Photo_Twit",putanja_slike,indeks_jezika);
	}
	public void Share_Photo_Insta(string putanja_slike)
	{
		Android_Funkcija_String("Share_Photo_Insta",putanja_slike);
	}
	public void YouTube()
	{
		Debug.Log("----------------->Poziva iz Unity-ja vs_YTSubscribe");
		Android_Funkcija_Simple ("YouTubeFja");
	}
	
	/// <summary>
	/// The int selects the ad placement and is passed through as is.
	/// </summary>
	public void ChartboostReklame(int mesto_za_reklamu)
	{
		Debug.Log("f-ja :  Reklame(),  iz skripte Game.cs za mesto : "+mesto_za_reklamu);
		Android_Funkcija_Int ("Reklame",mesto_za_reklamu);
	}
	public void ReklamePosleNativeInterstitiala()
	{
		Android_Funkcija_Simple ("ReklamePosleNativeInterstitiala");
	}
	
	public void MoreApps()
	{
		Debug.Log("f-ja :  MoreApps(),  iz skripte Game.cs");
		Android_Funkcija_Simple ("MoreApps");
	}
	public void Proveri_Net_za_Rate()
	{
		Android_Funkcija_Simple ("Proveri_Net_za_Rate");
	}
	public void Rate()
	{
		Android_Funkcija_Simple ("Rate");
	}
	public void CoolStuff()
	{
		Android_Funkcija_Simple ("CoolStuff");
	}
	public void ContactUs()
	{
		Android_Funkcija_Simple ("ContactUs");
	}
	/// <summary>
	/// Routes a fixed address through OtvoriLink, so the Java side opens it.
	/// </summary>
	public void PrivacyPolicy()
	{
		OtvoriLink("http://example-studio.example/privacy-policy/");
	}
	public void OtvoriLink(string link)
	{
		Android_Funkcija_String("OtvoriLink",link);
		
	}
	public void OtvoriLinkIgra(string link)
	{
		Android_Funkcija_String("OtvoriLinkIgra",link);
		
	}
	public void OtvoriMail(string link)
	{
		Android_Funkcija_String("OtvoriMail",link);				
	}
	/// <summary>
	/// Empty: selecting a language has no effect through this method.
	/// </summary>
	public void SelektovanJezik(string ime_jezika)
	{
		
	}
	public void Video_Reklame()
	{
		Android_Funkcija_Simple("Video_Reklame");
	}
	public void Proveri_Video()
	{
		Android_Funkcija_Simple ("Proveri_Video");
	}
	
	public void Lajkuj()
	{
		Android_Funkcija_Simple("Lajkuj");
	}
	
	
	public void InviteFriends()
	{
		Android_Funkcija_Simple("InviteFriends");
	}
	
	public void ShareUj()
	{
		Android_Funkcija_Simple("ShareUj");
	}
	
	public void Lajkuj_2()
	{
		Android_Funkcija_Simple("Lajkuj_2");
	}
	//Twit u igricama
	public void Tvitni(int indeks_jezika)
	{
		Android_Funkcija_Int("Tvitni",indeks_jezika);
	}
		
	public void Tvitni_Zaprati()
	{
		Android_Funkcija_Simple("Tvitni_Zaprati");
	}
	
	public void Rusko_Govno()
	{
		Android_Funkcija_Simple("Rusko_Govno");
	}
	
	/// <summary>
	/// Facebook events carry an int parameter, while Flurry_Event_param below carries a second
	/// string.
	/// </summary>
	public void Facebook_Event_param(string poruka,int param)
	{
		Android_Funkcija_String_Int_Param("Facebook_Event_param",poruka,param);
	}
	public void Facebook_Event(string poruka)
	{
		Android_Funkcija_String("Facebook_Event",poruka);
	}
	public void Flurry_Event_param(string poruka,string param)
    {
	  Android_Funkcija_String_2_Param("Flurry_Event_param",poruka,param);
	 }
	 public void Flurry_Event(string poruka)
	{
		Android_Funkcija_String("Flurry_Event",poruka);
	}
    
	
	public void Otkazi_sve_notifikacije()
	{
		Android_Funkcija_Simple ("Otkazi_sve_notifikacije");
	}
	
	/// <summary>
	/// Converts the target time into whole seconds from now, truncating toward zero; a time now or
	/// in the past sends nothing. For example, a time 90.7 s ahead sends 90.
	/// </summary>
	public void Zakazi_notifikaciju(string tekst_notifikacije, System.DateTime vreme_notifikacije,int tip_notifikacije)
	{
		int odbrojano_vreme = (int)vreme_notifikacije.Subtract (System.DateTime.Now).TotalSeconds; 
		if(odbrojano_vreme>0)
		{
			using(var javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(var activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("Zakazi_notifikaciju",tekst_notifikacije, odbrojano_vreme,tip_notifikacije);
				}
			}
			
		}
		
	}
	/// <summary>
	/// Takes a delay already in seconds plus an id, and calls a different Java method whose name
	/// has a leading underscore. A delay of zero or less sends nothing.
	/// </summary>
	public void Zakazi_notifikaciju_(string tekst_notifikacije, int vreme_notifikacije, int EclId)
	{
		if(vreme_notifikacije>0)
		{
			using(var javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))//neki paket
			{
				using(var activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))//glavna aktivnost
				{
					//kao da zovemo funkciju iz glavne aktivnosti
					activity.Call("_Zakazi_notifikaciju",tekst_notifikacije, vreme_notifikacije, EclId);
				}
			}
			
		}
		
	}
    public void Skloni_Reklamu()
    {
        Android_Funkcija_Simple("Skloni_Reklamu");
    }
	public void Proveri_Net_Za_Daily_Bonus()
	{
		Android_Funkcija_Simple ("Proveri_Net_Za_Daily_Bonus");
	}
	
	public void Ukljuci_Widget()
	{
		Android_Funkcija_Simple ("Ukljuci_Widget");
	}
	public void Iskljuci_Widget()
	{
		Android_Funkcija_Simple ("Iskljuci_Widget");
	}

	public void LoadujMiniGamesReklamu()
	{
		// The Java method is named differently from this C# method.
		Android_Funkcija_Simple ("LoadujInterstitialMiniGames");
	}

	


	/// <summary>
	/// Each purchase method passes a product id to one Java method: coin packs and special offers
	/// use KupiConsumableInApp, while Kupi_Double_Coins uses KupiDurableInApp. The Kupio* methods
	/// further down forward purchase results.
	/// </summary>
	public void Kupi_Bank_of_Coins()
	{
		Debug.Log("f-ja :  Kupi_Bank_of_Coins(),  iz skripte Game.cs -> nakon uspesne kupovine treba da se iz skripte Komunikacija.cs pozove f-ja void Kupljen_Bank_of_Coins(string s)");
		Android_Funkcija_String("KupiConsumableInApp","bankofcoins");
	}
	public void Kupi_Mountain_of_Coins()
	{
		Android_Funkcija_String("KupiConsumableInApp","mountainofcoins");
	}
	public void Kupi_Hoard_of_Coins()
	{
		Android_Funkcija_String("KupiConsumableInApp","hoardofcoins");
	}
	public void Kupi_Heap_of_Coins()
	{
		Android_Funkcija_String("KupiConsumableInApp","heapofcoins");
	}
	public void Kupi_Stash_of_Coins()
	{
		Android_Funkcija_String("KupiConsumableInApp","stashofcoins");
	}
	public void Kupi_Double_Coins()
	{
		Android_Funkcija_String("KupiDurableInApp","doublecoins");
	}
	public void Kupi_Special_Offer_1()
	{
		Android_Funkcija_String("KupiConsumableInApp","specialoffer1");
	}
	public void Kupi_Special_Offer_2()
	{
		Android_Funkcija_String("KupiConsumableInApp","specialoffer2");
	}
	
	/// <summary>
	/// The first instance survives scene loads and becomes mGame. Any later copy, such as one from
	/// reloading a scene that contains this object, destroys its own GameObject so only one
	/// remains.
	/// </summary>
	void Awake()
	{
		if(!mGame)
		{
			DontDestroyOnLoad(this.gameObject);
			mGame=this;
		}
		else if(mGame!=this)
		{
			Destroy(this.gameObject);
		}
	}
	
	
	/// <summary>
	/// Each call looks up currentActivity again and disposes both Java references through using, so
	/// nothing is cached between calls.
	/// </summary>
	public void Android_Funkcija_Simple(string ime_funkcije)
	{
		using(var javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))//neki paket
		{
			using(var activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))//glavna aktivnost
			{
				activity.Call(ime_funkcije);
			}
		}
	}
	
	/// <summary>
	/// Arguments follow the method name in order, so the Java method must accept matching parameter
	/// types.
	/// </summary>
	public void Android_Funkcija_Int(string ime_funkcije,int parametar)
	{
		using(var javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))//neki paket
		{
			using(var activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))//glavna aktivnost
			{
				activity.Call(ime_funkcije,parametar);				
			}
		}
	}
	public void Android_Funkcija_String(string ime_funkcije,string parametar)
	{
		using(var javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))//neki paket
		{
			using(var activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))//glavna aktivnost
			{					
				activity.Call(ime_funkcije,parametar);				
			}
		}
	}
	/// <summary>
	/// Two string arguments, as used by Flurry_Event_param.
	/// </summary>
	public void Android_Funkcija_String_2_Param(string ime_funkcije,string parametar, string parametar_2)
	{
		using(var javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))//neki paket
		{
			using(var activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))//glavna aktivnost
			{					
				activity.Call(ime_funkcije,parametar,parametar_2);				
			}
		}
	}
	/// <summary>
	/// A string followed by an int, as used by the Twitter photo share and the Facebook event with
	/// a parameter.
	/// </summary>
	public void Android_Funkcija_String_Int_Param(string ime_funkcije,string parametar, int parametar_2)
	{
		using(var javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))//neki paket
		{
			using(var activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))//glavna aktivnost
			{					
				activity.Call(ime_funkcije,parametar,parametar_2);				
			}
		}
	}
    public void ZabraniChathead()
	{
		Android_Funkcija_Simple("ZabraniChathead");
	}

	public void ProveriUpdate()
	{
		Android_Funkcija_Simple("ProveriUpdate");
	}

	public void UpdateUjIgru()
	{
		Android_Funkcija_Simple("UpdateUjIgru");
	}

	/// <summary>
	/// Empty; calling it has no effect.
	/// </summary>
	public void UnityUcitaoScenu1()
	{
	}
			

	//------------------------------------------------------------------
	
	public void KupioDoubleCoins(string s)
	{
        // Each incoming method from here down passes its string unchanged to the same-named method
        // on Komunikacija.Sistem, except for the coin-pack results.
        Komunikacija.Sistem.KupioDoubleCoins(s);
	}
	public void Tvitovao(string s)
	{
        Komunikacija.Sistem.Tvitovao(s);
	}
	public void Zapratio(string s)
	{
        Komunikacija.Sistem.Zapratio(s);
	}

	public void Zapratio_na_ruskom_govnetu(string s)
	{
        Komunikacija.Sistem.Zapratio_na_ruskom_govnetu(s);
	}

	public void Shareovao(string s)
	{
        Komunikacija.Sistem.Shareovao(s);
	}
	public void Lajkovao(string s)
	{
        Komunikacija.Sistem.Lajkovao(s);
	}
	public void Lajkovao_2(string s)
	{
        Komunikacija.Sistem.Lajkovao_2(s);
	}
	
	public void YoutubeSubscribovao(string s)
	{
        Komunikacija.Sistem.YoutubeSubscribovao(s);
	}
	public void Inviteovao(string s)
	{
        Komunikacija.Sistem.Inviteovao(s);
	}
	
	public void Ima_Net_za_rate(string s)
	{
        Komunikacija.Sistem.Ima_Net_za_rate(s);
	}
	public void Nema_Net_za_rate(string s)
	{
        Komunikacija.Sistem.Nema_Net_za_rate(s);
	}
	
	public void ImaFacebookApp(string s)
	{
        Komunikacija.Sistem.ImaFacebookApp(s);
  	}
	
	public void NemaFacebookApp(string s)
	{
        Komunikacija.Sistem.NemaFacebookApp(s);
  	}
	
	public void ImaTwitterApp(string s)
	{
        Komunikacija.Sistem.ImaTwitterApp(s);
	}
	
	public void NemaTwitterApp(string s)
	{
        Komunikacija.Sistem.NemaTwitterApp(s);
	}
	
	public void ImaInstagramApp(string s)
	{
        Komunikacija.Sistem.ImaInstagramApp(s);
	}
	
	public void NemaInstagramApp(string s)
	{
        Komunikacija.Sistem.NemaInstagramApp(s);
	}
	
	public void ImaVKApp(string s)
	{
        Komunikacija.Sistem.ImaVKApp(s);
    }
	
	public void NemaVKApp(string s)
	{
        Komunikacija.Sistem.NemaVKApp(s);
    }
	
	public void PumpUpVolume(string s)
	{
        Komunikacija.Sistem.PumpUpVolume(s);
    }
	
	public void ImaUpdate(string s)
	{
        Komunikacija.Sistem.ImaUpdate(s);
    }
	
	public void NemaUpdate(string s)
	{
        Komunikacija.Sistem.NemaUpdate(s);
    }
	
	public void PromeniJezikECL(string s)
	{
        Komunikacija.Sistem.PromeniJezikECL(s);
	}
	
	
	/// <summary>
	/// Coin-pack results drop the argument and send an empty string. Stash, heap, hoard, mountain
	/// and bank map in that order to the first through fifth shop items.
	/// </summary>
	public void KupioStashOfCoins(string s)
	{
        Komunikacija.Sistem.KupioPrviItemUShopu(string.Empty);
    }
	
	public void KupioHeapOfCoins(string s)
	{
        Komunikacija.Sistem.KupioDrugiItemUShopu(string.Empty);
    }
	
	public void KupioHoardOfCoins(string s)
	{
        Komunikacija.Sistem.KupioTreciItemUShopu(string.Empty);
    }
	
	public void KupioMountainOfCoins(string s)
	{
        Komunikacija.Sistem.KupioCetvrtiItemUShopu(string.Empty);
    }
	
	public void KupioBankOfCoins(string s)
	{
        Komunikacija.Sistem.KupioPetiItemUShopu(string.Empty);
    }
	
	
	/// <summary>
	/// Prices from the store are forwarded exactly as received.
	/// </summary>
	public void Hvata_Cene_Sa_Stora(string s)
	{
        Komunikacija.Sistem.Hvata_Cene_Sa_Stora(s);
	}
}
