/*
 * Drives a multi-touch piano screen: each frame every new or moving touch is raycast, and a hit
 * object whose name holds "Nota" has the number after its first four characters parsed and played
 * as a note. Three ten-slot arrays share state between frames: pomNote maps finger id to held
 * note, pomTouches lists this frame's finger ids in touch order, and pomZaPrepisivanje marks which
 * ids are still down so that lifted fingers lose their notes. After input, each key shows its
 * active or inactive object depending on whether any finger holds it. Escape or the close button
 * deactivates the parent object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SviranjeSoba : MonoBehaviour {
    public Gradient gradientPar;
    public ParticleSystem parLevo;
    public ParticleSystem parDesno;

    public Transform HolderPiano;

    public GameObject[] NoteNeaktivne;
    public GameObject[] NoteAktivne;
    public GameObject DugmiciGlavni;

    /// <summary>
    /// Holds the name of the object hit by RaycastFunct, or an empty string when nothing was hit.
    /// </summary>
    string rez;// to jest raycast
    public GameObject Slushanje;
    public GameObject KontrolaMacke;

    public Animator KucheAnim;


    /// <summary>
    /// Clips are indexed from zero while note numbers start at 1, so note n plays Note[n - 1].
    /// </summary>
    public AudioSource[] Note;

    /// <summary>
    /// Indexed by finger id; -1 means that finger holds no note.
    /// </summary>
    int[] pomNote;
    int[] pomTouches;//sve touch
    float duzineNota;
    /// <summary>
    /// Indexed by finger id; 11 marks a finger still touching this frame, -3 marks one that is not.
    /// </summary>
    int[] pomZaPrepisivanje;
   
    public GameObject[] ostatak_bottom_interfejsa;

    

    private void Start() {
        PodesiScale();

        pomNote = new int[10];
        pomTouches = new int[10];
        pomZaPrepisivanje = new int[10];

        for (int i = 0; i < 10; i++) {
            pomNote[i] = -1;
            pomTouches[i] = -2;
            pomZaPrepisivanje[i] = -3;
        }
	}
    /// <summary>
    /// Scales the piano by the screen aspect relative to 9:16, e.g. 1080x1920 gives 1 and 1080x2400
    /// gives 0.45 / 0.5625 = 0.8.
    /// </summary>
    void PodesiScale()
    {
        float sirina = Screen.width;
        float visina = Screen.height;
        float odnos = sirina / visina;

        float pozeljniOdnos = 9f / 16f;
        float odnosAB = odnos / pozeljniOdnos;

        HolderPiano.localScale = new Vector3(odnosAB, odnosAB, 1);
    }
    private void OnEnable() {
        Aktiviraj_ostatak_bottom_interfejsa(false);
        transform.localPosition = new Vector3(-10, 0, 0);
    } 

    private void Aktiviraj_ostatak_bottom_interfejsa(bool aktivan) {
        for (int i=0;i<ostatak_bottom_interfejsa.Length;i++) {
            ostatak_bottom_interfejsa[i].SetActive(aktivan);
        }
    }

    public void PustiNotu(int nota)
    {
        // Stopping first makes a repeated note restart from its beginning.
        Note[nota - 1].Stop();
        Note[nota - 1].Play();

        // The coroutine is started by name, so it can only be stopped by name; this ends any
        // earlier run before a new one starts.
        StopCoroutine("CekajAnim");
        StartCoroutine("CekajAnim");
    }

    IEnumerator CekajAnim() {
        yield return null;
    }

    private void OnDisable() {
        Aktiviraj_ostatak_bottom_interfejsa(true);
    }

    void Izlaz()
    {


        Debug.Log("Izlaz");

        // Deactivating the parent also disables this object, so OnDisable shows the bottom
        // interface again.
        transform.parent.gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update () {
        // While a native interstitial is showing, Escape is left to the ad and does not close the
        // piano.
        if (Input.GetKeyUp(KeyCode.Escape) && !Podesavanja.NativeInterstitialOn)
        {
            Izlaz();
        }


        for (int i =0; i< Input.touchCount;i++)
        {
            Touch tacha = Input.GetTouch(i);
            int currentId = tacha.fingerId;

            pomTouches[i] = currentId;

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                rez = RaycastFunct(Input.GetTouch(i).position);//da dohvata vise Raycasta u playgroundu zbog vise prstiju
                if (rez.Contains("Nota"))
                {
                    //na taj prst pritisnia nota pomNote<-nota
                    
                    int nota = int.Parse(rez.Substring(4));
                    pomNote[currentId] = nota; 

                    PustiNotu(nota);
                }

                else if (rez == "CloseSviranjeDuggme")
                {
                    Izlaz();
                }
            }
            else if (Input.GetTouch(i).phase == TouchPhase.Moved)
            {
                rez = RaycastFunct(Input.GetTouch(i).position);//da dohvata vise Raycasta u playgroundu zbog vise prstiju
                if (rez.Contains("Nota"))
                {
                    //na taj prst pritisnia nota pomNote<-nota
                    int nota = int.Parse(rez.Substring(4));
                    // Sliding within one key stays silent; only moving onto a different key plays
                    // again.
                    if (pomNote[currentId] != nota)
                    {
                        pomNote[currentId] = nota;
                        PustiNotu(nota);
                    }

                }
            }
        }

        if (Input.touchCount == 0)
        {
            for (int i = 0; i<10;i++ )
            {
                pomNote[i] = -1;
                pomTouches[i] = -2;
                pomZaPrepisivanje[i] = -3;
            }
        }

        //na kraju updejtuje note sa tim opcijama
        for (int idno = 1; idno < NoteAktivne.Length + 1; idno++)
        {
            bool ima = false;
            //proveravam da li je <idno> nota u povratu svih nota >pomNote


            for (int u = 0; u < 10; u++)
            {
                if (pomNote[u] == idno)
                {
                    ima = true;
                }
            }


            if (ima)
            {
                NoteAktivne[idno - 1].SetActive(true);
                NoteNeaktivne[idno - 1].SetActive(false);
            }
            else
            {
                NoteAktivne[idno - 1].SetActive(false);
                NoteNeaktivne[idno - 1].SetActive(true);
            }

        }


        for (int i = Input.touchCount; i < 10; i++)
        {
            pomTouches[i] = -2;
        }
        // Presence is rebuilt from scratch each frame, using the finger ids stored in pomTouches
        // as indexes.
        for (int i = 0; i < 10; i++)
        {
            pomZaPrepisivanje[i] = -3;
        }


        for (int i = 0; i < Input.touchCount; i++)
        {
            pomZaPrepisivanje[pomTouches[i]] = 11;
        }

        for (int i = 0; i < 10; i++)
        {
            // Any finger id not marked this frame drops its note.
            if (pomZaPrepisivanje[i] < 0)
            {
                pomNote[i] = -1;
            }
        }
    }

    private string RaycastFunct(Vector3 tach)
    {

        Ray ray;
        RaycastHit hit;
        ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 200))
        {

            // Only hits within 200 units count; the caller matches on this object name.
            return hit.transform.name;

        } else {
            return string.Empty;
        }
    }

    void AnimateButton(GameObject btn, int Onoff)
    {
        // The click animation plays at double speed, and only when Onoff is 1 and the button name
        // contains "Duggme".
        if (Onoff == 1)
        {
            if (btn.name.Contains("Duggme"))
            {
                btn.GetComponent<Animation>()["click_Button"].speed = 2;
                btn.GetComponent<Animation>().Play("click_Button");
            }

        }
    }
}
