/*
 * Runs the living-room bottom bar. Each time the bar is enabled it resets the chest button, talk
 * bubbles, piano and button row, and updates a stored visit count. Update turns mouse presses and
 * releases into clicks on four buttons. A press raycasts and remembers which button was hit. The
 * release plays that button's bounce and acts only if its own raycast hits the same button. The
 * button actions go out through SendMessage on Top_interfejs, PlayerPrefs and the static Sistem
 * calls.
 */
using UnityEngine;
using static Komunikacija;

public class Bot_interfejs_Dnevna : MonoBehaviour
{
    public Transform Top_interfejs;     // referenca
    //  stvari po pozornici
    public Transform dugme_klavir;
    public Transform dugme_mini_games;
    public GameObject klavir;
    public GameObject dugme_za_iskljucivanje_klavira;
    public Transform dugme_kovcezic;
    public GameObject Watch_video_dijalog;
    /// <summary>
    /// Button row for this room; Aktiviraj_dugme shows only element 0, so the array must hold at
    /// least one entry or that call throws.
    /// </summary>
    public GameObject[] aktivni_dugmici;

    // za animacije dugmica
    private Transform temp_transform;
    /// <summary>
    /// Last button pressed; its Bounce3 clip plays on the next mouse release.
    /// </summary>
    private Transform transform_koji_se_animira;
    /// <summary>
    /// Set on a press over a button and cleared once the release plays the bounce, so each press
    /// bounces at most once.
    /// </summary>
    private bool pustena_animacija_dugmeta;

    public GameObject TopInterfejs;
    // tajmer za neaktivnost
    private float vreme_za_neaktivnost;
    private float granica_za_neaktivnost = 5f;

    //  dijalog bubbles
    private int broj_ulazaka_u_sobu;
    public Transform Talk_bubbles;

    void OnEnable()
    {
        // iskljucujem dugme kovcezic
        dugme_kovcezic.gameObject.SetActive(false);
        // deaktiviram bubble svakako, jer se moze desiti da je aktivirano
        Talk_bubbles.GetComponent<Talk_bubbles>().Deaktiviraj_Sve();
        Resetuj_vreme_za_neaktivnost();
        // Bubbles are cleared above before this runs, so a first-visit bubble shown here is not
        // wiped straight away.
        Proveri_Broj_Ulazaka_U_Sobu();
        this.transform.localPosition = new Vector3(0f,0f,-1f);

        // da se ne bi desilo da je ostalo aktivirano : ovako je default
        klavir.SetActive(false);
        // Piano and its close button are always switched off together, so the room opens with the
        // piano closed whatever state it was left in.
        dugme_za_iskljucivanje_klavira.SetActive(false);
        Aktiviraj_dugme();
        Sistem.Proveri_Video();
    }

    /// <summary>
    /// Hides every entry, then shows the first, so only element 0 stays active even if another was
    /// left on.
    /// </summary>
    void Aktiviraj_dugme(){
        // zbog promene misli kod igre pucanja, iskljucujem prvo sve dugmice, pa apletujem aktivan
        for (int i = 0; i < aktivni_dugmici.Length; i++)
        {
            aktivni_dugmici[i].SetActive(false);
        }
        aktivni_dugmici[0].SetActive(true);
    }

