/*
 * On enable, each selected app flag shows child 1 if Komunikacija reports that app as present,
 * child 0 otherwise; when several flags are selected, the last one checked decides.
 */
using UnityEngine;

public class PostaviPravuIkonicu : MonoBehaviour {
	
	public bool app_za_proveru_oscar;
	public bool app_za_proveru_masha;
	public bool app_za_proveru_emma;
	public bool app_za_proveru_zub;
	
	
	void OnEnable () {
		if(app_za_proveru_oscar==true){
			if(Komunikacija.ima_oscar==true){
				UkljuciDete(1);
			}else{
				UkljuciDete(0);
			}
		}

		if(app_za_proveru_masha==true){
			if(Komunikacija.ima_masha==true){
				UkljuciDete(1);
			}else{
				UkljuciDete(0);
			}
		}

		if(app_za_proveru_emma==true){
			if(Komunikacija.ima_emma==true){
				UkljuciDete(1);
			}else{
				UkljuciDete(0);
			}
		}

		if(app_za_proveru_zub==true){
			if(Komunikacija.ima_zub==true){
				UkljuciDete(1);
			}else{
				UkljuciDete(0);
			}
		}

	}
	
	/// <summary>
	/// Deactivates every child before activating the chosen one, so at most one stays visible;
	/// needs at least indeks_deteta+1 children.
	/// </summary>
	void UkljuciDete(int indeks_deteta){
		for(int j=0;j<transform.childCount;j++){
			transform.GetChild(j).gameObject.SetActive(false);
		}
		transform.GetChild(indeks_deteta).gameObject.SetActive(true);
	}

}
