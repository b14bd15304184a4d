/*
 * Turns mouse or touch input into two things: a horizontally scrolling strip of buttons, and taps
 * on that strip and on a few fixed buttons. Each tap is forwarded to the parent object via
 * SendMessage. A press is first treated as a possible click. Moving more than granica_za_klik in
 * any direction turns it into a drag, and releasing a drag starts a coasting phase that slows down
 * and snaps to slot positions spaced korak apart. Setuj_Vrednosti has to run before any dragging,
 * because it sets the spacing and the left end that every later step uses.
 */
using UnityEngine;

public class Slajder_i_Kliker : MonoBehaviour {
	public Transform objekat_koji_se_pomera, parent_od_dugmica, pozadina_za_kliktanje;
	private float korak;
	private float levo_kraj,desno_kraj;
	private float razlika_po_x,razlika_po_y;
	private float brzina_kretanja;
	/// <summary>
	/// bool_prst_dole is true while a press on the strip or its background is held. bool_prst_gore
	/// is true while the strip coasts after release, and it is cleared once the strip settles.
	/// </summary>
	private bool bool_prst_dole;
	private bool bool_prst_gore;
	public Transform dugme_ok, dugme_back, dugme_Unlock, dugme_Get_It_Sivo, dugme_Get_It_Zeleno;
	private Transform temp_transform;
	private bool potencijalni_klik;
	private Vector3 pocetna_pozicija_misa,trenutna_pozicija_misa,pocetna_pozicija_objekta_koji_se_pomera,trenutna_pozicija_objekta_koji_se_pomera,krajnja_pozicija_objekta_koji_se_pomera,temp_pozicija_misa,granica_pozicije;
	private float zadnja_zabelezena_pozicija;
	private bool prosao_kroz_petlju;
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;
	private float granicna_brzina = 2F;
	private bool prethodno_isao_na_desno = true;
	private float granica_za_klik = 0.3F;

	/// <summary>
	/// The strip's buttons must keep GetChild(1).GetChild(0) as the press highlight and
	/// GetChild(1).GetChild(2) as the selection mark, or these lookups throw.
	/// </summary>
	private void Prst_Dole_Na_Dugme(int indeks){
		parent_od_dugmica.GetChild (indeks).GetChild(1).GetChild(0).gameObject.SetActive (true);
	}

	private void Prst_Gore_Dugme(){
		for (int i=0; i<parent_od_dugmica.childCount; i++) {
			parent_od_dugmica.GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(false);
		}
	}

	public void Dugme_Selektovano(int indeks){
		parent_od_dugmica.GetChild(indeks).GetChild(1).GetChild(2).gameObject.SetActive(true);
	}

