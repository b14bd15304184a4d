/*
 * Runs a full-screen panel that mutes some sounds through Zvuci, registers with TopInterfejs and
 * plays the title board animation when it is enabled, then turns mouse clicks on its fields into
 * actions. A click counts only when the raycast at press and the raycast at release hit the same
 * field. The press stores that field and, for Polje_exit and Polje_back, arms a bounce; the
 * release plays the bounce and runs the action. Polje_exit closes the panel, Polje_back returns to
 * Settings_ekran, and the other three fields only play a sound.
 */
using UnityEngine;

public class Legal_terms_ekran : MonoBehaviour {

	public Transform Polje_exit;
    public Transform Polje_back;
    public GameObject TopInterfejs;
    public Transform Polje_Contact_us;
    public Transform Polje_Legal_terms;
    public Transform Polje_Credits;
    /// <summary>
    /// Holds the field hit by the last press, or null when the press hit no field; the release
    /// compares its own hit against it.
    /// </summary>
    Transform temp_transform;
    /// <summary>
    /// Set together with the flag below in Klik_na_dole_na_dugme, so the release plays Bounce3 on
    /// this transform once and then clears the flag.
    /// </summary>
    Transform transform_koji_se_animira;
    bool pustena_animacija_dugmeta;

    public GameObject Settings_ekran;
    public Transform tabla_za_Settings_ekran;
    public Transform Pozadina_Title;

    void OnEnable () {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
        // The same value 4 is passed to Deaktiviran_Full_Screen_Ekran when the exit field closes
        // the panel.
        TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(4);
        Spusti_Tablu();

    }

    void OnDisable () {
        // Unity's == reports a destroyed object as null, so this skips the sound restore when
        // TopInterfejs no longer exists.
        if (TopInterfejs != null)
        {
            TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
        }
       
       
    }

    void Klik_na_dole_na_dugme(Transform dugme)
    {
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
    }

    // Update is called once per frame
    void Update () {
       
        if (Input.GetMouseButtonDown(0))
        {
            // Cleared on every press, so a press that misses all fields cannot let a later release
            // trigger one.
            temp_transform = null;
           
             
            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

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
                // Rewinding to time 0 restarts Bounce3 from its first frame even if it is still
                // playing.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }


            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // Dragging off the field before release cancels the action, but the armed bounce above
            // still plays.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == Polje_exit)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Close_this_ekran();
                    }

                    if (hit.transform == Polje_back)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Otvori_Settings();
                    }

                    if (hit.transform == Polje_Contact_us)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Debug.Log("Kliknuto contact us");
                    }

                    if (hit.transform == Polje_Legal_terms)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                    }

                    if (hit.transform == Polje_Credits)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                    }


                }

            }




        }

    }

    /// <summary>
    /// Escape takes the same route as the back field, not the exit field.
    /// </summary>
    void Close_Escape()
    {
        Otvori_Settings();
    }

    void Otvori_Settings()
    {
        // Idi_nazad on the board's first child runs before Settings_ekran is shown; Close then
        // deactivates this panel, which triggers OnDisable.
        tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Settings_ekran.SetActive(true);
        Close();
    }

    void Close_this_ekran()
	{
        // Only the exit route makes sure TopInterfejs is active before telling it the panel has
        // closed.
        if (TopInterfejs.activeInHierarchy == false)
        {
            TopInterfejs.SetActive(true);
        }
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(4);
        Close();
    }

	void Close()
	{
		gameObject.SetActive (false);
    }

    void Spusti_Tablu()
    {
        Pozadina_Title.GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");
    }


}
