/*
 * Holds settings and screen data in static fields that any script can read. Before Awake runs,
 * they hold their initializer values. Awake keeps the screen awake, raises the frame-rate target,
 * and loads the sound, notification, widget and double-coin flags from PlayerPrefs. It then sorts
 * the screen's aspect ratio into one of five classes and turns the screen corners into world
 * points.
 */
using UnityEngine;
public class Podesavanja : MonoBehaviour {
	public static bool telefon;
	public static int varijanta_aspect_ratia = 1;
	
	
	public static Vector3 Donje_Levo_Cose = new Vector3(0,0,0);
	public static Vector3 Gornje_Desno_Cose = new Vector3(0, 0, 0);

	public static Vector3 Gornje_Levo_Cose = new Vector3(0, 0, 0);
	public static Vector3 Donje_Desno_Cose = new Vector3(0, 0, 0);
	
	public static  bool sound_on = true;
	public static  bool notifications_on = true;
	public static bool widget_on = false;

	public static bool AmazonLegal = true;

	public static bool DoubleCoins = false;
	public static bool SpecialOffer = false;

	public static bool NativeInterstitialOn = false;
	
	
	public static void ColorLog(string s, Color c){
		
	}


	void Awake() {
		
		
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 300;

		// Each flag follows the same rule: a missing key is written with its default (sound and
		// notifications 1, widget and double coins 0), a stored 1 means true, and any other stored
		// value means false.
		if (!PlayerPrefs.HasKey("sound_on")) {
			PlayerPrefs.SetInt ("sound_on", 1);
			sound_on = true;
		}

		else if (PlayerPrefs.GetInt ("sound_on") == 1) {
			sound_on = true;
		}

		else {
			sound_on = false;
		
		}



		if (!PlayerPrefs.HasKey("notifications_on")) {
			PlayerPrefs.SetInt ("notifications_on", 1);
			notifications_on = true;
		}
		
		else if (PlayerPrefs.GetInt ("notifications_on") == 1) {
			notifications_on = true;
		}
		
		else {
			notifications_on = false;
		}



		if (!PlayerPrefs.HasKey("widget_on")) {
			PlayerPrefs.SetInt ("widget_on", 0);
			widget_on = false;
		}

		else if (PlayerPrefs.GetInt ("widget_on") == 1) {
			widget_on = true;
		}

		else {
			widget_on = false;

		}



		if (!PlayerPrefs.HasKey("double_coins")) {
			PlayerPrefs.SetInt ("double_coins", 0);
			DoubleCoins= false;
		}
		
		else if (PlayerPrefs.GetInt ("double_coins") == 1) {
			DoubleCoins = true;
		}
		
		else {
			DoubleCoins = false;
			
		}



		telefon = true;
		
		
		
		
		int x=Screen.width;
		int y=Screen.height;
		
		
		// Height over width sorts screens into classes 1 to 5, tallest first: 1080x1920 gives 1.78
		// (class 1), 768x1280 gives 1.67 (class 2), and 1536x2048 gives 1.33 (class 5).
		float aspect_ratio=((float)y / (float)x);
		if (aspect_ratio > 1.71f) {
						varijanta_aspect_ratia = 1;
				}
		
		else if (aspect_ratio > 1.61f) { 
			varijanta_aspect_ratia=2;
		} 

		else if (aspect_ratio > 1.51f) {
			varijanta_aspect_ratia=3;
		} 
		
		else if (aspect_ratio > 1.41f) {
			varijanta_aspect_ratia=4;
		} 
		
		else  {
			varijanta_aspect_ratia=5;
		} 
		
		
		
		
		// Screen pixels (0,0) and (width,height) go through the main camera to the bottom-left and
		// top-right world corners. The other two corners take their x and y from these and keep z
		// at 0.
		Vector3 dl= new Vector3(0,0,0);
		Donje_Levo_Cose = Camera.main.ScreenToWorldPoint(dl);
		
		Vector3 gd  = new Vector3(Screen.width,Screen.height,0);
		Gornje_Desno_Cose=Camera.main.ScreenToWorldPoint(gd);


		Gornje_Levo_Cose.x = Donje_Levo_Cose.x;
		Gornje_Levo_Cose.y = Gornje_Desno_Cose.y;

		Donje_Desno_Cose.x = Gornje_Desno_Cose.x;
		Donje_Desno_Cose.y = Donje_Levo_Cose.y;
	}
}
