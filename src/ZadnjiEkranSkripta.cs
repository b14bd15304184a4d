/*
 * Runs the photo screen: on enable it hides chosen objects, captures a screenshot into the "My Gu"
 * folder under persistentDataPath, shows it, and lays out share buttons for the apps Komunikacija
 * reports. fajlovi_ holds full paths of saved photos and trenutni_r_b_slike the one shown; paging,
 * delete and resume move that index and redraw through Prikazi_Sliku. Paging loads the incoming
 * photo into the _pom set, slides both sets, then copies the texture back to the main set. Sharing
 * draws predefinisanaTekstura over the shown photo, writes the result as a new file and passes its
 * path to Komunikacija.Sistem.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System;

public class ZadnjiEkranSkripta : MonoBehaviour {

  


    /// <summary>
    /// Objects hidden while the screenshot is taken and turned back on once it is shown.
    /// </summary>
    public GameObject[] Privremeno_Iskljuci;


	/// <summary>
	/// Material, quad and frame of the photo on screen; Prikazi_Sliku sizes slika and tabla and
	/// sets the material's texture, and Slika_Sve is what the slide animations move.
	/// </summary>
	public Material mat_slike;
    public GameObject slika;
	public GameObject tabla;
	public Transform Slika_Sve;
	public GameObject kolajder;

		

	/// <summary>
	/// Same roles for the incoming photo during a slide; after the slide Slika_Sve_pom is parked
	/// off to the side again.
	/// </summary>
	public Material mat_slike_pom;
	public GameObject slika_pom;
	public GameObject tabla_pom;
	public Transform Slika_Sve_pom;



 
		
	/// <summary>
	/// Candidate buttons for the bottom row; PostaviDugmice places the active ones from left to
	/// right in this order.
	/// </summary>
	public Transform[] dugmici;
	int[] indeksi_fajlova;
	long broj_fajlova;
    
	/// <summary>
	/// Index into fajlovi_ of the photo on screen.
	/// </summary>
	int trenutni_r_b_slike;

	Transform temp_transform;


	/// <summary>
	/// Set by Klik_na_dole_na_dugme so the next release restores that button's normal look.
	/// </summary>
	bool pustena_animacija_dugmeta;
	Transform transform_koji_se_animira;

	public Transform            dugme_sledeca_slika;
	public Transform            dugme_prethodna_slika;
	public Transform            dugme_delete;
	public Transform            dugme_photos;
	public Transform            dugme_share;
	public Transform            dugme_share_twit;
	public Transform            dugme_share_insta;

	public Transform            dugme_close;





	public GameObject TopInterfejs;


	
	public GameObject dugme_default_share;
	public Texture2D  predefinisanaTekstura;
	public Texture2D  predefinisanaTeksturaUnity;
	/// <summary>
	/// Full path of the screenshot taken in Slikaj.
	/// </summary>
	private string    putanja = string.Empty;
	
	


	/// <summary>
	/// Full paths of files whose names contain "Photo0"; the share composites are named without it,
	/// so they never appear here.
	/// </summary>
	List<string>              fajlovi_ = new List<string>();
	

	/// <summary>
	/// Path of the last composite written by CombineTextures, handed to the share calls.
	/// </summary>
	string putanjaZaSerovanje = string.Empty;

	/// <summary>
	/// If the folder already exists the list is read from disk before the new capture is appended;
	/// a newly made folder leaves the list as it stands.
	/// </summary>
	void OnEnable(){
	
		TopInterfejs.SendMessage ("Deaktiviraj_Sve_Tekstove");
		
		if (!Directory.Exists(Application.persistentDataPath+"/My Gu")) {
			Directory.CreateDirectory(Application.persistentDataPath+"/My Gu");
		}
		
		else {
			Osvezi_Listu_Slika();
		}
		
		StartCoroutine (Slikaj());
	
	}


   
	void OnApplicationPause (bool paused) {
		// Only resume, where paused is false, does any work; the list is rebuilt from the folder
		// before anything is shown.
		if (!paused) {
			Osvezi_Listu_Slika();
			
			// With no photo left the screen closes, as after deleting the last one.
			if (fajlovi_.Count == 0) {
				TopInterfejs.SendMessage ("Deaktiviraj_Slikanje");
				return;
			}
			// Shows the last entry of the list after resume.
			trenutni_r_b_slike=fajlovi_.Count-1;
				
			Prikazi_Sliku(fajlovi_[trenutni_r_b_slike],slika,tabla,mat_slike);
			
			PostaviDugmice();
		}
	}



	void Osvezi_Listu_Slika(){

		// Replaces fajlovi_ with the folder's files whose full path contains "Photo0", in the
		// order Directory.GetFiles returns them.
		string[] sviFajlovi = Directory.GetFiles(Application.persistentDataPath + @"/My Gu");
				

		fajlovi_.Clear();
		for (int i = 0; i < sviFajlovi.Length; i++) {
			if (sviFajlovi[i].Contains("Photo0")) {

					fajlovi_.Add(sviFajlovi[i]);
					Debug.Log("fajl : "+sviFajlovi[i]);
				
			}
		}
	}



	//za indeksiranje sa fajlov
	public static long DirCount(DirectoryInfo d) {
		// Counts files whose extension contains "igo", which covers both photos and share
		// composites.
		long i = 0;
		
		FileInfo[] fis = d.GetFiles();
		foreach(FileInfo fi in fis) {
			if (fi.Extension.Contains("igo")) {
				i++;
			}
		}

		
		return (i);
	}






	IEnumerator Slikaj() {
		// The listed objects are hidden first, and a fixed-update step passes before the capture
		// runs.
		for (int k = 0; k < Privremeno_Iskljuci.Length; k++) {
			Privremeno_Iskljuci[k].SetActive(false);
		}

		
		
		transform.GetChild(0).GetChild(0).GetComponent<Skriptica_za_tablu>().Idi_nazad();
		// The UTC timestamp gives each capture its own name down to the second, and the "Photo0"
		// prefix is what Osvezi_Listu_Slika filters on.
		string vreme = System.DateTime.UtcNow.ToString("HHmmssddMMMMyyyy");
        putanja = Application.persistentDataPath + "/My Gu" + "/Photo0" + vreme+".igo";
		string putanja_uredjaj="/My Gu" + "/Photo0" + vreme+".igo";
		

		yield return new WaitForFixedUpdate();
		
		
 
		

		Resources.UnloadUnusedAssets();
		if (Screen.width<800) {
			// The capture gets the path relative to persistentDataPath at scale 1, the screen's
			// own resolution; the loop below waits on the full path, so it ends only once the file
			// exists there.
			ScreenCapture.CaptureScreenshot (putanja_uredjaj,1);
		}
		else {
			ScreenCapture.CaptureScreenshot (putanja_uredjaj,1);
		}



       


		while(!File.Exists(putanja)) {
		yield return null;
		yield return null;





		}


		


		// After the file appears, a quarter second passes before the sound and another before the
		// photo is shown.
		yield return new WaitForSeconds(0.25f);

		Zvuci.mZvuci.Pusti_Zvuk_44();

		yield return new WaitForSeconds(0.25f);



		

		 
		string put;

			
			put=putanja;
			
			fajlovi_.Add(put);
			

		// The new capture is the last entry in the list and becomes the current one.
		trenutni_r_b_slike=fajlovi_.Count-1;

        Komunikacija.Sistem.OsveziGaleriju(put);

		TopInterfejs.transform.GetComponent<TopInterfejs>().Deaktiviraj_Speech_I_Think_Bubbles();
		Prikazi_Sliku(put,slika,tabla,mat_slike);

		// Turns the hidden objects back on and rebuilds the button row.
		Ukljuci_one_privremeno_iskljucene_elemente();



		 
	}
	
	/// <summary>
	/// Loads the file into a new texture and sizes the quad and frame to 6 units tall, with width
	/// set by the image's aspect; e.g. 1080x1920 gives odnos 0.5625 and width 3.375. A missing file
	/// hides slika_ instead.
	/// </summary>
	void Prikazi_Sliku(string put, GameObject slika_, GameObject tabla_, Material mat_slike_){
		Texture2D tex = null;
		

		if (File.Exists(put)) {
			
			byte[] fileData = File.ReadAllBytes(put);
			tex = new Texture2D (2, 2,  TextureFormat.RGBA32, false);  
			tex.LoadImage (fileData);  //..this will auto-resize the texture dimensions.
			
			int w=tex.width;
			int h=tex.height;
			float odnos = (float)w/(float)h;
			slika_.transform.localScale=new Vector3(6*odnos,6,0.1f);
			tabla_.transform.localScale=new Vector3(6*odnos,6,1);
			mat_slike_.mainTexture = tex;
			
		} 
		else {
			Debug.Log("ne postoji putanja if (File.Exists(put))     {");
			slika_.SetActive(false);
		}
	}


	void Ukljuci_one_privremeno_iskljucene_elemente(){
		for (int k = 0; k < Privremeno_Iskljuci.Length; k++) {
			Privremeno_Iskljuci[k].SetActive(true);
		}

		PostaviDugmice();
	}








	void Izlaz(){
		
		transform.parent.SendMessage ("Ukljuci_Sve_Sto_Je_Bilo");
	}

	

	void Update(){
		
        
        

        
        // A press records which button the ray hit and gives delete, photos and the share buttons
        // their pressed look; next, previous and close are only recorded.
        if (Input.GetMouseButtonDown(0))
		{
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{

				if (hit.transform == dugme_sledeca_slika) {
					temp_transform = dugme_sledeca_slika;
				} 

				if (hit.transform == dugme_prethodna_slika) {
					temp_transform = dugme_prethodna_slika;
				}

				if (hit.transform == dugme_delete) {
					Klik_na_dole_na_dugme(dugme_delete);
					temp_transform = dugme_delete;
				}

				if (hit.transform == dugme_photos) {
					Klik_na_dole_na_dugme(dugme_photos);
					temp_transform = dugme_photos;
				}

				if (hit.transform == dugme_share) {
					Klik_na_dole_na_dugme(dugme_share);
					temp_transform = dugme_share;
				}
				if (hit.transform == dugme_share_twit) {
					Klik_na_dole_na_dugme(dugme_share_twit);
					temp_transform = dugme_share_twit;
				}
				if (hit.transform == dugme_share_insta) {
					Klik_na_dole_na_dugme(dugme_share_insta);
					temp_transform = dugme_share_insta;
				}


				if (hit.transform == dugme_default_share.transform) {
					Klik_na_dole_na_dugme(dugme_default_share.transform);
					temp_transform = dugme_default_share.transform;
				}

				if (hit.transform == dugme_close) {
					temp_transform = dugme_close;
				}

			}
		}


		// On release the pressed look is undone first, then an action runs only if the ray hits
		// the same button the press hit, so letting go elsewhere does nothing.
		if (Input.GetMouseButtonUp(0))
		{

			if (pustena_animacija_dugmeta) {
				transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(false);
				transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(true);
				pustena_animacija_dugmeta=false;
			}

            
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{

				if(hit.transform == temp_transform)
				{
					// Paging needs at least two photos.
					if (hit.transform == dugme_sledeca_slika && fajlovi_.Count > 1) {
						Sledeca_slika(+1);
					}

					if (hit.transform == dugme_prethodna_slika && fajlovi_.Count > 1) {
						Sledeca_slika(-1);
					}
					
					if (hit.transform == dugme_delete) {
						Delete();
					}
					
					if (hit.transform == dugme_photos) {
						Photos();
					}
					
					if (hit.transform == dugme_share) {
						Share();
					}
					
					if (hit.transform == dugme_share_twit) {
						Share_Twit();
					}
					
					if (hit.transform == dugme_share_insta) {
						Share_Insta();
					}

					if (hit.transform == dugme_default_share.transform) {
						Share();
					}

					if (hit.transform == dugme_close) {
						TopInterfejs.SendMessage ("Deaktiviraj_Slikanje");
					}
				}
			
			}

		}


	}


	void Sledeca_slika(int plus_minus){
		
		// Wraps around the list: with 3 photos, +1 from index 2 goes to 0 and -1 from index 0 goes
		// to 2.
		trenutni_r_b_slike+=plus_minus;
		if (trenutni_r_b_slike >= fajlovi_.Count) {
			trenutni_r_b_slike=0;
		}
		
		else if (trenutni_r_b_slike < 0) {
			trenutni_r_b_slike=fajlovi_.Count - 1;
		}

		Prikazi_Sliku(fajlovi_[trenutni_r_b_slike],slika_pom,tabla_pom,mat_slike_pom);

		// The coroutine is stopped and started by name, so a second tap cancels a slide still
		// waiting out its 0.8 seconds.
		StopCoroutine("Animacije_Slika_Levo_Desno");
		StartCoroutine("Animacije_Slika_Levo_Desno",plus_minus);
	}



	IEnumerator Animacije_Slika_Levo_Desno(int plus_minus){
		


		// +1 slides the current photo out to the left and the incoming one in from the right; any
		// other value does the opposite.
		if (plus_minus == +1) {

			this.Slika_Sve.GetComponent<Animation>().Play("slika_na_levo");
			this.Slika_Sve_pom.GetComponent<Animation>().Play("slika_s_desna");
			
		}

		else {
			
			this.Slika_Sve.GetComponent<Animation>().Play("slika_na_desno");
			this.Slika_Sve_pom.GetComponent<Animation>().Play("slika_s_leva");
			
			
		}

		yield return new WaitForSeconds(0.8f);



		// After the slide the main set takes over the incoming texture and position, and the
		// helper set returns to local (100, 0, -4.5) for the next slide; unloading then lets the
		// texture no longer used be freed.
		mat_slike.mainTexture = mat_slike_pom.mainTexture;

		this.Slika_Sve.GetComponent<Animation>().Stop();
		this.Slika_Sve_pom.GetComponent<Animation>().Stop();

		this.Slika_Sve.transform.position = this.Slika_Sve_pom.transform.position;
		this.Slika_Sve_pom.transform.localPosition = new Vector3(100, 0, -4.5f);

		kolajder.SetActive(false);

		Resources.UnloadUnusedAssets();

	}


	void Delete(){
		// Deletes the shown file from disk and list. With one photo left the screen closes;
		// otherwise the index steps back, wrapping to the last entry, e.g. deleting index 0 of 3
		// leaves 2 photos and shows index 1.
		if (fajlovi_.Count == 1) {

			File.Delete(fajlovi_[0]);
			
			fajlovi_.RemoveAt(0);
			trenutni_r_b_slike--;
		
			TopInterfejs.SendMessage ("Deaktiviraj_Slikanje");
		}
		
		else {
			File.Delete(fajlovi_[trenutni_r_b_slike]);

			fajlovi_.RemoveAt(trenutni_r_b_slike);

			trenutni_r_b_slike--;
			
			if(trenutni_r_b_slike < 0)
			{
				trenutni_r_b_slike=fajlovi_.Count - 1;
			}


			Prikazi_Sliku(fajlovi_[trenutni_r_b_slike],slika,tabla,mat_slike);


		}

	}


	void Photos(){

	}


	void Share(){

        // Each share first builds a composite of the shown photo and predefinisanaTekstura, then
        // passes putanjaZaSerovanje; the Twitter share also passes the language index saved under
        // "setovan_indeks_jezik_a", default 0.
        SkalirajPredefinisanu(Screen.width, fajlovi_[trenutni_r_b_slike]);
        Komunikacija.Sistem.Share_Photo_FB(putanjaZaSerovanje);
	}


	void Share_Twit(){
			
		SkalirajPredefinisanu(Screen.width,fajlovi_[trenutni_r_b_slike]);
        Komunikacija.Sistem.Share_Photo_Twit(putanjaZaSerovanje, PlayerPrefs.GetInt("setovan_indeks_jezik_a", 0));
	}


	void Share_Insta(){

		SkalirajPredefinisanu(Screen.width,fajlovi_[trenutni_r_b_slike]);
        Komunikacija.Sistem.Share_Photo_Insta(putanjaZaSerovanje);
	}



	void Klik_na_dole_na_dugme(Transform dugme){
		// Under the button's child 1, child 0 is turned on and child 1 off; the release in Update
		// switches them back.
		pustena_animacija_dugmeta=true;
		transform_koji_se_animira=dugme;
		transform_koji_se_animira.GetChild(1).GetChild(0).gameObject.SetActive(true);
		transform_koji_se_animira.GetChild(1).GetChild(1).gameObject.SetActive(false);
	}

	void PostaviDugmice(){

		// The count starts at 1 for the delete button and grows by one for each share app reported
		// as installed; its button is turned on, and the buttons of apps not found are turned off.
		int broj_instaliranih = 1;
		if (Komunikacija.ima_facebook_app) {
			broj_instaliranih ++;			
			dugme_share.gameObject.SetActive(true);
		}
		
		else {
			dugme_share.gameObject.SetActive(false);
		}


		if (Komunikacija.ima_twitter_app) {
			broj_instaliranih++;
			dugme_share_twit.gameObject.SetActive(true);
		}

		else {
			dugme_share_twit.gameObject.SetActive(false);
		}
		

		if (Komunikacija.ima_instagram_app) {
			broj_instaliranih++;
			dugme_share_insta.gameObject.SetActive(true);
		}

		else {
			dugme_share_insta.gameObject.SetActive(false);
		}


		// Fills the row from the active entries of dugmici in order, so exactly broj_instaliranih
		// of them must be active.
		Transform[] vidlj_dugmici_tr = new Transform[broj_instaliranih];
		vidlj_dugmici_tr[0]=dugme_delete;
		int brojac=0;
		for(int k = 0; k < dugmici.Length; k++) { 
			if (dugmici[k].gameObject.activeInHierarchy==true) {
				vidlj_dugmici_tr[brojac]=dugmici[k];
				brojac++;
			}
		}



		// Centred layouts along y -4 for one to four buttons; e.g. two apps found give three
		// buttons at x -1.75, 0 and 1.75.
		Vector3[] pozicije_i_1= new Vector3[]{new Vector3(0, -4, 0)}; 
		Vector3[] pozicije_i_2= new Vector3[]{new Vector3(-1.2f, -4, 0),new Vector3(1.2f, -4, 0)}; 
		Vector3[] pozicije_i_3= new Vector3[]{new Vector3(-1.75f, -4, 0),new Vector3(0, -4, 0),new Vector3(1.75f, -4, 0)}; 
		Vector3[] pozicije_i_4= new Vector3[]{new Vector3(-2, -4, 0),new Vector3(-0.666f, -4, 0),new Vector3(0.666f, -4, 0),new Vector3(2, -4, 0)}; 
		
		
		Vector3[] vidlj_dugmici_pz= new Vector3[broj_instaliranih]; 
		
		
		if (broj_instaliranih == 1) {
			for(int k=0; k < broj_instaliranih; k++) {
				vidlj_dugmici_pz[k]=pozicije_i_1[k];
			}
		}
		
		if (broj_instaliranih == 2) {
			for(int k=0; k < broj_instaliranih; k++) {
				vidlj_dugmici_pz[k]=pozicije_i_2[k];
			}
		}

		if (broj_instaliranih == 3) {
			for(int k=0; k < broj_instaliranih; k++) {
				vidlj_dugmici_pz[k]=pozicije_i_3[k];
			}
		}

		if (broj_instaliranih == 4) {
			for(int k=0; k < broj_instaliranih; k++) {
				vidlj_dugmici_pz[k]=pozicije_i_4[k];
			}
		}
		
		for(int k=0; k < broj_instaliranih; k++) {
			vidlj_dugmici_tr[k].transform.localPosition=vidlj_dugmici_pz[k];
		}
		
		// The default share button stays hidden whatever apps are found.
		dugme_default_share.SetActive(false);
		
	}



	
	void SkalirajPredefinisanu(int novaSirina, string putanjaslike){
		// Keeps the overlay's aspect at the new width: a 1000x500 texture at width 1080 gives
		// height 540. The resize is skipped when the width already matches.
		float aspekt = (float)predefinisanaTekstura.height/ (float) predefinisanaTekstura.width;
		float novaVisinaSvuDa =  aspekt * (float)novaSirina;
		
		if(predefinisanaTekstura.width != novaSirina)
		{
            Debug.Log("skalira predefinisanu");
			TextureScale.Bilinear(predefinisanaTekstura, novaSirina, (int)novaVisinaSvuDa);
		}
		
		ScrenShoot(putanjaslike);
		
	}
	
	
	void ScrenShoot(string putanjaPrikazane){
		Texture2D tex = null;
		
		
		
		// LoadImage sets the texture to the file's size, while CombineTextures indexes it with the
		// screen's size, which a scale-1 capture has.
		byte[] fileData = File.ReadAllBytes(putanjaPrikazane);
		tex = new Texture2D (Screen.width, Screen.height,  TextureFormat.RGBA32, false);  
		tex.LoadImage (fileData);  //..this will auto-resize the texture dimensions.
		tex.Apply();
		CombineTextures(predefinisanaTekstura, tex);
		Destroy(tex);
		
	}



	void CombineTextures(Texture2D predefinisana, Texture2D screen){

		 Debug.Log("CombineTextures");
		// Draws the overlay into the photo's pixel array: opaque overlay pixels replace the
		// photo's, and any with alpha below 1 add 0.3 to the photo's red, green and blue instead.
		// Rows count from the bottom as GetPixels returns them, so with a screen 1920 high and an
		// overlay 1000 high, visinaPomerena is -460 and the row offset 960 - 500 - 460 is 0,
		// putting the overlay on the bottom edge; when the overlay is screen-wide the column
		// offset is 0 as well.
		int nulteVisine = 0;
		
		
		
		Texture2D finalna = new Texture2D(Screen.width,Screen.height,  TextureFormat.RGBA32, true);
		int visinaPomerena = -((finalna.height-predefinisana.height)/2);
		
		
		Color[] all_pixels_screen = screen.GetPixels();
		Color[] all_pixels_predef = predefinisana.GetPixels();
		
		
		Color semitransperent = new Color(1-0.7f, 1-0.7f, 1-0.7f, 1);
		for (int i = 0; i<predefinisana.height; i++) {
			for (int j = 0; j < predefinisana.width; j++) {
				
				if (all_pixels_predef [j + (i * predefinisana.width)].a < 1) {
					all_pixels_screen [(finalna.width / 2)-(predefinisana.width / 2) + nulteVisine  + j + finalna.width * ((finalna.height / 2) - (predefinisana.height / 2) + visinaPomerena + i)] = semitransperent + all_pixels_screen [(finalna.width / 2)-(predefinisana.width / 2) + nulteVisine  + j + finalna.width * ((finalna.height / 2) - (predefinisana.height / 2) + visinaPomerena + i)];
				} 

				else {
					all_pixels_screen [(finalna.width / 2)-(predefinisana.width / 2) + nulteVisine  + j + finalna.width * ((finalna.height / 2) - (predefinisana.height / 2) + visinaPomerena + i)] = all_pixels_predef [j + i * predefinisana.width];
				}
			}
		}
		
		finalna.SetPixels (all_pixels_screen);
		finalna.Apply ();
		
		// The result is saved as PNG bytes under a local-time name without "Photo0", which keeps
		// it out of fajlovi_, and its path is kept for sharing.
		var imageBytes = finalna.EncodeToPNG ();
		Destroy (finalna);
		
		string filePath = Path.Combine (Application.persistentDataPath + "/My Gu/", DateTime.Now.ToString ("yyyy-MM-dd-HHmmss") + ".igo");
		Debug.Log(filePath);
		File.WriteAllBytes (filePath, imageBytes);
		putanjaZaSerovanje = filePath;
		
	}
}
