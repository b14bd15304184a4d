/*
 * Scrolls objekat_koji_se_pomera along its local y between levo_kraj (0) and desno_kraj
 * (granica_), and turns short taps on children of parent_od_dugmica into clicks. A press on a
 * button or on pozadina_za_kliktanje sets bool_prst_dole, and the held press drags the object with
 * limited overscroll. Moving past granica_za_klik turns the press into a drag. On release a tap
 * sends Kliknuto_dugme with the button index to the parent. A drag instead sets bool_prst_gore and
 * a fling target; later frames ease toward it, snap to a step of korak and pull back inside the
 * ends.
 */
using UnityEngine;

public class Slajder_I_Kliker_Gore_Dole_Shop : MonoBehaviour
{
    public Transform objekat_koji_se_pomera;
    public Transform parent_od_dugmica;
    public Transform pozadina_za_kliktanje;

    bool pustena_animacija_dugmeta;
    Transform transform_koji_se_animira;
    bool prosao_kroz_petlju;

    float korak;
    float levo_kraj;
    float desno_kraj;
    float razlika_po_x;
    float razlika_po_y;
    float brzina_kretanja;
    /// <summary>
    /// Absolute speed below which the coast phase picks a snap point.
    /// </summary>
    float granicna_brzina = 2f;

    bool bool_prst_dole;
    bool bool_prst_gore;
    bool potencijalni_klik;
    bool prethodno_isao_na_desno = true;

    Vector3 pocetna_pozicija_misa;
    Vector3 trenutna_pozicija_misa;
    Vector3 pocetna_pozicija_objekta_koji_se_pomera;
    Vector3 trenutna_pozicija_objekta_koji_se_pomera;
    Vector3 krajnja_pozicija_objekta_koji_se_pomera;
    Vector3 temp_pozicija_misa;
    Vector3 granica_pozicije;

    /// <summary>
    /// Movement in world units that ends a potential click. Each axis is tested on its own, so a
    /// 0.25 by 0.25 diagonal is still a tap.
    /// </summary>
    float granica_za_klik = 0.3f;

