/*
 * Turns on every GameObject in the inspector array during Awake, before any Start runs; Start and
 * Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenadzerSvega : MonoBehaviour {

    public GameObject[] niz_aktivnih_objekata_na_pocetku;

    void Awake () {
        for (int i = 0; i < niz_aktivnih_objekata_na_pocetku.Length; i++) {
            niz_aktivnih_objekata_na_pocetku[i].SetActive(true);    
        }
	}
	
	void Start () {

    }

	void Update () {	
	}
}