	public void Deselektuj_Sve_Dugmice(){
		for (int i=0; i<parent_od_dugmica.childCount; i++) {
			parent_od_dugmica.GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Stores the pressed fixed button in temp_transform. On release, the click only counts if the
	/// ray hits this same transform again.
	/// </summary>
	private void Klik_na_dole_na_dugme(Transform dugme){
		pustena_animacija_dugmeta = true;
		transform_koji_se_animira = dugme;
		temp_transform = dugme;
	}

	private void Kliknuto_Dugme(int indeks_dugmeta){
		Zvuci.mZvuci.Pusti_Zvuk_8_();
		Deselektuj_Sve_Dugmice ();
		// SendMessage calls the method of this name on every component of the parent object.
		base.transform.parent.SendMessage ("Kliknuto_Dugme", indeks_dugmeta);
	}

	private void Kliknuto_OK(){
		Zvuci.mZvuci.Pusti_Zvuk_8_();
		Deselektuj_Sve_Dugmice ();
		base.transform.parent.SendMessage ("Kliknuto_OK");
	}

	private void Kliknuto_Back(){
		Zvuci.mZvuci.Pusti_Zvuk_8_();
		Deselektuj_Sve_Dugmice ();
		base.transform.parent.SendMessage ("Kliknuto_Back");
	}

	private void Kliknuto_Unlock(){
		base.transform.parent.SendMessage ("Kliknuto_Unlock");
	}

	private void Kliknuto_Get_It_Sivo(){
		base.transform.parent.SendMessage ("Kliknuto_Get_It_Sivo");
	}

	private void Kliknuto_Get_It_Zeleno(){
		base.transform.parent.SendMessage ("Kliknuto_Get_It_Zeleno");
	}
	
	/// <summary>
	/// Setuj_Vrednosti places the strip at this stored x, so this call has to come first for a
	/// saved position to be restored.
	/// </summary>
	private void Zadnja_pozicija(float poz_x){
		zadnja_zabelezena_pozicija = poz_x;
	}

	/// <summary>
	/// Aspect ratio variants outside 1–5 leave korak unchanged.
	/// </summary>
	private void Setuj_Vrednosti(int broj_elemenata){
		if(Podesavanja.varijanta_aspect_ratia == 5){
			korak = 2.5F;
		}else if(Podesavanja.varijanta_aspect_ratia == 4){
			korak = 2.2F;
		}else if(Podesavanja.varijanta_aspect_ratia == 3){
			korak = 2.04F;
		}else if(Podesavanja.varijanta_aspect_ratia == 2){
			korak = 1.88F;
		}else if(Podesavanja.varijanta_aspect_ratia == 1){
			korak = 1.88F;
		}
		
		// Integer division happens before scaling. For example, with 9 elements and korak 2.2,
		// (9-5)/2 = 2, so the left end is -4.4. With 8 elements, (8-5)/2 = 1, giving -2.2. With
		// fewer than 5 elements, a positive result is clamped to 0.
		levo_kraj = -((broj_elemenata-5)/2)*korak;
		if(levo_kraj > 0){
			levo_kraj = 0;
		}

		// All three tracked positions are set to the restored position, so neither coasting nor
		// dragging starts from a stale target.
		objekat_koji_se_pomera.localPosition = new Vector3 (zadnja_zabelezena_pozicija,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
	}
	
	private void Update () {
		if(Input.GetMouseButtonDown(0)){
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray,out hit)){
				// The loop runs one step past the last child. That extra step tests the background
				// collider, so a drag can also start from empty space.
				for(int i=0;i<parent_od_dugmica.childCount+1;i++){
					if(i<parent_od_dugmica.childCount){
						if(hit.transform == parent_od_dugmica.GetChild(i)){
							// A press during coasting does not mark a new potential click, so it
							// only catches the strip.
							if(!bool_prst_gore){
								potencijalni_klik = true;
								Prst_Dole_Na_Dugme (i);
							}
							
							bool_prst_dole = true;
							bool_prst_gore = false;
							
							pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							razlika_po_x = 0;
							razlika_po_y = 0;
						}
					}else{
						if(hit.transform == pozadina_za_kliktanje){
							if(!bool_prst_gore){
								potencijalni_klik = true;
							}
							
							bool_prst_dole = true;
							bool_prst_gore = false;
							
							pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							razlika_po_x = 0;
							razlika_po_y = 0;
						}
					}
				}
				
				if(hit.transform == dugme_ok){
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(dugme_ok);
				}else if(hit.transform == dugme_back){
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(dugme_back);
				}else if(hit.transform == dugme_Unlock){
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(dugme_Unlock);
				}else if(hit.transform == dugme_Get_It_Sivo){
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(dugme_Get_It_Sivo);
				}else if(hit.transform == dugme_Get_It_Zeleno){
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(dugme_Get_It_Zeleno);
				}
			}
		}else if(Input.GetMouseButtonUp(0)){
			// Every press highlight is cleared on release, whatever was hit.
			Prst_Gore_Dugme();

			if(pustena_animacija_dugmeta){
				// Resetting the time to 0 restarts the bounce even if it is already playing.
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}

			// A press that never moved past the click threshold counts as a tap on a strip button,
			// but only if the release ray hits that button.
			if(bool_prst_dole && potencijalni_klik){
				bool_prst_dole = false;
				bool_prst_gore = true;

				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				// Check if the ray intersects any colliders.
				// It's important to understand the ray is cast forward into the scene
				// from the camera's position, thus only positions in front of the camera
				// can possibly intersect the ray.
				if (Physics.Raycast(ray,out hit)){
					
					for(int i=0;i<parent_od_dugmica.childCount;i++){
						if(i<parent_od_dugmica.childCount){
							if(hit.transform == parent_od_dugmica.GetChild(i)){
								Kliknuto_Dugme(i);
							}
						}
					}
				}
			}else if(bool_prst_dole){
				prosao_kroz_petlju = false;
				// The release velocity is the gap between the drag target and the lagging actual
				// position, divided by the frame time. For example, target 1.0, actual 0.8 and
				// deltaTime 0.02 give 0.05*0.2/0.02 = 0.5, so the coast target becomes 1.3.
				brzina_kretanja = 0.05F*(trenutna_pozicija_objekta_koji_se_pomera.x - objekat_koji_se_pomera.localPosition.x) / Time.deltaTime;
		
				bool_prst_dole = false;
				bool_prst_gore = true;


				// A release past an end sends the strip back to that end at a fixed speed,
				// regardless of the fling.
				if(objekat_koji_se_pomera.localPosition.x < levo_kraj){
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
					brzina_kretanja = 0.1F;
				}else if(objekat_koji_se_pomera.localPosition.x > desno_kraj){
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
					brzina_kretanja = -0.1F;
				}else{
					krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
				}


				// Records the direction of the fling. A zero velocity leaves the previous
				// direction in place, and the snap step later reads it.
				if(brzina_kretanja > 0){
					prethodno_isao_na_desno = false;
				}else if(brzina_kretanja < 0){
					prethodno_isao_na_desno = true;
				}

			}else if(potencijalni_klik){

				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				// Check if the ray intersects any colliders.
				// It's important to understand the ray is cast forward into the scene
				// from the camera's position, thus only positions in front of the camera
				// can possibly intersect the ray.
				if (Physics.Raycast(ray,out hit)){
					// Fixed buttons fire only when press and release land on the same button.
					if(hit.transform == temp_transform){
						if(hit.transform == dugme_ok){
							Kliknuto_OK();
						}else if(hit.transform == dugme_back){
							Kliknuto_Back();
						}else if(hit.transform == dugme_Unlock){
							Kliknuto_Unlock();
						}else if(hit.transform == dugme_Get_It_Sivo){
							Kliknuto_Get_It_Sivo();
						}else if(hit.transform == dugme_Get_It_Zeleno){
							Kliknuto_Get_It_Zeleno();
						}
					}
				}
			}
		}else if(bool_prst_dole){
		
			trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			if(potencijalni_klik){
				// Any movement beyond 0.3 world units on either axis cancels the click for the
				// rest of this press.
				if(razlika_po_x>granica_za_klik || razlika_po_x<-granica_za_klik || razlika_po_y>granica_za_klik || razlika_po_y<-granica_za_klik){
					potencijalni_klik = false;
					Prst_Gore_Dugme();
				}
			}
	
			if(!potencijalni_klik){
				// The strip follows the finger's offset from the press point. Past an end by more
				// than 1.25, the target is held at 1 past that end, which gives an elastic
				// overscroll.
				trenutna_pozicija_objekta_koji_se_pomera.x = razlika_po_x + pocetna_pozicija_objekta_koji_se_pomera.x;
				
				if(trenutna_pozicija_objekta_koji_se_pomera.x<levo_kraj-1.25F){
					trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj-1;
				}
				
				if(trenutna_pozicija_objekta_koji_se_pomera.x>desno_kraj+1.25F){
					trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj+1;
				}
				
				// Moving 20% of the remaining gap each frame smooths the motion. That lag is also
				// what the release velocity is measured from.
				objekat_koji_se_pomera.localPosition = Vector3.Lerp (objekat_koji_se_pomera.localPosition,trenutna_pozicija_objekta_koji_se_pomera,0.2f);
			}
		}else if(bool_prst_gore){
			// Velocity decays by 10% per frame, while the position moves 17% of the way to the
			// target each frame.
			brzina_kretanja = Mathf.Lerp(brzina_kretanja,0,0.1f);
			objekat_koji_se_pomera.localPosition = Vector3.Lerp (objekat_koji_se_pomera.localPosition,krajnja_pozicija_objekta_koji_se_pomera,0.17f);
			
			// Snapping happens once per release, guarded by prosao_kroz_petlju. It waits until the
			// speed drops below granicna_brzina and only applies when the target lies strictly
			// between the ends.
			if(Mathf.Abs(brzina_kretanja) < granicna_brzina && !prosao_kroz_petlju && krajnja_pozicija_objekta_koji_se_pomera.x>levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x<desno_kraj){
				
				if(Mathf.Abs(brzina_kretanja) > 0.2F){
					int brojac = 0;
					
					if(brzina_kretanja>0){
						// Finds the first slot at or right of the target. For example, with
						// levo_kraj -4.4, korak 2.2 and target -1.0, brojac stops at 2 and the
						// target becomes 0.0.
						for(;krajnja_pozicija_objekta_koji_se_pomera.x>levo_kraj+brojac*korak;brojac++){}
						krajnja_pozicija_objekta_koji_se_pomera.x = brojac*korak+levo_kraj;
						
						prosao_kroz_petlju = true;
					}else if(brzina_kretanja<0){
						// Counts slots from the right end down to the first one at or left of the
						// target.
						for(;krajnja_pozicija_objekta_koji_se_pomera.x<desno_kraj-brojac*korak;brojac++){}
						krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj-brojac*korak;
						
						prosao_kroz_petlju = true;
					}
				}else{
					int brojac = 0;
					
					// Slow releases get a nominal speed of ±1.5, so the decay still runs and the
					// snap goes in the fling's direction. If the velocity is exactly zero, the
					// stored direction decides.
					if(brzina_kretanja>0 || (brzina_kretanja == 0 && !prethodno_isao_na_desno)){
						brzina_kretanja = 1.5F;
						
						for(;krajnja_pozicija_objekta_koji_se_pomera.x>levo_kraj+brojac*korak;brojac++){}
						krajnja_pozicija_objekta_koji_se_pomera.x = brojac*korak+levo_kraj;
						
						prosao_kroz_petlju = true;
					}else if(brzina_kretanja<0 || (brzina_kretanja == 0 && prethodno_isao_na_desno)){
						brzina_kretanja = -1.5F;
						
						for(;krajnja_pozicija_objekta_koji_se_pomera.x<desno_kraj-brojac*korak;brojac++){}
						krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj-brojac*korak;
						
						prosao_kroz_petlju = true;
					}
				}
				
				
			}else if(Mathf.Abs(brzina_kretanja) < 0.15F){
				if(objekat_koji_se_pomera.localPosition.x<levo_kraj-0.001F){
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
				}else if(objekat_koji_se_pomera.localPosition.x>desno_kraj+0.001F){
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
				}else{
					brzina_kretanja = 0;
					bool_prst_gore = false;
					// A fling's target may lie just past an end while the strip is still inside; it
					// stops on that end.
					krajnja_pozicija_objekta_koji_se_pomera.x = Mathf.Clamp(krajnja_pozicija_objekta_koji_se_pomera.x, levo_kraj, desno_kraj);
					
					
					if(objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera){
						objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
					}
				}
			}

			// Hard limit: the strip is never allowed more than 2 units past either end, and the
			// target is reset to that end.
			if(objekat_koji_se_pomera.localPosition.x > desno_kraj + 2){
				trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 2;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
			}else if(objekat_koji_se_pomera.localPosition.x < levo_kraj - 2){
				trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 2;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
			}

		}
	}
}
