/*
 * Shows eight category buttons and turns a tap on one of them into a category choice on the parent
 * shop component. Update handles the press and the release of the left mouse button in separate
 * frames. The press raycasts and records the hit button in temp_transform and
 * transform_koji_se_animira. The release plays the bounce animation on that button and, if its own
 * ray hits the same button, maps the button to a category number and calls Aktiviraj_Ekran. That
 * method hands the number to the parent's Prodavnica_Hrane_I_Pica and then deactivates this
 * screen, which also stops its Update.
 */
using UnityEngine;

public class Grad_Ekran : MonoBehaviour
{
    #region Public Fields

    public Transform dugme_povrce;
    public Transform dugme_sushi;
    public Transform dugme_voce;
    public Transform dugme_obrok;
    public Transform dugme_meso;
    public Transform dugme_fast_food;
    public Transform dugme_slatkisi;
    public Transform dugme_tecnosti;

    public Transform Pozadina_title_groceries;

    #endregion

    #region Private Fields

    /// <summary>
    /// Holds the button hit by the last press, or null when the press hit none of the eight
    /// buttons. The release compares its own hit against it.
    /// </summary>
    private Transform temp_transform;
    /// <summary>
    /// Names the button whose bounce is owed on release, together with the flag below.
    /// Klik_na_dole_na_dugme sets both, and the release branch clears the flag, so a press that
    /// misses every button plays no animation.
    /// </summary>
    private Transform transform_koji_se_animira;
    private bool pustena_animacija_dugmeta = false;
    #endregion

    #region Unity Events

    void OnEnable()
    {
        // Runs each time the screen is shown, not only on first load.
        Zvuci.mZvuci.MutirajZvukeBolestanPospanGladanSpava();
    }

    void OnDisable()
    {

    }

    void Start()
    {
    }

    /// <summary>
    /// Requires the parent object to carry Prodavnica_Hrane_I_Pica. The category number is passed
    /// first and the category is switched on second, both on the same component. The screen hides
    /// itself last, so no further taps are read here until something enables it again.
    /// </summary>
    void Aktiviraj_Ekran(int indeks_aktivne_kategorije)
    {
        transform.parent.GetComponent<Prodavnica_Hrane_I_Pica>().Selektovana_kategorija( indeks_aktivne_kategorije );
      transform.parent.GetComponent<Prodavnica_Hrane_I_Pica>().Ukljuci_Kategoriju();

      this.gameObject.SetActive(false);
	}

  void Deaktiviraj_Sve_Ekrane()
  {
      Debug.Log("ovo ne treba da se poziva sta li je");
  }

  /// <summary>
  /// Only records the button; the animation waits for the release branch of Update.
  /// </summary>
  void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;
    }

    void Update()
    {
    if (Input.GetMouseButtonDown(0))
    {
      // Cleared at every press, so a release can only match a button hit by the same tap.
      temp_transform = null;
      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
      RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
          if (hit.transform == dugme_povrce)
          {
            temp_transform = dugme_povrce;
                  Klik_na_dole_na_dugme(dugme_povrce);
          }
          else if (hit.transform == dugme_sushi)
          {
            temp_transform = dugme_sushi;
                  Klik_na_dole_na_dugme(dugme_sushi);

          }
          else if (hit.transform == dugme_voce)
          {
            temp_transform = dugme_voce;
                  Klik_na_dole_na_dugme(dugme_voce);

          }
          else if (hit.transform == dugme_obrok)
          {
            temp_transform = dugme_obrok;
                  Klik_na_dole_na_dugme(dugme_obrok);

          }
          else if (hit.transform == dugme_meso)
          {
            temp_transform = dugme_meso;
                  Klik_na_dole_na_dugme(dugme_meso);

          }
          else if (hit.transform == dugme_fast_food)
          {
            temp_transform = dugme_fast_food;
                  Klik_na_dole_na_dugme(dugme_fast_food);

          }
          else if (hit.transform == dugme_slatkisi)
          {
            temp_transform = dugme_slatkisi;
                  Klik_na_dole_na_dugme(dugme_slatkisi);

          }
          else if (hit.transform == dugme_tecnosti)
          {
            temp_transform = dugme_tecnosti;
                  Klik_na_dole_na_dugme(dugme_tecnosti);

          }
        }
      // DUGMICI ZA KATEGORIJE
    }

    else if (Input.GetMouseButtonUp(0))
        {
        if (pustena_animacija_dugmeta)
        {
                      // Setting the Bounce3 state time to zero before Play starts the bounce from
                      // its first frame, and the Animation component must have a clip by that
                      // name. The bounce plays on any release that follows a button press,
                      // including one that ends off the button, in which case no category opens.
                      transform_koji_se_animira.GetComponent<Animation>() ["Bounce3"].time = 0f;
                      transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                      pustena_animacija_dugmeta = false;
        }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The release must hit the same button as the press. If the press missed every
                // button, temp_transform is null and no category opens.
                if (hit.transform == temp_transform)
                {
                // Povrce through slatkisi map to 1 through 7 in button order, and tecnosti maps to
                // 0.
                if (hit.transform == dugme_povrce)
                  {
                    Aktiviraj_Ekran(1);
                  }
                else if (hit.transform == dugme_sushi)
                  {
                    Aktiviraj_Ekran(2);
                  }
                else if (hit.transform == dugme_voce)
                  {
                    Aktiviraj_Ekran(3);
                  }
                else if (hit.transform == dugme_obrok)
                  {
                    Aktiviraj_Ekran(4);
                  }
                else if (hit.transform == dugme_meso)
                  {
                    Aktiviraj_Ekran(5);
                  }
                else if (hit.transform == dugme_fast_food)
                  {
                    Aktiviraj_Ekran(6);
                  }
                else if (hit.transform == dugme_slatkisi)
                  {
                    Aktiviraj_Ekran(7);
                  }
                else if (hit.transform == dugme_tecnosti)
                  {
                    Aktiviraj_Ekran(0);
                  }
                }
            }
        }
    }
    #endregion
}
