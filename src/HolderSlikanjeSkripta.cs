/*
 * Hides the full-screen and bottom interface and the board object of whichever room is active,
 * then shows a drawing object; a later call restores them. The room index is kept in a field, so
 * restoring needs a prior hide to have set it.
 */
using UnityEngine;

public class HolderSlikanjeSkripta : MonoBehaviour
{

    public GameObject BottomInterfejs, FullScreen;
    public GameObject[] Sobe;
    public GameObject Slikanje_Skripta;

    private int indeks_aktivne_sobe = -1;

    /*UKLJUCUJE DA ZA ONO STO SE MOZE ICRTATI*/

    public void Slikanje()
    {
        Iskljuci_Sve_Sem_Lika_i_Sobe();
        Slikanje_Skripta.SetActive(true);
    }
    public void Iskljuci_Sve_Sem_Lika_i_Sobe()
    {
        FullScreen.SetActive(false);
        BottomInterfejs.SetActive(false);
        for (int i = 0; i < Sobe.Length; i++)
        {
            // If several rooms are active, the last one in the array wins.
            if (Sobe[i].activeInHierarchy == true)
            {
                indeks_aktivne_sobe = i;
            }
        }
        Sobe[indeks_aktivne_sobe].transform.GetChild(1).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
        Sobe[indeks_aktivne_sobe].transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
    }

    /*UKLJUCUJE KAD ZAVRSI SA SLIKANJEM*/
    public void Iskljuci_Slikanje()
    {
        // Restores only while the first child is shown, so repeated calls do nothing.
        if (transform.GetChild(0).gameObject.activeInHierarchy == true)
        {
            Ukljuci_Sve_Sto_Je_Bilo();
        }
    }
    public void Ukljuci_Sve_Sto_Je_Bilo()
    {
        FullScreen.SetActive(true);
        BottomInterfejs.SetActive(true);
        Sobe[indeks_aktivne_sobe].transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
