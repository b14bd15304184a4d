/*
 * Shows a button's visual states by toggling four GameObjects: enabling resets them, Prst_Dole and
 * Prst_Gore toggle the pressed object, Selekt and DeSelekt the selected one.
 */
#pragma warning disable 0474
#pragma warning disable 0618

using UnityEngine;

public class Za_Dugme_u_Interfejsu : MonoBehaviour {

	public GameObject dugmici_kliknuto;
	public GameObject dugmici_standardno;        
	public GameObject dugmici_selektovano;
	public GameObject dugmici_standardno_preko;
	
	/// <summary>
	/// Restores the unpressed, unselected look on every enable, clearing any pressed or selected
	/// object left active before disabling.
	/// </summary>
	private void OnEnable(){
		dugmici_kliknuto.SetActive (false);
		dugmici_standardno.SetActive (true);
		dugmici_selektovano.SetActive (false);
		dugmici_standardno_preko.SetActive (true);
	}

	private void Prst_Dole(){
		dugmici_kliknuto.SetActive (true);
	}
	
	private void Prst_Gore(){
		dugmici_kliknuto.SetActive (false);
	}
	
	private void Selekt(){
		dugmici_selektovano.SetActive (true);
	}
	private void DeSelekt(){
		dugmici_selektovano.SetActive (false);
	}
}
