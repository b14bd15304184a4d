/*
 * Runs a 30-minute timed offer. On enable, ProveraPonude either starts a new offer when
 * spec_offer_setuj is 1 or resumes from the saved expiry. Casovnik then counts Razlika down once a
 * second and writes minutes:seconds to four text meshes. At zero it clears spec_offer_aktivan and
 * deactivates this object. Returning from pause recomputes the time from the saved expiry. A press
 * and release on the offer button plays a sound and opens the dialog.
 */
using UnityEngine;

public class SpecialOffers : MonoBehaviour
{
    public GameObject SpecialOffersDugme;
    public GameObject SpecialOffersDijalog;

    public TextMesh vreme;

    public TextMesh vreme_shop_1;
    public TextMesh vreme_shop_2;
    public TextMesh vreme_shop_3;

    /// <summary>
    /// Remaining offer time; ProveraPonude sets it and each Casovnik tick takes Klik off it.
    /// </summary>
    System.TimeSpan Razlika = new System.TimeSpan();
    /// <summary>
    /// One second, matching the InvokeRepeating interval.
    /// </summary>
    System.TimeSpan Klik = new System.TimeSpan(0, 0, 1);

    private void OnEnable()
    {
        ProveraPonude();
        // The first tick comes after one second; OnDisable cancels the repeat, so enabling again
        // does not stack a second one.
        InvokeRepeating("Casovnik", 1f, 1f);
    }

    private void ProveraPonude()
    {
        if (PlayerPrefs.GetInt("spec_offer_setuj", 0) == 1)
        {
            // Levels above 15 send one event name, and level 15 and below send the other.
            if (Leveli_Glavna.trenutni_nivo > 15)
            {
                Komunikacija.Sistem.Eventi("velikapromocija30");
            }
            else
            {
                Komunikacija.Sistem.Eventi("malapromocija30");
            }

            // Clearing the flag sends later enables and resumes down the else branch, which reads
            // the saved expiry instead of restarting the offer.
            PlayerPrefs.SetInt("spec_offer_setuj", 0);

            System.DateTime vremeIsteka = System.DateTime.Now.AddSeconds(30 * 60);

            // ToBinary keeps the DateTime kind, so FromBinary below restores the same local time.
            PlayerPrefs.SetString("VremeIstekaPonude", vremeIsteka.ToBinary().ToString());

            Razlika = new System.TimeSpan(0, 0, 30 * 60);

            // 30 * 60 seconds gives Minutes 30 and Seconds 0, shown as "30:0"; seconds are not
            // zero-padded.
            vreme.text = Razlika.Minutes.ToString() + ":" + Razlika.Seconds.ToString();

            vreme_shop_1.text = vreme.text;
            vreme_shop_2.text = vreme.text;
            vreme_shop_3.text = vreme.text;

            SpecialOffersDugme.SetActive(true);
        }
        else
        {
            // With no saved expiry the default is the current time, so the difference comes out
            // zero or negative and the offer ends at once.
            long temp = System.Convert.ToInt64(PlayerPrefs.GetString("VremeIstekaPonude", System.DateTime.Now.ToBinary().ToString()));

            System.DateTime vremeIsteka = System.DateTime.FromBinary(temp);

            // E.g. an expiry 12 minutes 40 seconds from now gives "12:40".
            Razlika = vremeIsteka.Subtract(System.DateTime.Now);

            if (Razlika.TotalSeconds > 0)
            {
                vreme.text = Razlika.Minutes.ToString() + ":" + Razlika.Seconds.ToString();

                vreme_shop_1.text = vreme.text;
                vreme_shop_2.text = vreme.text;
                vreme_shop_3.text = vreme.text;

                SpecialOffersDugme.SetActive(true);
            }
            else
            {
                // Marks the offer inactive in saved preferences before hiding this object.
                PlayerPrefs.SetInt("spec_offer_aktivan", 0);

                gameObject.SetActive(false);

                return;
            }
        }
    }

    /// <summary>
    /// Ends the offer the same way as the expired branch of ProveraPonude.
    /// </summary>
    void DeaktivirajSpecialOffer()
    {
        PlayerPrefs.SetInt("spec_offer_aktivan", 0);

        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        CancelInvoke("Casovnik");
    }

    void Casovnik()
    {
        // With 1 second left, this tick reaches 0 and ends the offer instead of showing "0:0".
        Razlika = Razlika.Subtract(Klik);

        if (Razlika.TotalSeconds <= 0)
        {
            SpecialOffersDugme.SetActive(false);

            PlayerPrefs.SetInt("spec_offer_aktivan", 0);

            gameObject.SetActive(false);

            return;
        }

        vreme.text = Razlika.Minutes.ToString() + ":" + Razlika.Seconds.ToString();

        vreme_shop_1.text = vreme.text;
        vreme_shop_2.text = vreme.text;
        vreme_shop_3.text = vreme.text;
    }

    void OnApplicationPause(bool paused)
    {
        // Ticks do not run while the app is paused, so on resume the remaining time is recomputed
        // from the saved expiry.
        if(!paused)
        {
            ProveraPonude();
        }
    }

    void AktivirajDijalog()
    {
        SpecialOffersDijalog.SetActive(true);
    }

    Transform temp_transform;

    /// <summary>
    /// Shows children 0 and 2 of the button's second child and hides child 1; the mouse-up branch
    /// of Update reverses 0 and 1 while pustena_animacija_dugmeta is set.
    /// </summary>
    void Klik_na_dole_na_dugme(Transform dugme)
    {
        pustena_animacija_dugmeta = true;
        transform_koji_se_animira = dugme;



        transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(true);
        transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(false);
        transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
    }

    Transform transform_koji_se_animira;
    bool pustena_animacija_dugmeta;

    void Update()
    {
        // A press on the offer button is remembered, and the release opens the dialog only if it
        // lands on that same transform.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == SpecialOffersDugme.transform)
                {
                    temp_transform = SpecialOffersDugme.transform;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
                transform_koji_se_animira.GetChild(1).GetChild(2).gameObject.SetActive(true);
                pustena_animacija_dugmeta = false;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == SpecialOffersDugme.transform)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_8_();
                        AktivirajDijalog();
                        return;
                    }
                }
            }
        }
    }
}
