/*
 * A banner with Install and Quit buttons that closes itself after zivot_banera seconds, or when a
 * button is both pressed and released. Closing plays "spusti_baner_update" backward at speed 1.5
 * from its end, waits the clip length, restores speed 1 and deactivates the object. The zatvara
 * flag lets only one closing run start; OnEnable resets it. Releasing after a button press replays
 * "Bounce3" on that button. Install also calls Komunikacija.Sistem.UpdateUjIgru before closing.
 */
using UnityEngine;

public class UpdateAvailableBanner : MonoBehaviour
{
    private float zivot_banera = 200f;

    void OnEnable()
    {
        zatvara = false;
        // Deactivating the object stops this coroutine, so a banner closed early by a button does
        // not close again later.
        StartCoroutine(IskljuciPosleSek(zivot_banera));
    }

    System.Collections.IEnumerator IskljuciPosleSek(float trajanje)
    {
        yield return new WaitForSeconds(trajanje);
        SetujZabranuPokazivanja();
        Close_this_ekran();
    }

    void SetujZabranuPokazivanja()
    {
    }

    public Transform DugmeInstall;
    public Transform DugmeQuit;



    bool zatvara;

    void Close_this_ekran()
    {
        // Guards against the timer and a button both starting Zatvori.
        if (!zatvara)
        {
            StartCoroutine(Zatvori());
        }
    }

    System.Collections.IEnumerator Zatvori()
    {
        zatvara = true;

        GetComponent<Animation>()["spusti_baner_update"].speed = -1.5f;
        // A negative speed plays the clip backward, so time starts at the end to run it from end
        // to start.
        GetComponent<Animation>()["spusti_baner_update"].time = GetComponent<Animation>()["spusti_baner_update"].length;
        GetComponent<Animation>().Play("spusti_baner_update");

        // At speed -1.5 the clip ends in length / 1.5; e.g. a 0.6 s clip ends after 0.4 s and the
        // wait lasts 0.6 s.
        yield return new WaitForSeconds(GetComponent<Animation>()["spusti_baner_update"].length);

        // Restores forward speed so the clip does not play reversed the next time it is used.
        GetComponent<Animation>()["spusti_baner_update"].speed = 1f;

        gameObject.SetActive(false);
    }

    Transform temp_transform;

    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }

    Transform transform_koji_se_animira;
    bool pustena_animacija_dugmeta;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Clearing this first means a press that misses both buttons cannot match on release.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == DugmeInstall)
                {
                    Klik_na_dole_na_dugme(DugmeInstall);
                    temp_transform = DugmeInstall;
                }

                if (hit.transform == DugmeQuit)
                {
                    Klik_na_dole_na_dugme(DugmeQuit);
                    temp_transform = DugmeQuit;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                // Bounce3 restarts from time 0 on any release after a button press, even one off
                // the button.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0.0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // A button acts only when the press and the release both hit it.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == DugmeQuit)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        SetujZabranuPokazivanja();
                        Close_this_ekran();
                        return;
                    }

                    if (hit.transform == DugmeInstall)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        SetujZabranuPokazivanja();
                        Komunikacija.Sistem.UpdateUjIgru();
                        Close_this_ekran();
                        return;
                    }
                }
            }
        }
    }

}
