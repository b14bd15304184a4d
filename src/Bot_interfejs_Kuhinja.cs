/*
 * Runs the kitchen bottom bar: browsing stocked foods, dragging one onto the character to feed it,
 * and opening the shop. Food stock is a 94-entry count array kept in PlayerPrefsX under
 * "namirnice". Index i matches child i of Namirnice_Holder, and child 94 is an empty placeholder
 * shown when nothing is in stock. Press/release raycasts in Update drive the buttons as in the
 * living room. A press on the food starts a drag that Update follows every frame. Releasing over
 * the character's first child feeds it, lowers the stock if energy was added, saves it and picks
 * the next stocked item.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Bot_interfejs_Kuhinja : MonoBehaviour {
	public Transform Top_interfejs;	    // referenca
	public Transform dugme_sledeci_item;
	public Transform dugme_prethodni_item;
	public Transform dugme_item;
	public Transform dugme_kupovina_namirnica;
    public GameObject Ekran_Grad;
    public TextMesh tekst_ispod_namirnice;
    public Transform Energy_Kontroler_obj;
    public Transform Prodavnice_hrane_i_pica;
    public GameObject LeveliGlavna;
    /// <summary>
    /// Button row; Aktiviraj_dugme shows only element 0, so this needs at least one entry.
    /// </summary>
    public GameObject[] aktivni_dugmici;
    /// <summary>
    /// Count per food slot; overwritten from PlayerPrefsX on every enable.
    /// </summary>
    int[] namirnice = new int[94];
    /// <summary>
    /// Slot now shown, 0 to 93, or 94 for the empty placeholder; -1 until the first search on
    /// enable sets it.
    /// </summary>
    int indeks_aktivne_namirnice = -1;
    /// <summary>
    /// False makes the next food search silent and then sets it back to true, so only searches
    /// after the first one play a sound.
    /// </summary>
    private bool bool_za_zvuk = false;
    public Transform Namirnice_Holder;
    /// <summary>
    /// Local position the dragged food returns to when it is released.
    /// </summary>
    Vector3 reset_pozicija_namirnica = new Vector3(0.868f, -4f, 0);

    // za animacije dugmica
    private Transform temp_transform;
    private Transform transform_koji_se_animira;
    private bool pustena_animacija_dugmeta;

    public Transform Karakter;
    /// <summary>
    /// True from a press on the food until the next release; while set, Update moves the food to
    /// follow the mouse.
    /// </summary>
    bool kliknuta_namirnica = false;
    /// <summary>
    /// Set only when a release actually adds energy; the release handling then takes one unit off
    /// the stock and saves it.
    /// </summary>
    bool hrani_govno = false;
    float granica_za_neaktivnost = 5f;
    /// <summary>
    /// Absolute Time.time deadline; 0 makes Update skip the inactivity check.
    /// </summary>
    float vreme_za_neaktivnost = 0f;
    float razlika_po_x = 0;
    float razlika_po_y = 0;

    // za dijalog bubblese
    private int broj_ulazaka_u_sobu;
    public Transform Talk_bubbles;


    void Start()
    {
    
    }
    void OnEnable()
    {
        // Runs before Proveri_Broj_Ulazaka_U_Sobu, so it sees the count field left by the previous
        // enable, not this one.
        Deaktiviraj_Bubbles();
        Resetuj_vreme_za_neaktivnost();

        Proveri_Broj_Ulazaka_U_Sobu();

        // Loads stock and shows the first slot with a count above 0, without sound.
        Proveri_namirnice_Pocetak();

        this.Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Deaktiviraj_partikle_hrane();

        this.transform.localPosition = new Vector3(0, 0, -1);

        Aktiviraj_dugme();

    }

    void Aktiviraj_dugme()
    {
        // zbog promene misli kod igre pucanja, iskljucujem prvo sve dugmice, pa apletujem aktivan
        for (int i = 0; i < aktivni_dugmici.Length; i++)
        {
            aktivni_dugmici[i].SetActive(false);
        }
        aktivni_dugmici[0].SetActive(true);
    }
    private void OnDisable()
    {
        // Guarded because OnDisable can also run while the object is being torn down.
        if (Karakter != null)
        {
            this.Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Deaktiviraj_partikle_hrane();
        }
    }


    void Proveri_namirnice_Pocetak(){
        // Requested with default 0 and length 94, so slots indexed 0 to 93 line up with the
        // holder's children.
        this.namirnice = PlayerPrefsX.GetIntArray("namirnice", 0, 94);


        bool_za_zvuk = false;
        Proveri_namirnice(0, this.namirnice);
    }

    /// <summary>
    /// Circular forward search for a stocked slot, starting at pocetni_indeks. Example: stock at
    /// slots 3 and 10, active 10, next button passes 11; the first loop finds nothing after 10, so
    /// the wrap loop over 0..10 finds 3. With no stock anywhere, slot 94 is shown.
    /// </summary>
    void Proveri_namirnice(int pocetni_indeks, int[] namirnice){

        if (pocetni_indeks < 0)
        {
            pocetni_indeks = 0;
        }
        else if (pocetni_indeks > namirnice.Length)
        {
            // From the placeholder, 94 + 1 = 95 is clamped to 94, so the first loop does not run
            // and the wrap loop scans the whole array from 0.
            pocetni_indeks = namirnice.Length;
        }

        bool imaSlobodnihIndeksa = true;
        for(int i = pocetni_indeks; i < namirnice.Length; i++){
            
            if(namirnice[i] > 0){
                indeks_aktivne_namirnice = i;
                imaSlobodnihIndeksa = false; 
                Prikazi_namirnicu(i);
                break;
            }
        }

        if(imaSlobodnihIndeksa){
            
            for(int i = 0; i < pocetni_indeks; i++){
                if(namirnice[i] > 0){
                    indeks_aktivne_namirnice = i;
                    imaSlobodnihIndeksa = false;
                    Prikazi_namirnicu(i);
                    break;
                }
            }
        }

        if (imaSlobodnihIndeksa)
        {
            indeks_aktivne_namirnice = 94;
            Prikazi_namirnicu(94);
        }

        // After the first search, a found slot plays Pusti_Zvuk_33 and an empty result plays
        // Pusti_Zvuk_9.
        if (bool_za_zvuk)
        {
            if (imaSlobodnihIndeksa)
            {
                Zvuci.mZvuci.Pusti_Zvuk_9();

            }
            else
            {
                Zvuci.mZvuci.Pusti_Zvuk_33();
            }
        }
        if (!bool_za_zvuk)
        {
            bool_za_zvuk = true;
        }

    }

  /// <summary>
  /// Mirror of Proveri_namirnice going downward. A start below 0 wraps to 93, so from slot 0 the
  /// previous button continues at the top. From the placeholder, 94 - 1 = 93 scans the whole array.
  /// The second loop then wraps from 93 down to just above the start.
  /// </summary>
  void    Proveri_namirnice_unazad(int pocetni_indeks, int[] namirnice)
    {

        if (pocetni_indeks < 0)
        {
            pocetni_indeks = namirnice.Length - 1;
        }
        else if (pocetni_indeks > namirnice.Length)
        {
            pocetni_indeks = namirnice.Length;
        }

        bool imaSlobodnihIndeksa = true;
        for (int i = pocetni_indeks; i > -1; i--)
        {

            if (namirnice[i] > 0)
            {
                indeks_aktivne_namirnice = i;
                imaSlobodnihIndeksa = false;
                Prikazi_namirnicu(i);
                break;
            }
        }

        if (imaSlobodnihIndeksa)
        {
            for (int i = namirnice.Length - 1; i > pocetni_indeks; i--)
            {
                if (namirnice[i] > 0)
                {
                    indeks_aktivne_namirnice = i;
                    imaSlobodnihIndeksa = false;
                    Prikazi_namirnicu(i);
                    break;
                }
            }
        }

        if (imaSlobodnihIndeksa)
        {
            indeks_aktivne_namirnice = 94;
            Prikazi_namirnicu(94);
        }

        if (bool_za_zvuk)
        {
            if (imaSlobodnihIndeksa)
            {
                Zvuci.mZvuci.Pusti_Zvuk_9();

            }
            else
            {
                Zvuci.mZvuci.Pusti_Zvuk_33();
            }
        }
        if (!bool_za_zvuk)
        {
            bool_za_zvuk = true;
        }
    }

    /// <summary>
    /// Maps a flat slot number to a category and item of Prodavnica_Hrane_I_Pica by counting items
    /// through the categories in order, and returns that item's procenat. Example: category sizes 3
    /// and 5, slot 4: three items of category 0 are counted, then one more, giving category 1, item
    /// 1. Only reached while a real slot (not 94) is being dragged.
    /// </summary>
    int Get_Energiju_namirnice(int indeks_namirnice){
        int br = 0;
        int prvi_indeks = -1;
        int drugi_indeks = 0;

      for(int i = 0; i < Prodavnice_hrane_i_pica.GetComponent<Prodavnica_Hrane_I_Pica>().kategorije_.Length; i++){
            for(int j = 0; j < Prodavnice_hrane_i_pica.GetComponent<Prodavnica_Hrane_I_Pica>().kategorije_[i].itemi.Length; j++){
                if(br < indeks_namirnice){
                    br++;
                    continue;
                }
                else{
                    prvi_indeks = i;
                    drugi_indeks = j;
                    break;
                }
            }


            // Still -1 means the slot lies beyond this category, so counting goes on in the next
            // one; otherwise the outer loop stops.
            if (prvi_indeks < 0)
            {
                continue;
            }
            else{
                break;
            }
    }
        return Prodavnice_hrane_i_pica.GetComponent<Prodavnica_Hrane_I_Pica>().kategorije_[prvi_indeks].itemi[drugi_indeks].procenat;
    }

    void Prikazi_namirnicu(int indeks)
    {
        Deaktiviraj_Sve();
        // The placeholder has no count, so its label is emptied; other slots show the remaining
        // stock under the item.
        if(indeks == 94){
            this.tekst_ispod_namirnice.text = string.Empty;
            Namirnice_Holder.GetChild(indeks).gameObject.SetActive(true);
        } else{
            Namirnice_Holder.GetChild(indeks).gameObject.SetActive(true);
            this.tekst_ispod_namirnice.text = this.namirnice[indeks].ToString();
        }

    }

    void Deaktiviraj_Sve()
    {
        // Every holder child is switched off first, so exactly one food item is visible after
        // Prikazi_namirnicu.
        for(int i = 0; i < Namirnice_Holder.childCount; i++){
            Namirnice_Holder.GetChild(i).gameObject.SetActive(false);
        }
    }

    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }
    void Update()
    {
        if(Input.GetMouseButtonDown(0)){
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit)){
                if(hit.transform == dugme_kupovina_namirnica)
                {
                    // animacija zbog kontrole
                    temp_transform = dugme_kupovina_namirnica;
                    Klik_na_dole_na_dugme(dugme_kupovina_namirnica);

                }
                else if(hit.transform == dugme_sledeci_item)
                {
                    // animacija zbog kontrole
                    temp_transform = dugme_sledeci_item;
                    Klik_na_dole_na_dugme(dugme_sledeci_item);
                }
                else if (hit.transform == dugme_prethodni_item)
                {
                    // animacija zbog kontrole
                    temp_transform = dugme_prethodni_item;
                    Klik_na_dole_na_dugme(dugme_prethodni_item);
                }
                else if (hit.transform == dugme_item && indeks_aktivne_namirnice != 94)
                {
                    hrani_govno = false;
                    kliknuta_namirnica = true;
                    // onemogucavam pustanje animacija
                    Karakter.GetComponent<Kontroler_Animacije_Karaktera>().dozvoljeno_pustanje_animacija = false;
                }
            }
        }
        else if(Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }


            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {



                // Shop, next and previous act only when the release hits the same button the press
                // did.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == dugme_kupovina_namirnica)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();

                        Otvori_Prodavnicu();

                    }

                    // klikom se ide napred ili nazad i prikazuje prethodni ili sledeci item

                    if (hit.transform == dugme_sledeci_item)
                    {
                        // proveravam dostupne namirnice
                        Proveri_namirnice(indeks_aktivne_namirnice + 1, namirnice);

                    }

                    if (hit.transform == dugme_prethodni_item)
                    {

                        // proveravam dostupne namirnice
                        Proveri_namirnice_unazad(indeks_aktivne_namirnice - 1, namirnice);

                    }


                }

                //HRANJENE KARAKTERA
                if (hit.transform == this.Karakter.GetChild(0) && this.kliknuta_namirnica)
                {
                    int energija = Get_Energiju_namirnice(indeks_aktivne_namirnice);

                    // At 100 or more kitchen energy the character plays animation 6 and
                    // hrani_govno stays false, so no stock is used.
                    if (Energy_Kontroler_obj.GetComponent<EnergyKontroler>().Get_Enerija_Kuhinja() >= 100)
                    {
                        Debug.Log("energija : " + energija);
                        Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Ponovo_pokreni_animator();
                        Karakter.GetComponent<Kontroler_Animacije_Karaktera>().dozvoljeno_pustanje_animacija = false;
                        Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_animaciju(6, true);



                    }
                    else
                    {

                        // Marks this release as a real feed, so the stock decrement below runs
                        // after the drag state is cleared.
                        hrani_govno = true;   // Za kontrolu kasnjenja brisanja iz niza
                        Energy_Kontroler_obj.GetComponent<EnergyKontroler>().DodajEnergijuKuhinja(energija, 1);

                        // Obavestiti da se digla energija
                        LeveliGlavna.SendMessage("UkljuciReachedLevel", 2.5f);

                        // Pustanje animacije hranjenja karaktera
                        Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Ponovo_pokreni_animator();
                        Karakter.GetComponent<Kontroler_Animacije_Karaktera>().dozvoljeno_pustanje_animacija = false;
                        Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Aktiviraj_partikle_hrane();
                        Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_animaciju(10, true);

                    }
                }

               
            }
            // Runs on every release that ends a drag, whether or not the character was hit.
            if (kliknuta_namirnica)
            {
                kliknuta_namirnica = false;

                // Ako je hranjeno govno, obrisace se iz niza
                if (this.hrani_govno)
                {
                    hrani_govno = false;
                    // One unit of the active slot is used up and the whole array is saved at once.
                    this.namirnice[this.indeks_aktivne_namirnice]--;

                    PlayerPrefsX.SetIntArray("namirnice", namirnice);
                }

                this.Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Ponovo_pokreni_animator();
                // Returns the item the player dragged. This happens before the search below, which
                // can change the active slot.
                Namirnice_Holder.GetChild(indeks_aktivne_namirnice).localPosition = reset_pozicija_namirnica;

                // bez zvuka pri ponovnoj proveri namirnica
                bool_za_zvuk = false;
                // Searches again from the same slot without sound. The item stays on screen if
                // stock remains. At 0, the next stocked slot, or the placeholder, is shown
                // instead.
                Proveri_namirnice(indeks_aktivne_namirnice, namirnice);
            }
        }

        if (kliknuta_namirnica)
        {
            // Screen point converted to world space and written as local position with z 0, so the
            // food tracks the cursor while dragged.
            Namirnice_Holder.GetChild(indeks_aktivne_namirnice).localPosition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x
                                                                                         , Camera.main.ScreenToWorldPoint(Input.mousePosition).y
                                                                                         , 0);

            razlika_po_x = Mathf.Abs(Namirnice_Holder.GetChild(indeks_aktivne_namirnice).position.x - Karakter.GetChild(0).transform.position.x);
            // The y target sits 0.6 below the character's first child: the value is |character y -
            // 0.6 - food y|.
            razlika_po_y = Mathf.Abs(-0.6f - Namirnice_Holder.GetChild(indeks_aktivne_namirnice).position.y + Karakter.GetChild(0).transform.position.y);

            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Zaustavi_Animacije();

            // Nearest band wins: both gaps under 0.5 give mouth state 0, under 0.65 give 1, under
            // 0.8 give 2, both over 0.8 give 3. Mixed cases such as x 0.3, y 1.0 match no branch,
            // so no state is set that frame.
            if (razlika_po_x < 0.5f && razlika_po_y < 0.5f)
            {
                Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Otvori_Usta(0);

            }
            else if (razlika_po_x < 0.65f && razlika_po_y < 0.65f)
            {
                Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Otvori_Usta(1);
            }
            else if (razlika_po_x < 0.8f && razlika_po_y < 0.8f)
            {
                Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Otvori_Usta(2);

            }
            else if (razlika_po_x > 0.8f && razlika_po_y > 0.8f)
            {
                Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Otvori_Usta(3);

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

    /// <summary>
    /// Only a stored count of 0 is acted on, so bubble 1 is offered on the very first kitchen visit
    /// and never again.
    /// </summary>
    void Proveri_Broj_Ulazaka_U_Sobu()
    {
        broj_ulazaka_u_sobu = PlayerPrefs.GetInt("ulazak_u_kuhinju", 0);
        if (broj_ulazaka_u_sobu == 0)
        {
            // prvi put igra
            broj_ulazaka_u_sobu++;
            PlayerPrefs.SetInt("ulazak_u_kuhinju", broj_ulazaka_u_sobu);
            Aktiviraj_Ruku_I_Oblacic(broj_ulazaka_u_sobu);
        }
    }

    public void Aktiviraj_Ruku_I_Oblacic(int broj_ulazaka_u_sobu)
    {
        if (broj_ulazaka_u_sobu == 1)
        {
            Talk_bubbles.GetComponent<Talk_bubbles>().Aktiviraj_talk_bubbles(1);
        }
        else
        {
            Talk_bubbles.GetComponent<Talk_bubbles>().Deaktiviraj_Sve();
        }
    }


    public void Deaktiviraj_Bubbles(){
        // Skipped while the field is 1, which it is after the first-visit branch has run, so a
        // bubble shown then is not cleared here on later enables.
        if (this.Talk_bubbles != null && broj_ulazaka_u_sobu != 1)
        {
            Talk_bubbles.GetComponent<Talk_bubbles>().Deaktiviraj_Sve();
        }
    }
    public void Otvori_Prodavnicu(){
        // Setujem parametar da se prati koliko je puta uopste ulazio u prodavnicu
        PlayerPrefs.SetInt("grad_ukljucen_start", 1);
        Ekran_Grad.SetActive(true);
        Top_interfejs.GetComponent<TopInterfejs>().Deaktiviraj_Sve_Sobe_i_Lika();
    }
}
