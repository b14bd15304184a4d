/*
 * Keeps four need meters for a character, each an integer from 0 to 100: fun (energijaDnevnaSoba),
 * food (kitchen), hygiene (bathroom) and sleep (bedroom). Awake loads them from PlayerPrefs, and a
 * once-per-second Tajmer drains each by one point per configured number of ticks; the sleep meter
 * fills instead while spavaTrenutno is set. Every change goes through a Proveri* method, which
 * sets the shared static status flags and asks Top_Interfejs to refresh its texts. On pause or
 * disable the meters and the exit time are saved, and on start or resume the elapsed time is
 * turned into points lost or gained. When pausing with notifications on, it schedules a reminder
 * for the meter that will empty first, while Update eases the displayed bars toward the meter
 * values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EnergyKontroler : MonoBehaviour {
    /// <summary>
    /// Sprite renderers whose alpha ProveriEnergijuKupatilo drives from the hygiene meter. They are
    /// fully opaque below 10, invisible above 50, and fade in between.
    /// </summary>
    public SpriteRenderer[] strokavo_telo;
    /// <summary>
    /// Its Kontroler_Animacije_Karaktera component receives the default-animation, thermometer and
    /// other activation calls, so that component must be on this object.
    /// </summary>
    public Transform Kontroler_Animacije;
    private TextAsset aset;
    /// <summary>
    /// Fraction of the remaining gap closed per frame in Update, so the speed depends on frame
    /// rate. Example: a displayed 101 moving toward 25 becomes 101 + (25 - 101) * 0.1 = 93.4 after
    /// one frame.
    /// </summary>
    float brzinaLerpa = 0.1f;

    /// <summary>
    /// Displayed values start at 101, above any meter value. This makes the first Update frames
    /// differ by more than 0.01, so every bar gets drawn even when its meter is exactly 100.
    /// </summary>
    float trenutnaVrednostDnevna = 101f, trenutnaVrednostKuhinja = 101f, trenutnaVrednostKupatilo = 101f, trenutnaVrednostSpavaca = 101f;
    /// <summary>
    /// Static flags are shared by every instance and read by other classes without a reference.
    /// Only the Proveri* methods and the offline catch-up set them here.
    /// </summary>
    public static bool prljavJe;
    public static bool pishkiMuSe;
    public static bool umoranJe = false;
    public static bool gladanJe;
    public static bool smorenJe;
    public static bool bolestanJe;
    /// <summary>
    /// Decides in Tajmer whether the sleep meter fills or drains. It is saved as "OstavljenDaSpava"
    /// so the offline catch-up can tell which way to go.
    /// </summary>
    public static bool spavaTrenutno;
    public static bool poceoMiniIgricu;

     /// <summary>
     /// The meters stay within 0..100 through the add and subtract methods. SetujEnergije and the
     /// fixed-value bathroom setters assign directly, and Awake overwrites all four from
     /// PlayerPrefs.
     /// </summary>
     int energijaDnevnaSoba = 100;
     int energijaKuhinjaSoba = 100;
     int energijaKupatiloSoba = 100;
     int energijaSpavacaSoba = 100;

    /// <summary>
    /// The inspector slider is limited to 2..500. The value is the number of Tajmer ticks per point
    /// lost, and it also divides elapsed seconds in the offline catch-up.
    /// </summary>
    [Range(2, 500)]
    public int sekundeZaSmanjenjeDnevna = 20; // za koliko ce se smanjiti po 1 poenu

    [Range(2, 500)]
    public int sekundeZaSmanjenjeKuhinja = 20; // za koliko ce se smanjiti po 1 poenu

    [Range(2, 500)]
    public int sekundeZaSmanjenjeKupatilo = 20; // za koliko ce se smanjiti po 1 poenu

    [Range(2, 500)]
    public int sekundeZaSmanjenjeSpavaca = 20; // za koliko ce se smanjiti po 1 poenu

    /// <summary>
    /// Ticks per point gained while asleep. It is also the divisor when sleep is caught up after a
    /// pause.
    /// </summary>
    [Range(1, 500)]
    public int sekundeZaPovecanjeSpavaca = 20; // za koliko ce se povecati po 1 poenu

    /// <summary>
    /// After each run of this many ticks, brojac_dozvoljenih_animacija is lowered by one.
    /// </summary>
    int sekunde_za_zabavne_animacije = 20;

    public int max_dozvoljenih_animacija = 5;

    /// <summary>
    /// Setting inicijalizacija makes the first ProveriPosleVremenskePauze skip
    /// Komunikacija.Sistem.Resume. The keys read here are the same ones SacuvajVremenaIzlaz writes,
    /// and the defaults apply only before the first save.
    /// </summary>
    void Awake()
    {
        inicijalizacija = true;
        energijaDnevnaSoba = PlayerPrefs.GetInt("EnergijaSobaIgra", 25); // default vrednost

        energijaKuhinjaSoba = PlayerPrefs.GetInt("EnergijaKuhinja", 55); // default vrednost

        energijaKupatiloSoba = PlayerPrefs.GetInt("EnergijaKupatilo", 65); // default vrednost

        energijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 85); // default vrednost
    }
    void Start()
    {
        // Tajmer first runs one second after Start and then once a second.
        InvokeRepeating("Tajmer", 1 , 1);

        // When OnApplicationPause(false) has already run the catch-up and set prolazi_pauzu, this
        // skips it so the elapsed time is not applied twice.
        if (!prolazi_pauzu)
        {
            ProveriPosleVremenskePauze();
        }
    }

    void Startuj()
    {
        
    }

    /// <summary>
    /// One tick counter per meter plus one for animations. Each is reset to 0 when it reaches its
    /// threshold, so leftover partial ticks carry over only within a counter.
    /// </summary>
    int brojacSekundiDnevna = 0;
    int brojacSekundiKuhinja = 0;
    int brojacSekundiKupatilo = 0;
    int brojacSekundiSpavaca = 0;
    int brojacSekundiZaAnimacije = 0;

    public Transform Leveli;

    public Transform Top_Interfejs;

    public int brojac_dozvoljenih_animacija = 0;

    /// <summary>
    /// Each call advances every counter by one. With a threshold of 20, the 20th tick removes one
    /// point, so a full meter of 100 empties in about 2000 ticks.
    /// </summary>
    void Tajmer()
    {
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;
        brojacSekundiZaAnimacije++;

        // The allowance is lowered by one per period and floored at 0, so it never goes negative.
        if (brojacSekundiZaAnimacije >= sekunde_za_zabavne_animacije)
        {
            brojacSekundiZaAnimacije = 0;
            brojac_dozvoljenih_animacija--;
            if (brojac_dozvoljenih_animacija < 0)
            {
                brojac_dozvoljenih_animacija = 0;
            }
        }

        if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna)
        {
            brojacSekundiDnevna = 0;
            SmanjiDnevnuZa1();
        }

        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
        {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }

        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
        {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();
        }

        // The sleep counter is shared by both directions. Switching spavaTrenutno keeps the
        // partial count, so the first step after a switch can come early, or on the very next tick
        // if the count already exceeds the new threshold.
        if (spavaTrenutno)
        {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                PovecajSpavacuZa1();
            }
        }
        else if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca)
        {
            brojacSekundiSpavaca = 0;
            SmanjiSpavacuZa1();
        }

        // This runs every tick, so the thermometer is turned off within a second of bolestanJe
        // being cleared.
        Ostalo();
    }

    void Ostalo()
    {
        if (!bolestanJe)
        {
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().DeAktiviraj_toplomer();
        }
    }

    /// <summary>
    /// Each drain step floors at 0 but still calls its Proveri method, so the flags and texts
    /// refresh even when the meter is already empty.
    /// </summary>
    void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0)
        {
            energijaDnevnaSoba--;
        }
        ProveriEnergijuDnevna();
    }

    void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
        {
            energijaKuhinjaSoba--;
        }
        ProveriEnergijuKuhinja();
    }

    void SmanjiKupatiloZa1()
    {
        if (energijaKupatiloSoba > 0)
        {
            energijaKupatiloSoba--;
        }
        ProveriEnergijuKupatilo();
    }

    void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0)
        {
            energijaSpavacaSoba--;
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Passing mod 1 earns XP through DodajEnergijuSpavanje's halving rule. For a one-point step
    /// that gives 1 XP on alternating calls, followed by a reached-level check.
    /// </summary>
    void PovecajSpavacuZa1()
    {
        DodajEnergijuSpavanje(1, 1);
        Leveli.GetComponent<Leveli_Glavna>().UkljuciReachedLevel(1f);
    }

    /// <summary>
    /// Assigns the four values as given, with the third going to the bathroom meter. It neither
    /// clamps nor calls the Proveri methods, so the flags and texts change only at each meter's
    /// next change, while the bars follow in Update.
    /// </summary>
    public void SetujEnergije(int en_dnevna, int en_kuhinja, int en_zdravlje, int en_spavaca)
    {
        Debug.Log("Setuj Energije : " + en_dnevna + " , " + en_kuhinja + " , " + en_zdravlje + " , " + en_spavaca);
        energijaDnevnaSoba = en_dnevna;
        energijaKuhinjaSoba = en_kuhinja;
        energijaKupatiloSoba = en_zdravlje;
        energijaSpavacaSoba = en_spavaca;
    }

    // FUNKCIJE IZ ENERGY SCRIPTA

    public int Get_Enerija_Kuhinja()
    {
        return energijaKuhinjaSoba;
    }

    public int Get_Enerija_Dnevna()
    {
        return energijaDnevnaSoba;
    }

    /// <summary>
    /// Returns the bathroom (hygiene) meter.
    /// </summary>
    public int Get_Enerija_Zdravlje()
    {
        return energijaKupatiloSoba;
    }

    public int Get_Enerija_Spavaca()
    {
        return energijaSpavacaSoba;
    }

    // ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJE FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE
    IEnumerator CekajPaDodajXP(int xp)
    {
        // XP is added after a short delay, and the reached-level check runs half a second later.
        // Only DodajEnergijuDnevna with mod 3 starts this.
        yield return new WaitForSeconds(0.01f);
        Leveli.GetComponent<Leveli_Glavna>().DodajXP(xp);
        yield return new WaitForSeconds(0.5f);
        Leveli.GetComponent<Leveli_Glavna>().UkljuciReachedLevel(1f);
    }

    // ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJE FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE ENERGIJA FUNKCIJE

    public void DodajEnergijuDnevna(int en, int mod) // 
    {
        // The gain is capped so the meter does not pass 100 and XP counts only points actually
        // gained. Example: meter 95 plus 10 becomes a gain of 5, and 5 XP with mod 1.
        int test = energijaDnevnaSoba + en;
        if (test > 100)
        {
            en = 100 - energijaDnevnaSoba;
        }
        // Mod 1 awards XP at once, mod 3 awards it later through CekajPaDodajXP, and any other mod
        // awards none.
        if (mod == 1)
        {
            //  XP 
            Leveli.GetComponent<Leveli_Glavna>().DodajXP(en);
        }
        else if (mod == 3)
        {
            // Starting the coroutine by its string name passes en as its single argument.
            StartCoroutine("CekajPaDodajXP", en);
        }

        energijaDnevnaSoba += en;
        if (energijaDnevnaSoba > 100)
        {
            energijaDnevnaSoba = 100;
        }

        ProveriEnergijuDnevna();
    }

    public void SmanjiEnergijuDnevna(int en)
    {
        energijaDnevnaSoba -= en;
        if (energijaDnevnaSoba < 0)
        {
            energijaDnevnaSoba = 0;
        }

        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Uses the same cap as the fun meter, but only mod 1 gives XP, and there is no delayed path.
    /// </summary>
    public void DodajEnergijuKuhinja(int en, int mod) //
    {

        int test = energijaKuhinjaSoba + en;
        if (test > 100)
        {
            en = 100 - energijaKuhinjaSoba;
        }

        if (mod == 1)
        {
            //  XP 
            Leveli.GetComponent<Leveli_Glavna>().DodajXP(en);
        }

        energijaKuhinjaSoba += en;
        if (energijaKuhinjaSoba > 100)
        {
            energijaKuhinjaSoba = 100;
        }

        ProveriEnergijuKuhinja();
    }

    public void SmanjiEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba -= en;
        if (energijaKuhinjaSoba < 0)
        {
            energijaKuhinjaSoba = 0;
        }

        ProveriEnergijuKuhinja();
    }

    /****************************************************************/

    public void Pishkio()
    {
        // These setters assign fixed levels, so they can also lower the meter. At 50 pishkiMuSe
        // clears but prljavJe stays set, and at 75 or 100 both clear.
        energijaKupatiloSoba = 50;
        ProveriEnergijuKupatilo();
    }

    public void Nasapunjan()
    {
        energijaKupatiloSoba = 75;
        ProveriEnergijuKupatilo();
    }

    public void Opran()
    {
        energijaKupatiloSoba = 100;
        ProveriEnergijuKupatilo();
    }

    public void SmanjiEnergijuKupatilo(int en)
    {
        energijaKupatiloSoba -= en;
        if (energijaKupatiloSoba < 0)
        {
            energijaKupatiloSoba = 0;
        }

        ProveriEnergijuKupatilo();
    }

    public void DodajEnergijuZaKupatilo(int en, int mod)
    {
    }

    /// <summary>
    /// Arms one coin reward per fill of the hygiene meter. It is re-armed only when a call starts
    /// with the meter below 50.
    /// </summary>
    bool dodaj_novcic = true;

    public void DodajEnergijuKupatilo(int en, int mod)
    {
        int test = energijaKupatiloSoba + en;
        if (test > 100)
        {
            en = 100 - energijaKupatiloSoba;
        }

        if (energijaKupatiloSoba < 50)
        {
            dodaj_novcic = true; // iz kursa u kurs neka daje malo novcica
        }

        energijaKupatiloSoba += en;
        if (energijaKupatiloSoba >= 100)
        {
            energijaKupatiloSoba = 100;
            // A coin is given only when this call brings the meter to 100 with mod 1 while armed.
            // It plays the sound and passes 5 to Aktiviraj_Novcic, then disarms.
            if ((mod == 1) && dodaj_novcic)
            {
                Zvuci.mZvuci.Pusti_Zvuk_17();
                dodaj_novcic = false;
                novcici_nagrada.GetComponent<Novcici_efekat>().Aktiviraj_Novcic(5);
            }
        }

        // XP is half the points gained, rounded down. When that half is 0, propusti_sledeci_kup
        // alternates so calls give 1, 0, 1, 0. Example: four one-point gains yield 2 XP in total.
        // A half of 1 or more clears the flag.
        en = en / 2;

        if (en < 1 && !propusti_sledeci_kup)
        {
            en = 1;
            propusti_sledeci_kup = true;
        }
        else if (propusti_sledeci_kup)
        {
            propusti_sledeci_kup = false;
        }

        // XP is given only while the meter is still under 100 after the add, so the call that
        // fills it earns the coin instead of XP.
        if ((mod == 1) && (energijaKupatiloSoba < 100))
        {
            //  XP 
            Leveli.GetComponent<Leveli_Glavna>().DodajXP(en);
        }

        ProveriEnergijuKupatilo();
    }

    bool propusti_sledeci_kup = false;


    /*******************************/

    public Transform novcici_nagrada; // za nagrade se koristi u ovoj skripti (energy kontroler)

    /// <summary>
    /// Uses the same cap and XP halving as the hygiene meter, with its own alternation flag. Unlike
    /// hygiene, mod 1 gives XP even when the meter reaches 100.
    /// </summary>
    public void DodajEnergijuSpavanje(int en, int mod) // 
    {
        int test = energijaSpavacaSoba + en;
        if (test > 100)
        {
            en = 100 - energijaSpavacaSoba;
        }
        energijaSpavacaSoba += en;
        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }
        en = en / 2;

        if (en < 1 && !propusti_sledeci_spa)
        {
            en = 1;
            propusti_sledeci_spa = true;
        }
        else if (propusti_sledeci_spa)
        {
            propusti_sledeci_spa = false;
        }


        if (mod == 1)
        {
            //  XP 
            Leveli.GetComponent<Leveli_Glavna>().DodajXP(en);
        }

        ProveriEnergijuSpavanje();
    }

    bool propusti_sledeci_spa = false;

    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba -= en;
        if (energijaSpavacaSoba < 0)
        {
            energijaSpavacaSoba = 0;
        }

        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Fun below 10 sets smorenJe. SendMessage with its default options expects a receiver, so
    /// Top_Interfejs must have a component with Osvezi_Tekstove_Procenata.
    /// </summary>
    void ProveriEnergijuDnevna()
    {
        if (energijaDnevnaSoba < 10)
        {
            smorenJe = true;
        }
        else
        {
            smorenJe = false;
        }

        Top_Interfejs.SendMessage("Osvezi_Tekstove_Procenata");
    }

    void ProveriEnergijuKuhinja()
    {
        if (energijaKuhinjaSoba < 10)
        {
            gladanJe = true;
        }
        else
        {
            gladanJe = false;
        }

        // Food below 10 restarts the default animation, but only when the character is awake and
        // its animation object is active in the hierarchy.
        if (gladanJe && !spavaTrenutno && Kontroler_Animacije.gameObject.activeInHierarchy)
        {
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }

        Top_Interfejs.SendMessage("Osvezi_Tekstove_Procenata");
    }

    void ProveriEnergijuKupatilo()
    {
        // Three bands: below 50 sets both flags, 50 to 74 sets only prljavJe, and 75 or more
        // clears both.
        if (energijaKupatiloSoba < 50)
        {
            pishkiMuSe = true;
            prljavJe = true;
        }
        else if (energijaKupatiloSoba < 75)
        {
            pishkiMuSe = false;
            prljavJe = true;
        }
        else
        {
            pishkiMuSe = false;
            prljavJe = false;
        }

        // Alpha is 1 below 10, 0 above 50, and (50 - value) / 40 between them. Example: 30 gives
        // 0.5, 10 gives 1, 50 gives 0, so the fade is continuous at both ends.
        if (energijaKupatiloSoba < 10)
        {
            for (int i = 0; i < strokavo_telo.Length; i++)
            {
                strokavo_telo[i].color = new Color(1f, 1f, 1f, 1f);
            }
        }
        else if (energijaKupatiloSoba > 50)
        {
            for (int i = 0; i < strokavo_telo.Length; i++)
            {
                strokavo_telo[i].color = new Color(1f, 1f, 1f, 0f);
            }
        }
        else
        {
            float providnost = (50f - energijaKupatiloSoba) / 40f;
            for (int i = 0; i < strokavo_telo.Length; i++)
            {
                strokavo_telo[i].color = new Color(1f, 1f, 1f, providnost);
            }
        }

        Top_Interfejs.SendMessage("Osvezi_Tekstove_Procenata");
    }

    void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba < 10)
        {
            umoranJe = true;
        }
        else
        {
            umoranJe = false;
        }

        if (umoranJe && !spavaTrenutno && Kontroler_Animacije.gameObject.activeInHierarchy)
        {
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }

        // A full meter while asleep sets the static napunio_energiju_spavanja, restarts the
        // default animation and hides partikli_spavanje. spavaTrenutno is not cleared here.
        if (spavaTrenutno && energijaSpavacaSoba == 100)
        {
            napunio_energiju_spavanja = true;
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
            partikli_spavanje.SetActive(false);
        }
        else
        {
            napunio_energiju_spavanja = false;
        }

        Top_Interfejs.SendMessage("Osvezi_Tekstove_Procenata");
    }



    /// <summary>
    /// This is true only between Awake and the first ProveriPosleVremenskePauze.
    /// </summary>
    bool inicijalizacija = false;



    void ProveriPosleVremenskePauze() // spavanje u minutima pretvori u sate, i broj sati puta koliko sati za spavanje da poveca. Prvo smanji SVE.
    {

        // The first run after Awake skips Resume, and every later run, coming from a resume, calls
        // Komunikacija.Sistem.Resume.
        if (inicijalizacija == true)
        {
            inicijalizacija = false; // ovde se jos ne ucitava baza  svakako.
        }
        else
        {
            Komunikacija.Sistem.Resume();
        }

        // Stores the entry time. ZakaziFinalnuNotifikaciju compares it with the stored reminder
        // time to tell whether the player came back before the last reminder fired.
        PlayerPrefs.SetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString());

        ProveriSobePoslePauze();

        poceoMiniIgricu = false;

        Top_Interfejs.SendMessage("Osvezi_Tekstove_Procenata");
    }

    public static bool napunio_energiju_spavanja = false;

    public Transform Bottom_interfejs_spavaca;

    public GameObject partikli_spavanje;

    void ProveriSobePoslePauze() // spavanje u minutima pretvori u sate, i broj sati puta koliko sati za spavanje da poveca. Prvo smanji SVE.
    {
        long temp = 0;

        System.DateTime sada = System.DateTime.Now;

        temp = System.DateTime.Now.ToBinary();

        // Reads the exit time saved by SacuvajVremenaIzlaz. With no saved key the default is now,
        // so the difference is about zero and nothing changes on a first run.
        long tempo = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", temp.ToString()));
        System.DateTime staro_vreme = System.DateTime.FromBinary(tempo);

        System.TimeSpan Razlika = sada.Subtract(staro_vreme);

        // All four meters are adjusted from the same TimeSpan.
        ProveriDnevnuSobu(Razlika);
        ProveriKuhinju(Razlika);
        ProveriKupatilo(Razlika);
        ProveriSpavacu(Razlika);
    }


    void ProveriDnevnuSobu(System.TimeSpan Razlika) // koliko sekundi proslo
    {
        // The cast applies before the division, so whole seconds are divided by the rate. Example:
        // 10800 s / 20 = 540 points, floored at 0 by SmanjiEnergijuDnevna, and 59 s / 20 gives 2
        // with the rest dropped.
        int temp = (int)Razlika.TotalSeconds / sekundeZaSmanjenjeDnevna;
        SmanjiEnergijuDnevna(temp); // smanji odma.    
    }

    void ProveriKuhinju(System.TimeSpan Razlika) // koliko sekundi proslo
    {
        int temp = (int)Razlika.TotalSeconds / sekundeZaSmanjenjeKuhinja;
        SmanjiEnergijuKuhinja(temp); // smanji odma.
    }

    void ProveriKupatilo(System.TimeSpan Razlika) // koliko sekundi proslo
    {
        int temp = (int)Razlika.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuKupatilo(temp); // smanji odma.
    }

    void ProveriSpavacu(System.TimeSpan Razlika) // koliko sekundi proslo 
    {
        // The value "da" or "ne" is written by SacuvajVremenaIzlaz and ZakaziNotifikacije, and a
        // missing key counts as not sleeping.
        string spa = PlayerPrefs.GetString("OstavljenDaSpava", "ne");
        if (spa == "ne")
        {
            int temp = (int)Razlika.TotalSeconds / sekundeZaSmanjenjeSpavaca;
            SmanjiEnergijuSpavanje(temp); //
        }
        else
        {
            // Sleeping through the pause gains seconds divided by the gain rate, with XP.
            // ProveriEnergijuSpavanje runs again after spavaTrenutno is set, because the check
            // inside DodajEnergijuSpavanje may have run while the flag was still false.
            int temp = (int)Razlika.TotalSeconds / sekundeZaPovecanjeSpavaca;
            DodajEnergijuSpavanje(temp, 1); //
            Leveli.GetComponent<Leveli_Glavna>().UkljuciReachedLevel(1f);
            spavaTrenutno = true;
            ProveriEnergijuSpavanje();
            Top_Interfejs.SendMessage("Aktiviraj_Po_Spavanju");
        }

        // These time checks run whether or not the character slept. More than 24 hours away, or
        // the saved sick flag, turns on the thermometer and sets bolestanJe.
        if (Razlika.TotalHours > 24.0f || PlayerPrefsX.GetBool("BolestanPriIzlazu"))
        {
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Aktiviraj_toplomer();
            bolestanJe = true;
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }

        // Either over 8 hours or over 16 hours away, or the matching saved flag, triggers its own
        // activation. Both can fire together.
        if (Razlika.TotalHours > 8.0f || PlayerPrefsX.GetBool("AktivnoGovno1"))
        {
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Aktiviraj_govno();
        }

        if (Razlika.TotalHours > 16.0f || PlayerPrefsX.GetBool("AktivnoGovno2"))
        {
            Kontroler_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Aktiviraj_govno_2();
        }
    }

    public void Disableuj()
    {
    }

    /// <summary>
    /// Saves on disable as well as on pause, so quitting without a pause still stores the exit time
    /// and meters.
    /// </summary>
    void OnDisable()
    {
        SacuvajVremenaIzlaz();
        PlayerPrefs.Save();
    }

    void SacuvajVremenaIzlaz()
    {
        // This exit time is what ProveriSobePoslePauze subtracts from now on the next start or
        // resume.
        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefsX.SetBool("BolestanPriIzlazu", bolestanJe);

        if (spavaTrenutno)
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        }
        else
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }

        PlayerPrefs.Save();


        Debug.Log("Energije na kraju :   EnergijaSobaIgra : " + energijaDnevnaSoba + "  EnergijaKuhinja : " + energijaKuhinjaSoba + "  EnergijaKupatilo : " + energijaKupatiloSoba + "  EnergijaSpavacaSoba : " + energijaSpavacaSoba + " Bolestan je : " + bolestanJe);
    }

    bool prolazi_pauzu = false;

    /// <summary>
    /// A pause saves state and, if enabled, schedules reminders. A resume runs the catch-up and
    /// sets prolazi_pauzu for Start.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused) // pauzirao
        {
            SacuvajVremenaIzlaz();

            if (Podesavanja.notifications_on)
            {
                ZakaziNotifikacije();
            }
        }
        else // nazad se ubacio u aplikaciju ... 
        {

            ProveriPosleVremenskePauze();
            prolazi_pauzu = true;
            poceoMiniIgricu = false;
        }
    }

    void ObrishiStareNotifikacije()
    {
        Komunikacija.Sistem.Otkazi_sve_notifikacije();
    }

    void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int EclipseId)
    {
        // The delay is in seconds from now, and notifId indexes
        // Spisak_Tekstova.niz_tekstova_za_notifikacije.
        Debug.Log("Zakazuje " + Spisak_Tekstova.niz_tekstova_za_notifikacije[notifId] + " za: " + zaKojeVreme);

        System.DateTime daLiJeUnutarSati = System.DateTime.Now.AddSeconds(zaKojeVreme);

        // A fire time in hour 22, 23 or 0 to 8 is pushed 12 hours later. Example: at 20:00 a
        // 3-hour delay lands at 23:00 and moves to about 11:00 the next day.
        if ((daLiJeUnutarSati.Hour > 21) || (daLiJeUnutarSati.Hour < 9))
        {
            zaKojeVreme += 43200;
        }



        // Every delay gets 120 extra seconds, whichever branch follows.
        zaKojeVreme += 120;

        // The callers here pass 100, which goes through the one-hour limit below, or 101 and 102,
        // which skip it.
        if (EclipseId > 100) // ovde se ne stavlja zabrana koliko mogu da se pojave
        {
            Komunikacija.Sistem.Zakazi_notifikaciju_(Spisak_Tekstova.niz_tekstova_za_notifikacije[notifId], zaKojeVreme, EclipseId);
        }
        else
        {

            if (!PlayerPrefs.HasKey("ZabranaNotifikacije"))
            {
                // The first limited reminder stores its fire time and a block that ends one hour
                // after it.
                System.DateTime uBinary = System.DateTime.Now.AddSeconds(zaKojeVreme + 3600);
                System.DateTime uBinaryDva = System.DateTime.Now.AddSeconds(zaKojeVreme);
                PlayerPrefs.SetString("ZabranaNotifikacije", uBinary.ToBinary().ToString());
                PlayerPrefs.SetString("VremeNotifikacije", uBinaryDva.ToBinary().ToString());
                Komunikacija.Sistem.Zakazi_notifikaciju_(Spisak_Tekstova.niz_tekstova_za_notifikacije[notifId], zaKojeVreme, EclipseId);
            }
            else
            {
                long temp = System.Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
                System.DateTime uBinary = System.DateTime.FromBinary(temp);

                // A zero span, so the test below passes only once the stored block end is already
                // in the past.
                System.TimeSpan vreme = new System.TimeSpan(0);

                long zadnjiPut_long = System.Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
                System.DateTime uBinaryZadnjiPut = System.DateTime.FromBinary(zadnjiPut_long);

                long zadnjiPutDva_long = System.Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", System.DateTime.Now.ToBinary().ToString()));
                System.DateTime uBinaryZadnjiPutDva = System.DateTime.FromBinary(zadnjiPutDva_long);

                if (zadnjiPut_long < zadnjiPutDva_long) // ulaz pre zavrsetka stare notifikacije, znaci zakazi novi IZA STara notifikacija
                {
                    System.DateTime uBinaryDva = System.DateTime.Now.AddSeconds(zaKojeVreme + 3600);
                    PlayerPrefs.SetString("ZabranaNotifikacije", uBinaryDva.ToBinary().ToString());

                    System.DateTime uBinaryTri = System.DateTime.Now.AddSeconds(zaKojeVreme);
                    PlayerPrefs.SetString("VremeNotifikacije", uBinaryTri.ToBinary().ToString());


                    Komunikacija.Sistem.Zakazi_notifikaciju_(Spisak_Tekstova.niz_tekstova_za_notifikacije[notifId], zaKojeVreme, EclipseId);
                }
                else if (uBinary.Subtract(System.DateTime.Now) < vreme) // vreme je dopusteno
                {
                    System.DateTime uBinaryDva = System.DateTime.Now.AddSeconds(zaKojeVreme + 3600);
                    PlayerPrefs.SetString("ZabranaNotifikacije", uBinaryDva.ToBinary().ToString());

                    System.DateTime uBinaryTri = System.DateTime.Now.AddSeconds(zaKojeVreme);
                    PlayerPrefs.SetString("VremeNotifikacije", uBinaryTri.ToBinary().ToString());


                    Komunikacija.Sistem.Zakazi_notifikaciju_(Spisak_Tekstova.niz_tekstova_za_notifikacije[notifId], zaKojeVreme, EclipseId);
                }
                else // ne dopusta nova notifikacija u rangu od jednog sata
                {
                }
            }
        }
    }

    /// <summary>
    /// The delay is the time until the sleep meter is full: (100 - meter) * gain rate. Example:
    /// meter 60 at 20 s gives 800 s.
    /// </summary>
    void ZakaziNotifikacijuSpavacaSobaSpava()
    {
        int temp = (100 - energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca; 
        int hours = System.DateTime.Now.Hour;
        // The projected empty hour is the current hour plus the whole hours until empty. When it
        // lands in 22..8, the delay is moved to 9:00. Example: at 7:30, 32400 - 27000 = 5400 s.
        // From hours 9 or later it targets 9:00 the next day. The projection wraps at 24, so an
        // empty hour after midnight is checked as that hour of the next day.
        if ((hours + (temp / 3600)) % 24 >= 22 || (hours + (temp / 3600)) % 24 <= 8)
        {
            if (hours < 9)
            {
                temp = 32400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second);
            }
            else // imamo vreme izmedju 22 i 23 sat
            {
                temp = 32400 + (86400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
        }

        Debug.Log(" Notifikacija trazi da se probudi za " + temp + " sec. ");

        // A delay already moved to 9:00 passes the night check in ZakaziFinalnuNotifikaciju
        // unchanged, apart from the 120 s added there.
        ZakaziFinalnuNotifikaciju(9, temp, 100);
    }
    void ZakaziNotifikacijuSpavacaSobaNeSpava()
    {
        // The delay is the time until the sleep meter empties while awake. Example: 40 * 20 = 800
        // s.
        int temp = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
        int hours = System.DateTime.Now.Hour;

        if ((hours + (temp / 3600)) % 24 >= 22 || (hours + (temp / 3600)) % 24 <= 8)
        {
            if (hours < 9)
            {
                temp = 32400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second); 
            }
            else // imamo vreme izmedju 22 i 23 sat
            {
                temp = 32400 + (86400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
        }

        Debug.Log(" Notifikacija trazi da spava " + temp + " sec. ");

        ZakaziFinalnuNotifikaciju(10, temp, 100);
    }
    void ZakaziNotifikacijuKuhinja()
    {
        // The delay is the time until food empties, and it gets the same night adjustment as the
        // sleep reminders.
        int temp = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
        int hours = System.DateTime.Now.Hour;
        if ((hours + (temp / 3600)) % 24 >= 22 || (hours + (temp / 3600)) % 24 <= 8)
        {
            if (hours < 9)
            {
                temp = 32400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second);
            }
            else // imamo vreme izmedju 22 i 23 sat
            {
                temp = 32400 + (86400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
        }

        Debug.Log(" Notifikacija gladan za " + temp + " sec. ");

        // The integer Random.Range excludes its upper bound, so this picks 0 or 1, meaning text 1
        // or text 8.
        int notifId = UnityEngine.Random.Range(0, 2);
        if (notifId == 0)
        {
            ZakaziFinalnuNotifikaciju(1, temp, 100);
        }
        else if (notifId == 1)
        {
            ZakaziFinalnuNotifikaciju(8, temp, 100);
        }
    }

    void ZakaziNotifikacijuKupatilo()
    {
        // The delay is the time until hygiene reaches 0 at the drain rate.
        int temp = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;
        int hours = System.DateTime.Now.Hour;
        if ((hours + (temp / 3600)) % 24 >= 22 || (hours + (temp / 3600)) % 24 <= 8)
        {
            if (hours < 9)
            {
                temp = 32400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second);
            }
            else // imamo vreme izmedju 22 i 23 sat
            {
                temp = 32400 + (86400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
        }

        Debug.Log(" Notifikacija prljav za " + temp + " sec. ");
        ZakaziFinalnuNotifikaciju(11, temp, 100);
    }

    void ZakaziNotifikacijuDnevnaSoba()
    {
        int temp = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
        int hours = System.DateTime.Now.Hour;
        if ((hours + (temp / 3600)) % 24 >= 22 || (hours + (temp / 3600)) % 24 <= 8)
        {
            if (hours < 9)
            {
                temp = 32400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second);
            }
            else // imamo vreme izmedju 22 i 23 sat
            {
                temp = 32400 + (86400 - ((hours * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
        }

        Debug.Log(" Notifikacija smoren za " + temp + " sec. ");

        // Picks 0 to 4, mapped to texts 2 to 6.
        int notifId = UnityEngine.Random.Range(0, 5);
        if (notifId == 0)
        {
            ZakaziFinalnuNotifikaciju(2, temp, 100);
        }
        else if (notifId == 1)
        {
            ZakaziFinalnuNotifikaciju(3, temp, 100);
        }
        else if (notifId == 2)
        {
            ZakaziFinalnuNotifikaciju(4, temp, 100);
        }
        else if (notifId == 3)
        {
            ZakaziFinalnuNotifikaciju(5, temp, 100);
        }
        else if (notifId == 4)
        {
            ZakaziFinalnuNotifikaciju(6, temp, 100);
        }
    }

    void ZakaziNotifikacijuZaSedamDana()
    {
        // Seven days is 604800 s. Id 101 skips the one-hour limit, but the final night check can
        // still add 12 hours.
        int temp = 7 * 86400;
        int notifId = UnityEngine.Random.Range(0, 2);
        if (notifId == 0)
        {
            ZakaziFinalnuNotifikaciju(5, temp, 101);
        }
        else if (notifId == 1)
        {
            ZakaziFinalnuNotifikaciju(7, temp, 101);
        }
    }

    void ZakaziNotifikacijuZaDesetDana()
    {
        // Ten days is 864000 s, and id 102 skips the one-hour limit.
        int temp = 10 * 86400;
        ZakaziFinalnuNotifikaciju(0, temp, 102);
    }

    /// <summary>
    /// Only the need that will empty first gets a reminder. Time to empty is points times the drain
    /// seconds. The mixed &lt; and &lt;= comparisons settle ties, with sleep taking precedence.
    /// Every tie matches one branch: fun and food equal and both lowest below sleep and hygiene,
    /// for example, goes to food.
    /// </summary>
    void ZakaziNotifikacije() // zakazuje podsetnik za potrebu koja ce prva da se isprazni
    {
        // Cancelling first leaves at most the one reminder this method schedules.
        ObrishiStareNotifikacije(); // svakako moram u startu da obrisem notifikacije

        if (spavaTrenutno)
        {
            // Writing the sleep state here as well means the next catch-up knows which way to move
            // the sleep meter.
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
            ZakaziNotifikacijuSpavacaSobaSpava();

        }
        else
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");

            // Seconds until each meter empties. Example: sleep 30*20=600, fun 50*20=1000, food
            // 20*20=400 and hygiene 80*20=1600, so food is lowest and gets the reminder.
            int spavaca = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
            int dnevna = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
            int kuhinja = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
            int kupa = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;

            Debug.Log("spavaca " + spavaca);
            Debug.Log("dnevna " + dnevna);
            Debug.Log("kuhinja " + kuhinja);
            Debug.Log("kupatilo " + kupa);


            if (spavaca <= dnevna && spavaca <= kuhinja && spavaca <= kupa)
            {
                ZakaziNotifikacijuSpavacaSobaNeSpava();
            }
            else if (dnevna < spavaca && dnevna < kuhinja && dnevna < kupa)
            {
                ZakaziNotifikacijuDnevnaSoba();
            }
            else if (kuhinja < spavaca && kuhinja <= dnevna && kuhinja <= kupa)
            {
                ZakaziNotifikacijuKuhinja();
            }

            else if (kupa <= spavaca && kupa <= dnevna && kupa < kuhinja)
            {
                ZakaziNotifikacijuKupatilo();
            }
        }
    }

    /// <summary>
    /// Both arrays are indexed 0 fun, 1 food, 2 hygiene, 3 sleep, and need at least four entries.
    /// </summary>
    public Transform[] maske;
    public SpriteRenderer[] bar_ovi;

    /// <summary>
    /// Bar colour bands: green above 55, yellow above 35, red otherwise.
    /// </summary>
    Color pocetna_boja = new Color(0 / 255f, 211 / 255f, 53 / 255f); // 1.n_zelena_pocetna
    Color srednja_boja = Color.yellow; // 2.narandzasta srednja
    Color krajnja_boja = Color.red; // 3.crvena krajnja

    /// <summary>
    /// Each bar updates only while its displayed value is more than 0.01 from the meter. The
    /// fixed-fraction Lerp closes the gap geometrically, then stops.
    /// </summary>
    void Update()
    {
        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
        {
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            Update_uj_Bar(maske[0], trenutnaVrednostDnevna, energijaDnevnaSoba, bar_ovi[0]);
        }

        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            Update_uj_Bar(maske[1], trenutnaVrednostKuhinja, energijaKuhinjaSoba, bar_ovi[1]);
        }

        if (Mathf.Abs(trenutnaVrednostKupatilo - energijaKupatiloSoba) > 0.01f)
        {
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, energijaKupatiloSoba, brzinaLerpa);
            Update_uj_Bar(maske[2], trenutnaVrednostKupatilo, energijaKupatiloSoba, bar_ovi[2]);
        }

        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            Update_uj_Bar(maske[3], trenutnaVrednostSpavaca, energijaSpavacaSoba, bar_ovi[3]);
        }
    }

    void Update_uj_Bar(Transform maska, float trenutna_vrednost, int energija_sobe, SpriteRenderer bar)
    {
        // The mask's y scale is 1 - value / 100, so 100 gives 0, 30 gives 0.7 and the starting 101
        // gives -0.01, while x and z are kept.
        maska.transform.localScale = new Vector3(maska.transform.localScale.x, -0.01f * trenutna_vrednost + 1f, maska.transform.localScale.z);

        // The colour follows the displayed, eased value rather than the meter, so it changes as
        // the bar passes 55 and 35.
        if (trenutna_vrednost > 55f)
        {
            bar.color = pocetna_boja;
        }
        else if (trenutna_vrednost  > 35f)
        {
            bar.color = srednja_boja;
        }
        else
        {
            bar.color = krajnja_boja;
        }
    }
  }
