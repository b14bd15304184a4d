/*
 * Runs a full-screen help screen driven by left-mouse raycasts against two button colliders.
 * Enabling it mutes some sounds, registers screen id 4 with TopInterfejs, hides the speech and
 * thought bubbles, and plays the title board animation. A button fires only if the press and the
 * release both hit it. One button closes the screen and hands control back to TopInterfejs, and
 * the other reopens the settings screen. Kliknuto_dugme(1) sets a PlayerPrefs flag and reloads
 * scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class How_to_play_ekran : MonoBehaviour
{
    /// <summary>
    /// Matched against raycast hits by reference, so these must be the transforms that own the
    /// colliders.
    /// </summary>
    public Transform Polje_exit, Polje_back;

    public GameObject TopInterfejs;
    /// <summary>
    /// Holds the button hit on press; a release counts only if it hits this same transform, so
    /// dragging off a button cancels it.
    /// </summary>
    private Transform temp_transform;
    private Transform transform_koji_se_animira;
    private bool pustena_animacija_dugmeta;

    public GameObject Settings_ekran;
    public Transform tabla_za_Settings_ekran;

    public Transform Pozadina_Title;

    /// <summary>
    /// Only index 1 is handled; any other index is ignored.
    /// </summary>
    void Kliknuto_dugme(int indeks_dugmeta)
    {
    	if (indeks_dugmeta == 1) 
        {
    		Otvori_Tutorial();
    	}
    }

    void Otvori_Tutorial()
    {
    	PlayerPrefs.SetInt("reaktiviran_tutorial", 1);
    	// Loading scene 0 in single mode discards this screen, so the PlayerPrefs flag is what
    	// carries the request across the load.
    	SceneManager.LoadScene(0);
    }

    void OnEnable()
    {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
    	// Id 4 must match the value passed to Deaktiviran_Full_Screen_Ekran in Close_this_ekran.
    	TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(4);
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
        Spusti_Tablu();
    }

    void OnDisable()
    {
        // Unity's null check also skips the call once the referenced object has been destroyed.
        if (TopInterfejs != null)
        TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
    }

    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {  // when left mouse button pressed
            // Cleared on every press, so a press that misses both buttons leaves nothing for the
            // release to match.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {  // do raycasting...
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
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
			{
				// The bounce plays on any release after a button press, even a cancelled one;
				// resetting time to 0 restarts a clip that is still playing.
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0.0f;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
			    pustena_animacija_dugmeta = false;				
			}

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // For example, pressing Polje_exit and releasing over Polje_back fails this test, so
            // nothing fires.
            if (Physics.Raycast(ray, out hit) && hit.transform == temp_transform)
            {  // do raycasting...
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
            }
        }
    }

    void Close_Escape ()
    {
    	Otvori_Settings();
    }

    void Otvori_Settings()
    {
        tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
    	Settings_ekran.SetActive(true);
    	// Deactivating triggers OnDisable, which restores the sounds muted in OnEnable.
    	Close();
    }

    void Close_this_ekran ()
    {
    	// activeInHierarchy is false if this object or a parent is off; SetActive(true) only
    	// changes this object itself.
    	if (!TopInterfejs.activeInHierarchy)
    	TopInterfejs.SetActive(true);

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
