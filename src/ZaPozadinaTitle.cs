using UnityEngine;

//pri paljenju gasi sve pozadine title scene i pali samo onu koja odgovara varijanti aspect ratia

public class ZaPozadinaTitle : MonoBehaviour
{
    public GameObject[] niz_pozadina_title;


    void OnEnable()
    {
        // Hide all first so only one background stays active.
        Deaktiviraj_Sve();

        // The variant counts from 1, so variant 1 shows element 0.
        niz_pozadina_title[Podesavanja.varijanta_aspect_ratia - 1].SetActive(true);

        
    }

    void Deaktiviraj_Sve()
    {
        for(int i = 0;i< niz_pozadina_title.Length;i++)
        {
            niz_pozadina_title[i].SetActive(false);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
