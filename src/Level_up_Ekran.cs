/*
 * Runs the level-up screen each time its object is enabled: it awards coins for the new level,
 * empties and refills three picture slots with items that unlock at Leveli_Glavna.trenutni_nivo,
 * and fills in the level texts. The unlock scan in OnEnable fills the two index arrays, which the
 * display loop and the three Kliknuto_Dugme methods then read; a slot left at -1 shows one
 * food-shop item instead. Update turns mouse press and release raycasts into button actions, which
 * only run once CekajPaOmoguciIzlaz has set dozvoljen_izlaz. Every action ends in Close, and
 * deactivating the object runs OnDisable, which calls Reklame_(4) and restores sounds.
 */
using UnityEngine;
using System.Collections;

public class Level_up_Ekran : MonoBehaviour {
    
    /// <summary>
    /// Update matches raycast hits against these three buttons. Under each button's child 1, child
    /// 0 is the pressed look and child 1 is the released look, while child 2 stays on in both.
    /// </summary>
    public Transform Dugme_1;
    public Transform Dugme_2;
    public Transform Dugme_3;
    /// <summary>
    /// Slot j pairs with button j and with index j of both unlock arrays. The display loop indexes
    /// those three-element arrays with each slot index, so this array must hold no more than three
    /// entries.
    /// </summary>
    public Transform[] parenti_za_slicice;
    public Dress_Up_Glavna Dress_skripta;
    public Prodavnica_Hrane_I_Pica Prodavnica_Hrane_skripta;
    public Transform Top_interfejs;
    public TextMesh text_broj_levela_1 , text_broj_levela_2;
    public Transform text_broj_novcica;
    public GameObject Bottom_Interfejs_Kuhinja;
    /// <summary>
    /// Set to false at the start of every OnEnable and to true by CekajPaOmoguciIzlaz. It gates all
    /// four release actions in Update.
    /// </summary>
    bool dozvoljen_izlaz = false;
    public Transform Polje_exit;

    /// <summary>
    /// Holds the exit field or button hit on press, or null if none was hit. The release handler
    /// compares its own hit against it.
    /// </summary>
    Transform temp_transform;
    /// <summary>
    /// Holds the button showing its pressed look. The flag below tells the release handler to
    /// restore it.
    /// </summary>
    Transform transform_koji_se_animira;
    bool pustena_animacija_dugmeta = false;

    /// <summary>
    /// After the new coin total is saved, it is told to refresh through
    /// SendMessage("Osvezi_broj_novcica").
    /// </summary>
    public GameObject MenadzerPodataka;


    /// <summary>
    /// Both arrays are cleared to -1 and filled in OnEnable. A slot holding -1 is treated as a food
    /// shop unlock by the display loop and by the Kliknuto_Dugme methods.
    /// </summary>
    int[] kategorija_koja_se_otkljucava = new int[] { -1, -1, -1 }; // indeks od kategorije koja se otkljucava
    int[] element_koji_se_otkljucava = new int[] { -1, -1, -1 };  // indeks od elementa koji se otkljucava

    IEnumerator CekajPaOmoguciIzlaz()
    {
        // Exit and all three buttons ignore taps for the first 2 seconds of every showing.
        yield return new WaitForSeconds(2f);
        dozvoljen_izlaz = true;
    }

