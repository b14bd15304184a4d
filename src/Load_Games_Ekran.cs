/*
 * Shows saved games received as '|'-separated strings, lets the player pick one to load, and
 * handles the exit and back buttons of this full-screen panel. OnEnable hides every row after
 * child 0, raises the loading collider and empties the stored data. PodaciSaClouda then fills a
 * ten-slot array by index, and afterwards ZavrsenoCitanjeSaClouda copies the filled slots into a
 * list, fills one row per entry, sets the scroll limit and drops the collider. Picking a row
 * stores its index in PlayerPrefs, which UcitajIgru reads after the confirmation dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Load_Games_Ekran : MonoBehaviour
{
    public Transform Polje_exit;
    public Transform Polje_back;
    public GameObject TopInterfejs;
    public GameObject Dijalog_Cloud_nije_dostupan;
    /// <summary>
    /// Active from OnEnable until ZavrsenoCitanjeSaClouda has filled the rows.
    /// </summary>
    public GameObject Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje;

    public Transform Polja;
    public Transform Slajder_i_kliker;
    public TextMesh[] imena_uredjaja;
    public TextMesh[] leveli;
    public TextMesh[] kolicine_novcica;
    public TextMesh[] vremena;

    public GameObject AreYouSureYouWantToLoadDijalog;
    Transform temp_transform;
    Transform transform_koji_se_animira;
    bool pustena_animacija_dugmeta;

    List<PodaciOSaveovima> Lista_podataka = new List<PodaciOSaveovima>();
    /// <summary>
    /// Slots are indexed by the fifth field of each received string, so only indices 0 to 9 fit;
    /// any other index throws IndexOutOfRangeException in PodaciSaClouda.
    /// </summary>
    PodaciOSaveovima[] niz_podataka = new PodaciOSaveovima[10];

    public GameObject Settings_ekran;
    public Transform tabla_za_Settings_ekran;

    public Transform Pozadina_Title;
    void OnEnable ()
    {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
        TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(12);
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
        Spusti_Tablu();
        AreYouSureYouWantToLoadDijalog.SetActive(false);
        // Starts at 1 so child 0 stays visible; save rows are children 1 onward.
        for(int i = 1; i < Polja.childCount; i++)
        {
            Polja.GetChild(i).gameObject.SetActive(false);
        }

        Dijalog_Cloud_nije_dostupan.SetActive(false);
        Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje.SetActive(true);
        Lista_podataka.Clear();
        OcistiNizPodataka();
        Procitaj_Osnovne_Podatke_Sa_Clouda();
    }
    void Procitaj_Osnovne_Podatke_Sa_Clouda()
    {
        Debug.Log("Mislim da ovo nije potrebno");
    }
    void Dostupan_Cloud(string s)
    {
        
    }
    void Nedostupan_Cloud(string s)
    {
        Dijalog_Cloud_nije_dostupan.SetActive(true);
    }
    public void ZavrsenoCitanjeSaClouda(string s)
    {
        
        // Copying in slot order sorts entries by index whatever order they arrived in and closes
        // gaps: filled slots 0, 3 and 7 become three list entries shown in rows 1 to 3.
        for (int i = 0; i < niz_podataka.Length; i++)
        {
            if(niz_podataka[i] != null)
            {
                Lista_podataka.Add(niz_podataka[i]);
            }
        }


        // Row i shows list entry i-1 because child 0 is not a save row, so Polja needs at least
        // Count+1 children.
        for (int i = 1; i < Lista_podataka.Count + 1; i++)
        {
            Polja.GetChild(i).gameObject.SetActive(true);
            Polja.GetChild(i).GetChild(3).GetChild(0).GetComponent<TextMesh>().text = Lista_podataka[i-1]._ime_uredjaja;
            Polja.GetChild(i).GetChild(4).GetChild(1).GetComponent<TextMesh>().text = Lista_podataka[i - 1]._level;
            Polja.GetChild(i).GetChild(4).GetChild(3).GetComponent<TextMesh>().text = Lista_podataka[i - 1]._kolicina_novcica;
            Polja.GetChild(i).GetChild(5).GetChild(1).GetComponent<TextMesh>().text = Lista_podataka[i - 1]._vreme_save_a;

        }

        // Hides rows left over from a longer earlier list.
        for (int i = Lista_podataka.Count + 1; i < Polja.childCount; i++)
        {
            Polja.GetChild(i).gameObject.SetActive(false);
        }

        // Up to four entries need no scrolling; each extra entry adds 1.5 to the limit, so 6
        // entries give 1.5 * (6 - 4) = 3.
        if (Lista_podataka.Count < 5)
        {
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_ = 0;
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().SetujGranicu();
        }
        else
        {
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_ = 1.5f * (Lista_podataka.Count - 4);
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().SetujGranicu();
        }
        

        Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje.SetActive(false);
    }
    public void PodaciSaClouda(string s)
    {
        PodaciOSaveovima p = new PodaciOSaveovima();
        // Fields are device name, level, coin count, save time and slot index. Fewer than five
        // fields throws IndexOutOfRangeException, a non-numeric index makes Convert.ToInt32 throw
        // FormatException, and a repeated index overwrites the earlier entry.
        string[] s_elementi = s.Split('|');
        p._ime_uredjaja = s_elementi[0];
        p._level = s_elementi[1];
        p._kolicina_novcica = s_elementi[2];
        p._vreme_save_a = s_elementi[3];

        int indeks_ = Convert.ToInt32(s_elementi[4]);

        niz_podataka[indeks_] = p;
    }
    public void OcistiNizPodataka()
    {
        for (int i = 0; i < niz_podataka.Length; i++)
        {
            niz_podataka[i] = null;
        }
    }
    public void UcitajIgru()
    {
        // Uses the index saved by Kliknuto_dugme, or 0 if none was saved.
        Komunikacija.Sistem.LoadujIgruKomunikacijaIos(PlayerPrefs.GetInt("indeksDugmetaZaLoad", 0));
    }
    public void Kliknuto_dugme(int indeks_dugmeta)
    {
        PlayerPrefs.SetInt("indeksDugmetaZaLoad", indeks_dugmeta);
        Zvuci.mZvuci.Pusti_Zvuk_8_();
        AreYouSureYouWantToLoadDijalog.SetActive(true);
    }
    void OnDisable ()
    {
        // Skips restoring the sounds when the reference is unset or its object destroyed, since
        // Unity compares destroyed objects equal to null.
        if(TopInterfejs !=null)
        TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
    }
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }
    void Update ()
    {
        if (Input.GetMouseButtonDown (0))
        {
            // Cleared on every press so a release only acts when the press landed on exit or back.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast (ray, out hit))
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
            }
        }
        else if (Input.GetMouseButtonUp (0))
        {
            if (pustena_animacija_dugmeta)
            {
                // Resetting time to 0 restarts the bounce even if it is still playing.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit hit;
            // A button acts only when the release hits the same transform as the press.
            if (Physics.Raycast (ray, out hit) && hit.transform == temp_transform)
            {
                if(hit.transform == Polje_exit)
				{
                    Zvuci.mZvuci.Pusti_Zvuk_8_();
					Close_this_ekran();
				}
				if(hit.transform == Polje_back)
				{
                    Zvuci.mZvuci.Pusti_Zvuk_8_();
					Close_Escape();
				}
            }
        }
    }
    void Close_Escape()
	{
        Otvori_Settings();
	}
    void Otvori_Settings()
    {
        // Back returns to the settings panel, calling Idi_nazad on its board before this panel
        // deactivates.
        tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Settings_ekran.SetActive(true);
        Close();
    }
    void Close_this_ekran()
    {
        // Reactivates the top interface if hidden, then reports full-screen panel 12 closed,
        // pairing with the call in OnEnable.
        if (!TopInterfejs.activeInHierarchy)
        {
            TopInterfejs.SetActive(true);
        }
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(12);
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
    /// <summary>
    /// Holds the four display strings of one save; the slot index is used only to place the entry
    /// and is not kept here.
    /// </summary>
    public class PodaciOSaveovima
    {
        public string _ime_uredjaja;
        public string _level;
        public string _kolicina_novcica;
        public string _vreme_save_a;
    }
}
