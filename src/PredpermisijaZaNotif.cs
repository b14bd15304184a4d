/*
 * A notification pre-permission prompt with close and OK buttons, hit-tested by raycasts from the
 * main camera. Enabling it tells the TopInterfejs component to deactivate its speech and think
 * bubbles. A button acts only when the press and the release hit the same transform. Both buttons
 * play a sound and close the prompt; OK first calls Komunikacija.Sistem.ProsoPredPermisijuNotif
 * with an empty string.
 */
using UnityEngine;
using static Komunikacija;
using static Zvuci;

public class PredpermisijaZaNotif : MonoBehaviour
{
    public Transform dugme_close;
    public Transform dugme_ok;

    Transform temp_transform;
    bool pustena_animacija_dugmeta;

    /// <summary>
    /// Must carry a TopInterfejs component, since OnEnable calls it directly through GetComponent.
    /// </summary>
    public GameObject TopInterfejs;

    void OnEnable()
    {
        this.TopInterfejs.transform.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
    }


    void Close()
    {
        this.gameObject.SetActive(false);
    }

    Transform transform_koji_se_animira;
    /// <summary>
    /// Only stores the pressed button; the animation at release runs when pustena_animacija_dugmeta
    /// is set.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        transform_koji_se_animira = dugme;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_close)
                {
                    temp_transform = dugme_close;
                    Klik_na_dole_na_dugme(dugme_close);
                }
                if (hit.transform == dugme_ok)
                {
                    temp_transform = dugme_ok;
                    Klik_na_dole_na_dugme(dugme_ok);
                }                
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                // Setting time to 0 restarts "Bounce3" from its first frame even if it is already
                // playing.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");

                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The button hit at release must equal the one stored at press before either
                // action runs.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == dugme_close)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();

                        Close();
                    }
                    if (hit.transform == dugme_ok)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();

                        Komunikacija.Sistem.ProsoPredPermisijuNotif("");

                        Close();
                    }
                   
                }
            }
        }
    }
}
