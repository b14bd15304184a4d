using UnityEngine;
using static Zvuci;
/// <summary>
/// Dijalog "uloguj se da sacuvas / ucitas igru" (GPlaySkripta.LogintoSaveloadgame).
/// <para>Dugme_Yes - loguje se na Google Play Games i trazi sacuvane igre; kad ih ima (ImaLoadIgre) isto dugme ucitava igru</para>
/// <para>Dugme_Quit - zatvara dijalog</para>
/// <para>Odgovore salje GPlaySkripta.FetchCallback: ImaLoadIgre, Quit (nema sacuvanih igara) ili GreskaKodLogovanja.</para>
/// </summary>
public class LoginDijalogGoogleGameServices : MonoBehaviour {

	public Transform Dugme_Quit = null;
	public Transform Dugme_Yes = null;
	public GPlaySkripta _gplayskripta;
	public GameObject tekst_login, tekst_load, tekst_greska;

	private Transform temp_transform = null;
	private bool ima_load_igre = false;


	void OnEnable(){
		ima_load_igre = false;
		Prikazi_tekst (tekst_login);
	}

	void Prikazi_tekst(GameObject tekst){
		tekst_login.SetActive (tekst == tekst_login);
		tekst_load.SetActive (tekst == tekst_load);
		tekst_greska.SetActive (tekst == tekst_greska);
	}

	void Close_this_ekran(){
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Na cloudu ima sacuvanih igara: pita da li da ih ucita.
	/// </summary>
	public void ImaLoadIgre(){
		ima_load_igre = true;
		Prikazi_tekst (tekst_load);
	}

	public void Quit(){
		Close_this_ekran ();
	}

	/// <summary>
	/// Trazenje sacuvanih igara nije uspelo; Dugme_Yes pokusava ponovo.
	/// </summary>
	public void GreskaKodLogovanja(){
		ima_load_igre = false;
		Prikazi_tekst (tekst_greska);
	}


	/// <summary>
	/// Dugme radi samo ako se pusti na istom dugmetu na kome je pritisnuto.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if (hit.transform == Dugme_Quit) {
					temp_transform = Dugme_Quit;
				}
				if (hit.transform == Dugme_Yes) {
					temp_transform = Dugme_Yes;
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit) && hit.transform == temp_transform){
				if (hit.transform == Dugme_Quit) {
					mZvuci.Pusti_Zvuk_8_();
					Close_this_ekran ();
				}
				if (hit.transform == Dugme_Yes) {
					mZvuci.Pusti_Zvuk_8_();
					if (ima_load_igre) {
						_gplayskripta._LoadFromCloud ();
						Close_this_ekran ();
					} else {
						// Posle logovanja GPlaySkripta trazi sacuvane igre i javlja se ovom dijalogu.
						_gplayskripta.loadujIgruPoLoginu = true;
						_gplayskripta.LogujSe ();
					}
				}
			}
		}
	}

}
