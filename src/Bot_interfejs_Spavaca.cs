/*
 * Drives a sleep scene where a light button darkens the room and puts the character to sleep, and
 * switching the light back on wakes it into a mood animation. OnEnable rebuilds the scene from the
 * static flags on EnergyKontroler. Update raycasts on mouse press and release and acts only when
 * both hit the same collider. Togluj_Svetlo routes to Spavanjac or Budjenje, which share
 * ukljuceno_svetlo and EnergyKontroler.spavaTrenutno. While sleeping, promo bubbles may appear;
 * tapping one opens a native ad or a store page, gated by the static jednomPrikaziPoUlaskuUsobu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Bot_interfejs_Spavaca : MonoBehaviour
{
    public Transform Top_interfejs, Karakter_Animacije;
    public Transform dugme_svetlo, dugme_radio;
    public GameObject[] aktivni_dugmici;
    public GameObject mrak;
    public Transform KontrolerEnergije;
    public GameObject partikli_spavanje;
    public Transform Think_bubbles;

    /// <summary>
    /// ukljuceno_svetlo tracks whether mrak is hidden. pocetak is true only while OnEnable runs, so
    /// Togluj_Svetlo stays silent on sound 21 during initial setup.
    /// </summary>
    private bool ukljuceno_svetlo = true, pocetak = true;
    private Transform temp_transform, transform_koji_se_animira; //za temp selekcija da ne bi reklamu pustalo dok drzis klik pa se pomeris
    private bool pustena_animacija_dugmeta;
    public GameObject Dijalog_Predpermisija, Songs;
	

    /// <summary>
    /// vreme_za_neaktivnost holds an absolute Time.time deadline, set granica_za_neaktivnost (5
    /// seconds) ahead; for example, Time.time 12.0 gives 17.0.
    /// </summary>
    private float vreme_za_neaktivnost, granica_za_neaktivnost = 5f;

    int broj_ulazaka_u_sobu;
    public Transform Talk_bubbles;



    /// <summary>
    /// Static, so its value is shared by all instances and survives re-enabling. Each light button
    /// release sets it true, and each promo bubble tap sets it false.
    /// </summary>
    public static bool jednomPrikaziPoUlaskuUsobu = true;
    public GameObject[] NativeBubbles;
    public Transform callToActionBubble;
    public Transform adChoiceBubble;
    public Transform OscarBubbleInstall,
        MashaBubbleInstall,
        EmmaBubbleInstall,
        ZubBubbleInstall;
    
    private void OnEnable()
    {



        UgasiNativebubles();
        // Runs before Proveri_Broj_Ulazaka_U_Sobu, so it sees the count left from this instance's
        // previous enable. On the first enable that count is 0, so the talk bubbles are cleared
        // before the first-visit check may show one.
        Deaktiviraj_Bubbles();


        pocetak = true;
        Resetuj_vreme_za_neaktivnost();


        Proveri_Broj_Ulazaka_U_Sobu();

        
        transform.localPosition = new Vector3(0, 0, -1);
        Karakter_Animacije.gameObject.SetActive(true);


        Debug.Log("OnEnable: " + EnergyKontroler.spavaTrenutno);
        Debug.Log("OnEnable2: " + EnergyKontroler.napunio_energiju_spavanja);
        // Three starting states: awake (light on), asleep with energy already refilled (dark but
        // not sleeping visually), or asleep and still recovering (sleep resumes).
        if (!EnergyKontroler.spavaTrenutno)
        {
            // Forcing the flag false makes Togluj_Svetlo take its switch-on branch, which hides
            // mrak and calls Budjenje. Because pocetak is still true, sound 21 is skipped.
            ukljuceno_svetlo = false;
            Togluj_Svetlo();

            Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }
        else if (EnergyKontroler.napunio_energiju_spavanja)
        {
            Debug.Log("ovdeeeee");
            // Spavanjac is not called here, so the sleep particles and promo bubbles stay off
            // while the room stays dark.
            ukljuceno_svetlo = false;
            mrak.SetActive(true);
            Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }
        else
        {
            // Spavanjac sets the light flag false itself, so mrak's current state is left as it
            // is.
            Spavanjac();
        }
        Aktiviraj_dugme();

        pocetak = false;
    }

    /// <summary>
    /// Hides every entry and then shows index 0, so the array needs at least one element.
    /// </summary>
    void Aktiviraj_dugme()
    {
        for (int i = 0; i < aktivni_dugmici.Length; i++)
        {
            aktivni_dugmici[i].SetActive(false);
        }
        aktivni_dugmici[0].SetActive(true);
    }


    private void OnDisable()
    {
    }

    /// <summary>
    /// Remembers the pressed button so that the release plays its Bounce3 animation, wherever the
    /// release lands.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;

    }

    /// <summary>
    /// Flips the light. Switching it off may start sleep; switching it on always ends in Budjenje,
    /// even when the character was not asleep.
    /// </summary>
    void Togluj_Svetlo()
    {
        if (ukljuceno_svetlo)
        {
            Debug.Log("iskljucuje svetlo");
            ukljuceno_svetlo = false;
            mrak.SetActive(true);
            Zvuci.mZvuci.Pusti_Zvuk_20();

            //sta se desava sa spavanjem i prevranjem u krevecu
            if (KontrolerEnergije.GetComponent<EnergyKontroler>().Get_Enerija_Spavaca() != 100)
            {
                // Energy of exactly 100 leaves the room dark without sleep. Any other value, for
                // example 99, starts Spavanjac.
                Spavanjac();
            }

        }
        else
        {
            Debug.Log("ukljucuje svetlo");
            //sta se desava sa spavanjem i svetlo upaljeno

            if (EnergyKontroler.spavaTrenutno && KontrolerEnergije.GetComponent<EnergyKontroler>().Get_Enerija_Spavaca() != 100)
            {
                // Sound 30 plays when waking with energy still below full, and sound 29 when
                // waking at exactly 100. Neither plays if the character was awake.
                Zvuci.mZvuci.Pusti_Zvuk_30();
            }
            else if (EnergyKontroler.spavaTrenutno)
            {
                Zvuci.mZvuci.Pusti_Zvuk_29();
            }

            // The click sound 21 is skipped during OnEnable, so restoring the scene makes no
            // toggle sound.
            if (!pocetak)
            {
                Zvuci.mZvuci.Pusti_Zvuk_21();
            }
            ukljuceno_svetlo = true;
            mrak.SetActive(false);
            Budjenje();

            


        }
    }

    public void UgasiNativebubles()
    {
        Debug.Log("UgasiNativebubles");
        for(int i=0;i<NativeBubbles.Length; i++)
        {
            NativeBubbles[i].SetActive(false);
        }
    }
    /// <summary>
    /// Always clears all bubbles first, so at most one is shown. The checks go in priority order:
    /// index 0 for an available native ad when the "double_coins" pref is 0, then indices 1 to 4
    /// for the first Komunikacija flag that is false. If none match, no bubble appears.
    /// </summary>
    void UpaliNativebubble()
    {
        UgasiNativebubles();

        if(jednomPrikaziPoUlaskuUsobu == false)
        {
            return;
        }
        Debug.Log("UpaliNativebubble:   " + jednomPrikaziPoUlaskuUsobu);
        if (NativeInterstitialController.imaNativeAdDreaming && PlayerPrefs.GetInt("double_coins", 0) == 0)
        {
            NativeBubbles[0].SetActive(true);

        }
        else if (!Komunikacija.ima_oscar)
        {
            NativeBubbles[1].SetActive(true);

        }
        else if (!Komunikacija.ima_masha)
        {
            NativeBubbles[2].SetActive(true);

        }
        else if (!Komunikacija.ima_emma)
        {
            NativeBubbles[3].SetActive(true);

        }
        else if (!Komunikacija.ima_zub)
        {
            NativeBubbles[4].SetActive(true);

        }
        

    }

    /// <summary>
    /// Starts sleep: it re-enables the animator, sets IndeksAnim 30, marks the static sleeping
    /// flag, shows particles, clears think bubbles and may show a promo bubble.
    /// </summary>
    public void Spavanjac()
    {

        ukljuceno_svetlo = false;


        Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().avatarAnimator.enabled = true;
        Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().avatarAnimator.SetInteger("IndeksAnim", 30); // ovo spavanje
        Zvuci.mZvuci.Pusti_Zvuk_27();
        EnergyKontroler.spavaTrenutno = true;
        partikli_spavanje.SetActive(true);

        Think_bubbles.GetComponent<Think_bubbles>().Deaktiviraj_sve();

        UpaliNativebubble();


    }

    /// <summary>
    /// Ends sleep. It picks the first true mood flag in the fixed order sick, hungry, tired, bored,
    /// giving IndeksAnim 7, 32, 2 or 31. If none is true, it uses 0. Every branch resets child 0 to
    /// unit scale.
    /// </summary>
    public void Budjenje()
    {
        UgasiNativebubles();

        EnergyKontroler.spavaTrenutno = false;
        partikli_spavanje.SetActive(false);

        if (EnergyKontroler.bolestanJe)
        {
            transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().avatarAnimator.SetInteger("IndeksAnim", 7); //ovo bolestan
        }
        else if (EnergyKontroler.gladanJe)
        {
            transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().avatarAnimator.SetInteger("IndeksAnim", 32); //ovo gladan
        }
        else if (EnergyKontroler.umoranJe)
        {
            transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().avatarAnimator.SetInteger("IndeksAnim", 2); // ovde je umoran
        }
        else if (EnergyKontroler.smorenJe)
        {
            transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().avatarAnimator.SetInteger("IndeksAnim", 31); //ovo smoren
        }
        else
        {
            transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            Karakter_Animacije.GetComponent<Kontroler_Animacije_Karaktera>().avatarAnimator.SetInteger("IndeksAnim", 0); //ovde je normal
        }



    }


    // Update is called once per frame
    void Update()
    {
        // On press, temp_transform is cleared and then set only if one of the listed colliders is
        // hit, so a press on empty space makes the release do nothing.
        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                                                                         // Check if the ray hits any collider
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_svetlo)
                {
                    temp_transform = dugme_svetlo;
                    Klik_na_dole_na_dugme(dugme_svetlo);

                }
                else if (hit.transform == dugme_radio)
                {
                    temp_transform = dugme_radio;
                    Klik_na_dole_na_dugme(dugme_radio);
                    
                }
                else if(hit.transform == callToActionBubble)
                {
                    temp_transform = callToActionBubble;
                }
                else if (hit.transform == adChoiceBubble)
                {
                    temp_transform = adChoiceBubble;

                }
                else if(hit.transform == mrak.transform.GetChild(0).transform)
                {
                    temp_transform = mrak.transform.GetChild(0).transform;
                }
                else if (hit.transform == OscarBubbleInstall)
                {
                    temp_transform = OscarBubbleInstall;
                }
                else if (hit.transform == MashaBubbleInstall)
                {
                    temp_transform = MashaBubbleInstall;
                }
                else if (hit.transform == EmmaBubbleInstall)
                {
                    temp_transform = EmmaBubbleInstall;

                }
                else if (hit.transform == ZubBubbleInstall)
                {
                    temp_transform = ZubBubbleInstall;
                }

            }
        }
        else if (Input.GetMouseButtonUp(0))
        {


            // The bounce plays for any release after a button press, even if the pointer has moved
            // off the button.
            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");

                pustena_animacija_dugmeta = false;
            }
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The action fires only if the release hits the same collider as the press.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == dugme_svetlo)
                    {
                        if (ukljuceno_svetlo == true)
                        {
                            // The coroutine is started by name so that StopCoroutine can cancel a
                            // pending one; rapid clicks then leave only one waiting. Its check
                            // runs after the wait, so it sees the state after the toggle below. An
                            // ad request follows only if the light ended up off.
                            StopCoroutine("CekajReklamu");
                            StartCoroutine("CekajReklamu");
                        }
                        // Re-arms promo bubbles before toggling, so turning the light off can show
                        // one again.
                        jednomPrikaziPoUlaskuUsobu = true;
                        Togluj_Svetlo();


                    }
                    else if (hit.transform == dugme_radio)
                    {
                        Songs.SetActive(true);
                        Debug.Log("Kliknut radio");
                    }
                    else if(hit.transform == mrak.transform.GetChild(0).transform)
                    {
                    }
                    else if (hit.transform == callToActionBubble)
                    {
                        // Clearing the flag stops UpaliNativebubble from showing bubbles until the
                        // next light press.
                        jednomPrikaziPoUlaskuUsobu = false;
                        if (Komunikacija.Sistem != null)
                        {
                            Komunikacija.Sistem.OtvoriNativeAd();
                        }
                        UgasiNativebubles();
                    }
                    else if (hit.transform == adChoiceBubble)
                    {
                    }
                    else if (hit.transform == OscarBubbleInstall)
                    {
                        jednomPrikaziPoUlaskuUsobu = false;
                        // The first install bubble uses a fixed package id, while the other three
                        // append an id read from Komunikacija.
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oscarthecat.myvirtualpet");
                        UgasiNativebubles();
                    }
                    else if (hit.transform == MashaBubbleInstall)
                    {
                        jednomPrikaziPoUlaskuUsobu = false;
                        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Komunikacija.masha);
                        UgasiNativebubles();
                    }
                    else if (hit.transform == EmmaBubbleInstall)
                    {
                        jednomPrikaziPoUlaskuUsobu = false;
                        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Komunikacija.emma);
                        UgasiNativebubles();
                    }
                    else if (hit.transform == ZubBubbleInstall)
                    {
                        jednomPrikaziPoUlaskuUsobu = false;
                        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Komunikacija.zub);
                        UgasiNativebubles();
                    }


                }

            }
        }

        // When awake and past the deadline, the deadline is moved 5 seconds ahead again. While
        // sleeping, it is left as it is.
        if (!EnergyKontroler.spavaTrenutno && vreme_za_neaktivnost != 0 && Time.time > vreme_za_neaktivnost)
        {
            Resetuj_vreme_za_neaktivnost();
        }


    }
    /// <summary>
    /// Waits 0.02 seconds, then requests Reklame_(3) only if the room is still dark and
    /// Komunikacija.Sistem exists.
    /// </summary>
    IEnumerator CekajReklamu()
    {
        yield return new WaitForSeconds(0.02f);
        if (ukljuceno_svetlo == false && Komunikacija.Sistem != null)
        {
        Komunikacija.Sistem.Reklame_(3);

        }
}

    public void AktivirajDijalogPermisija()
    {
        Dijalog_Predpermisija.SetActive(true);
    }

    public void Resetuj_vreme_za_neaktivnost()
    {
        vreme_za_neaktivnost = Time.time + granica_za_neaktivnost;
    }



    /// <summary>
    /// The stored count is raised only from 0 to 1, so the first-visit talk bubble (index 3)
    /// appears once per saved profile. Later visits read 1 and change nothing.
    /// </summary>
    void Proveri_Broj_Ulazaka_U_Sobu()
    {

        broj_ulazaka_u_sobu = PlayerPrefs.GetInt("ulazak_u_spavacu", 0);
        if (broj_ulazaka_u_sobu == 0)
        {
            broj_ulazaka_u_sobu++;

            PlayerPrefs.SetInt("ulazak_u_spavacu", broj_ulazaka_u_sobu);
            Aktiviraj_Ruku_I_Oblacic(broj_ulazaka_u_sobu);

        }
    }

    /// <summary>
    /// A count of 1 shows talk bubble 3, and any other value clears them all.
    /// </summary>
    public void Aktiviraj_Ruku_I_Oblacic(int broj_ulazaka_u_sobu)
    {
        if (broj_ulazaka_u_sobu == 1)
        {
            Talk_bubbles.GetComponent<Talk_bubbles>().Aktiviraj_talk_bubbles(3);
        }
        else
        {
            Talk_bubbles.GetComponent<Talk_bubbles>().Deaktiviraj_Sve();
        }
    }

    /// <summary>
    /// Skips clearing when the count is 1, so a first-visit bubble shown earlier by this instance
    /// stays up when it is re-enabled.
    /// </summary>
    public void Deaktiviraj_Bubbles()
    {
        if (Talk_bubbles != null && broj_ulazaka_u_sobu != 1)
        {
            Talk_bubbles.GetComponent<Talk_bubbles>().Deaktiviraj_Sve();
        }
    }
}