    public float granica_;
    /// <summary>
    /// Copied into korak on enable. It must be positive, because the snap loops count up in steps
    /// of korak until they pass the target.
    /// </summary>
    public float korak_ = 1f;
    private void Prst_Dole_Na_Dugme(int indeks)
    {
    }
    private void Prst_Gore_Dugme()
    {
    }
    public void Dugme_Selektovano(int indeks)
    {
    }
    public void Deselektuj_Sve_Dugmice()
    {
    }
    private void Klik_na_dole_na_dugme(Transform dugme)
    {
        transform_koji_se_animira = dugme;
    }
    private void Kliknuto_Dugme(int indeks_dugmeta)
    {
        // SendMessage finds the method by name on the parent's components. With Unity's default
        // options it logs an error if no component handles it.
        transform.parent.SendMessage("Kliknuto_dugme", indeks_dugmeta);
    }
    private void Kliknuto_OK()
    {
    }
    private void Kliknuto_Back()
    {
    }
    void OnEnable()
    {
        // Every enable moves the list back to y = 0 and rereads granica_ and korak_, so the scroll
        // position does not survive being hidden.
        Setuj_Vrednosti(30);
    }
    public void SetujGranicu()
    {
        // Changes only the end used by later drags and coasting. The object itself is not moved
        // here.
        desno_kraj = granica_;
    }
    private void Setuj_Vrednosti(int broj_elemenata)
    {
        korak = korak_;
        levo_kraj = 0f;
        desno_kraj = granica_;
        objekat_koji_se_pomera.localPosition = new Vector3(objekat_koji_se_pomera.localPosition.x, levo_kraj, objekat_koji_se_pomera.localPosition.z);
        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The loop runs one step past the last child. That extra index tests the
                // background, so a press on empty list space starts a drag but can never click a
                // button.
                for (int i = 0; i < parent_od_dugmica.childCount + 1; i++)
                {
                    if (i < parent_od_dugmica.childCount)
                    {
                        if (hit.transform == parent_od_dugmica.GetChild(i) )
                        {
                            // A press while the list is still coasting does not arm a click by
                            // itself.
                            if (!bool_prst_gore)
                            {
                                potencijalni_klik = true;
                                Prst_Dole_Na_Dugme(i);
                            }
                            
                            bool_prst_dole = true;
                            bool_prst_gore = false;
                            // Pointer positions are taken in world units, so drag distances can be
                            // compared with granica_za_klik.
                            pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            trenutna_pozicija_misa = pocetna_pozicija_misa;
                            trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            razlika_po_x = 0f;
                            razlika_po_y = 0f;
                        }
                    }
                    else if(hit.transform == pozadina_za_kliktanje)
                    {
                        if (!bool_prst_gore)
                        {
                            potencijalni_klik = true;
                        }
                        bool_prst_dole = true;
                        bool_prst_gore = false;
                        pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        trenutna_pozicija_misa = pocetna_pozicija_misa;
                        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                        razlika_po_x = 0f;
                        razlika_po_y = 0f;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Prst_Gore_Dugme();

            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }
            // Release of an unmoved press. The second raycast fires only a button under the
            // pointer at release, so a background tap clicks nothing.
            if (bool_prst_dole && potencijalni_klik)
            {
                bool_prst_dole = false;
                bool_prst_gore = true;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    for (int i = 0; i < parent_od_dugmica.childCount; i++)
                    {
                        if (i < parent_od_dugmica.childCount)
                        {
                            if (hit.transform == parent_od_dugmica.GetChild(i))
                            {
                                Kliknuto_Dugme(i);
                            }
                        }
                    }
                }
            }
            else if (bool_prst_dole)
            {
                prosao_kroz_petlju = false;
                // Speed comes from the gap between the drag target and the lagging object.
                // Example: target y 3.0, object y 2.8 and deltaTime 0.02 give 0.05 * 0.2 / 0.02 =
                // 0.5, so the fling target is 2.8 + 0.5 = 3.3.
                brzina_kretanja = 0.05f * (trenutna_pozicija_objekta_koji_se_pomera.y - objekat_koji_se_pomera.localPosition.y) / Time.deltaTime;
                bool_prst_dole = false;
                bool_prst_gore = true;

                // Released past an end: the target becomes exactly that end, which the strict
                // bounds in the coast phase exclude from snapping. The small fixed speed points
                // back inside.
                if (objekat_koji_se_pomera.localPosition.y < levo_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
                    brzina_kretanja = 0.1f;
                }
                else if (objekat_koji_se_pomera.localPosition.y > desno_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
                    brzina_kretanja = -0.1f;
                }
                else
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = objekat_koji_se_pomera.localPosition.y + brzina_kretanja;
                }

                // Zero speed leaves the flag unchanged, so the last non-zero direction decides a
                // later snap.
                if (brzina_kretanja > 0)
                {
                    prethodno_isao_na_desno = false;
                }
                else if (brzina_kretanja < 0)
                {
                    prethodno_isao_na_desno = true;
                }
            }
        } else if (bool_prst_dole)
        {
            trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
            razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;

            if (potencijalni_klik)
            {
                if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik ||
                    razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
                {
                    potencijalni_klik = false;
                    Prst_Gore_Dugme();
                }
            }
            if (!potencijalni_klik)
            {
                // Only the vertical difference moves the list. Horizontal movement only counts
                // toward breaking a click.
                trenutna_pozicija_objekta_koji_se_pomera.y = razlika_po_y + pocetna_pozicija_objekta_koji_se_pomera.y;

                // Overscroll cap: with levo_kraj 0, a drag target of -1.3 becomes -1. The mirrored
                // rule applies above desno_kraj.
                if (trenutna_pozicija_objekta_koji_se_pomera.y < levo_kraj - 1.25f)
                {
                    trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 1f;
                }

                if (trenutna_pozicija_objekta_koji_se_pomera.y > desno_kraj + 1.25f)
                {
                    trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 1f;
                }
                // Moving 20% of the way each frame makes the object trail the pointer, and that
                // lag is what the release speed measures.
                objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.2f);
            }
        }
        else if (bool_prst_gore)
        {
            // While coasting, speed decays 10% per frame toward zero and the object closes 17% of
            // its remaining distance to the target.
            brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, 0.1f);
            objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f);

            // Snapping happens at most once per release, guarded by prosao_kroz_petlju. It needs
            // the speed below granicna_brzina and the target strictly inside the ends.
            if (Mathf.Abs(brzina_kretanja) < granicna_brzina && !prosao_kroz_petlju && krajnja_pozicija_objekta_koji_se_pomera.y > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.y < desno_kraj)
            {
                // Positive speed rounds the target up to the next point levo_kraj + i * korak, and
                // negative speed rounds it down to the next point desno_kraj - i * korak. With
                // korak 1, levo_kraj 0, desno_kraj 10 and target 2.3, upward gives 3 and downward
                // gives 2. The two grids match only when granica_ is a whole number of steps.
                if (Mathf.Abs(brzina_kretanja) > 0.2f)
                {
                    int i = 0;
                    if (brzina_kretanja > 0)
                    {
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y > levo_kraj + (i * korak); i++) { }
                        krajnja_pozicija_objekta_koji_se_pomera.y = i * korak + levo_kraj;
                        prosao_kroz_petlju = true;
                    }
                    else if (brzina_kretanja < 0)
                    {
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y < desno_kraj - (i * korak); i++) { }
                        krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj - i * korak;
                        prosao_kroz_petlju = true;
                    }
                }
                else
                {
                    // Slow release: the sign of the speed, or prethodno_isao_na_desno when it is
                    // exactly 0, picks the rounding direction. Speed is set to ±1.5 so decay and
                    // the stop test run as after a fling.
                    int i = 0;
                    if (brzina_kretanja > 0 || (brzina_kretanja == 0 && !prethodno_isao_na_desno))
                    {
                        brzina_kretanja = 1.5f;
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y > levo_kraj + (i * korak); i++) { }
                        krajnja_pozicija_objekta_koji_se_pomera.y = i * korak + levo_kraj;
                        prosao_kroz_petlju = true;
                    }
                    else if (brzina_kretanja < 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno))
                    {
                        brzina_kretanja = -1.5f;
                        for (; krajnja_pozicija_objekta_koji_se_pomera.y < desno_kraj - (i * korak); i++) { }
                        krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj - i * korak;
                        prosao_kroz_petlju = true;
                    }
                }
            }
            else if (Mathf.Abs(brzina_kretanja) < 0.15f)
            {
                if (objekat_koji_se_pomera.localPosition.y < levo_kraj - 0.001f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
                }
                else if(objekat_koji_se_pomera.localPosition.y > desno_kraj + 0.001f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
                }
                else
                {
                    brzina_kretanja = 0f;
                    bool_prst_gore = false;
                    // A flick's target may lie just past an end while the object is still inside;
                    // it stops on that end.
                    krajnja_pozicija_objekta_koji_se_pomera.y = Mathf.Clamp(krajnja_pozicija_objekta_koji_se_pomera.y, levo_kraj, desno_kraj);
                    if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
                    {
                        objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
                    }
                }
            }

            // Hard limit: an object more than 2 past an end is moved to exactly 2 past it, and its
            // target is set to that end so the ease pulls it back.
            if (objekat_koji_se_pomera.localPosition.y > desno_kraj + 2)
            {
                trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 2;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
            }
            else if (objekat_koji_se_pomera.localPosition.y < levo_kraj - 2)
            {
                trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 2;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
            }
        }
    }
}
