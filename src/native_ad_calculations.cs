/*
 * Shows a full-screen native interstitial ad. When enabled, it copies text, logo and large image
 * from NativeInterstitialController's static fields and registers these views with the controller.
 * It also pauses time after 0.1 s and places a thin box collider in front of the main camera so
 * physics raycasts, such as the piano's, hit it instead of the scene. While setBounds is set,
 * Update sizes the large image once, waiting for a nonzero canvas when a large image is expected.
 * Escape or a failed registration asks the controller to close its dialogs. Disabling reports the
 * end, removes the collider and restores time scale 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class native_ad_calculations : MonoBehaviour {
	public bool nativeDialog;
    public RectTransform canvasRect;
    private float screenMaxHeight;
	public RawImage native_ad_largeImage_source;
	public RawImage native_ad_largeImage;
	public Image native_ad_logoImage;
	public RectTransform native_ad_contentWrapper;
	public Text native_ad_headline;
	public Text native_ad_description;
	public Text native_ad_callToAction;
    public GameObject ctaButton;
    public GameObject adChoiceBtn;
    public Transform nativeInterstitialKontroler;

    /// <summary>
    /// Added to the main camera object; it is replaced on each enable and each scene load.
    /// </summary>
    BoxCollider blockingCollider;

    private bool setBounds;
    // Use this for initialization
    void Start () {
        
        
        
    }

    private void OnEnable()
    {
        // A new scene can bring a different main camera, so OnSceneLoaded adds the collider again.
        SceneManager.sceneLoaded += OnSceneLoaded;

        PodesiNativeAd();

        // Cancelling first keeps repeated enables from queueing more than one pause.
        CancelInvoke("PodesiTimeSkale");
        Invoke("PodesiTimeSkale", 0.1f);

        if (blockingCollider != null)
        {
            Destroy(blockingCollider);
        }
        blockingCollider = Camera.main.gameObject.AddComponent<BoxCollider>();
        // The collider is a square twice the orthographic size on each side and 0.1 deep, set just
        // beyond the near clip plane; e.g. orthographicSize 5 gives 10 x 10 x 0.1.
        blockingCollider.size = new Vector3(Camera.main.orthographicSize * 2, Camera.main.orthographicSize * 2, 0.1f);
        blockingCollider.center = new Vector3(0, 0, Camera.main.nearClipPlane + 0.1f);

        // The piano screen reads this flag to ignore Escape while the ad is up.
        Podesavanja.NativeInterstitialOn = true;
    }
    

    void PodesiTimeSkale()
    {
        Time.timeScale = 0;
    }


    private void OnDisable()
    {
        Komunikacija.Sistem.KrajNativeInterstitial();
        SceneManager.sceneLoaded -= OnSceneLoaded;
        // Cancels a pause still pending, so it cannot follow the reset of time scale to 1.
        CancelInvoke("PodesiTimeSkale");

        Destroy(blockingCollider);
        Time.timeScale = 1;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (blockingCollider != null)
        {
            Destroy(blockingCollider);
        }
        blockingCollider = Camera.main.gameObject.AddComponent<BoxCollider>();
        blockingCollider.size = new Vector3(Camera.main.orthographicSize * 2, Camera.main.orthographicSize * 2, 0.1f);
        blockingCollider.center = new Vector3(0, 0, Camera.main.nearClipPlane + 0.1f);

    }
    

    void PodesiNativeAd()
    {
        native_ad_headline.text = NativeInterstitialController.adtitleFaceInterstitial;
        native_ad_callToAction.text = NativeInterstitialController.adCalltoActionFaceInterstitial;
        native_ad_description.text = NativeInterstitialController.adDescriptionInterstitial;

        if (NativeInterstitialController.imaNativeAdInterstitial)
        {
            native_ad_logoImage.gameObject.SetActive(true);
            // The sprite covers the whole logo texture, with its pivot at the centre.
            native_ad_logoImage.sprite = Sprite.Create(NativeInterstitialController.NIControl.logoNativeInterstitialFullscreen, new Rect(0.0f, 0.0f, NativeInterstitialController.NIControl.logoNativeInterstitialFullscreen.width, NativeInterstitialController.NIControl.logoNativeInterstitialFullscreen.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            native_ad_logoImage.gameObject.SetActive(false);
        }

        native_ad_largeImage.texture = NativeInterstitialController.NIControl.textureNativeInterstitialFullscreen;


        // Sizing waits for Update, because the canvas may have zero size right after enabling.
        setBounds = true;

        // If the controller rejects the views, the ad is closed at once.
        if (!NativeInterstitialController.NIControl.RegisterAssetsNativeInterstitialFullscreen(ctaButton,
                                                                                   native_ad_logoImage.gameObject,
                                                                                   native_ad_headline.gameObject,
                                                                                   native_ad_description.gameObject,
                                                                                   native_ad_largeImage.gameObject,
                                                                                   adChoiceBtn))
        {

            SkloniNativeAD("sss");
        }
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Time scale goes back to 1 first, because WaitForSeconds uses scaled time and would
            // never finish at 0.
            Time.timeScale = 1;
            StartCoroutine("UgasiNativeNaBackDugme");
        }

        if (setBounds)
        {
            if (NativeInterstitialController.imaVelikuSlikuNativeIntersititial)
            {
                if (canvasRect.rect.width != 0)
                {
                    if (canvasRect.rect.height != 0)
                    {
                        setBounds = false;
                        setNativeAdBounds();
                    }
                }
            }
            else
            {
                setBounds = false;
                setNativeAdBounds();
            }
        }
    }

    IEnumerator UgasiNativeNaBackDugme()
    {
        yield return new WaitForSeconds(.1f);
        SkloniNativeAD("sss");
    }

    void setNativeAdBounds()
    {
        // The image is fitted into a 1536 by 642 area, with an aspect of about 2.39. A 1200x628
        // image (aspect 1.91) is narrower, so it gets height 642 and width (int)(642 * 1.91) =
        // 1226. A 2000x500 image (aspect 4) gets width 1536 and height 384.
        float screenMaxWidth = 1536;
        float screenScaler = 642.0f;
        float mainScreenScaler = screenMaxWidth / screenScaler;
        float adAspect = (float)NativeInterstitialController.NIControl.textureNativeInterstitialFullscreen.width / (float)NativeInterstitialController.NIControl.textureNativeInterstitialFullscreen.height;

        float usedHeigth = screenScaler;

        if (adAspect < mainScreenScaler)
        {
            int adWidth = (int)(screenScaler * adAspect);
            native_ad_largeImage.GetComponent<RectTransform>().sizeDelta = new Vector2(adWidth, screenScaler);
            usedHeigth = screenScaler;
        }
        else
        {
            int adHeight = (int)(screenMaxWidth / adAspect);
            native_ad_largeImage.GetComponent<RectTransform>().sizeDelta = new Vector2(screenMaxWidth, adHeight);
            usedHeigth = adHeight;
        }

    }

    /// <summary>
    /// These handlers ignore arg and forward to the NativeInterstitialController on
    /// nativeInterstitialKontroler.
    /// </summary>
    public void OtvoriNativeAD(string arg)
    {
        nativeInterstitialKontroler.GetComponent<NativeInterstitialController>().OtvoriNativeAd();
    }

    public void OtvoriAdChoice(string arg)
    {
        nativeInterstitialKontroler.GetComponent<NativeInterstitialController>().KlikNaAdchoice();
    }
    public void SkloniNativeAD(string arg)
    {
        nativeInterstitialKontroler.GetComponent<NativeInterstitialController>().UgasiDijaloge();
    }

}
