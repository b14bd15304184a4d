/*
 * Runs a full-screen screen that redresses the character from saved choices each time it is
 * enabled, plays a short particle burst and autosaves. The player then leaves through one of three
 * buttons or an exit area. OnEnable locks leaving for two seconds, reports full-screen screen 11
 * to TopInterfejs and calls Procitaj_Player_Prefs_Za_Dress_Up_Karaktera. That method either
 * replays a stored category and button through the matching Dress_ method or resets the slot
 * through its Default_Dress_ method. The Dress_ methods share the elementi_za_dress_up array of
 * slot parents and take their colors from the Dress_Up_Glavna component on Glavna_Dress_Up.
 * Closing shows Level_up_ekran and hides this screen.
 */
using UnityEngine;
using System.Collections;

public class Grow_up_Ekran : MonoBehaviour
{
  #region Public Fields

  /// <summary>
  /// Each button needs a child at index 1 with at least three children. Klik_na_dole_na_dugme and
  /// the release branch of Update swap the active states of those children to show a pressed look.
  /// </summary>
  public Transform Dugme_1;
  public Transform Dugme_2;
  public Transform Dugme_3;
  public Transform Glavna_Dress_Up;
  public Transform Top_interfejs;

    public TextMesh text_broj_levela_1;
    public TextMesh text_broj_levela_2;

  /// <summary>
  /// Holds the parent transform of each dress-up slot, addressed by fixed numbers in the Dress_
  /// methods: for example 0 for Dress_Boje_Tela, 4 to 7 for Dress_Boje_Ociju, 10 for
  /// Dress_Trepavice and 20 for Dress_Celokupni_kostimi. The array must therefore reach index 20.
  /// </summary>
  public Transform[] elementi_za_dress_up;

    /// <summary>
    /// Stays false from each OnEnable until two seconds later. While it is false, releases on the
    /// exit area and on the three buttons play no sound and close nothing.
    /// </summary>
    bool dozvoljen_izlaz = false;

  public GameObject partikli;
  /// <summary>
  /// These sprites are recolored together with the body in Dress_Boje_Tela.
  /// </summary>
  public Transform[] kapci;

  /// <summary>
  /// Exit area. Unlike the three buttons, closing through it also reports screen 11 to TopInterfejs
  /// as closed.
  /// </summary>
  public Transform Polje_exit;

  #endregion

  #region Private Fields

  private Transform temp_transform;
    private Transform transform_koji_se_animira;
    private bool pustena_animacija_dugmeta = false;

    #endregion
    /// <summary>
    /// Activated by Close just before this screen deactivates itself.
    /// </summary>
    public GameObject Level_up_ekran;
    /// <summary>
    /// Unity stops a component's coroutines when its GameObject is deactivated. Closing within two
    /// seconds therefore cancels this countdown, and the next OnEnable resets the flag and starts a
    /// fresh one.
    /// </summary>
    IEnumerator CekajPaOmoguciIzlaz()
    {
        yield return new WaitForSeconds(2f);
        dozvoljen_izlaz = true;
    }
    #region Unity Events

    void OnEnable()
  {
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();

        dozvoljen_izlaz = false;
        StartCoroutine(CekajPaOmoguciIzlaz());

        Top_interfejs.GetComponent<TopInterfejs>().Aktiviran_Full_Screen_Ekran(11);

        Top_interfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();

        // Dressing runs on every enable, so choices saved while the screen was hidden show the
        // next time it opens.
        Obuci_Kretena();

        // Starting the coroutine by name is what lets StopCoroutine with the same string end a
        // burst still in progress, so only one burst runs at a time.
        this.StopCoroutine("Partikli");
        StartCoroutine("Partikli");

    Komunikacija.Sistem.AutoSaveKomunikacija();
  }

  void OnDisable()
    {
    // Skips the sound restore when Top_interfejs is unassigned or already destroyed; Unity's null
    // comparison reports a destroyed object as null.
    if(Top_interfejs!=null)
        Top_interfejs.GetComponent<TopInterfejs>().VratiZvukPospanBolestan();
  }

