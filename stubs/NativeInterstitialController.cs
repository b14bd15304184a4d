// Stand-in for the native-ad SDK wrapper: it never has an ad, so its flags stay false and its calls only log.
using UnityEngine;

public class NativeInterstitialController : MonoBehaviour
{
	public static bool imaNativeAdInterstitial;
	public static bool imaNativeAdDreaming;
	public static bool imaVelikuSlikuNativeIntersititial;
	public static string adtitleFaceInterstitial;
	public static string adCalltoActionFaceInterstitial;
	public static string adDescriptionInterstitial;
	public static NativeInterstitialController NIControl;

	public Texture2D logoNativeInterstitialFullscreen;
	public Texture2D textureNativeInterstitialFullscreen;

	void Awake()
	{
		NIControl = this;
	}

	public void Ukljuci()
	{
		Debug.Log("NativeInterstitial: Ukljuci, no ad");
	}

	/// <summary>
	/// False: there is no ad to tie the views to.
	/// </summary>
	public bool RegisterAssetsNativeInterstitialFullscreen(GameObject ctaButton, GameObject logo, GameObject headline, GameObject description, GameObject largeImage, GameObject adChoice)
	{
		Debug.Log("NativeInterstitial: RegisterAssets, no ad");
		return false;
	}

	public void OtvoriNativeAd()
	{
		Debug.Log("NativeInterstitial: OtvoriNativeAd, no ad");
	}

	public void KlikNaAdchoice()
	{
		Debug.Log("NativeInterstitial: KlikNaAdchoice, no ad");
	}

	public void UgasiDijaloge()
	{
		Debug.Log("NativeInterstitial: UgasiDijaloge, no ad");
	}
}
