/*
 * Acts as a tap button that records the player and then plays the recording back through the
 * Mikrofon_2D_pet on its first child. A press and release both landing on this collider counts as
 * a tap. The tap either starts listening or, while listening, stops early. Listening ends after 5
 * seconds through CekajPaPricaj, and PocinjePrica then triggers playback. The child reports back
 * through Zavrsio_Pricu, which restores the idle icons. Three icons show the idle, listening and
 * talking states, and game sounds are lowered while listening.
 */
using UnityEngine;
using System.Collections;

public class Test_za_mikrofon : MonoBehaviour
{
    private bool slusa;
    Transform temp_transform;
    public GameObject ikonica_uvo;
    public GameObject ikonica_prica;
    public GameObject ikonica_slusa;
    public GameObject Dijalog;
    /// <summary>
    /// Flips on each tap without permission, so the Android toast shows on every other tap.
    /// </summary>
    private bool toast;
    public bool ImaPermisiju = true;
    void OnApplicationPause(bool paused) {
    }
    void OnEnable()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        slusa = false;
        ikonica_uvo.SetActive(true);
        ikonica_prica.SetActive(false);
        ikonica_slusa.SetActive(false);
    }

    void OnDisable()
    {
        if (transform.GetChild(0) != null)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            slusa = false;
            if (ikonica_uvo != null)
            {
                ikonica_uvo.SetActive(true);
            }
            if (ikonica_prica != null)
            {
                ikonica_prica.SetActive(false);
            }
            if (ikonica_slusa != null)
            {
                ikonica_slusa.SetActive(false);
            }
        }
    }

    public void PrikaziDijalog()
    {
        Dijalog.SetActive(true);
    }

    public void NemaMikrofon(string s)
    {
        ImaPermisiju = false;
        // Stage 1 moves to 2 and stage 2 to 3, each showing the dialog. Any other stored value
        // leaves the stage unchanged and shows nothing.
        if(PlayerPrefs.GetInt("ProverenaPermisijaPrviPut")==1)
        {
            PlayerPrefs.SetInt("ProverenaPermisijaPrviPut", 2);
            PrikaziDijalog();
        }
        else if(PlayerPrefs.GetInt("ProverenaPermisijaPrviPut")==2)
        {
            PlayerPrefs.SetInt("ProverenaPermisijaPrviPut", 3);
            PrikaziDijalog();
        }
    }

    public void ImaMikrofon(string s)
    {
        ImaPermisiju = true;
        // At stage 1 the check moves to 2 and asks Komunikacija to check the microphone again. At
        // stage 2 it moves to 3 and starts listening right away.
        if (PlayerPrefs.GetInt("ProverenaPermisijaPrviPut") == 1)
        {
            PlayerPrefs.SetInt("ProverenaPermisijaPrviPut", 2);
            Komunikacija.Sistem.Proveri_Mikrofon();
        }
        else if (PlayerPrefs.GetInt("ProverenaPermisijaPrviPut") == 2)
        {
            PlayerPrefs.SetInt("ProverenaPermisijaPrviPut", 3);
            SlusaPricaFja();
        }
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
                // Remembers that the press began on this object, so the release check can require
                // both ends of the tap to hit it.
                if (hit.transform == transform)
                {
                    temp_transform = transform;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == temp_transform && temp_transform == transform)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_8_();
                    if (Komunikacija.CheckMicPermision())
                    {
                        SlusaPricaFja();
                    }
                    else
                    {
                        if (!toast)
                        {
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    // Calls a Toastuj method on the current Android activity with
                                    // the localized permission text.
                                    jo.Call("Toastuj", Spisak_Tekstova.tekst_za_permisiju);
                                }
                            }
                        }
                        toast = !toast;
                    }
                }
            }
        }
    }
    void SlusaPricaFja()
    {
        if (!slusa)
        {
            // An inactive child starts a fresh recording when enabled. A child that is already
            // recording or playing is switched off and on, so OnDisable stops the microphone and
            // OnEnable starts a new recording.
            if (!transform.GetChild(0).gameObject.activeInHierarchy)
            {
                slusa = true;
                Zvuci.mZvuci.UtisajSveZvukeZbogSlusanja();
                transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (transform.GetChild(0).gameObject.GetComponent<Mikrofon_2D_pet>().startovan_mikrofon)
            {
                slusa = true;
                Zvuci.mZvuci.UtisajSveZvukeZbogSlusanja();
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(0).gameObject.SetActive(true);
            }
            else if (transform.GetChild(0).gameObject.GetComponent<Mikrofon_2D_pet>().pusta_zvuk)
            {
                slusa = true;
                Zvuci.mZvuci.UtisajSveZvukeZbogSlusanja();
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(0).gameObject.SetActive(true);
            }

            ikonica_slusa.SetActive(true);
            ikonica_prica.SetActive(false);
            ikonica_uvo.SetActive(false);
            // Stopping before starting restarts the 5-second countdown instead of running two in
            // parallel.
            StopCoroutine("CekajPaPricaj");
            StartCoroutine("CekajPaPricaj");
        }
        else
        {
            // A second tap while listening skips the rest of the countdown and goes to playback.
            StopCoroutine("CekajPaPricaj");
            PocinjePrica();
        }
    }

    void PocinjeSlusanje()
    {
    }

    IEnumerator CekajPaPricaj()
    {
        yield return new WaitForSeconds(5f);
        PocinjePrica();
    }

    void PocinjePrica()
    {
        Zvuci.mZvuci.VratiNivoZvukaZbogSlusanja();
        slusa = false;
        // Playback starts only when the child is recording and not already playing, so a repeated
        // call does not restart it.
        if (!transform.GetChild(0).gameObject.GetComponent<Mikrofon_2D_pet>().pusta_zvuk)
        {
            if (transform.GetChild(0).gameObject.GetComponent<Mikrofon_2D_pet>().startovan_mikrofon)
            {
                transform.GetChild(0).gameObject.GetComponent<Mikrofon_2D_pet>().ZaustaviIPusti();
            }
        }
        ikonica_uvo.SetActive(false);
        ikonica_prica.SetActive(true);
        ikonica_slusa.SetActive(false);
    }

    /// <summary>
    /// Called on this object by the child's SendMessage when playback ends.
    /// </summary>
    public void Zavrsio_Pricu()
    {
        Zvuci.mZvuci.VratiNivoZvukaZbogSlusanja();
        slusa = false;
        ikonica_uvo.SetActive(true);
        ikonica_prica.SetActive(false);
        ikonica_slusa.SetActive(false);
    }
}
