/*
 * Runs the About screen as a panel of press-and-release buttons. On enable it mutes a group of
 * sounds through Zvuci, claims full-screen slot 4 in TopInterfejs, hides the speech and think
 * bubbles and drops the title board. Update remembers which field a press hit and acts on release
 * only if the same field is hit again. Back, legal terms and credits reset the target screen's
 * board, activate that screen and deactivate this one. Exit releases slot 4 and deactivates this
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using static Zvuci;
using static Komunikacija;

/// <summary>
/// "About us" screen: it takes a full-screen slot in TopInterfejs and handles exit, back,
/// contact, legal-terms (the privacy policy and the legal terms screen) and credits taps.
/// </summary>
public class About_us_ekran : MonoBehaviour
{
    public Transform Polje_exit;
    public Transform Polje_back;
    public GameObject TopInterfejs;
    public Transform Polje_Contact_us;
    public Transform Polje_Legal_terms;
    public Transform Polje_Credits;

    /// <summary>
    /// Field hit by the latest press, or null if the press hit none of the five fields. The release
    /// handler acts only when it hits this same field.
    /// </summary>
    Transform temp_transform;
    Transform transform_koji_se_animira;
    /// <summary>
    /// Set by exit and back presses, and cleared on the next release after Bounce3 plays on
    /// transform_koji_se_animira.
    /// </summary>
    bool pustena_animacija_dugmeta;

    public GameObject Settings_ekran;
    public Transform tabla_za_Settings_ekran;

    public GameObject Legal_Terms_ekran;
    public Transform tabla_za_legal_terms;

    public GameObject Credits_ekran;
    public Transform tabla_za_credits_ekran;

    public Transform Pozadina_Title;


    private void OnEnable()
    {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
        // Close_this_ekran passes the same index 4 to Deaktiviran_Full_Screen_Ekran. In this class
        // only the exit path releases the slot.
        TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(4);
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
        Spusti_Tablu();
    }
    private void OnDisable()
    {
       // Runs on every deactivation: exit, back, Escape, legal terms or credits.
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
            // Clearing first means a press on empty space or on another collider leaves nothing
            // for the release to act on.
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

                // Contact, legal-terms and credits presses start no button animation, unlike exit and back.
                if (hit.transform == Polje_Contact_us)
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
                // Rewinding to 0 restarts the bounce even if a previous one is still playing. It
                // fires on any release after an exit or back press, even if the pointer was
                // dragged off the button.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // A tap counts only if press and release hit the same field. Pressing exit and
                // releasing over back does nothing, because temp_transform is exit and the hit is
                // back.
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
                        Contact_Us();
                    }
                    if (hit.transform == Polje_Legal_terms)
                    {
                        mZvuci.Pusti_Zvuk_8_();
                        Otvori_Legal_Terms();
                    }
                    if (hit.transform == Polje_Credits)
                    {
                        mZvuci.Pusti_Zvuk_8_();
                        Otvori_Credits();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Escape reuses the back path and returns to Settings.
    /// </summary>
    void Close_Escape()
    {
        Otvori_Settings();
    }

    /// <summary>
    /// Resets the target's board through its first child's Skriptica_za_tablu, activates Settings,
    /// then deactivates this object. Slot 4 is not released here.
    /// </summary>
    void Otvori_Settings()
    {
        tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Settings_ekran.SetActive(true);
        Close();
    }
    void Otvori_Legal_Terms()
    {
        Sistem.PrivacyPolicy();
        tabla_za_legal_terms.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Legal_Terms_ekran.SetActive(true);
        Close();
    }
    void Otvori_Credits()
    {
        tabla_za_credits_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Credits_ekran.SetActive(true);
        Close();
    }

    /// <summary>
    /// activeInHierarchy is also false when a parent is inactive. In that case SetActive(true)
    /// changes only this object's own flag.
    /// </summary>
    void Close_this_ekran()
    {
        if (!TopInterfejs.activeInHierarchy)
        {
            TopInterfejs.SetActive(true);
        }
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

    void Contact_Us()
    {
        Sistem.ContactUs();
    }
}
