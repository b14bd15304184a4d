/*
 * Dialog that hides the TopInterfejs speech and think bubbles each time it is enabled, and closes
 * when Dugme_Quit is clicked. Update raycasts from the main camera on mouse press and remembers
 * whether Dugme_Quit was hit. On release it raycasts again, and only if the same button is still
 * under the pointer does it play a Zvuci sound and deactivate this object.
 */
using UnityEngine;

public class MikrofonDijalog : MonoBehaviour {

    public Transform Dugme_Quit, TopInterfejs;

    Transform temp_transform, transform_koji_se_animira;

    bool pustena_animacija_dugmeta;

    private void OnEnable() {
        TopInterfejs.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
    }

    void Close_this_ekran() {
        gameObject.SetActive(false);
    }

    void Close() {
        gameObject.SetActive(false);
    }

    void Klik_na_dole_na_dugme(Transform dugme) {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }

    void Update () {
        if (Input.GetMouseButtonDown(0)) {
            // Cleared on every press so that a release only counts when this press started on
            // Dugme_Quit.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
                if (hit.transform == Dugme_Quit) {
                    temp_transform = Dugme_Quit;
                }

        } else if (Input.GetMouseButtonUp(0)) {

            // Flag set by Klik_na_dole_na_dugme; on release it swaps the active states of three
            // children under the button's second child.
            if (pustena_animacija_dugmeta) {
                transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
                transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);

                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;


            if (Physics.Raycast(ray, out hit))
                if (hit.transform == temp_transform && hit.transform == Dugme_Quit) {
                    Zvuci.mZvuci.Pusti_Zvuk_8_();
                    Close_this_ekran();
                }
        }

    }
}
