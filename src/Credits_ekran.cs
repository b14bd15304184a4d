/*
 * Runs the Credits screen with the same enable and disable calls, full-screen slot 4 and
 * press-and-release raycast handling as About_us_ekran. A tap counts only when press and release
 * hit the same field. Exit re-enables TopInterfejs if needed, releases slot 4 and deactivates this
 * object. Back and Escape reset the Settings board, activate Settings and deactivate this one.
 * Contact, legal-terms and credits taps each play the click sound, and contact also writes a debug
 * log line.
 */
using UnityEngine;
using UnityEngine.UI;
using static Zvuci;

public class Credits_ekran : MonoBehaviour
{
    public Transform Polje_exit;
    public Transform Polje_back;
    public GameObject TopInterfejs;
    public Transform Polje_Contact_us;
    public Transform Polje_Legal_terms;
    public Transform Polje_Credits;

    /// <summary>
    /// Reset to null on every press, so a release over any field other than this one is ignored.
    /// </summary>
    Transform temp_transform;
    Transform transform_koji_se_animira;
    bool pustena_animacija_dugmeta;

    public GameObject Settings_ekran;
    public Transform tabla_za_Settings_ekran;

    public Transform Pozadina_Title;

    private void OnEnable()
    {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
        TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(4);
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
        Spusti_Tablu();
    }
    private void OnDisable()
    {
        // Called on every deactivation, whether through exit, back or Escape.
        TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
    }

    private void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == Polje_exit)
                {
                    Klik_na_dole_na_dugme(Polje_exit);
                    temp_transform = Polje_exit;
                }
                if (hit.transform == Polje_back)
                {
                    Klik_na_dole_na_dugme(Polje_back);
                    temp_transform = Polje_back;
                }

                // Contact, legal-terms and credits presses arm the tap without a bounce animation.
                if(hit.transform == Polje_Contact_us)
                {
                    temp_transform = Polje_Contact_us;
                }
                if (hit.transform == Polje_Legal_terms)
                {
                    temp_transform = Polje_Legal_terms;
                }

                if (hit.transform == Polje_Credits)
                {
                    temp_transform = Polje_Credits;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                // Rewinding Bounce3 to 0 restarts it even mid-play. It runs on the release after
                // an exit or back press, wherever the pointer ends up.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == Polje_exit)
                    {
                        mZvuci.Pusti_Zvuk_8_();
                        Close_this_ekran();
                    }
                    if (hit.transform == Polje_back)
                    {
                        mZvuci.Pusti_Zvuk_8_();
                        Otvori_Settings();
                    }
                    if (hit.transform == Polje_Contact_us)
                    {
                        mZvuci.Pusti_Zvuk_8_();
                        Debug.Log("Kliknuto contact us");
                    }
                    if(hit.transform == Polje_Legal_terms)
                    {
                        mZvuci.Pusti_Zvuk_8_();
                    }
                    if (hit.transform == Polje_Credits)
                    {
                        mZvuci.Pusti_Zvuk_8_();
                    }
                }
            }
        }
    }

    void Close_Escape()
    {
        Otvori_Settings();
    }

    /// <summary>
    /// Settings is activated before this object is deactivated, and slot 4 claimed in OnEnable
    /// stays claimed on this path.
    /// </summary>
    void Otvori_Settings()
    {
        tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Settings_ekran.SetActive(true);
        Close();
    }
    void Close_this_ekran()
    {
        // activeInHierarchy is also false when a parent is inactive. SetActive(true) then changes
        // only this object's own flag.
        if (!TopInterfejs.activeInHierarchy)
        {
            TopInterfejs.SetActive(true);
        }
        // Same slot index 4 that OnEnable passed to Aktiviran_Full_Screen_Ekran.
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(4);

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
}
