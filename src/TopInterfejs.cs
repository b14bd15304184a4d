/*
 * Runs the top-level screen of the app. It switches between the rooms in Sobe, which share an
 * index with their bottom bars and percentage texts, and the full-screen panels in Full_Screen.
 * While doing so it shows or hides the character and wakes it when leaving room 3 during sleep.
 * Start picks the opening screen in one of two ways: when returning from a minigame
 * (kontrolaEkrana.izIgrica) it applies coins, XP and energy stored in PlayerPrefs, and on a normal
 * launch it uses the launch count and tutorial flags to choose a dialog. Update handles taps by
 * raycast: a press records the button hit, and the release acts only if it hits the same button.
 * Escape closes the first open dialog, panel, photo mode or menu it finds, and quits only if none
 * was open.
 */
using ArabicSupport;
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class TopInterfejs : MonoBehaviour
{
    /// <summary>
    /// Button transforms that Update compares, by reference, against the transform returned by the
    /// raycast; none is wired through Unity UI events.
    /// </summary>
    public Transform dugme_next;
    public Transform dugme_previous;
    public Transform dugme_slikaj;
    public Transform dugme_settings;
    public Transform dugme_kamcord_parent;
    public Transform dugme_kamcord;
    public Transform dugme_shop_2;
    public Transform dugme_customize_room;
    public Transform dugme_dress_up;
    public Transform dugme_lvl;
    public Transform dugme_play_room;
    public Transform dugme_kuhinja;
    public Transform dugme_health;
    public Transform dugme_spavanje;
    public Transform dugme_shop;

    /// <summary>
    /// One-shot request flag: PumpUpVolume shows the dialog only while this is true and clears it
    /// either way, so each request yields at most one dialog.
    /// </summary>
    public static bool prikaziPumpUpDijalog = false;

    /// <summary>
    /// Set on press by Klik_na_dole_na_dugme and cleared on release after Bounce3 plays, so the
    /// bounce runs once per press.
    /// </summary>
    bool pustena_animacija_dugmeta;
    private Transform transform_koji_se_animira;
    /// <summary>
    /// Button under the pointer at press time; a release triggers an action only when its raycast
    /// hits this same transform, so dragging off a button cancels it.
    /// </summary>
    private Transform temp_transform;

    public GameObject Splash;
    public Transform Karakter;
    public Transform Kontroler_Energije;
    public GameObject _MenadzerPodataka;
    public Transform Leveli_Glavna;
    public GameObject SpecialOfferHolder;

    public GameObject Rate_Dijalog;
    public GameObject Name_Your_Pet_Dijalog;

    /// <summary>
    /// Rooms indexed in parallel with Sobe_bottom_interfejs and tekstovi_procenti_soba; index 3 is
    /// the room used while EnergyKontroler.spavaTrenutno is true. Each room's
    /// GetChild(1).GetChild(0) must carry both Skriptica_za_tablu and an Animation with
    /// "TitleTablaNaDole".
    /// </summary>
    public GameObject[] Sobe;
    /// <summary>
    /// Remembered room index; it survives full-screen panels, so Deaktiviraj_Full_Screen_Ekran can
    /// return to it.
    /// </summary>
    private int indeks_aktivne_sobe;
    public GameObject[] Sobe_bottom_interfejs;
    public GameObject partikli_spavanja;
    bool zabranjen_zvuk;

    public Transform SongsDijalog;

    /// <summary>
    /// Panels by index as used here: 0 level, 1 settings, 3 shown after a minigame, 5 shop, 14
    /// subscription. Pozadine_tabla is read with the same index except for 6 and 14.
    /// </summary>
    public GameObject[] Full_Screen;
    public Transform[] Pozadine_tabla;

    public GameObject Slikanje_Holder;
    public GameObject KamcordSkripta;
    public GameObject Meniji;

    /// <summary>
    /// Guard so that only one delayed button-restore coroutine runs at a time.
    /// </summary>
    bool startovana_korutina_vracanja_dugmica = false;
    /// <summary>
    /// Four percentage texts: 0 daily, 1 kitchen, 2 health, 3 sleep, matching the first four room
    /// indices.
    /// </summary>
    public GameObject[] tekstovi_procenti_soba;

    public Transform SpeechBubbles;
    public Transform ThinkBubbles;

    /// <summary>
    /// True until the first Aktiviraj_Sobu call; that first call clears only this flag and leaves
    /// zabranjen_zvuk as it is.
    /// </summary>
    bool pocetak = true;
    public GameObject PumpUpVolumeDijalog;

    public GameObject ZvuciGO;

    void Awake()
    {
        // The splash is visible before Start runs; every Start branch hides it, the name-pet
        // branch after a 0.1 s delay.
        this.Splash.SetActive(true);
    }

    // klik na dole
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        // Remembers which button to bounce on release, even if the pointer has since moved off it.
        pustena_animacija_dugmeta = true;
        this.transform_koji_se_animira = dugme;
    }
    
    void Start()
    {
        // Return path: hide the splash at once and apply the rewards saved by the minigame.
        if (kontrolaEkrana.izIgrica)        // kad se iz igrice vracamo u app
        {
            this.Splash.SetActive(false);
            if (EnergyKontroler.spavaTrenutno == true)
            {
                // While the pet is asleep the app reopens in room 3; otherwise it opens in room 0.
                indeks_aktivne_sobe = 3;
            }
            else
            {
                indeks_aktivne_sobe = 0;
            }
            this.Aktiviraj_Sobu(indeks_aktivne_sobe);
            Sobe[indeks_aktivne_sobe].transform.GetChild(1).GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");

            // Aktiviraj_Full_Screen deactivates every room, so the room activated above is hidden
            // again while panel 3 shows; indeks_aktivne_sobe keeps it for when the panel closes.
            this.Aktiviraj_Full_Screen(3);      // aktiviranje dockice

            // novcici
            int Dodati_novcici = PlayerPrefs.GetInt("dodati_novcici_", 20);
            // The earned amount read above defaults to 20 when the key was never written; zeroing
            // the key stops a later Start from adding it again.
            PlayerPrefs.SetInt("dodati_novcici_", 0);

            // Example: no stored balance gives 1000, plus a default 20 earned gives 1020 saved.
            int broj_novcica = PlayerPrefs.GetInt("broj_novcica", 1000);
            broj_novcica = broj_novcica + Dodati_novcici;
            PlayerPrefs.SetInt("broj_novcica", broj_novcica);
            // Plain SendMessage, so _MenadzerPodataka needs a receiver for Osvezi_broj_novcica.
            this._MenadzerPodataka.SendMessage("Osvezi_broj_novcica");


            Leveli_Glavna.GetComponent<Leveli_Glavna>().DodajXP(5);

            // 5 points per game played, defaulting to one game. Example: 3 games gives 15 taken
            // from sleep and kitchen energy and 5 * 15 = 75 added to daily energy.
            int smanjenje_svega = 5 * PlayerPrefs.GetInt("odigrana_partija", 1);
            // Cleared so the same games are not counted again on the next return.
            PlayerPrefs.SetInt("odigrana_partija", 0);
            Kontroler_Energije.GetComponent<EnergyKontroler>().SmanjiEnergijuSpavanje(smanjenje_svega);
            Kontroler_Energije.GetComponent<EnergyKontroler>().SmanjiEnergijuKuhinja(smanjenje_svega);
            Kontroler_Energije.GetComponent<EnergyKontroler>().DodajEnergijuDnevna((5* smanjenje_svega), 3);

        }
        else            // normalno pokretanje app
        {

            // Normal launch: the launch counter grows by one on every run that does not come from
            // a minigame.
            int broj_ulazaka = PlayerPrefs.GetInt("broj_ulazaka_u_igru", 0);

                broj_ulazaka++;
                PlayerPrefs.SetInt("broj_ulazaka_u_igru", broj_ulazaka);

                // Launches 1: no dialog; 2 and 3: pump-up check, unless the tutorial just finished
                // or was reactivated; 4 and later: the rate dialog when online, otherwise the
                // pump-up check under the same conditions.
                if (broj_ulazaka >= 4 && Komunikacija.Sistem.is_online)
                {
                    Aktiviraj_Rate();
                }
                else
                if (broj_ulazaka > 1
                && PlayerPrefs.GetInt("tutorial_upravo_zavrsen", 0) != 1
                && PlayerPrefs.GetInt("reaktiviran_tutorial") != 2
                )
                {
                    ProveriPumpUpVolume();
                }

            PlayerPrefs.SetInt("odigrana_partija", 0);

            // The name-your-pet dialog appears once: right after the tutorial ends, not on a
            // reactivated tutorial, and only while the marker key is absent.
            if (
                PlayerPrefs.GetInt("tutorial_upravo_zavrsen", 0) == 1
                && PlayerPrefs.GetInt("reaktiviran_tutorial") != 2
                && !PlayerPrefs.HasKey("jednomPrikaziNamePet")
                )
            {
                // Only the key's existence is checked later; the stored value plays no part.
                PlayerPrefs.SetString("jednomPrikaziNamePet", "sss");
                // Setting 2 also turns off the launch-count pump-up exclusion on later launches,
                // because that check only tests for 1.
                PlayerPrefs.SetInt("tutorial_upravo_zavrsen", 2);        // provera za opciju da se aktivretutorial, da se ne bi pokrenuo ovaj dijalog
                // Started by name and delayed 0.1 s; the splash stays up until the coroutine hides
                // it.
                this.StartCoroutine("Cekaj_Pa_Prikazi_");
            }
            else
            if (PlayerPrefs.GetInt("reaktiviran_tutorial", 0) == 2)       // reaktiviran tutorial
            {
                // A reactivated tutorial opens on the settings panel (full screen 1) instead of a
                // room.
                this.Splash.SetActive(false);
                this.Aktiviraj_Settings();
            }
            else
            {
                this.Splash.SetActive(false);
                if (EnergyKontroler.spavaTrenutno == true)
                {
                    indeks_aktivne_sobe = 3;
                }
                else
                {
                    indeks_aktivne_sobe = 0;
                }
                this.Aktiviraj_Sobu(indeks_aktivne_sobe);
                Sobe[indeks_aktivne_sobe].transform.GetChild(1).GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");


            }


            // The special offer is checked only on a normal launch, never on a return from a
            // minigame.
            Proveri_Special_Offer();
            
        }

        // Restores a muted global volume to full on every start.
        if (AudioListener.volume == 0f)
        {
            AudioListener.volume = 1f;
        }
        // Also hides the percentage text that Aktiviraj_Sobu just showed and stops its timer, so
        // no text appears at startup.
        this.Deaktiviraj_Sve_Tekstove();
    }

    public void Proveri_Special_Offer()
    {
        if (PlayerPrefs.GetInt("spec_offer_aktivan", 0) == 1)
        {
            Debug.Log("aktivira special offers ----- TopInterfejs.cs");
            SpecialOfferHolder.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the sleep room with the title board dropping in. It goes through Aktiviraj_Sobu, so
    /// sleep state is kept because the index is 3.
    /// </summary>
    public void Aktiviraj_Po_Spavanju()
    {
        this.Aktiviraj_Sobu(3);
        Sobe[3].transform.GetChild(1).GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");
    }

    public void Aktiviraj_Rate()
    {
        this.Rate_Dijalog.SetActive(true);
    }

    /// <summary>
    /// Clears rooms, panels and photo mode so only the dialog shows; the character's visibility is
    /// not changed here.
    /// </summary>
    void Aktiviraj_Name_Your_Pet_Dijalog()
    {
        this.Name_Your_Pet_Dijalog.SetActive(true);
        this.Deaktiviraj_Sve_Sobe();
        this.Deaktiviraj_Full_Screen();
        this.Deaktiviraj_Slikanje();
    }

    IEnumerator Cekaj_Pa_Prikazi_()
    {

        yield return new WaitForSeconds(0.1f);
        Aktiviraj_Name_Your_Pet_Dijalog();
        this.Splash.SetActive(false);

    }

    /// <summary>
    /// Cycles rooms with wraparound. With 4 rooms, index 3 + 1 becomes 0 and index 0 - 1 becomes 3.
    /// Unlike Aktiviraj_Sobu it does not touch the character, menus, panels or sleep state.
    /// </summary>
    void Sledeca_Soba(int sledeca_ili_prethodna)
    {
        Zvuci.mZvuci.Pusti_Zvuk_33();
        this.Deaktiviraj_Sve_Sobe();
        indeks_aktivne_sobe += sledeca_ili_prethodna;
        if (indeks_aktivne_sobe < 0)
        {
            indeks_aktivne_sobe = Sobe.Length - 1;
        }
        else if (indeks_aktivne_sobe > (Sobe.Length - 1))
        {
            indeks_aktivne_sobe = 0;
        }
        // Resets the room's title board through Skriptica_za_tablu before the room is shown.
        Sobe[indeks_aktivne_sobe].transform.GetChild(1).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Sobe[indeks_aktivne_sobe].SetActive(true);
        Sobe_bottom_interfejs[indeks_aktivne_sobe].SetActive(true);
        this.Aktiviraj_Tekst(indeks_aktivne_sobe);
    }

    /// <summary>
    /// Public entry that runs the character and sleep checks, then Aktiviraj_Sobu, which runs the
    /// same checks again. Only the first branch here tests Karakter for null.
    /// </summary>
    public void Aktiviraj_Sobu___(int indeks)
    {
        if (Karakter != null
            && !Karakter.gameObject.activeInHierarchy
            && EnergyKontroler.spavaTrenutno == false
            )
        {
            Karakter.gameObject.SetActive(true);
            Karakter.GetChild(0).GetComponent<Animator>().enabled = true;
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }
        else if (indeks == 3 && EnergyKontroler.spavaTrenutno == true)
        {
            Karakter.gameObject.SetActive(true);
            Karakter.GetChild(0).GetComponent<Animator>().enabled = true;
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }
        else if (indeks != 3 && EnergyKontroler.spavaTrenutno == true)
        {
            // Leaving the sleep room while asleep wakes the pet: the static flag is cleared, sleep
            // particles are hidden and sound 27 stops.
            EnergyKontroler.spavaTrenutno = false;
            partikli_spavanja.SetActive(false);
            Karakter.gameObject.SetActive(true);
            Karakter.GetChild(0).GetComponent<Animator>().enabled = true;
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
            Zvuci.mZvuci.Zaustavi_Zvuk_27();
        }
        this.Aktiviraj_Sobu(indeks);
    }

    /// <summary>
    /// The order matters: Iskljuci_Menije re-enables bottom bars of rooms that are still active,
    /// and the Deaktiviraj_Sve_Sobe after it hides them again, before only the chosen room's bar is
    /// shown.
    /// </summary>
    private void Aktiviraj_Sobu(int indeks_sobe)
    {
        this.Deaktiviraj_Full_Screen();
        this.Iskljuci_Menije();
        this.Deaktiviraj_Sve_Sobe();
        this.Deaktiviraj_Slikanje();
        indeks_aktivne_sobe = indeks_sobe;
        Sobe[indeks_sobe].transform.GetChild(1).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Sobe[indeks_sobe].SetActive(true);
        Sobe_bottom_interfejs[indeks_aktivne_sobe].SetActive(true);
        // Three cases: hidden and awake shows the character with its default animation; target
        // room 3 while asleep shows it as well; any other room while asleep wakes it. A visible,
        // awake character is left untouched.
        if (!Karakter.gameObject.activeInHierarchy
            && EnergyKontroler.spavaTrenutno == false
            )
        {
            Karakter.gameObject.SetActive(true);
            Karakter.GetChild(0).GetComponent<Animator>().enabled = true;
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }
        else if (indeks_sobe == 3 && EnergyKontroler.spavaTrenutno == true)
        {
            Karakter.gameObject.SetActive(true);
            Karakter.GetChild(0).GetComponent<Animator>().enabled = true;
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }
        else if (indeks_sobe != 3 && EnergyKontroler.spavaTrenutno == true)
        {
            EnergyKontroler.spavaTrenutno = false;
            partikli_spavanja.SetActive(false);
            Karakter.gameObject.SetActive(true);
            Karakter.GetChild(0).GetComponent<Animator>().enabled = true;
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
            Zvuci.mZvuci.Zaustavi_Zvuk_27();
        }
        // The songs dialog belongs to room 3, so it is closed whenever any other room opens.
        if (indeks_sobe != 3)
        {
            SongsDijalog.GetComponent<Songs_Dijalog>().Iskljuci_spolja();
        }
        this.Aktiviraj_Tekst(indeks_sobe);
        // The first call only clears pocetak; later calls clear zabranjen_zvuk, which the room
        // buttons set just before calling this method.
        if (pocetak == true)
        {
            pocetak = false;
        }
        else if (zabranjen_zvuk == true)
        {
            zabranjen_zvuk = false;
        }
    }


    private void Deaktiviraj_Sve_Sobe()
    {
        // Indexes Sobe_bottom_interfejs with Sobe.Length, so that array must be at least as long
        // as Sobe.
        for (int i = 0; i < Sobe.Length; i++)
        {
            Sobe[i].SetActive(false);
            Sobe_bottom_interfejs[i].SetActive(false);
        }
        // Also stops the 3-second text timer, so a hidden text is not switched off later by a
        // stale coroutine.
        this.Deaktiviraj_Sve_Tekstove();
    }

    public void Deaktiviraj_Sve_Sobe_i_Lika()
    {
        this.Deaktiviraj_Sve_Sobe();
        // Besides hiding all rooms, hides the character and moves its first child back to local
        // origin.
        Karakter.gameObject.SetActive(false);
        Karakter.GetChild(0).localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Shows exactly one panel: rooms, other panels and photo mode are turned off, and the
    /// character keeps its current state.
    /// </summary>
    public void Aktiviraj_Full_Screen(int indeks)
    {
        this.Deaktiviraj_Sve_Sobe();
        this.Deaktiviraj_Full_Screen();
        this.Deaktiviraj_Slikanje();
        if (indeks != 6 && indeks != 14)        // pasos dole - pukla ovde i prijavljivala null ref
        {
            Pozadine_tabla[indeks].GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        }
        // The index must be inside Full_Screen; panels 6 and 14 are shown without a title board
        // reset.
        Full_Screen[indeks].SetActive(true);
    }

    private void Deaktiviraj_Full_Screen()
    {
        for (int i = 0; i < Full_Screen.Length; i++)
        {
            Full_Screen[i].SetActive(false);
        }
    }


    public void Aktiviraj_Settings()
    {
        this.Aktiviraj_Full_Screen(1);
    }

    public void Deaktiviraj_Slikanje()
    {
        // Null-guarded, so a scene without a photo holder still lets rooms and panels switch.
        if (Slikanje_Holder != null)
        {
            Slikanje_Holder.GetComponent<HolderSlikanjeSkripta>().Iskljuci_Slikanje();
        }
    }

    public void Slikaj()
    {
        // DontRequireReceiver: no error if nothing on the holder handles "Slikanje".
        Slikanje_Holder.SendMessage("Slikanje", SendMessageOptions.DontRequireReceiver);
    }

    public void Kamcord()
    {
        // Default SendMessage options, so an error is logged if no component handles
        // "SnimanjeDugme".
        KamcordSkripta.SendMessage("SnimanjeDugme");
    }

    /// <summary>
    /// Customizacija and Dress_Up both toggle the same Meniji object; the tap handler tells them
    /// apart only by the category index it stores first.
    /// </summary>
    public void Customizacija()
    {
        this.Ukljuci_Menije();
    }

    public void Dress_Up()
    {
        this.Ukljuci_Menije();
    }

    public void Iskljuci_Menije()
    {
        // Closes the menus only if they are open, but restores the top buttons in every case.
        if (Meniji.activeInHierarchy)
        {
            Meniji.transform.GetComponent<Dress_Up_Glavna>().Deaktiviraj_Meni();
        }
        this.Ukljuci_Dugmice();
    }

    /// <summary>
    /// Toggle: opening the menus hides the top buttons. Closing them from here goes through
    /// Deaktiviraj_Meni and does not restore the buttons itself.
    /// </summary>
    private void Ukljuci_Menije()
    {
        if (Meniji.activeInHierarchy == false)
        {
            Meniji.SetActive(true);
            this.Iskljuci_Dugmice();
        }
        else
        {
            Meniji.transform.GetComponent<Dress_Up_Glavna>().Deaktiviraj_Meni();
        }
        
    }

    /// <summary>
    /// Hides seven top buttons and every bottom bar; the room, level, dress-up and shop buttons
    /// stay visible.
    /// </summary>
    public void Iskljuci_Dugmice()
    {
        dugme_shop_2.gameObject.SetActive(false);
        dugme_next.gameObject.SetActive(false);
        dugme_previous.gameObject.SetActive(false);
        dugme_slikaj.gameObject.SetActive(false);
        dugme_settings.gameObject.SetActive(false);
        dugme_kamcord_parent.gameObject.SetActive(false);
        dugme_customize_room.gameObject.SetActive(false);
        for (int i = 0; i < Sobe_bottom_interfejs.Length; i++)
        {
            Sobe_bottom_interfejs[i].SetActive(false);
        }

    }

    public void Ukljuci_Dugmice()
    {
        dugme_shop_2.gameObject.SetActive(true);
        dugme_next.gameObject.SetActive(true);
        dugme_previous.gameObject.SetActive(true);
        dugme_slikaj.gameObject.SetActive(true);
        dugme_settings.gameObject.SetActive(true);
        dugme_kamcord_parent.gameObject.SetActive(true);
        dugme_customize_room.gameObject.SetActive(true);
        // A bottom bar comes back only for a room active in the hierarchy. The loop reads Sobe
        // with Sobe_bottom_interfejs's length, so both arrays must match.
        for (int i = 0; i < Sobe_bottom_interfejs.Length; i++)
        {
            if (Sobe[i].activeInHierarchy == true)
            {
                Sobe_bottom_interfejs[i].SetActive(true);
            }
        }

    }

    public void Vrati_Dugmice_posle_pola_sek()
    {
        // Repeated calls while a restore is pending are ignored; the flag is cleared only after
        // the buttons return.
        if (startovana_korutina_vracanja_dugmica == false)
        {
            StartCoroutine(this.Vrati_Dugmice_posle_pola_sek_korutina());
        }
    }

    IEnumerator Vrati_Dugmice_posle_pola_sek_korutina()
    {
        startovana_korutina_vracanja_dugmica = true;
        // The delay is 0.1 seconds before the buttons are switched back on.
        yield return new WaitForSeconds(0.1f);
        Ukljuci_Dugmice();
        startovana_korutina_vracanja_dugmica = false;
    }

    private void Aktiviraj_Lvl()
    {
        this.Aktiviraj_Full_Screen(0);
    }
    
    private void Aktiviraj_Shop()
    {
        this.Aktiviraj_Full_Screen(5);
    }

    public void AktivirajSubscription()
    {
        this.Aktiviraj_Full_Screen(14);
    }

    /// <summary>
    /// The level panel (index 0) hides rooms but keeps the character visible; every other panel
    /// also hides the character.
    /// </summary>
    public void Aktiviran_Full_Screen_Ekran(int indeks)
    {
        
        if (indeks != 0)
        {
            this.Iskljuci_Menije();
            this.Deaktiviraj_Sve_Sobe_i_Lika();
        }
        else
        { // za lvl dijalog  indeks 0
            this.Iskljuci_Menije();
            this.Deaktiviraj_Sve_Sobe();
        }
    }

    public void Deaktiviran_Full_Screen_Ekran(int indeks)
    {
        // The argument is ignored; closing any panel returns to the remembered room through the
        // full character and sleep checks.
        this.Aktiviraj_Sobu___(indeks_aktivne_sobe);
    }

    /// <summary>
    /// Rewrites all four percentages from EnergyKontroler without changing which text is visible.
    /// </summary>
    public void Osvezi_Tekstove_Procenata()
    {
        tekstovi_procenti_soba[0].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Dnevna().ToString() + " %";
        tekstovi_procenti_soba[1].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Kuhinja().ToString() + " %";
        tekstovi_procenti_soba[2].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Zdravlje().ToString() + " %";
        tekstovi_procenti_soba[3].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Spavaca().ToString() + " %";
    }

    /// <summary>
    /// Refreshes every text, shows only the one for indeks_sobe (which must be 0..3) and starts a
    /// timer to hide it. Hiding first stops any earlier timer, so the new text gets the full 3
    /// seconds.
    /// </summary>
    public void Aktiviraj_Tekst(int indeks_sobe)
    {
        this.Deaktiviraj_Sve_Tekstove();
        tekstovi_procenti_soba[0].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Dnevna().ToString() + " %";
        tekstovi_procenti_soba[1].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Kuhinja().ToString() + " %";
        tekstovi_procenti_soba[2].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Zdravlje().ToString() + " %";
        tekstovi_procenti_soba[3].transform.GetComponent<TextMesh>().text = Kontroler_Energije.GetComponent<EnergyKontroler>().Get_Enerija_Spavaca().ToString() + " %";
        tekstovi_procenti_soba[indeks_sobe].SetActive(true);
        // Started by name so that StopCoroutine("Iskljucivanje_Tekstova") in
        // Deaktiviraj_Sve_Tekstove can stop it.
        this.StartCoroutine("Iskljucivanje_Tekstova");
    }

    public void Deaktiviraj_Sve_Tekstove()
    {
        this.StopCoroutine("Iskljucivanje_Tekstova");
        for (int i = 0; i < tekstovi_procenti_soba.Length; i++)
        {
            tekstovi_procenti_soba[i].SetActive(false);
        }
    }

    public void Deaktiviraj_Speech_I_Think_Bubbles()
    {
        SpeechBubbles.GetComponent<Talk_bubbles>().Deaktiviraj_Sve();
        ThinkBubbles.GetComponent<Think_bubbles>().Deaktiviraj_sve();
    }

    IEnumerator Iskljucivanje_Tekstova()
    {
        // After 3 seconds every percentage text is hidden, not only the one that was shown.
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < tekstovi_procenti_soba.Length; i++)
        {
            tekstovi_procenti_soba[i].SetActive(false);
        }
    }

    public void Aktiviran_Klavir()
    {
        // Room cycling buttons are hidden while the piano is active and come back in
        // DEAktiviran_Klavir.
        dugme_previous.gameObject.SetActive(false);
        dugme_next.gameObject.SetActive(false);
    }

    public void DEAktiviran_Klavir()
    {
        dugme_previous.gameObject.SetActive(true);
        dugme_next.gameObject.SetActive(true);
    }

    public void ProveriPumpUpVolume()
    {
        PumpUpVolume();
    }

    public void PumpUpVolume()
    {
        // Shows the dialog only if some code set the static flag since the last check.
        if (prikaziPumpUpDijalog)
        {
            PumpUpVolumeDijalog.SetActive(true);
        }
        TopInterfejs.prikaziPumpUpDijalog = false;

    }
    
    public void VratiZvukPospanBolestan()        // ako su perditi, vrati im zvuke posle igrice
    {
        // Only tests that ZvuciGO is assigned; the call itself goes through the Zvuci.mZvuci
        // singleton.
        if (ZvuciGO != null)
        {
            Zvuci.mZvuci.VratiZvukeBolestanPospanGladanSpava();
        }
    }

    IEnumerator Quittt()
    {
        yield return new WaitForSeconds(0.5f);
        // Adds this session's run time to the stored total before quitting. Example: 120 s stored
        // plus 45.5 s since startup saves 165.5 s.
        float vreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0);
        vreme += Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", vreme);
        // Saved explicitly so the total is written before Application.Quit.
        PlayerPrefs.Save();
        Application.Quit();
    }

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Podesavanja.NativeInterstitialOn == false)       // ako nije upaljen Native Interstitial Video
            {
                // Escape closes at most one thing per press, in priority order: the first active
                // dialog next to Rate_Dijalog, then the first active panel, then photo mode or the
                // menus; only when nothing was open does it quit.
                bool dijalog_aktivan = false;

                // Rate_Dijalog's parent is treated as the container for every popup dialog; each
                // active one must handle "Close".
                for (int i = 0; i < Rate_Dijalog.transform.parent.childCount; i++)
                {
                    if (dijalog_aktivan == false
                        && Rate_Dijalog.transform.parent.GetChild(i).gameObject.activeInHierarchy == true
                        )
                    {
                        dijalog_aktivan = true;
                        Rate_Dijalog.transform.parent.GetChild(i).gameObject.SendMessage("Close");
                    }
                }

                for (int i = 0; i < Full_Screen.Length; i++)
                {
                    if (dijalog_aktivan == false && Full_Screen[i].activeInHierarchy == true)
                    {
                        dijalog_aktivan = true;
                        // Each panel must handle "Close_Escape", because SendMessage here requires
                        // a receiver.
                        Full_Screen[i].SendMessage("Close_Escape");
                    }
                }
                if (dijalog_aktivan == false)
                {
                    if (Slikanje_Holder.transform.GetChild(0).gameObject.activeInHierarchy == true)
                    {
                        dijalog_aktivan = true;
                        Slikanje_Holder.transform.GetChild(0).gameObject.SendMessage("Izlaz");
                    }
                    else if (Meniji.activeInHierarchy == true)
                    {
                        dijalog_aktivan = true;
                        Meniji.SendMessage("Close_Escape");
                    }
                }
                if (dijalog_aktivan == false)
                {
                    // The energy controller is disabled first, then the quit coroutine waits 0.5 s
                    // to save playtime and exit.
                    Kontroler_Energije.GetComponent<EnergyKontroler>().Disableuj();
                    this.StartCoroutine("Quittt");
                }
            }
        }



        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;
            // Raycast from the main camera; the first button in this else-if chain that matches
            // the hit is taken.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Taps that hit no collider leave temp_transform null, so the release that follows
            // triggers nothing.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_next)
                {
                    temp_transform = dugme_next;
                    Klik_na_dole_na_dugme(dugme_next);
                }
                else if (hit.transform == dugme_previous)
                {
                    temp_transform = dugme_previous;
                    Klik_na_dole_na_dugme(dugme_previous);
                }
                else if (hit.transform == dugme_customize_room)
                {
                    temp_transform = dugme_customize_room;
                    Klik_na_dole_na_dugme(dugme_customize_room);
                }
                else if (hit.transform == dugme_dress_up)
                {
                    temp_transform = dugme_dress_up;
                    Klik_na_dole_na_dugme(dugme_dress_up);
                }
                else if (hit.transform == dugme_lvl)
                {
                    temp_transform = dugme_lvl;
                    Klik_na_dole_na_dugme(dugme_lvl);
                }
                else if (hit.transform == dugme_play_room)
                {
                    temp_transform = dugme_play_room;
                    Klik_na_dole_na_dugme(dugme_play_room);
                }
                else if (hit.transform == dugme_kuhinja)
                {
                    temp_transform = dugme_kuhinja;
                    Klik_na_dole_na_dugme(dugme_kuhinja);
                }
                else if (hit.transform == dugme_health)
                {
                    temp_transform = dugme_health;
                    Klik_na_dole_na_dugme(dugme_health);
                }
                else if (hit.transform == dugme_spavanje)
                {
                    temp_transform = dugme_spavanje;
                    Klik_na_dole_na_dugme(dugme_spavanje);
                }
                else if (hit.transform == dugme_shop)
                {
                    temp_transform = dugme_shop;
                    Klik_na_dole_na_dugme(dugme_shop);
                }
                else if (hit.transform == dugme_settings)
                {
                    temp_transform = dugme_settings;
                    Klik_na_dole_na_dugme(dugme_settings);
                }
                else if (hit.transform == dugme_kamcord)
                {
                    temp_transform = dugme_kamcord;
                    Klik_na_dole_na_dugme(dugme_kamcord);
                }
                else if (hit.transform == dugme_slikaj)
                {
                    temp_transform = dugme_slikaj;
                    Klik_na_dole_na_dugme(dugme_slikaj);
                }
                else if (hit.transform == dugme_shop_2)
                {
                    temp_transform = dugme_shop_2;
                    Klik_na_dole_na_dugme(dugme_shop_2);
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta == true)
            {
                // Rewinding to time 0 restarts Bounce3 even if it is still playing, wherever the
                // pointer is on release.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Actions run only if the release raycast hits the same button as the press.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == dugme_next)
                    {
                        Sledeca_Soba(1);
                    }
                    else if (hit.transform == dugme_previous)
                    {
                        Sledeca_Soba(-1);
                    }
                    else if (hit.transform == dugme_customize_room)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        // The stored category index is the only thing that separates customize
                        // room from dress-up before the menus toggle.
                        PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", 290);
                        this.Customizacija();
                    }
                    else if (hit.transform == dugme_dress_up)
                    {
                        PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", 0);
                        Zvuci.mZvuci.Pusti_Zvuk_42();
                        this.Dress_Up();
                    }
                    else if (hit.transform == dugme_lvl)
                    {
                        // Level, play room, kitchen, health and shop set this static flag; the
                        // sleep, settings, camera, photo and second shop buttons do not.
                        Bot_interfejs_Spavaca.jednomPrikaziPoUlaskuUsobu = true;
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        this.Aktiviraj_Lvl();
                    }
                    else if (hit.transform == dugme_play_room)
                    {
                        Bot_interfejs_Spavaca.jednomPrikaziPoUlaskuUsobu = true;
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        // Marked just before Aktiviraj_Sobu, which clears it on every call after
                        // the first.
                        zabranjen_zvuk = true;
                        this.Aktiviraj_Sobu(0);
                    }
                    else if (hit.transform == dugme_kuhinja)
                    {
                        Bot_interfejs_Spavaca.jednomPrikaziPoUlaskuUsobu = true;
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        zabranjen_zvuk = true;
                        this.Aktiviraj_Sobu(1);
                    }
                    else if (hit.transform == dugme_health)
                    {
                        Bot_interfejs_Spavaca.jednomPrikaziPoUlaskuUsobu = true;
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        zabranjen_zvuk = true;
                        this.Aktiviraj_Sobu(2);
                    }
                    else if (hit.transform == dugme_spavanje)
                    {
                        // The sleep room opens without setting jednomPrikaziPoUlaskuUsobu, unlike
                        // the other room buttons.
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        zabranjen_zvuk = true;
                        this.Aktiviraj_Sobu(3);
                    }
                    else if (hit.transform == dugme_shop)
                    {
                        Bot_interfejs_Spavaca.jednomPrikaziPoUlaskuUsobu = true;
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        this.Aktiviraj_Shop();
                    }
                    else if (hit.transform == dugme_settings)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        this.Aktiviraj_Settings();
                    }
                    else if (hit.transform == dugme_kamcord)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        this.Kamcord();
                    }
                    else if (hit.transform == dugme_slikaj)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        this.Slikaj();
                    }
                    else if (hit.transform == dugme_shop_2)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        // The second shop button opens the same shop panel (index 5) as
                        // dugme_shop, without setting jednomPrikaziPoUlaskuUsobu.
                        this.Aktiviraj_Shop();
                    }
                } // ako je isti na dole na gore
            }
        }
    }

}
