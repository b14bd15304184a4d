using UnityEngine;

/// <summary>
/// Bottom bar of room 2 (health): the toilet, the soap and the rinse. A button acts only when the
/// release lands on the same button as the press, and only when its step raises hygiene.
/// </summary>
public class Bot_interfejs_Zdravlje : MonoBehaviour
{
    public Transform dugme_wc;
    public Transform dugme_sapun;
    public Transform dugme_tus;
    public Transform Energy_Kontroler_obj;

    private Transform temp_transform;

    void OnEnable()
    {
        this.transform.localPosition = new Vector3(0, 0, -1);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_wc || hit.transform == dugme_sapun || hit.transform == dugme_tus)
                {
                    temp_transform = hit.transform;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit) && hit.transform == temp_transform)
            {
                Zvuci.mZvuci.Pusti_Zvuk_8_();
                EnergyKontroler energija = Energy_Kontroler_obj.GetComponent<EnergyKontroler>();
                // Below 50 the pet needs the toilet, which brings hygiene to 50.
                if (hit.transform == dugme_wc && EnergyKontroler.pishkiMuSe)
                {
                    energija.Pishkio();
                }
                // Below 75 it is dirty, and the soap brings it to 75.
                else if (hit.transform == dugme_sapun && EnergyKontroler.prljavJe)
                {
                    energija.Nasapunjan();
                }
                // The rinse fills hygiene to 100 through DodajEnergijuKupatilo, which pays the
                // 5-coin reward when it is due (Opran would set 100 without it).
                else if (hit.transform == dugme_tus && energija.Get_Enerija_Zdravlje() < 100)
                {
                    energija.DodajEnergijuKupatilo(100 - energija.Get_Enerija_Zdravlje(), 1);
                }
            }
        }
    }
}