  /// <summary>
  /// Particles switch on one second after the screen is enabled and off 1.5 seconds later, 2.5
  /// seconds after enabling in all.
  /// </summary>
  IEnumerator Partikli()
  {

      yield return new WaitForSeconds(1f);

      partikli.SetActive(true);


      yield return new WaitForSeconds(1.5f);
      partikli.SetActive(false);

  }

  void Obuci_Kretena()
  {
    Procitaj_Player_Prefs_Za_Dress_Up_Karaktera();
  }

  /// <summary>
  /// Hides every child of one slot; a slot with no children is left as it is.
  /// </summary>
  void Deaktiviraj_Sve(int indeks_u_nizu_elemenata_za_dress_up)
  {
    for (int indeks_deteta = 0; indeks_deteta < elementi_za_dress_up[indeks_u_nizu_elemenata_za_dress_up].childCount; indeks_deteta++)
      elementi_za_dress_up[indeks_u_nizu_elemenata_za_dress_up].GetChild(indeks_deteta).gameObject.SetActive(false);
  }

  void Aktiviraj_Element_Za_Dress_Up(int indeks_parenta_u_nizu_elemenata_za_dress_up, int indeks_deteta_koje_se_aktivira)
  {
    elementi_za_dress_up[indeks_parenta_u_nizu_elemenata_za_dress_up].GetChild(indeks_deteta_koje_se_aktivira).gameObject.SetActive(true);
  }

  /// <summary>
  /// Hides a slot's children and then shows the last one, so with five children only child 4 stays
  /// on. The slot needs at least one child, since an empty slot would ask for child -1.
  /// </summary>
  void Aktiviraj_Samo_Poslednji_Element_Za_Dress_Up(int indeks_parenta_u_nizu_elemenata_za_dress_up)
  {
    Deaktiviraj_Sve(indeks_parenta_u_nizu_elemenata_za_dress_up);

    Aktiviraj_Element_Za_Dress_Up(indeks_parenta_u_nizu_elemenata_za_dress_up, elementi_za_dress_up[indeks_parenta_u_nizu_elemenata_za_dress_up].childCount - 1);
  }

  /// <summary>
  /// Picks the child index within the slot as indeks_kategorije - (indeks_osnovne_kategorije + 1),
  /// so the categories right after the base category map to children 0, 1, 2 in order. With
  /// Dress_Paterni's base of 4, category 5 selects child 0 and category 7 selects child 2. Each
  /// sprite under that child takes the color of the matching slicice_za_element entry for the
  /// chosen category and button, so that list needs at least as many entries as the child has
  /// children. The whole slot is hidden first, so only the chosen child ends up active.
  /// </summary>
  void Dress_Up_Standardno(int indeks_kategorije, int indeks_dugmeta, int indeks_u_nizu_elemenata_za_dress_up, int indeks_osnovne_kategorije )
  {
    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);

    for (int indeks_elementa = 0; indeks_elementa < elementi_za_dress_up[indeks_u_nizu_elemenata_za_dress_up].GetChild(indeks_kategorije - (indeks_osnovne_kategorije + 1)).childCount; indeks_elementa++)
      elementi_za_dress_up[indeks_u_nizu_elemenata_za_dress_up].GetChild(indeks_kategorije - (indeks_osnovne_kategorije + 1)).GetChild(indeks_elementa).GetComponent<SpriteRenderer>().color = Glavna_Dress_Up.GetComponent<Dress_Up_Glavna>().niz_kategorija[indeks_kategorije].niz_elemenata[indeks_dugmeta].slicice_za_element[indeks_elementa].boja_za_sprajt;

