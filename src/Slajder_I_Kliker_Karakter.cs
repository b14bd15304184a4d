/*
 * Tells a tap from a swipe for presses that start on a child of parent_od_dugmica. A press arms a
 * potential click and records the world-space start point. While the button is held, moving more
 * than granica_za_klik on either axis ends the click and fixes the swipe axis. On release an
 * unmoved press raycasts again and passes the index of the button under the pointer to
 * Kliknuto_Dugme. A swipe calls Swipe, which forwards to Kontroler_Animacije_Karaktera on this
 * GameObject.
 */
using UnityEngine;

public class Slajder_I_Kliker_Karakter : MonoBehaviour
{
    public Transform parent_od_dugmica;

    bool pustena_animacija_dugmeta;
    Transform transform_koji_se_animira;
    /// <summary>
    /// Swipe axis flags, cleared on every press. The axis is decided on the first frame the pointer
    /// leaves the click box and is not revised, since that test runs only while potencijalni_klik
    /// is true.
    /// </summary>
    bool swipe_levo_desno;
    bool swipe_gore_dole;

    float korak;
    float razlika_po_x;
    float razlika_po_y;

    bool bool_prst_dole;
    bool bool_prst_gore;
    bool potencijalni_klik;

    Vector3 pocetna_pozicija_misa;
    Vector3 trenutna_pozicija_misa;
    Vector3 temp_pozicija_misa;
    Vector3 granica_pozicije;

    float granica_za_klik = 0.3f;

    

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
    }
    private void Kliknuto_OK()
    {
    }
    private void Kliknuto_Back()
    {
    }
    void OnEnable()
    {
    }
    private void Setuj_Vrednosti(int broj_elemenata)
    {
    }
    /// <summary>
    /// Index 1 calls Swipe_L_D and 2 calls Swipe_G_D; any other index only clears bool_prst_gore. A
    /// Kontroler_Animacije_Karaktera must be on this GameObject.
    /// </summary>
    private void Swipe(int indeks)
    {
        bool_prst_gore = false;
        if (indeks == 1)
        {
            transform.GetComponent<Kontroler_Animacije_Karaktera>().Swipe_L_D();
        }
        else if (indeks == 2)
        {
            transform.GetComponent<Kontroler_Animacije_Karaktera>().Swipe_G_D();
        }
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Only a press on a button child starts tracking. Presses elsewhere leave the
                // state from the last gesture unchanged.
                for (int i = 0; i < parent_od_dugmica.childCount + 1; i++)
                {
                    if (i < parent_od_dugmica.childCount)
                    {
                        if (hit.transform == parent_od_dugmica.GetChild(i))
                        {
                            // Every press on a button arms a click, whatever the previous gesture
                            // was.
                            potencijalni_klik = true;
                            Prst_Dole_Na_Dugme(i);
                            bool_prst_dole = true;
                            bool_prst_gore = false;
                            // World coordinates keep the displacement comparable with
                            // granica_za_klik.
                            pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                            trenutna_pozicija_misa = pocetna_pozicija_misa;
                            razlika_po_x = 0f;
                            razlika_po_y = 0f;
                            swipe_levo_desno = false;
                            swipe_gore_dole = false;
                        }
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
            // Unmoved press: only the button under the pointer at release gets its index passed
            // on.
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
                // Reaching here means the pointer crossed the click box. That always sets at least
                // one flag, and the tie-break below leaves just one.
                if (swipe_levo_desno)
                {
                    Swipe(1);
                }
                else if (swipe_gore_dole)
                {
                    Swipe(2);
                }
                bool_prst_dole = false;
                bool_prst_gore = true;
            }
        }
        else if (bool_prst_dole)
        {
            trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Displacement is measured from the press point, not the previous frame, so slow drags
            // still reach the limit.
            razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
            razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;

            if (potencijalni_klik)
            {
                // The box is tested per axis, not by distance, so a 0.25 by 0.25 diagonal move
                // stays a tap.
                if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik ||
                    razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
                {
                    potencijalni_klik = false;
                    // If both axes cross the limit on the same frame both flags are set, and the
                    // larger movement decides below.
                    if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik)
                    {
                        swipe_levo_desno = true;
                    }
                    if (razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
                    {
                        swipe_gore_dole = true;
                    }
                    // Both axes crossed on the same frame. Each quadrant compares absolute
                    // displacements, and horizontal wins only when strictly larger, so equal sizes
                    // give a vertical swipe. Example: x 0.4, y -0.5 reaches the third branch,
                    // where 0.4 > 0.5 fails, so the swipe is vertical.
                    if (swipe_gore_dole && swipe_levo_desno)
                    {
                        if (razlika_po_x > 0 && razlika_po_y > 0)
                        {
                            if (razlika_po_x > razlika_po_y)
                            {
                                swipe_levo_desno = true;
                                swipe_gore_dole = false;
                            }
                            else
                            {
                                swipe_levo_desno = false;
                                swipe_gore_dole = true;
                            }
                        }
                        else if (razlika_po_x < 0 && razlika_po_y > 0)
                        {
                            if (-razlika_po_x > razlika_po_y)
                            {
                                swipe_levo_desno = true;
                                swipe_gore_dole = false;
                            }
                            else
                            {
                                swipe_levo_desno = false;
                                swipe_gore_dole = true;
                            }
                        }
                        else if (razlika_po_x > 0 && razlika_po_y < 0)
                        {
                            if (razlika_po_x > -razlika_po_y)
                            {
                                swipe_levo_desno = true;
                                swipe_gore_dole = false;
                            }
                            else
                            {
                                swipe_levo_desno = false;
                                swipe_gore_dole = true;
                            }
                        }
                        else if(razlika_po_x < 0 && razlika_po_y < 0)
                        {
                            if (-razlika_po_x > -razlika_po_y)
                            {
                                swipe_levo_desno = true;
                                swipe_gore_dole = false;
                            }
                            else
                            {
                                swipe_levo_desno = false;
                                swipe_gore_dole = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
