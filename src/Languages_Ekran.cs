/*
 * Runs a full-screen language picker that uses the same raycast press-and-release handling for its
 * exit and back buttons as the help screen, registered as id 2. Each child of Dugmici_jezici is a
 * language button, and its selection marker sits at child(0).child(3). On enable, the saved index
 * is read from PlayerPrefs, and that button's marker is shown. The same index is sent to
 * Spisak_Tekstova through Promeni_Jezik_Po_Indeksu. Kliknuto_dugme hides every marker, plays a
 * sound and selects the clicked index the same way.
 */
using UnityEngine;

public class Languages_Ekran : MonoBehaviour
{
    public Transform Polje_exit, Polje_back;

    public GameObject TopInterfejs;
    private Transform temp_transform;
    private Transform transform_koji_se_animira;
    private bool pustena_animacija_dugmeta;

    public GameObject Settings_ekran;
    public Transform tabla_za_Settings_ekran;

    public Transform Pozadina_Title;

    public Transform Dugmici_jezici;
    public GameObject Spisak_Tekstova;
    /// <summary>
    /// Static, so other classes can read it without an instance; it has 18 entries, at indices 0 to
    /// 17.
    /// </summary>
    public static string[] imena_jezika = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Italijanski",
    			"Arapski", "Indonezanski", "Malajski", "Tajlandski", "Turski", "Poljski", "Holandski", "Danski", "Vijetnamski",
    			"Srpski", "Hrvatski"};

	void OnEnable()
    {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
        TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(2);
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
		Spusti_Tablu();
		// GetInt returns 0 when the key is absent, so the first run selects the first button; an
		// index at or beyond childCount makes GetChild throw.
		Selektuj_Dugme_sa_indeksom(PlayerPrefs.GetInt("setovan_indeks_jezik_a"));
    }

    void OnDisable()
    {
        // Undoes the sound muting done in OnEnable.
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
            // Cleared on every press, so a release only acts on the button that was pressed.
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
				// Rewinding to 0 restarts the bounce even if it is still playing.
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0.0f;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
			    pustena_animacija_dugmeta = false;				
			}

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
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

    void Otvori_Settings()
    {
        tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Settings_ekran.SetActive(true);
        Close();
    }

    void Close_this_ekran ()
    {
        if (!TopInterfejs.activeInHierarchy)
        TopInterfejs.SetActive(true);

        // Must pass the same id 2 used in OnEnable.
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(2);

        Close();
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    void Close_Escape ()
    {
    	Otvori_Settings();
    }

    void Spusti_Tablu()
	{
        Pozadina_Title.GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");
    }

    void Kliknuto_dugme(int indeks)
    {
    	// Markers are cleared before one is set, so at most one stays visible from these calls.
    	// For example, clicking index 3 hides all markers, then shows child 3's marker and sends
    	// 3.
    	Deselektuj_Sve();
    	Zvuci.mZvuci.Pusti_Zvuk_8();
    	Selektuj_Dugme_sa_indeksom(indeks);
    }

    void Deselektuj_Sve()
    {
    	for (int i=0; i<Dugmici_jezici.childCount; i++)
    	{
    		// A marker counts as hidden when it or any parent is inactive, and already-hidden
    		// markers are skipped.
    		if (Dugmici_jezici.GetChild(i).GetChild(0).GetChild(3).gameObject.activeInHierarchy)
    		Dugmici_jezici.GetChild(i).GetChild(0).GetChild(3).gameObject.SetActive(false);
    	}
    }

    void Selektuj_Dugme_sa_indeksom (int indeks)
    {
    	// The same child(0).child(3) path as in Deselektuj_Sve; a button laid out differently will
    	// throw or toggle the wrong object.
    	Dugmici_jezici.GetChild(indeks).GetChild(0).GetChild(3).gameObject.SetActive(true);
        // By default SendMessage invokes the method on every MonoBehaviour of that object and logs
        // an error if none has it.
        Spisak_Tekstova.SendMessage("Promeni_Jezik_Po_Indeksu", indeks);
    }
}
