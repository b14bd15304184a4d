/*
 * Keeps spare instances of a prefab as inactive children of this object and hands them out on
 * request. Each hand-out takes child 0, activates it and its own children, and detaches it or
 * moves it under another parent. When the pool is empty, a new instance is made first and given a
 * link back to this pool through its PoolKapUMoru component.
 */
using UnityEngine;

public class PoolBoy : MonoBehaviour {
	public GameObject prefab_objekta;

	/// <summary>
	/// If the pool has a child, child 0 is reused. If it is empty, a new instance is parented here
	/// first, so the shared hand-out path always finds a child 0.
	/// </summary>
	public void Aktiviraj(Vector3 pozicija){
		int brojac = transform.childCount;
		if (brojac != 0) {
			Postavi_Aktiviraj_i_Odparentuj(pozicija);
		} else {
			GameObject objekat = Instantiate(prefab_objekta);
			objekat.GetComponent<Transform>().parent = transform;
			// The prefab must carry PoolKapUMoru, or GetComponent returns null and this assignment
			// throws.
			objekat.GetComponent<Transform>().GetComponent<PoolKapUMoru>().pool_iz_koga_potice = transform;
			objekat.GetComponent<Transform>().GetComponent<PoolKapUMoru>().osnovna_pozicija = new Vector3(-200F,-200F,0);
			Postavi_Aktiviraj_i_Odparentuj(pozicija);
		}
	}

	/// <summary>
	/// Order matters: child 0 is positioned and activated before its parent is cleared. Once it is
	/// detached, GetChild(0) refers to a different object, or to none at all.
	/// </summary>
	void Postavi_Aktiviraj_i_Odparentuj(Vector3 pozicija){
		transform.GetChild(0).position = pozicija;
		transform.GetChild(0).gameObject.SetActive(true);
		AkoImaDecuAktivirajINjih ();
		transform.GetChild (0).parent = null;	
	}

	/// <summary>
	/// A reused object keeps whatever position it had in the pool, because this method takes no
	/// position.
	/// </summary>
	public GameObject Instanciraj_i_Aktiviraj (){
		int brojac = transform.childCount;
		if (brojac != 0) {
			transform.GetChild(0).gameObject.SetActive(true);
			AkoImaDecuAktivirajINjih ();
			
			// Handing out takes the object off the pool, as in Aktiviraj, so a repeated call
			// returns another object.
			GameObject objekat = transform.GetChild(0).gameObject;
			objekat.transform.parent = null;
			return objekat;
			
		} else {
			// A new instance here is not parented to the pool, so its children are activated
			// through the instance itself. The prefab needs at least one child, or GetChild(0)
			// below throws.
			GameObject objekat = Instantiate(prefab_objekta);
			
			objekat.GetComponent<Transform>().GetComponent<PoolKapUMoru>().pool_iz_koga_potice = transform;
			objekat.GetComponent<Transform>().GetComponent<PoolKapUMoru>().osnovna_pozicija = new Vector3(-200F,-200F,0);
			
			objekat.SetActive(true);
			if(objekat.transform.GetChild(0).childCount != 0){

				int ponavljanja = objekat.transform.GetChild(0).childCount;
				
				for(int i=0;i<ponavljanja;i++){
					objekat.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
				}
			}
			
			return objekat;
		}
	}
	
	/// <summary>
	/// Turns on every child of child 0, because activating a parent does not switch on children
	/// that were deactivated themselves.
	/// </summary>
	void AkoImaDecuAktivirajINjih(){
		if(transform.GetChild(0).childCount != 0){
			
			int ponavljanja = transform.GetChild(0).childCount;
			
			for(int i=0;i<ponavljanja;i++){
				transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Works like Aktiviraj, except that the object ends up under t instead of being detached. If t
	/// is null, the object goes to the scene root.
	/// </summary>
	public void Aktiviraj_i_Parentuj (Vector3 pozicija, Transform t){
		int brojac = transform.childCount;
		if (brojac != 0) {
			transform.GetChild(0).position = pozicija;
			transform.GetChild(0).gameObject.SetActive(true);
			AkoImaDecuAktivirajINjih ();
			transform.GetChild (0).parent = t;
		} else {
			GameObject objekat = Instantiate(prefab_objekta);
			objekat.GetComponent<Transform>().parent = transform;
			objekat.GetComponent<Transform>().GetComponent<PoolKapUMoru>().pool_iz_koga_potice = transform;
			objekat.GetComponent<Transform>().GetComponent<PoolKapUMoru>().osnovna_pozicija = new Vector3(-200F,-200F,0);
			transform.GetChild(0).position = pozicija;
			transform.GetChild(0).gameObject.SetActive(true);
			AkoImaDecuAktivirajINjih ();
			transform.GetChild (0).parent = t;
		}
	}

}
