/*
 * Plays the egg-hatching intro and then hands control to the Tutorial_main object. Start goes
 * straight to UpaliTutorijalPosleLoadera when the replay flag is 1; otherwise it shows the splash
 * and keeps Tutorial_main off. UpaliTutorijalPosleLoadera skips the egg when ZaIntro is 1 and
 * otherwise shows the hand and shuffles the cracks. Taps on Jaje call Ljuskaj_Jajce, which hatches
 * on the last tap; Raspukni then sets ZaIntro and activates Tutorial_main. The skip button sets
 * skipovano, which sends Tutorial_main.Start down its skip branch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ZaIntroTest : MonoBehaviour
{

    public GameObject Ruka_za_ljuskanje ,splash;
    public Transform skip_dugme;
    public GameObject fakesplash;
    public GameObject Tutorial_main;
    public GameObject[] pukotine;
    public GameObject osnovno_jajce, partikli, raspuknuto_jajce, raspadnute_ljuske;

    /// <summary>
    /// Counts taps on the egg; it keeps growing past the hatch tap, and later taps match no branch.
    /// </summary>
    private int brojac;
    public Transform Jaje;
    private Transform temp_transform;

    private void Awake()
    {
    }

    /// <summary>
    /// skipovano must be written before Tutorial_main is activated, because its Start reads the
    /// key. Deactivating this object ends its Update.
    /// </summary>
    void Skip()
    {
        PlayerPrefs.SetInt("skipovano", 1);// pojedini delovi koda treba da se odrade svakako prilikom skipa, treba da prepozna da je skipovan, a da mu treba ISTINA dovdje
        PlayerPrefs.SetInt("ZaIntro", 1);

        Ruka_za_ljuskanje.SetActive(false);
        Jaje.gameObject.SetActive(false);
        Tutorial_main.SetActive(true);
        partikli.SetActive(false);
        this.gameObject.SetActive(false);
        splash.SetActive(false);
    }
    void Start()
    {  
        Debug.Log("ZaIntro Test: " + PlayerPrefs.GetInt("reaktiviran_tutorial", 0));

      // Any other value, including 100 or 2, shows the splash instead.
      if( PlayerPrefs.GetInt("reaktiviran_tutorial",0) == 1)
        {
            Debug.Log("Palim turoijal");

            splash.SetActive(false); // da izbegnemo loadere pre tutorijala

            UpaliTutorijalPosleLoadera();
        }
        else 
        {
            Debug.Log("Palim lodaer");
            Tutorial_main.SetActive(false);
            splash.SetActive(true);
        }
    }


    public void UcitajScenu()
    {
        fakesplash.SetActive(false);
        splash.GetComponent<LoaderIntro>().UcitajOdgovarajucuScenu();
    }
    public void UpaliTutorijalPosleLoadera()
    {
        // Cleared so that Tutorial_main.Start does not take its skip branch after an earlier skip.
        PlayerPrefs.SetInt("skipovano", 0);// pojedini delovi koda treba da se odrade svakako prilikom skipa, treba da prepozna da je skipovan, a da mu treba ISTINA dovdje
        kontrolaEkrana.izIgrica = false;
        // If the egg already hatched, this does what Skip does, but without writing prefs.
        if (PlayerPrefs.GetInt("ZaIntro",0) == 1) /// ako je rodjen vec, iskljuci intro
        {
            Ruka_za_ljuskanje.SetActive(false);
            Jaje.gameObject.SetActive(false);
            Tutorial_main.SetActive(true);
            partikli.SetActive(false);
            this.gameObject.SetActive(false);
            splash.SetActive(false);
        }
        else
        {
            Komunikacija.Sistem.Eventi("Tutorial_korak 0_Start");
            splash.SetActive(false);
            Ruka_za_ljuskanje.SetActive(true);
        }
        // Randomizes the order in which Ljuskaj_Jajce reveals the cracks.
        ArrayTools.Shuffle(pukotine);
    }

    /// <summary>
    /// With N cracks: taps 1 to N each reveal one crack; on tap N all cracks are hidden and the
    /// cracked egg is shown. Tap N + 1 starts the particles and Raspukni. For N = 3, taps 1 and 2
    /// show cracks, tap 3 swaps in the cracked egg, and tap 4 hatches.
    /// </summary>
    public void Ljuskaj_Jajce()
    {
       
        if (brojac < pukotine.Length)
        {
            Zvuci.mZvuci.Pusti_Zvuk_25();

            pukotine[brojac].SetActive(true);
        }

        brojac++;
        if (brojac == pukotine.Length)
        {
            
            for(int i=0; i < pukotine.Length; i++)
            {
                pukotine[i].SetActive(false);
            }
            osnovno_jajce.SetActive(false);
            raspuknuto_jajce.SetActive(true);
        }
        else if(brojac == pukotine.Length + 1)
        {
            partikli.SetActive(true);
            StartCoroutine( Raspukni()); 
        }
    }

    /// <summary>
    /// Timeline: hand hidden, shells after 0.3 s, sound after 0.5 s more, hand-over after 3.5 s
    /// more, 4.3 s in all.
    /// </summary>
    IEnumerator Raspukni()
    {
        Ruka_za_ljuskanje.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        raspuknuto_jajce.SetActive(false);
        raspadnute_ljuske.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        Zvuci.mZvuci.Pusti_Zvuk_26();

        yield return new WaitForSeconds(3.5f);
        
        // Stored before Tutorial_main starts, so a later UpaliTutorijalPosleLoadera skips the egg.
        PlayerPrefs.SetInt("ZaIntro", 1);
        Komunikacija.Sistem.Eventi("Tutorial_korak 1_Rodjenje_GU_a");
        
        partikli.SetActive(false);
        Jaje.gameObject.SetActive(false);
        Tutorial_main.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == Jaje)
                {
                    temp_transform = hit.transform;
                    
                }
                if (hit.transform == skip_dugme)
                {
                    temp_transform = hit.transform;
                }
            }
            
        }

        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // As in Tutorial_main, a release acts only on the collider remembered at press.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == Jaje)
                    {
                        Ljuskaj_Jajce();
                    }
                    if (hit.transform == skip_dugme)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8();
                        Komunikacija.Sistem.Eventi("Skip_Tutorial");
                        Skip();
                    }
                }
            }
        }
    }

    
}
