/*
 * Shows a list of up to ten saved games as screen rows, with one extra empty slot for a new save,
 * and handles the exit and back buttons. OnEnable mutes some sounds, tells the top interface that
 * full-screen screen 12 is open, hides the save rows, raises a click-blocking collider and clears
 * old data. Each incoming record passes through PodaciSaClouda into a fixed ten-entry array at the
 * index the record carries. Once those records are in, ZavrsenoCitanjeSaClouda packs them into the
 * list, fills the rows, places the empty slot, sets the scroll limit and removes the blocking
 * collider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Save_Games_Ekran : MonoBehaviour {

    /// <summary>
    /// One save's display values, all kept as the text received.
    /// </summary>
    public class PodaciOSaveovima {
        public string _ime_uredjaja;
        public string _level;
        public string _kolicina_novcica;
        public string _vreme_save_a;
    }

    public Transform Polje_exit, Polje_back;
    public GameObject TopInterfejs, Dijalog_Cloud_nije_dostupan, Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje;
    public Transform Polja, Slajder_i_kliker;
    public TextMesh[] imena_uredjaja, leveli, kolicine_novcica, vremena;
    public GameObject OverWriteDijalog, Dijalog_Successfully_saved, Dijalog_Error_Saving_Game;
    /// <summary>
    /// Row number of the empty slot; stays 16 until Aktiviraj_Empty_Slot sets it to Count + 1.
    /// </summary>
    int indeks_empty_slota = 16;
    List<PodaciOSaveovima> Lista_podataka = new List<PodaciOSaveovima>();
    /// <summary>
    /// Ten positions, addressed by the fifth field of each record; null means no save at that
    /// position.
    /// </summary>
    PodaciOSaveovima[] niz_podataka = new PodaciOSaveovima[10];
    /// <summary>
    /// temp_transform holds the button under the mouse-down, so a release only acts on that same
    /// button.
    /// </summary>
    Transform temp_transform, transform_koji_se_animira;
    bool pustena_animacija_dugmeta;

    private void OnEnable() {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
        TopInterfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(12);
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
        Spusti_Tablu();
        // Starts at 1, so child 0 is left as it is and is never a save row.
        for(int i = 1; i < Polja.childCount; i++) {
            Polja.GetChild(i).gameObject.SetActive(false);
        }

        Dijalog_Cloud_nije_dostupan.SetActive(false);

        OverWriteDijalog.SetActive(false);
        // Blocks clicks while loading; ZavrsenoCitanjeSaClouda turns it off again.
        Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje.SetActive(true);

        
        // Without clearing both, entries from an earlier opening would be added to the list a
        // second time.
        Lista_podataka.Clear();
        OcistiNizPodataka();
        Procitaj_Osnovne_Podatke_Sa_Clouda();
    }

    private void Procitaj_Osnovne_Podatke_Sa_Clouda() {
        Debug.Log("Mislim da ovo nije potrebno " + "void Procitaj_Osnovne_Podatke_Sa_Clouda()");
    }

    private void Dostupan_Cloud(string s) {
    }

    private void Nedostupan_Cloud(string s) {
        Dijalog_Cloud_nije_dostupan.SetActive(true);
    }

    public void ZavrsenoCitanjeSaClouda(string s) {
        //upisi sve podatke u Lista_podataka, pokazi sve , deaktiviraj koje ne postoje, i aktiviraj empty slot
        for (int i = 0; i < niz_podataka.Length; i++) {
            if(niz_podataka[i] != null) {
                Lista_podataka.Add(niz_podataka[i]);
            }
        }

        // Row i shows list item i - 1 because row 0 is not a save row. Child paths 3/0, 4/1, 4/3
        // and 5/1 hold the name, level, coins and time text.
        for (int i = 1; i < Lista_podataka.Count + 1; i++) {
            Polja.GetChild(i).gameObject.SetActive(true);
            Polja.GetChild(i).GetChild(3).GetChild(0).GetComponent<TextMesh>().text = Lista_podataka[i-1]._ime_uredjaja;
            Polja.GetChild(i).GetChild(4).GetChild(1).GetComponent<TextMesh>().text = Lista_podataka[i-1]._level;
            Polja.GetChild(i).GetChild(4).GetChild(3).GetComponent<TextMesh>().text = Lista_podataka[i-1]._kolicina_novcica;
            Polja.GetChild(i).GetChild(5).GetChild(1).GetComponent<TextMesh>().text = Lista_podataka[i-1]._vreme_save_a;

            
        }

        // This also hides the last child, the empty slot, which is shown again below when there
        // are fewer than ten saves.
        for (int i = Lista_podataka.Count + 1; i < Polja.childCount; i++) {
            Polja.GetChild(i).gameObject.SetActive(false);
        }

        //upisi onaj empty slot 
        if (Lista_podataka.Count < 10) {
            Aktiviraj_Empty_Slot();
        }

        // Up to four saves need no scrolling. Each extra save adds 1.5, the same step
        // Aktiviraj_Empty_Slot uses between rows: 7 saves give 1.5 * (7 - 4) = 4.5.
        if(Lista_podataka.Count < 5) {
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_ = 0f;
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().SetujGranicu();
        } else {
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().granica_ = 1.5f * (Lista_podataka.Count - 4);
            Slajder_i_kliker.GetComponent<Slajder_I_Kliker_Gore_Dole_Shop>().SetujGranicu();
        }
        
        Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje.SetActive(false);
    }

    private void Aktiviraj_Empty_Slot() {
        Debug.Log("treba da aktivira empty slot na poziciji : " + new Vector3(Polja.GetChild(Lista_podataka.Count).transform.localPosition.x, Polja.GetChild(Lista_podataka.Count).transform.localPosition.y - 1.5f, Polja.GetChild(Lista_podataka.Count).transform.localPosition.z));
        // Places the last child 1.5 below the row at index Count, which is the last filled row.
        // With no saves, it goes below child 0.
        Polja.GetChild(Polja.childCount-1).transform.localPosition = new Vector3(Polja.GetChild(Lista_podataka.Count).transform.localPosition.x, Polja.GetChild(Lista_podataka.Count).transform.localPosition.y - 1.5f, Polja.GetChild(Lista_podataka.Count).transform.localPosition.z);
        Polja.GetChild(Polja.childCount - 1).gameObject.SetActive(true);
        // Count + 1 is the row number the empty slot now takes on screen.
        indeks_empty_slota = Lista_podataka.Count + 1;
    }

    public void PodaciSaClouda(string s) {
        PodaciOSaveovima podaci = new PodaciOSaveovima();
        // Expects name|level|coins|time|index. Fewer than five fields throws
        // IndexOutOfRangeException, a non-numeric index throws FormatException, and the index must
        // be 0 to 9. A later record with the same index replaces the earlier one.
        string[] s_elementi = s.Split('|');

        podaci._ime_uredjaja = s_elementi[0];
        podaci._level = s_elementi[1];
        podaci._kolicina_novcica = s_elementi[2];
        podaci._vreme_save_a = s_elementi[3];

        int index = System.Convert.ToInt32(s_elementi[4]);
        niz_podataka[index] = podaci;
    }

    public void OcistiNizPodataka() {
        for (int i = 0; i < niz_podataka.Length; i++) {
            niz_podataka[i] = null;
        }
    }

    public void Kliknuto_dugme(int indeks_dugmeta) {
        Zvuci.mZvuci.Pusti_Zvuk_8_();
        // Indices above 10 come from the empty-slot button and are replaced by its current row
        // number.
        if (indeks_dugmeta > 10) {
            indeks_dugmeta = indeks_empty_slota;
        }

        // Rows 1 to Count are existing saves, so the row number is stored in PlayerPrefs and the
        // overwrite dialog opens. Any other row clears the data and raises the blocking collider.
        if (indeks_dugmeta < Lista_podataka.Count + 1) {
            // ovde se pamti koji overwrite 
            PlayerPrefs.SetInt("indeksdugmetazaoverwrite", indeks_dugmeta); //indeks u nizu /Lista podataka ide +1 od prikaza na ekranu ( prikaz krece od 1, indeks u nizu od 0 )
            OverWriteDijalog.SetActive(true);
        } else {
            indeks_dugmeta = indeks_empty_slota;

            Debug.Log("Mislim da se ovo ne koristi Kliknuto_dugme(int indeks_dugmeta)");

            Dijalog_Cloud_nije_dostupan.SetActive(false);
            Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje.SetActive(true);
            Lista_podataka.Clear();
            OcistiNizPodataka();
        }
    }

    /// <summary>
    /// Performs the same reset as the new-slot branch of Kliknuto_dugme.
    /// </summary>
    public void OverWriteThisGame() {
        Debug.Log("Mislim da se ovo ne koristi OverWriteThisGame");

        Dijalog_Cloud_nije_dostupan.SetActive(false);
        Kolajder_Da_Ne_bi_kliktao_dok_traje_ucitavanje.SetActive(true);
        Lista_podataka.Clear();
        OcistiNizPodataka();
    }

    /// <summary>
    /// After an upload, calls the read routine and then shows the success dialog.
    /// </summary>
    public void PoslaoSaveNaCloud() {
        Procitaj_Osnovne_Podatke_Sa_Clouda();
        Dijalog_Successfully_saved.SetActive(true);
    }

    public void Error_Saving_Game() { 
        Dijalog_Error_Saving_Game.SetActive(true);
    }

    private void OnDisable() {
        // Unity's == null is also true for a destroyed object, so this skips the call when the
        // reference is unset or gone.
        if (TopInterfejs != null) {
            TopInterfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
        }
    }

    private void Klik_na_dole_na_dugme(Transform dugme) {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }

    void Update() {
        // A press records the target and sets the bounce flag. The release plays the bounce and
        // acts only on the pressed button.
        if (Input.GetMouseButtonDown(0)) {
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {
                if (hit.transform == Polje_exit) {
                    Klik_na_dole_na_dugme(Polje_exit);
                    temp_transform = Polje_exit;
                }
                if (hit.transform == Polje_back) {
                    Klik_na_dole_na_dugme(Polje_back);
                    temp_transform = Polje_back;
                }
            }
        } else if (Input.GetMouseButtonUp(0)) {
            //animacija dugmeta
            if (pustena_animacija_dugmeta) {
                // Resetting the time restarts Bounce3 from the start even if it is still playing.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {
                // Both checks are needed, so a press elsewhere followed by a release on the button
                // does nothing.
                if (hit.transform == Polje_exit && hit.transform == temp_transform) {
                    Zvuci.mZvuci.Pusti_Zvuk_8_();
                    Close_this_ekran();
                }
                if (hit.transform == Polje_back && hit.transform == temp_transform) {
                    Zvuci.mZvuci.Pusti_Zvuk_8_();
                    Close_Escape();
                }
            }
        }
    }

    private void Close_Escape() {
        Otvori_Settings();
    }

    public GameObject Settings_ekran;

    private void Otvori_Settings() {
        // Sends board child 0 back, shows Settings, then closes this screen.
        tabla_za_Settings_ekran.GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Settings_ekran.SetActive(true);
        Close();
    }

    private void Close_this_ekran() {        
        // The top interface must be active before it is told that screen 12, the number passed in
        // OnEnable, has closed.
        if (!TopInterfejs.activeInHierarchy) {
            TopInterfejs.SetActive(true);
        }
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(12);
        Close();
    }

    private void Close() {
        gameObject.SetActive(false);
    }

    public Transform tabla_za_Settings_ekran, Pozadina_Title;

    private void Spusti_Tablu() {
        // Plays the title board's drop animation each time the screen opens.
        Pozadina_Title.GetChild(0).GetComponent<Animation>().Play("TitleTablaNaDole");
    }
}
