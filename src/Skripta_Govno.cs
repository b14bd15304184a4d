/*
 * A clickable object that starts on its first child. A left click that hits it while that child is
 * showing switches to the second child. It then clears a saved flag picked by indeks_govneta,
 * plays a sound and hides the object half a second later.
 */
using UnityEngine;

public class Skripta_Govno : MonoBehaviour {

    public int indeks_govneta = 1;

    void Start()
    {
        Vector3 parent_scale = transform.parent.parent.parent.localScale;

        // Inverts the great-grandparent's local scale; e.g. a scale of (2, 4, 1) gives (0.5, 0.25,
        // 1).
        transform.localScale = new Vector3(1f / parent_scale.x, 1f / parent_scale.y, 1f / parent_scale.z);

        transform.position = new Vector3(Random.Range(-2f, 1f), transform.position.y, transform.position.z);

        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(true);
    }

    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Requiring child 0 to be active stops a second click from starting Cekaj again
                // during the half-second wait.
                if (hit.transform == this.transform && transform.GetChild(0).gameObject.activeSelf)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(0).gameObject.SetActive(false);

                    StartCoroutine(Cekaj());
                }
            }
        }
    }

    System.Collections.IEnumerator Cekaj()
    {
        // Only indexes 1 and 2 store a flag; any other value saves nothing.
        if (indeks_govneta == 1) { PlayerPrefsX.SetBool("AktivnoGovno1", false); }

        if (indeks_govneta == 2) { PlayerPrefsX.SetBool("AktivnoGovno2", false); }

        Zvuci.mZvuci.Pusti_Zvuk_18();

        yield return new WaitForSeconds(.5f);

        transform.GetChild(1).gameObject .SetActive(false);
        transform.GetChild(0).gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
