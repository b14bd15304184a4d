/*
 * Runs the pet-care tutorial as a chain of steps counted in korak_tutoriala, from 1 to 5. Start
 * reads PlayerPrefs and either skips straight to the game, plays the tutorial (first time or
 * replay), or only shows Splash. Each step's coroutine waits, sets the four values on
 * EnergyKontroler_Tutorial, shows a speech bubble and sends a Komunikacija.Sistem.Eventi event
 * unless the replay flag is 100, then unlocks a room button and shows a hand. Update turns a press
 * and release on the same collider into a room switch or a room action. The action methods check
 * the step before starting the next coroutine, and the last path writes the completion prefs and
 * activates splashZaSkip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Tutorial_main : MonoBehaviour
{
   
    public GameObject Splash; // referenca na splash ekran koji blokira da se direktno ne udje u tutorial, nego posle ucitavanja splasha
  
    public Transform skip_dugme;

    /// <summary>
    /// Indices 0 to 7 are used. Aktiviraj_Speech_Bubble shows one bubble at a time by hiding the
    /// rest first.
    /// </summary>
    public GameObject[] speech_bubbles;

    public Transform Kontroler_Energije_Tutorial;

    public GameObject Tabla_gore; // referenca ka dashboard za Dnevnu sobu
   
    public GameObject Dugme_dnevna_soba, Dnevna_Soba; // Dugme_dnevna_soba je tabla dole sa ikonama soba, a Dnevna_Soba: dnevna soba je dno i tabla gore
    

    /// <summary>
    /// Stays 0 until Prvi_Korak and then only grows, 1 through 5. The Otvori_* methods and the room
    /// actions read it to pick hands and to decide whether a tap advances the tutorial.
    /// </summary>
    private int korak_tutoriala;

    public GameObject Dugme_Kuhinja, Kuhinja_Soba, Kuhinja_Bottom_interfejs;

   
    public GameObject Dugme_Zdravlje;
    /// <summary>
    /// Total seconds of the refill in Spavanje, split over its 20 rounds: 3 / 20 = 0.15 s per
    /// round.
    /// </summary>
    private float vreme_za_spavanje = 3f;
    /// <summary>
    /// ociscen lets only the first clean count; odspavao is set when Spavanje finishes and gates
    /// Budjenje.
    /// </summary>
    private bool ociscen, odspavao;

    public GameObject splashZaSkip; // koristim kad zelim da prikazem samo splash za skip, ali ne zelim da UpaliTutorijalPosleLoadera()
    
    
    public GameObject Spavaca_Soba, Spavaca_Soba_Bottom_interfejs, Dugme_Spavaca_Soba;

    public GameObject Partikli;

    public GameObject Set_name_ekran; // postavljanje imena za Gu-a

    /// <summary>
    /// Collider hit on press; a release only acts when it hits this same transform.
    /// </summary>
    private Transform temp_transform;
    /// <summary>
    /// Indices 0 to 7 are used, so the array needs at least eight entries; Aktiviraj_Ruku does not
    /// skip null entries.
    /// </summary>
    public GameObject[] Ruke;
    public GameObject Dnevna_Soba_Bottom_interfejs, Zdravlje_Soba, Zdravlje_Soba_Bottom_interfejs;

    /// <summary>
    /// Index per Update: 0 living room, 1 kitchen, 2 health, 3 bedroom.
    /// </summary>
    public GameObject []aktivni_dugmici; //strelica iznad dugmeta

    /// <summary>
    /// Marks the tutorial finished and hands over to the game; a replayed tutorial (flag 100, set
    /// by Start) is stamped 2, any other value is reset to 0.
    /// </summary>
    void Skip()
    {
        PlayerPrefs.SetInt("tutorial_zavrsen", 1); ///index tutoriala, svaki put kada izadje, ulazi u tutorial jer je 0.

        PlayerPrefs.SetInt("tutorial_upravo_zavrsen", 1);

        if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) == 100)
            PlayerPrefs.SetInt("reaktiviran_tutorial", 2);
        else
            PlayerPrefs.SetInt("reaktiviran_tutorial", 0);

        // Startuj_Igru only activates splashZaSkip; nothing else is loaded from here.
        Startuj_Igru();
    }
    
    void Start()
    {
        Debug.Log("Ulaz Tutorial_main");
        // Skip is checked first, so it wins over a replay flag of 1; Skip then writes 0, because 1
        // is not 100.
        if (PlayerPrefs.GetInt("skipovano", 0) == 1)
        {
            Debug.Log("Tutorial_main: SKIP");
            Skip();
        }
        else if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) == 1) /// ako je reaktiviran tutorial - udji u njega i igraj ga
        {
            // Stamping 100 stops a later start of this object from taking the replay branch again;
            // the later checks look for 100, so a replay sends no analytics events.
            PlayerPrefs.SetInt("reaktiviran_tutorial", 100); 
            Debug.Log("Tutorial_main: reaktiviran_tutorial");
           Splash.SetActive(false);

            StartCoroutine(HelloAnimacija());
        }
        else if (PlayerPrefs.GetInt("tutorial_zavrsen", 0) !=1)
        {
            Debug.Log("Tutorial_main: else grana");
            Splash.SetActive(false);
            StartCoroutine(HelloAnimacija());
        }
        else
        {
            Debug.Log("Tutorial_main: tutorial_zavrsen");
            // Finished and not replaying: only Splash is shown and no step is started.
            Splash.SetActive(true);
        }

        // Runs on every branch; Prvi_Korak later lights marker 0.
        Deaktiviraj_Aktivne_Oznake_Dugmica();
    }

    IEnumerator HelloAnimacija()
    {
        // Timeline: bubble 0, sound after 0.5 s, values after a further 2.5 s, then Prvi_Korak 1 s
        // later, 4 s in all.
        Aktiviraj_Speech_Bubble(0);
        yield return new WaitForSeconds(0.5f);

        Zvuci.mZvuci.Pusti_Zvuk_24();
        yield return new WaitForSeconds(2.5f);

        Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(0, 0, 0, 0);

        Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(100, 100, 100, 100);

        yield return new WaitForSeconds(1f);
        Prvi_Korak();
    }

    void Prvi_Korak()
    {
        korak_tutoriala = 1;
        Tabla_gore.SetActive(true);
        Dugme_dnevna_soba.SetActive(true);

        // Resets the room's board through a fixed hierarchy: the room's second child, then its
        // first child, must carry Skriptica_za_tablu, or GetChild throws.
        Dnevna_Soba.transform.GetChild(1).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();

        Dnevna_Soba.transform.GetChild(1).gameObject.SetActive(true);

        Dnevna_Soba_Bottom_interfejs.SetActive(true);
        Aktiviraj_Aktivnu_Oznaku_Dugmica(0);

        StartCoroutine(Cekaj_Na_Drugi_Korak());
    }

    IEnumerator Cekaj_Na_Drugi_Korak()
    {
        yield return new WaitForSeconds(1f);

        // The second value is zeroed together with the hunger event and bubble 1.
        Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(100, 0, 100, 100);

        // The step events are sent only when the flag is not 100, so not during a replay.
        if(PlayerPrefs.GetInt("reaktiviran_tutorial",0) !=100)
        Komunikacija.Sistem.Eventi("Tutorial_korak 2_Im_hungry");
        Aktiviraj_Speech_Bubble(1);

        yield return new WaitForSeconds(1f);

        Drugi_Korak();
        
    }

    public void Drugi_Korak() // ukljuci dugme za kuhinju i prikazi dalje instrukcije
    {
       
        korak_tutoriala = 2;
     
        Dugme_Kuhinja.SetActive(true);
        // Hand 0 goes with step 2; the Otvori_* methods show it again whenever step 2 is current
        // and another room is opened.
        Aktiviraj_Ruku(0);
    }

    /// <summary>
    /// Hides every room and the name screen first, so only the kitchen stays visible. The hand
    /// follows the step: in the room the step asks for, its own hand is shown (1, 3, 5, 7);
    /// elsewhere, the hand shown when that step's button was unlocked (0, 2, 4, 6). For example,
    /// opening the kitchen at step 4 shows hand 4, as Cetvrti_Korak did.
    /// </summary>
    public void Otvori_Kuhinju()
    {
        Deaktiviraj_Sve_Sobe();
        Deaktiviraj_Sve_Full_Ekrane();

        Kuhinja_Soba.transform.GetChild(1).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();

        Kuhinja_Soba.SetActive(true);
        Kuhinja_Bottom_interfejs.SetActive(true);
        if (korak_tutoriala == 2)
        {
            
               Debug.Log("ISKLJUCI se SPEECH BUBBLE sa textom “I’m hungry. Let’s go to the kitchen” ");

            Debug.Log("UKLJUCI SPEECH BUBBLE - “FEED ME!” ");
                Aktiviraj_Speech_Bubble(2);
            Aktiviraj_Ruku(1);

        }
        else if (korak_tutoriala == 3)
        {
            Aktiviraj_Ruku(2);
        }
        else if (korak_tutoriala == 4)
        {
            Aktiviraj_Ruku(4);
        }
        else if (korak_tutoriala == 5)
        {
            Aktiviraj_Ruku(6);
        }
        else if (korak_tutoriala == 6)
        {
            Deaktiviraj_Sve_Ruke();
        }
    }
   
    /// <summary>
    /// Called when the kitchen's bottom bar is tapped. Only step 2 advances, so feeding again
    /// later does nothing beyond hiding the hands.
    /// </summary>
    void Nahranio()
    {
        Deaktiviraj_Sve_Ruke();
        if (korak_tutoriala == 2)
        {
            Debug.Log("UKLJUCI SPEECH BUBBLE - “I’M DIRTY! CLEAN ME PLEASE! ");
            Debug.Log("setuj energiju na max za hranu i min za cistocu");

            // The step stays 2 until Treci_Korak runs about 3 s later.
            StartCoroutine(Cekaj_Treci_Korak());
        }

       
    }

    IEnumerator Cekaj_Treci_Korak()
    {
        yield return new WaitForSeconds(2f);

        if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) != 100)
            Komunikacija.Sistem.Eventi("Tutorial_korak 3_Im_dirty");

        // The third value is zeroed with the dirty event and bubble 3.
        Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(100, 100, 0, 100);
        Aktiviraj_Speech_Bubble(3);
        yield return new WaitForSeconds(1f);
        Treci_Korak();
    }

    void Treci_Korak()
    {
        korak_tutoriala = 3;
        Dugme_Zdravlje.SetActive(true);
        Aktiviraj_Ruku(2);
    }

    /// <summary>
    /// Same room switch and hand choice as Otvori_Kuhinju; here step 3 is the target and gets hand
    /// 3.
    /// </summary>
    void Otvori_Zdravlje()
    {
        Deaktiviraj_Sve_Sobe();
        Deaktiviraj_Sve_Full_Ekrane();
        Zdravlje_Soba.transform.GetChild(1).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Zdravlje_Soba.SetActive(true);
        Zdravlje_Soba_Bottom_interfejs.SetActive(true);
        if (korak_tutoriala == 3)
        {
            Aktiviraj_Ruku(3);
        }
        else if (korak_tutoriala == 2)
        {
            Aktiviraj_Ruku(0);
        }
        else if (korak_tutoriala == 4)
        {
            Aktiviraj_Ruku(4);
        }
        else if (korak_tutoriala == 5)
        {
            Aktiviraj_Ruku(6);
        }
        else if (korak_tutoriala == 6)
        {
            Deaktiviraj_Sve_Ruke();
        }
    }

    /// <summary>
    /// ociscen is set before the step check, so the first tap on this bar uses up the single clean
    /// whatever the step is.
    /// </summary>
    void Ocistio_Ga()
    {
        if (ociscen)
            return;

        ociscen = true;
        Deaktiviraj_Sve_Ruke();
        if (korak_tutoriala == 3)
        {
            Debug.Log("ISKLJUCI SPEECH BUBBLE - “I’M DIRTY! CLEAN ME PLEASE! ");
             Debug.Log("UKLJUCI SPEECH BUBBLE - “LETS PLAY ");

            // Step 4 is set now, before the coroutine's 3 s of waits, so rooms opened in the
            // meantime already show hands 4 or 5.
            korak_tutoriala = 4;

           StartCoroutine( Cekaj_Cetvrti_korak());
        }

       

    }

    /// <summary>
    /// Hides one bubble by index after a delay; if another bubble replaced it meanwhile, this only
    /// hides what is already hidden.
    /// </summary>
    IEnumerator Iskljuci_Speech(float za_koliko_sek, int indeks_speech)
    {
        yield return new WaitForSeconds(za_koliko_sek);
        speech_bubbles[indeks_speech].SetActive(false);

    }

    IEnumerator Cekaj_Cetvrti_korak()
    {
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) != 100)
            Komunikacija.Sistem.Eventi("Tutorial_korak 4_Play_with_me");
        Aktiviraj_Speech_Bubble(4);

        // Bubble 4 disappears 4 s after it appears, while the coroutine moves on to step 4.
        StartCoroutine(Iskljuci_Speech(4f, 4));

        yield return new WaitForSeconds(1f);
        // The first value is zeroed with the play event.
        Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(0, 100, 100, 100);

        yield return new WaitForSeconds(1f);

        Cetvrti_Korak();
    }


    void Cetvrti_Korak()
    {
        Dugme_dnevna_soba.SetActive(true);
        Aktiviraj_Ruku(4);
    }
    /// <summary>
    /// Same room switch as the other Otvori_* methods; step 4 is the target and gets hand 5. Update
    /// blocks this call until the step is above 1.
    /// </summary>
    void Otvori_Dnevnu()
    {
        Deaktiviraj_Sve_Sobe();
        Deaktiviraj_Sve_Full_Ekrane();
        Dnevna_Soba.transform.GetChild(1).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Dnevna_Soba.SetActive(true);
       
        Dnevna_Soba_Bottom_interfejs.SetActive(true);
        if (korak_tutoriala == 4)
        {
            Aktiviraj_Ruku(5);
        }
        else if (korak_tutoriala == 2)
        {
            Aktiviraj_Ruku(0);
        }
        else if (korak_tutoriala == 3)
        {
            Aktiviraj_Ruku(2);
        }

        else if (korak_tutoriala == 5)
        {
            Aktiviraj_Ruku(6);
        }
        else if (korak_tutoriala == 6)
        {
            Deaktiviraj_Sve_Ruke();
        }
    }

    /// <summary>
    /// Only step 4 advances; taps at other steps do nothing.
    /// </summary>
    void Poigrao_se()
    {
        if (korak_tutoriala == 4)  // igra je zavrsena
        {
            StartCoroutine( Cekaj_Peti_korak());
        }
           
    }

    IEnumerator Cekaj_Peti_korak()
    {
        yield return new WaitForSeconds(2f);

        // The fourth value is zeroed and step 5 set before the 1.5 s wait, so the bedroom already
        // counts as the target.
        Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(100, 100, 100, 0);
        korak_tutoriala = 5;

        if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) != 100)
            Komunikacija.Sistem.Eventi("Tutorial_korak 5_Im_sleepy");

        yield return new WaitForSeconds(1.5f);
        Aktiviraj_Speech_Bubble(5);

        Peti_Korak();


    }
   

    void Peti_Korak()
    {
        Dugme_Spavaca_Soba.SetActive(true);
        Aktiviraj_Ruku(6);
    }
    /// <summary>
    /// At step 5 it shows bubble 6 and hand 7; other steps follow the same hand pattern as the
    /// other rooms.
    /// </summary>
    void Otvori_Spavacu()
    {
        Deaktiviraj_Sve_Sobe();
        Deaktiviraj_Sve_Full_Ekrane();

      

        Spavaca_Soba.SetActive(true);
        Spavaca_Soba_Bottom_interfejs.SetActive(true);
        if (korak_tutoriala == 5)
        {
            Aktiviraj_Speech_Bubble(6);
            Aktiviraj_Ruku(7);
        }
        else if (korak_tutoriala == 2)
        {
            Aktiviraj_Ruku(0);
        }
        else if (korak_tutoriala == 3)
        {
            Aktiviraj_Ruku(2);
        }
        else if (korak_tutoriala == 4)
        {
            Aktiviraj_Ruku(4);
        }
        else if (korak_tutoriala == 6)
        {
            Deaktiviraj_Sve_Ruke();
        }
    }
    /// <summary>
    /// Set when sleep starts so that a second tap on the bedroom bar cannot start Spavanje again.
    /// </summary>
    bool spava;
    void Spavanjac()
    {
        spava = true;
        Deaktiviraj_Sve_speech_bubbles();
       
        Deaktiviraj_Sve_Ruke();
        Debug.Log("Spavanjac");
        StartCoroutine(Spavanje());
    }

    /// <summary>
    /// Refills the fourth value in 20 rounds of 100 / 20 = 5: it is set to 5, 10, and so on up to
    /// 100, one round every 0.15 s, about 3 s in all.
    /// </summary>
    IEnumerator Spavanje()
    {
        int broj_krugova = 20;
        int energija_za_dodavanje = 100 / broj_krugova;
        int enerija_za_setovanje = energija_za_dodavanje;

        float vreme = vreme_za_spavanje / broj_krugova;
        int pocetni_krug = 0;
        for (int i = pocetni_krug; i < broj_krugova; i++)
        {
            Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(100, 100, 100, enerija_za_setovanje);
            yield return new WaitForSeconds(vreme);
            enerija_za_setovanje = enerija_za_setovanje + energija_za_dodavanje;
        }

        Kontroler_Energije_Tutorial.GetComponent<EnergyKontroler_Tutorial>().Setuj_Sve_Vrednosti(100, 100, 100, 100);


        Aktiviraj_Ruku(7);
        Aktiviraj_Speech_Bubble(7);
        // Set last, so a tap during the refill neither wakes nor restarts sleep.
        odspavao = true;
    }

    void Budjenje()
    {
        // Without a finished sleep this tap does nothing.
        if (odspavao)
        {
            if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) != 100)
                Komunikacija.Sistem.Eventi("Tutorial_korak 6_Waking_up");
            Deaktiviraj_Sve_speech_bubbles();
            Deaktiviraj_Sve_Ruke();
            Debug.Log("Buuuudjenje");
            StartCoroutine( Kraj_Tutoriala());
        }   
    }

    /// <summary>
    /// Shows particles if assigned, plays a sound, and after 3 s in all activates splashZaSkip.
    /// </summary>
    IEnumerator Kraj_Tutoriala()
    {
        if (Partikli != null)
        Partikli.SetActive(true);
        Debug.Log("Upali odredjeni efekat");

        Zvuci.mZvuci.Pusti_Zvuk_26();
        yield return new WaitForSeconds(2.5f);

        // A replay only stamps 2; the first completion sends the end event and writes the same two
        // keys that Skip writes.
        if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) == 100)
        {
            PlayerPrefs.SetInt("reaktiviran_tutorial", 2);
        }
        else
        {
            Komunikacija.Sistem.Eventi("Tutorial_korak 7_End");

            PlayerPrefs.SetInt("tutorial_zavrsen", 1);


            PlayerPrefs.SetInt("tutorial_upravo_zavrsen", 1);
        }

        yield return new WaitForSeconds(0.5f);

        Startuj_Igru();
    }
    void Startuj_Igru()
    {
        splashZaSkip.SetActive(true);
    }

    IEnumerator Cekaj_Na_Nti_Korak()
    {
        yield return new WaitForSeconds(2f);
        Deaktiviraj_Sve_Ruke();
        Deaktiviraj_Sve_Sobe();
        Deaktiviraj_Sve_Full_Ekrane();
        Set_name_ekran.SetActive(true);
    }

    //** Na klik na dugme tabacki proces...
    void Update()
    {
        // Press phase: remember which known collider was hit; null if none, so that release then
        // matches nothing.
        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == Dugme_Kuhinja.transform)
                {
                    temp_transform = hit.transform;
                }
                if (hit.transform == Dugme_Spavaca_Soba.transform)
                {
                    temp_transform = hit.transform;
                }
                if (hit.transform == Dugme_Zdravlje.transform)
                {
                    temp_transform = hit.transform;
                }
                if (hit.transform == Dugme_dnevna_soba.transform)
                {
                    temp_transform = hit.transform;
                }
                if (hit.transform == skip_dugme)
                {
                    temp_transform = skip_dugme;
                }
                if (hit.transform == Kuhinja_Bottom_interfejs.transform || hit.transform == Zdravlje_Soba_Bottom_interfejs.transform
                    || hit.transform == Dnevna_Soba_Bottom_interfejs.transform || hit.transform == Spavaca_Soba_Bottom_interfejs.transform)
                {
                    temp_transform = hit.transform;
                }
            }
        }

         else if (Input.GetMouseButtonUp(0) )
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // Press and release must hit the same collider, so dragging off a button cancels
                // the tap.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == Dugme_Kuhinja.transform)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        Otvori_Kuhinju();
                        Aktiviraj_Aktivnu_Oznaku_Dugmica(1);

                       
                    }
                    if (hit.transform == Dugme_Spavaca_Soba.transform)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        Otvori_Spavacu();
                        Aktiviraj_Aktivnu_Oznaku_Dugmica(3);
                    }
                    if (hit.transform == Dugme_Zdravlje.transform)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        Otvori_Zdravlje();
                        Aktiviraj_Aktivnu_Oznaku_Dugmica(2);
                    }
                    if (hit.transform == Dugme_dnevna_soba.transform)
                    {
                        // The living-room button stays dead until Drugi_Korak sets step 2.
                        if (korak_tutoriala > 1)
                        {
                            Zvuci.mZvuci.Pusti_Zvuk_8();
                            Otvori_Dnevnu();
                            Aktiviraj_Aktivnu_Oznaku_Dugmica(0);

                           
                        }
                    }
                    if (hit.transform == skip_dugme)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                       
                        // The skip event is sent only outside a replay, like the step events.
                        if (PlayerPrefs.GetInt("reaktiviran_tutorial",0) != 100)
                            Komunikacija.Sistem.Eventi("Skip_Tutorial");

                        Skip();
                    }
                    // The player's action in each tutorial room: feed, clean, play, and the light switch to sleep and wake.
                    if (hit.transform == Kuhinja_Bottom_interfejs.transform)
                        Nahranio();
                    if (hit.transform == Zdravlje_Soba_Bottom_interfejs.transform)
                        Ocistio_Ga();
                    if (hit.transform == Dnevna_Soba_Bottom_interfejs.transform)
                        Poigrao_se();
                    if (hit.transform == Spavaca_Soba_Bottom_interfejs.transform)
                    {
                        // odspavao is checked before spava, so after a finished sleep the same bar
                        // wakes; before that, the first tap starts sleep and later taps are
                        // ignored.
                        if (odspavao)
                            Budjenje();
                        else if (!spava)
                            Spavanjac();
                    }
                }

            }
        }
    }

    /// <summary>
    /// Index must be within Ruke and point to an assigned object; all other hands are hidden first.
    /// </summary>
    void Aktiviraj_Ruku(int index_ruke)
    {
        Deaktiviraj_Sve_Ruke();
        Ruke[index_ruke].SetActive(true);
    }

    /// <summary>
    /// Null entries are skipped here.
    /// </summary>
    public void Deaktiviraj_Sve_Ruke()
    {
        for (int i = 0; i < Ruke.Length; i++)
        {
            if (Ruke[i] != null)
            {
                Ruke[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Same rule as Aktiviraj_Ruku: only one bubble visible, index must be valid and assigned.
    /// </summary>
    void Aktiviraj_Speech_Bubble(int index_speech_bubbles)
    {
        Deaktiviraj_Sve_speech_bubbles();
        speech_bubbles[index_speech_bubbles].SetActive(true);
    }
    void Deaktiviraj_Sve_speech_bubbles()
    {
        for (int i = 0; i < speech_bubbles.Length; i++)
        {
            if (speech_bubbles[i] != null)
            {
                speech_bubbles[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides all four rooms with their bottom bars; the Otvori_* methods then enable exactly one
    /// pair.
    /// </summary>
    void Deaktiviraj_Sve_Sobe()
    {
        Dnevna_Soba.SetActive(false);
        Dnevna_Soba_Bottom_interfejs.SetActive(false);


        Kuhinja_Soba.SetActive(false);
        Kuhinja_Bottom_interfejs.SetActive(false);

        Spavaca_Soba.SetActive(false);
        Spavaca_Soba_Bottom_interfejs.SetActive(false);

        Zdravlje_Soba.SetActive(false);
        Zdravlje_Soba_Bottom_interfejs.SetActive(false);

    }
    void Deaktiviraj_Sve_Full_Ekrane()
    {
        Set_name_ekran.SetActive(false);
    }

    public int Get_Korak_Tutoriala()
    {
        return korak_tutoriala;
    }

    /// <summary>
    /// No null check here, unlike the hand and bubble loops, so every entry must be assigned.
    /// </summary>
    public void Deaktiviraj_Aktivne_Oznake_Dugmica()
    {
        for (int i = 0; i < aktivni_dugmici.Length; i++)
            aktivni_dugmici[i].SetActive(false);
    }
    /// <summary>
    /// Shows a single marker; indices 0 to 3 are used by Update.
    /// </summary>
    public void Aktiviraj_Aktivnu_Oznaku_Dugmica(int indeks)
    {
        Deaktiviraj_Aktivne_Oznake_Dugmica();

       aktivni_dugmici[indeks].SetActive(true);
    }
}
