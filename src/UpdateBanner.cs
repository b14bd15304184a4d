using UnityEngine;
using System.Collections;

public class UpdateBanner : MonoBehaviour {

    /// <summary>
    /// This static starts at 0 each launch and lasts across scene loads within the session.
    /// </summary>
    public static int brojUlazaka = 0;

    void Start () {
        StartCoroutine(ProveriUpdatePosle(5f));
    }

    IEnumerator ProveriUpdatePosle(float vreme)
    {
        yield return new WaitForSeconds(vreme);
        Debug.Log("ProveriUpdatePosle(float 5)");
        // The check runs only when the saved entry count is above the counter, which is then
        // brought level, so it runs once per launch.
        if (brojUlazaka < PlayerPrefs.GetInt("broj_ulazaka_u_igru", 0))
        {
            ProveriUpdate();
        }
        brojUlazaka = PlayerPrefs.GetInt("broj_ulazaka_u_igru", 0);
    }

    void ProveriUpdate()
    {
        Komunikacija.Sistem.ProveriUpdate();
    }

    public void ImaUpdate()
    {
        // Child 0 holds the banner that is shown or hidden.
        transform.GetChild(0).gameObject.SetActive(true);
    }

    public void NemaUpdate()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
