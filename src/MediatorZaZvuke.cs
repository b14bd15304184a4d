/*
 * Each method plays a sound through Zvuci.mZvuci and, only when loaded level index is 1, calls the
 * matching state method on the parent's Kontroler_Animacije_Karaktera. Pusti_Zvuk_Dosadno_Mu plays
 * no sound.
 */
using UnityEngine;

public class MediatorZaZvuke : MonoBehaviour {


	public void Pusti_Zvuk_Bolestan(){
		Debug.Log("zvuk bolestan");
		Zvuci.mZvuci.Pusti_Zvuk_16();
		// Outside level index 1 the parent is never queried, so only the sound plays.
		if (Application.loadedLevel==1) {
			transform.parent.GetComponent<Kontroler_Animacije_Karaktera>().FjeStanja_BolestanJe();
		}
	}

	public void Pusti_Zvuk_Gladan(){
		Zvuci.mZvuci.Pusti_Zvuk_47();
		if (Application.loadedLevel==1) {
			transform.parent.GetComponent<Kontroler_Animacije_Karaktera>().FjeStanja_GladanJe();
		}
	}

	public void Pusti_Zvuk_Umoran(){
		Zvuci.mZvuci.Pusti_Zvuk_46();
		if (Application.loadedLevel==1) {
			transform.parent.GetComponent<Kontroler_Animacije_Karaktera>().FjeStanja_SpavaMuSeUmoranJe();
		}
	}

	public void Pusti_Zvuk_Dosadno_Mu(){
		if (Application.loadedLevel==1) {
			transform.parent.GetComponent<Kontroler_Animacije_Karaktera>().FjeStanja_DosadnoMuJe();

		}
	}
}