    Aktiviraj_Element_Za_Dress_Up(indeks_u_nizu_elemenata_za_dress_up, indeks_kategorije - (indeks_osnovne_kategorije + 1));
  }

  void Zapamti_U_Player_Prefs(string ime_f_je_tj_kljuc, int indeks_kategorije, int indeks_dugmeta)
  {
  }

  /// <summary>
  /// Gives slot 0's first child and every sprite in kapci the color of entry 0. Unlike the other
  /// Dress_ methods, it hides and shows nothing.
  /// </summary>
  public void Dress_Boje_Tela(int indeks_kategorije, int indeks_dugmeta, bool zapamti)
  {
    int indeks_u_nizu_elemenata_za_dress_up = 0;

    elementi_za_dress_up[indeks_u_nizu_elemenata_za_dress_up].GetChild(0).GetComponent<SpriteRenderer>().color = Glavna_Dress_Up.GetComponent<Dress_Up_Glavna>().niz_kategorija[indeks_kategorije].niz_elemenata[indeks_dugmeta].slicice_za_element[0].boja_za_sprajt;

    for (int indeks_kapaka = 0; indeks_kapaka < kapci.Length; indeks_kapaka++)
      kapci[indeks_kapaka].GetComponent<SpriteRenderer>().color = Glavna_Dress_Up.GetComponent<Dress_Up_Glavna>().niz_kategorija[indeks_kategorije].niz_elemenata[indeks_dugmeta].slicice_za_element[0].boja_za_sprajt;
  }

  public void Dress_Paterni( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 1;

    int indeks_osnovne_kategorije = 4; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

    Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
	}

  public void Dress_Tetovaze( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 18;

    int indeks_osnovne_kategorije = 26; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

    Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Boje_Ociju( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    // Slots 4, 6, 5 and 7 take entries 0, 1, 2 and 3 in that order, so slot 6 gets entry 1 and
    // slot 5 gets entry 2. The chosen element needs at least four entries. Here the slot parents
    // carry the SpriteRenderer themselves, not their children.
    elementi_za_dress_up[4].GetComponent<SpriteRenderer>().color = Glavna_Dress_Up.GetComponent<Dress_Up_Glavna>().niz_kategorija[indeks_kategorije].niz_elemenata[indeks_dugmeta].slicice_za_element[0].boja_za_sprajt;

    elementi_za_dress_up[6].GetComponent<SpriteRenderer>().color = Glavna_Dress_Up.GetComponent<Dress_Up_Glavna>().niz_kategorija[indeks_kategorije].niz_elemenata[indeks_dugmeta].slicice_za_element[1].boja_za_sprajt;
    elementi_za_dress_up[5].GetComponent<SpriteRenderer>().color = Glavna_Dress_Up.GetComponent<Dress_Up_Glavna>().niz_kategorija[indeks_kategorije].niz_elemenata[indeks_dugmeta].slicice_za_element[2].boja_za_sprajt;

    elementi_za_dress_up[7].GetComponent<SpriteRenderer>().color = Glavna_Dress_Up.GetComponent<Dress_Up_Glavna>().niz_kategorija[indeks_kategorije].niz_elemenata[indeks_dugmeta].slicice_za_element[3].boja_za_sprajt;
  }

  /// <summary>
  /// Shows child indeks_dugmeta - 1 of slot 10, so button 1 shows child 0 and button 3 shows child
  /// 2. Button 0 would ask for child -1.
  /// </summary>
  public void Dress_Trepavice( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 10;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);

    Aktiviraj_Element_Za_Dress_Up(indeks_u_nizu_elemenata_za_dress_up, indeks_dugmeta - 1 );
  }

  public void Dress_Naocare( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 11;

    int indeks_osnovne_kategorije = 46; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

   Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Nos( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 12;

    int indeks_osnovne_kategorije = 68; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
	}

  public void Dress_Brkovi( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 13;

    int indeks_osnovne_kategorije = 82; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Noge( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 14;

    int indeks_osnovne_kategorije = 99; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Ruke( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 15;

    int indeks_osnovne_kategorije = 121; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
	}

  public void Dress_Usi( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 16;

    int indeks_osnovne_kategorije = 143; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Rep( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 17;

    int indeks_osnovne_kategorije = 165; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Perike( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 2;

    int indeks_osnovne_kategorije = 182; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Kape( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 3;

    int indeks_osnovne_kategorije = 205; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  public void Dress_Outfits( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 19;

    int indeks_osnovne_kategorije = 227; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);
  }

  /// <summary>
  /// After the costume is shown, the slots reset by Default_Dress_Noge through
  /// Default_Dress_Outfits (14, 15, 16, 17, 2, 3 and 19) are hidden. The costume is then the only
  /// active item among them.
  /// </summary>
  public void Dress_Celokupni_kostimi( int indeks_kategorije, int indeks_dugmeta, bool zapamti )
  {
    int indeks_u_nizu_elemenata_za_dress_up = 20;

    int indeks_osnovne_kategorije = 254; // Kategorija u hijerarhiji (kao sto je Povrce, Tetovaze..) ispred svake liste elemenata koji se prvo aktiviraju a zatim se istima menjaju boje

     Dress_Up_Standardno(indeks_kategorije, indeks_dugmeta, indeks_u_nizu_elemenata_za_dress_up, indeks_osnovne_kategorije);

    Default_Dress_Noge();
    Default_Dress_Ruke();
    Default_Dress_Usi();
    Default_Dress_Rep();
    Default_Dress_Perike();
    Default_Dress_Kape();
    Default_Dress_Outfits();
  }

  /// <summary>
  /// The default body color comes from category 2, button 1 of Dress_Up_Glavna.
  /// </summary>
  public void Default_Dress_Boje_Tela()
  {
      Dress_Boje_Tela(2, 1, true);
	}

  /// <summary>
  /// This and every other Default_Dress_ method except the two color ones only hides all children
  /// of its slot, leaving the slot empty.
  /// </summary>
  public void Default_Dress_Paterni()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 1;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
	}

  public void Default_Dress_Tetovaze()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 18;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }
    

  /// <summary>
  /// The default eye colors come from category 42, button 1.
  /// </summary>
  public void Default_Dress_Boje_Ociju()
  {
      Dress_Boje_Ociju(42, 1, true);
	}

  public void Default_Dress_Trepavice()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 10;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }

  public void Default_Dress_Naocare()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 11;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
	}

  public void Default_Dress_Nos()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 12;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }

  public void Default_Dress_Brkovi()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 13;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
	}

  public void Default_Dress_Noge()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 14;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }

  public void Default_Dress_Ruke()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 15;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
	}

  public void Default_Dress_Usi()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 16;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }

  public void Default_Dress_Rep()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 17;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }

  public void Default_Dress_Perike()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 2;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
	}

  public void Default_Dress_Kape()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 3;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }

  public void Default_Dress_Outfits()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 19;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
  }

  public void Default_Dress_Celokupni_kostimi()
  {
    int indeks_u_nizu_elemenata_za_dress_up = 20;

    Deaktiviraj_Sve(indeks_u_nizu_elemenata_za_dress_up);
	}

  /// <summary>
  /// Each slot uses a pair of keys, "&lt;name&gt;_kategorija" and "&lt;name&gt;_dugme". The
  /// kategorija key decides, with -1 meaning nothing saved, while a missing dugme key reads as 0.
  /// Celokupni_kostimi is handled last, so a saved costume hides whatever its seven reset slots
  /// restored just before. Moving it up would let those slots show through again.
  /// </summary>
  void Procitaj_Player_Prefs_Za_Dress_Up_Karaktera()
  {
      if (PlayerPrefs.GetInt("Dress_Boje_Tela_kategorija", -1) != -1)
          Dress_Boje_Tela(PlayerPrefs.GetInt("Dress_Boje_Tela_kategorija"), PlayerPrefs.GetInt("Dress_Boje_Tela_dugme"), false);
      else
          Default_Dress_Boje_Tela();
      if (PlayerPrefs.GetInt("Dress_Paterni_kategorija", -1) != -1)
          Dress_Paterni(PlayerPrefs.GetInt("Dress_Paterni_kategorija"), PlayerPrefs.GetInt("Dress_Paterni_dugme"), false);
      else
          Default_Dress_Paterni();
      if (PlayerPrefs.GetInt("Dress_Tetovaze_kategorija", -1) != -1)
          Dress_Tetovaze(PlayerPrefs.GetInt("Dress_Tetovaze_kategorija"), PlayerPrefs.GetInt("Dress_Tetovaze_dugme"), false);
      else
          Default_Dress_Tetovaze();
      if (PlayerPrefs.GetInt("Dress_Boje_Ociju_kategorija", -1) != -1)
          Dress_Boje_Ociju(PlayerPrefs.GetInt("Dress_Boje_Ociju_kategorija"), PlayerPrefs.GetInt("Dress_Boje_Ociju_dugme"), false);
      else
          Default_Dress_Boje_Ociju();
      if (PlayerPrefs.GetInt("Dress_Trepavice_kategorija", -1) != -1)
          Dress_Trepavice(PlayerPrefs.GetInt("Dress_Trepavice_kategorija"), PlayerPrefs.GetInt("Dress_Trepavice_dugme"), false);
      else
          Default_Dress_Trepavice();
      if (PlayerPrefs.GetInt("Dress_Naocare_kategorija", -1) != -1)
          Dress_Naocare(PlayerPrefs.GetInt("Dress_Naocare_kategorija"), PlayerPrefs.GetInt("Dress_Naocare_dugme"), false);
      else
          Default_Dress_Naocare();
      if (PlayerPrefs.GetInt("Dress_Nos_kategorija", -1) != -1)
          Dress_Nos(PlayerPrefs.GetInt("Dress_Nos_kategorija"), PlayerPrefs.GetInt("Dress_Nos_dugme"), false);
      else
          Default_Dress_Nos();
      if (PlayerPrefs.GetInt("Dress_Brkovi_kategorija", -1) != -1)
          Dress_Brkovi(PlayerPrefs.GetInt("Dress_Brkovi_kategorija"), PlayerPrefs.GetInt("Dress_Brkovi_dugme"), false);
      else
          Default_Dress_Brkovi();
      if (PlayerPrefs.GetInt("Dress_Noge_kategorija", -1) != -1)
          Dress_Noge(PlayerPrefs.GetInt("Dress_Noge_kategorija"), PlayerPrefs.GetInt("Dress_Noge_dugme"), false);
      else
          Default_Dress_Noge();
      if (PlayerPrefs.GetInt("Dress_Ruke_kategorija", -1) != -1)
          Dress_Ruke(PlayerPrefs.GetInt("Dress_Ruke_kategorija"), PlayerPrefs.GetInt("Dress_Ruke_dugme"), false);
      else
          Default_Dress_Ruke();
      if (PlayerPrefs.GetInt("Dress_Usi_kategorija", -1) != -1)
          Dress_Usi(PlayerPrefs.GetInt("Dress_Usi_kategorija"), PlayerPrefs.GetInt("Dress_Usi_dugme"), false);
      else
          Default_Dress_Usi();
      if (PlayerPrefs.GetInt("Dress_Rep_kategorija", -1) != -1)
          Dress_Rep(PlayerPrefs.GetInt("Dress_Rep_kategorija"), PlayerPrefs.GetInt("Dress_Rep_dugme"), false);
      else
          Default_Dress_Rep();
      if (PlayerPrefs.GetInt("Dress_Perike_kategorija", -1) != -1)
          Dress_Perike(PlayerPrefs.GetInt("Dress_Perike_kategorija"), PlayerPrefs.GetInt("Dress_Perike_dugme"), false);
      else
          Default_Dress_Perike();
      if (PlayerPrefs.GetInt("Dress_Kape_kategorija", -1) != -1)
          Dress_Kape(PlayerPrefs.GetInt("Dress_Kape_kategorija"), PlayerPrefs.GetInt("Dress_Kape_dugme"), false);
      else
          Default_Dress_Kape();
      if (PlayerPrefs.GetInt("Dress_Outfits_kategorija", -1) != -1)
          Dress_Outfits(PlayerPrefs.GetInt("Dress_Outfits_kategorija"), PlayerPrefs.GetInt("Dress_Outfits_dugme"), false);
      else
          Default_Dress_Outfits();
      if (PlayerPrefs.GetInt("Dress_Celokupni_kostimi_kategorija", -1) != -1)
          Dress_Celokupni_kostimi(PlayerPrefs.GetInt("Dress_Celokupni_kostimi_kategorija"), PlayerPrefs.GetInt("Dress_Celokupni_kostimi_dugme"), false);
      else
          Default_Dress_Celokupni_kostimi();
  }

  /// <summary>
  /// All three buttons close the same way, through Close, without reporting screen 11 to
  /// TopInterfejs.
  /// </summary>
  void Kliknuto_Dugme_1()
    {
        Close();
    }
    void Kliknuto_Dugme_2()
    {
        Close();
    }
    void Kliknuto_Dugme_3()
    {
        Close();
    }
    
    void Start()
    {
    }

    /// <summary>
    /// Pressed look: under the button's child 1, child 0 and child 2 are on and child 1 is off. The
    /// release branch of Update turns child 0 off and child 1 back on.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;

        transform_koji_se_animira = dugme;
        transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(true);

        transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(false);
        transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Cleared at each press, so a release only counts when it lands on what the same press
            // hit.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The exit area is checked on its own before the buttons; it only needs to be
                // recorded and has no pressed look.
                if (hit.transform == Polje_exit)
                    temp_transform = Polje_exit;

                if (hit.transform == Dugme_1)
                {

                    Klik_na_dole_na_dugme(Dugme_1);
                    temp_transform = Dugme_1;

                }
                else if (hit.transform == Dugme_2)
                {

                    Klik_na_dole_na_dugme(Dugme_2);
                    temp_transform = Dugme_2;

                }
                else if (hit.transform == Dugme_3)
                {

                    Klik_na_dole_na_dugme(Dugme_3);
                    temp_transform = Dugme_3;

                }


            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // The pressed look is undone on any release after a button press, even one that lands
            // elsewhere.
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
                // Nothing happens when press and release hit different objects, or when the press
                // hit neither the exit area nor a button, since temp_transform is then null.
                if (hit.transform == temp_transform)
                {
                    // Closes through Close_this_ekran, which also reports screen 11 as closed.
                    // Taps before the two-second unlock are dropped, not queued.
                    if (hit.transform == Polje_exit)
                        if (dozvoljen_izlaz)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        Close_this_ekran();
                    }

                    if (hit.transform == Dugme_1)
                    {
                            if (dozvoljen_izlaz == true)
                            {
                                Zvuci.mZvuci.Pusti_Zvuk_8_();
                                Kliknuto_Dugme_1();
                            }

                      }
                    else if (hit.transform == Dugme_2)
                    {
                        if (dozvoljen_izlaz == true)
                        {
                            Zvuci.mZvuci.Pusti_Zvuk_8_();
                            Kliknuto_Dugme_2();
                        }
                    }
                    else if (hit.transform == Dugme_3)
                    {
                            if (dozvoljen_izlaz == true)
                            {
                                Zvuci.mZvuci.Pusti_Zvuk_8_();
                                Kliknuto_Dugme_3();
                            }
                        }
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Takes the same path as the exit area, including the full-screen report, but does not wait
    /// for dozvoljen_izlaz.
    /// </summary>
    void Close_Escape()
    {
        Close_this_ekran();
    }
    void Close_this_ekran()
    {
        Top_interfejs.GetComponent<TopInterfejs>().Deaktiviran_Full_Screen_Ekran(11);

        Close();
    }
    /// <summary>
    /// Level_up_ekran is shown first, then this object deactivates, which runs OnDisable and
    /// restores the sound.
    /// </summary>
    void Close()
    {
        Level_up_ekran.SetActive(true);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Computes a coin amount from the current level. Above level 91 it is a flat 1000; otherwise
    /// it is 100 + 10 × (level − 2), so level 10 gives 180, level 91 gives 990 and level 1 gives
    /// 90. The amount doubles when Podesavanja.DoubleCoins is set or the "double_coins" key holds
    /// 1, so level 10 then gives 360 and level 92 gives 2000.
    /// </summary>
    private int Get_Koliko_novcica()
    {
        int Koliko_novcica = 0;

        if (Leveli_Glavna.trenutni_nivo > 91)
            Koliko_novcica = 1000;
        else
            Koliko_novcica = 100 + 10 * (Leveli_Glavna.trenutni_nivo - 2);

            if (Podesavanja.DoubleCoins || PlayerPrefs.GetInt("double_coins", 0) == 1)
            Koliko_novcica = Koliko_novcica * 2;

        return Koliko_novcica;

    }//kraj get


}