    /// <summary>
    /// Only one button is remembered; a new press replaces the previous one.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Cleared on each press, so a press on empty space or on an unlisted collider leaves
            // null, which no release hit can match.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_mini_games)
                {
                    // zbog animacije
                    temp_transform = dugme_mini_games;
                    Klik_na_dole_na_dugme(dugme_mini_games);
                }
                else if (hit.transform == dugme_klavir)
                {
                    // zbog animacije
                    temp_transform = dugme_klavir;
                    Klik_na_dole_na_dugme(dugme_klavir);
                }
                // za iskljucivanje klavira - moze se naci medju decom klavira
                else if (hit.transform == dugme_za_iskljucivanje_klavira.transform)
                {
                    // zbog animacije
                    temp_transform = dugme_za_iskljucivanje_klavira.transform;
                    Klik_na_dole_na_dugme(dugme_za_iskljucivanje_klavira.transform);
                }
                else if (hit.transform == dugme_kovcezic){
                    // zbog animacije
                    temp_transform = dugme_kovcezic;
                    Klik_na_dole_na_dugme(dugme_kovcezic);
                }

            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                // Rewinds the clip to its start so a repeated click restarts it; this runs
                // wherever the release lands, even off the button.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // A click counts only when press and release hit the same button; sliding off
                // before release cancels the action.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == dugme_mini_games)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Top_interfejs.SendMessage("Aktiviraj_Full_Screen", 3);

                    }
                    else if (hit.transform == dugme_klavir)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Top_interfejs.SendMessage("Aktiviran_Klavir");
                        klavir.SetActive(true);
                        dugme_za_iskljucivanje_klavira.SetActive(true);

                    }
                    else if (hit.transform == dugme_za_iskljucivanje_klavira.transform)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Top_interfejs.SendMessage("DEAktiviran_Klavir");
                        klavir.SetActive(false);
                        dugme_za_iskljucivanje_klavira.SetActive(false);

                    }
                    else if (hit.transform == dugme_kovcezic){
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        // Stored counter: clicks at values 0 and 1 raise it and open the dialog;
                        // from value 2 on, each click clears the speech bubbles and calls
                        // Sistem.Video_Reklame instead.
                        int Watch_video_dijalog_enabled = PlayerPrefs.GetInt("Watch_video_dijalog_enabled", 0);
                        if (Watch_video_dijalog_enabled > 1)
                        {
                            // brisu se recenica dijaloga i slicica u misljenju
                            // referenca TopInterfejs
                            TopInterfejs.transform.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
                          
                            Sistem.Video_Reklame();
                        }
                        else
                        {
                            Watch_video_dijalog_enabled++;
                            PlayerPrefs.SetInt("Watch_video_dijalog_enabled", Watch_video_dijalog_enabled);
                            Watch_video_dijalog.SetActive(true);
                        }

                       
                    }
                }
            }

        }

        // While EnergyKontroler.spavaTrenutno is false, a passed deadline is pushed 5 seconds past
        // the current time.
        if (!EnergyKontroler.spavaTrenutno)
        {
            if (vreme_za_neaktivnost != 0)
            {
                if (Time.time > vreme_za_neaktivnost)
                {
                    Resetuj_vreme_za_neaktivnost();
                }
            }
        }
    }

    public void Resetuj_vreme_za_neaktivnost()
    {
       
        vreme_za_neaktivnost = Time.time + granica_za_neaktivnost;
    }

    void Proveri_Broj_Ulazaka_U_Sobu(){
        broj_ulazaka_u_sobu = PlayerPrefs.GetInt("ulazak_u_dnevnu", 0);
        // The bar is enabled once as the scene loads, storing 1, and again when the room is first
        // shown, storing 2, for which Aktiviraj_Ruku_I_Oblacic shows bubble 0; later visits skip it.
        if(broj_ulazaka_u_sobu < 2){
            // prvi put igra
            broj_ulazaka_u_sobu++;
            PlayerPrefs.SetInt("ulazak_u_dnevnu", broj_ulazaka_u_sobu);
            Aktiviraj_Ruku_I_Oblacic(broj_ulazaka_u_sobu);
        }
    }

    /// <summary>
    /// Called with the new count: 1, from the first enable, lands in the else branch and clears all
    /// bubbles; 2 shows bubble 0.
    /// </summary>
    public void Aktiviraj_Ruku_I_Oblacic(int broj_ulazaka_u_sobu){
        if(broj_ulazaka_u_sobu == 2){
            Talk_bubbles.GetComponent<Talk_bubbles>().Aktiviraj_talk_bubbles(0);
        } else{
            Talk_bubbles.GetComponent<Talk_bubbles>().Deaktiviraj_Sve();
        }
    }

 
    private void OnDisable()
    {
    }
}