    /// <summary>
    /// On every activation, the order is: mute sounds, start the exit delay, award coins, empty the
    /// slots, and set the texts. Then the unlocks are found and shown, and the game is saved last.
    /// </summary>
    void OnEnable () {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
        dozvoljen_izlaz = false;
        StartCoroutine(CekajPaOmoguciIzlaz());
        Dress_skripta.Otkljucaj_Elemente_Na_Novom_Nivou();
        Top_interfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();

        // dodaj novcice iz levela
        string broj_novcica_koliko_treba_dodati = Get_Koliko_novcica().ToString();
        // A player with no saved total starts from 1000 before the award is added.
        int broj_novcica_snimljeni = PlayerPrefs.GetInt("broj_novcica", 1000);
        broj_novcica_snimljeni = broj_novcica_snimljeni + Get_Koliko_novcica();
        PlayerPrefs.SetInt("broj_novcica", broj_novcica_snimljeni);
        MenadzerPodataka.SendMessage("Osvezi_broj_novcica");
        text_broj_novcica.GetComponent<TextMesh>().text = "+" + broj_novcica_koliko_treba_dodati;
        // Moves child 0 right by the digit count, keeping y and z. For "450" (3 digits), x = 3.5 +
        // 3 * 1.5 = 8.0.
        text_broj_novcica.GetChild(0).transform.localPosition = new Vector3(3.5f + broj_novcica_koliko_treba_dodati.Length * 1.5f, text_broj_novcica.GetChild(0).transform.localPosition.y, text_broj_novcica.GetChild(0).transform.localPosition.z);

        // ocisti parenta
        for (int p = 0; p < parenti_za_slicice.Length; p++)
        {
            for (int i = parenti_za_slicice[p].childCount - 1; i > -1; i--)
            {
                // The reset sits inside the child loop, so a slot with no children keeps its old
                // scale and position until the display loop sets them.
                parenti_za_slicice[p].localScale = new Vector3(1f, 1f, 1f);
                parenti_za_slicice[p].localPosition = new Vector3(0f, 0f, 0f);

                if (parenti_za_slicice[p].GetChild(i).GetComponent<SpriteRenderer>() != null)
                {
                    parenti_za_slicice[p].GetChild(i).GetComponent<SpriteRenderer>().sortingLayerName = "Interfejs";
                }

                for (int j = 0; j < parenti_za_slicice[p].GetChild(i).childCount; j++)
                {
                    if (parenti_za_slicice[p].GetChild(i).GetChild(j).GetComponent<SpriteRenderer>() != null)
                    {
                        parenti_za_slicice[p].GetChild(i).GetChild(j).GetComponent<SpriteRenderer>().sortingLayerName = "Interfejs";
                    }
                }

                // Each child must carry PoolKapUMoru, since the component is used without a null
                // check.
                parenti_za_slicice[p].GetChild(i).GetComponent<PoolKapUMoru>().VracajSeUBazenFja();
            }
        }

        // podesi tekst za broj levela
        text_broj_levela_1.text = Spisak_Tekstova.level_string + " " + PlayerPrefs.GetInt("lvl_igraca", 1);
        // When the stored language is "Arapski", only the label with text goes through
        // ArabicFixer.Fix. The second text holds just the number.
        if(PlayerPrefs.GetString("setovan_jezik") == "Arapski")
        {
            text_broj_levela_1.text = ArabicSupport.ArabicFixer.Fix(text_broj_levela_1.text);
        }
        text_broj_levela_2.text = PlayerPrefs.GetInt("lvl_igraca", 1).ToString();


        // aktiviraj dugmice sa plusevima
        Dugme_1.GetChild(1).GetChild(0).gameObject.SetActive(false);
        Dugme_1.GetChild(1).GetChild(1).gameObject.SetActive(true);
        Dugme_1.GetChild(1).GetChild(2).gameObject.SetActive(true);

        Dugme_2.GetChild(1).GetChild(0).gameObject.SetActive(false);
        Dugme_2.GetChild(1).GetChild(1).gameObject.SetActive(true);
        Dugme_2.GetChild(1).GetChild(2).gameObject.SetActive(true);

        Dugme_3.GetChild(1).GetChild(0).gameObject.SetActive(false);
        Dugme_3.GetChild(1).GetChild(1).gameObject.SetActive(true);
        Dugme_3.GetChild(1).GetChild(2).gameObject.SetActive(true);

        int trenutni_nivo = Leveli_Glavna.trenutni_nivo;
        int indeks_indeksa = 0;
        // Clearing to -1 keeps unlocks from a previous showing out of this one.
        for (int i = 0; i < kategorija_koja_se_otkljucava.Length; i++)
        {
            kategorija_koja_se_otkljucava[i] = -1;
            element_koji_se_otkljucava[i] = -1;
        }

        // vidi koje kategorije se otkljucavaju na ovom nivou
        for (int i = 0; i < Dress_skripta.niz_kategorija.Length; i++)
        {
            if (!Dress_skripta.niz_kategorija[i].ima_subkategorije && Dress_skripta.niz_kategorija[i].niz_elemenata.Length > 0)
            { // proverava se element samo ako nema subkategorije u sebi
                for (int j = 0; j < Dress_skripta.niz_kategorija[i].niz_elemenata.Length; j++)
                {
                    if (Dress_skripta.niz_kategorija[i].niz_elemenata[j].na_kom_nivou_se_otkljucava == trenutni_nivo) // ovde se dodaju kategorije koje se otkljucavaju
                    {
                        // If category 318 would take the second slot, it is skipped and the break
                        // still ends its element search, so the slot stays free for the next
                        // matching category. As a first or third match, it is kept.
                        if (indeks_indeksa == 1 && i == 318)
                        {
                            // kategorija polica, dvorište (otkljčava se na levelu 2) ne mogu da se aktiviraju u isto vreme
                        }
                        else
                        {
                            kategorija_koja_se_otkljucava[indeks_indeksa] = i;
                            element_koji_se_otkljucava[indeks_indeksa] = j;
                            indeks_indeksa++;
                        }                               
                        break;
                    }
                }
            }

            // Stops the scan once the third slot is filled, so indeks_indeksa never indexes past
            // the arrays.
            if (indeks_indeksa > 2)
            {
                indeks_indeksa = 0; break;
            }
        }


        // Limits the food-shop picture to the first slot left at -1.
        bool prodavnica_samo_jedan_put_dodaje_hranu = false;

        // iscrtaj slicice novih elemenata koji se otkljucavaju na ovom nivou
        for (int j = 0; j < parenti_za_slicice.Length; j++)
        {
            // For example, with two unlocking categories, slots 0 and 1 show their pictures and
            // slot 2 looks for a food item.
            if (kategorija_koja_se_otkljucava[j] != -1)
            {
                // Picture i is read back as child i of the slot. This relies on the slot being
                // emptied above and on each Aktiviraj_i_Parentuj call adding one child in order.
                for (int i = 0; i < Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].slicice_za_element.Length; i++)
                {
                    Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].slicice_za_element[i].bazen_iz_koga_se_vade_slicice.Aktiviraj_i_Parentuj(parenti_za_slicice[j].transform.position, parenti_za_slicice[j]);

                    // promeni boju ako treba
                    if (Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].slicice_za_element[i].podesavanje_boje)
                    {
                        // Only pictures flagged with podesavanje_boje get their color replaced by
                        // boja_za_sprajt.
                        parenti_za_slicice[j].GetChild(i).GetComponent<SpriteRenderer>().color = Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].slicice_za_element[i].boja_za_sprajt;
                    }

