/*
 * Steps through three tutorial pages that are shown one at a time, and hides the start menu while
 * the tutorial is active. Back on page 1, or Forward on page 3, returns to the menu and disables
 * this object. Forward from page 3 also reactivates page 1, so the next opening starts there.
 * Escape works like Back.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    public GameObject Tutorial1;
    public GameObject Tutorial2;
    public GameObject Tutorial3;
    public GameObject DugmeBack;
    public GameObject DugmeForw;
    public GameObject HolderZaTekstove;
    public GameObject HolderPrviMeni;

    // Use this for initialization
    void Start () {
		
	}

    void OnEnable()
    {
        HolderPrviMeni.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonUp(0))
        {
			
			RaycastHit Klik;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out Klik))
			{
				if(Klik.transform == DugmeBack.transform)
                {
						if(Tutorial1.activeSelf)
						{
							HolderPrviMeni.SetActive(true);
							this.gameObject.SetActive(false);
						}else if(Tutorial2.activeSelf)
						{
							Tutorial2.SetActive(false);
							Tutorial1.SetActive(true);
						}else if(Tutorial3.activeSelf)
						{
							Tutorial2.SetActive(true);
							Tutorial3.SetActive(false);
						}

					// The click sound plays for every Back or Forward hit, even when no page
					// changes.
					GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 1);
				}

				if(Klik.transform == DugmeForw.transform)
                {
						if(Tutorial1.activeSelf)
						{
							Tutorial2.SetActive(true);
							Tutorial1.SetActive(false);
						}else if(Tutorial2.activeSelf)
						{
							Tutorial2.SetActive(false);
							Tutorial3.SetActive(true);
						}else if(Tutorial3.activeSelf)
						{
							Tutorial1.SetActive(true);
							Tutorial3.SetActive(false);
							HolderPrviMeni.SetActive(true);
							this.gameObject.SetActive(false);
						}
					GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk", 1);
				}
			}
		}

		// The guard stops Escape while a native interstitial is on screen.
		if(Input.GetKeyUp(KeyCode.Escape) && !Podesavanja.NativeInterstitialOn)
        {
			if(Tutorial1.activeSelf)
				{
					HolderPrviMeni.SetActive(true);
					this.gameObject.SetActive(false);
				}else if(Tutorial2.activeSelf)
				{
					Tutorial2.SetActive(false);
					Tutorial1.SetActive(true);
				}else if(Tutorial3.activeSelf)
				{
					Tutorial2.SetActive(true);
					Tutorial3.SetActive(false);
				}
			}
		}
}