                    if (parenti_za_slicice[j].GetChild(i).GetComponent<SpriteRenderer>() != null)
                    {
                        // "Dijalozi" stays set until the next OnEnable resets these renderers to
                        // "Interfejs".
                        parenti_za_slicice[j].GetChild(i).GetComponent<SpriteRenderer>().sortingLayerName = "Dijalozi";
                    }

                    for (int k = 0; k < parenti_za_slicice[j].GetChild(i).childCount; k++)
                    {
                        if (parenti_za_slicice[j].GetChild(i).GetChild(k).GetComponent<SpriteRenderer>() != null)
                        {
                            parenti_za_slicice[j].GetChild(i).GetChild(k).GetComponent<SpriteRenderer>().sortingLayerName = "Dijalozi";
                        }
                    }

                    // Each picture takes its pool prefab's local position, so its offset inside
                    // the slot matches the prefab.
                    parenti_za_slicice[j].GetChild(i).localPosition = new Vector3(Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].slicice_za_element[i].bazen_iz_koga_se_vade_slicice.prefab_objekta.transform.localPosition.x, Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].slicice_za_element[i].bazen_iz_koga_se_vade_slicice.prefab_objekta.transform.localPosition.y,
                        Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].slicice_za_element[i].bazen_iz_koga_se_vade_slicice.prefab_objekta.transform.localPosition.z);

                }

                // After all the pictures are placed, the slot itself takes the element's scale and
                // position. These stay until the next clearing resets them to 1 and 0.
                parenti_za_slicice[j].localScale = Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].lok_skala_parenta;
                parenti_za_slicice[j].localPosition = Dress_skripta.niz_kategorija[kategorija_koja_se_otkljucava[j]].niz_elemenata[element_koji_se_otkljucava[j]].lok_pozicija_parenta;

            } else if (!prodavnica_samo_jedan_put_dodaje_hranu)
            {
                // prodavnica
                for (int k = 0; k < Prodavnica_Hrane_skripta.kategorije_.Length; k++)
                 {
                    for (int i = 0; i < Prodavnica_Hrane_skripta.kategorije_[k].itemi.Length; i++)
                    {
                        if (Prodavnica_Hrane_skripta.kategorije_[k].itemi[i].nivo_na_kome_se_otkljucava == trenutni_nivo) 
                        {
                            Prodavnica_Hrane_skripta.kategorije_[k].itemi[i].bazen_iz_koga_se_vade_slicice.Aktiviraj_i_Parentuj(new Vector3(parenti_za_slicice[j].transform.position.x, parenti_za_slicice[j].transform.position.y - 0.3f, parenti_za_slicice[j].transform.position.z), parenti_za_slicice[j]);
                            // Only child 0 gets the "Dijalozi" layer, which assumes the food
                            // picture is the slot's first child.
                            parenti_za_slicice[j].GetChild(0).GetComponent<SpriteRenderer>().sortingLayerName = "Dijalozi";

                            prodavnica_samo_jedan_put_dodaje_hranu = true;
                            break;
                        }
                    }

                    // The inner break leaves only the item loop, so this check also ends the
                    // category loop.
                    if(prodavnica_samo_jedan_put_dodaje_hranu)
                     {
                         break;
                     }
                }
            }
        }



        // Saves after the coin total and the unlocks have been applied.
        Komunikacija.Sistem.AutoSaveKomunikacija();

    }

    /// <summary>
    /// Slot 0 action. A category below 290 opens room 3 and Dress_Up. A category of 290 or more
    /// opens room 0 and Customizacija. Both cases first store the category index in PlayerPrefs. A
    /// -1 slot opens room 1 and the kitchen shop. The screen then closes without the
    /// Deaktiviran_Full_Screen_Ekran(7) call that the exit path makes.
    /// </summary>
    void Kliknuto_Dugme_1()
    {
        if (kategorija_koja_se_otkljucava[0] != -1) // dress up elementi
        {
            if (kategorija_koja_se_otkljucava[0] < 290)
            {
                Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(3);
                PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava[0]);
                Top_interfejs.GetComponent<TopInterfejs>().Dress_Up();
            }
            else
            { // customizacija
                Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(0);
                PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava[0]);
                Top_interfejs.GetComponent<TopInterfejs>().Customizacija();
            }
        } else
        { // otkljuacan je shop ili novi stol
            Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(1);
            Bottom_Interfejs_Kuhinja.SendMessage("Otvori_Prodavnicu");
        }

        Close(); // zatvori
    }

    /// <summary>
    /// Same routing as Kliknuto_Dugme_1, using slot 1.
    /// </summary>
    void Kliknuto_Dugme_2()
    {
        if (kategorija_koja_se_otkljucava[1] != -1)
        {
            if (kategorija_koja_se_otkljucava[1] < 290)
            {
                Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(3);
                PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava[1]);
                Top_interfejs.GetComponent<TopInterfejs>().Dress_Up();
            }
            else
            { // customizacija
                Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(0);
                PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava[1]);
                Top_interfejs.GetComponent<TopInterfejs>().Customizacija();
            }
        }
        else
        { // otkljuacan je shop ili novi stol
            Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(1);
            Bottom_Interfejs_Kuhinja.SendMessage("Otvori_Prodavnicu");
        }

        Close(); // zatvori
    }

    /// <summary>
    /// Same routing as Kliknuto_Dugme_1, using slot 2.
    /// </summary>
    void Kliknuto_Dugme_3()
    {
        if (kategorija_koja_se_otkljucava[2] != -1)
        {
            if (kategorija_koja_se_otkljucava[2] < 290)
            {
                Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(3);
                PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava[2]);
                Top_interfejs.GetComponent<TopInterfejs>().Dress_Up();
            }
            else
            {// customizacija
                Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(0);
                PlayerPrefs.SetInt("indeks_zadnje_aktivirane_kategorije", kategorija_koja_se_otkljucava[2]);
                Top_interfejs.GetComponent<TopInterfejs>().Customizacija();
            }
        }
        else
        { // otkljuacan je shop ili novi stol
            Top_interfejs.GetComponent<TopInterfejs>().Aktiviraj_Sobu___(1);
            Bottom_Interfejs_Kuhinja.SendMessage("Otvori_Prodavnicu");
        }


        Close(); // zatvori
    }

    /// <summary>
    /// Runs on every deactivation, whether through Close or the exit path. Reklame_(4) is called
    /// unconditionally, while the TopInterfejs sound call runs only when Top_interfejs is set.
    /// </summary>
    void OnDisable()
    {
        Komunikacija.Sistem.Reklame_(4);
        if (Top_interfejs != null)
        {
            Top_interfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
        }
    }
	// Use this for initialization
	void Start () {
	}
    /// <summary>
    /// Shows the pressed look and remembers the button so that the next release restores it. This
    /// runs even during the 2-second delay.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;

        transform_koji_se_animira = dugme;

        transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(true);
        transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(false);
        transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

        // On press, a ray is cast from the main camera through the pointer against 3D colliders.
        // temp_transform stays null unless the exit field or a button is hit.
        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == Polje_exit)
                {
                    temp_transform = Polje_exit;
                } 

                if (hit.transform == Dugme_1)
                {
                    Klik_na_dole_na_dugme(Dugme_1);
                    temp_transform = Dugme_1;
                }

                if (hit.transform == Dugme_2)
                {
                    Klik_na_dole_na_dugme(Dugme_2);
                    temp_transform = Dugme_2;
                }

                if (hit.transform == Dugme_3)
                {
                    Klik_na_dole_na_dugme(Dugme_3);
                    temp_transform = Dugme_3;
                }
            }
        } 
        else if (Input.GetMouseButtonUp(0))
        {
            // The released look is restored on every release, even when the pointer has left the
            // button.
            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
                transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // An action runs only if press and release hit the same collider, so dragging off
                // a button cancels it.
                if (hit.transform == temp_transform)
                {
                    // Each action also needs dozvoljen_izlaz. A tap in the first 2 seconds
                    // restores the graphics but runs nothing. The click sound plays before the
                    // action.
                    if (hit.transform == Polje_exit && dozvoljen_izlaz)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Close_this_ekran();
                    }

                    if (hit.transform == Dugme_1 && dozvoljen_izlaz)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Kliknuto_Dugme_1();
                    }

                    if (hit.transform == Dugme_2 && dozvoljen_izlaz)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Kliknuto_Dugme_2();
                    }

                    if (hit.transform == Dugme_3 && dozvoljen_izlaz)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Kliknuto_Dugme_3();
                    }
                   
                }
            }
        }
    }


    /// <summary>
    /// Closes like the exit field, but without the click sound and without checking
    /// dozvoljen_izlaz.
    /// </summary>
    void Close_Escape()
    {
        Close_this_ekran();
    }

    void Close_this_ekran()
    {
        // Only the exit path reports 7 to TopInterfejs before deactivating; the buttons call Close
        // directly.
        Top_interfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(7);
        Close();
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Up to level 34, the award is 300 + 50 * (level - 2): level 2 gives 300, level 34 gives 1900,
    /// and level 1 gives 250. Above level 34, it is a flat 2000.
    /// </summary>
    int Get_Koliko_novcica()
    {
        int koliko_treba_dodati = 0;

        if (Leveli_Glavna.trenutni_nivo > 34)
        {
            koliko_treba_dodati = 2000;
        }
        else
        {
            koliko_treba_dodati = 300 + 50 * (Leveli_Glavna.trenutni_nivo - 2);
        }
    

        return koliko_treba_dodati;
    }
}
