/*
 * On each enable, applies the configured sorting layer and order to the particle renderer and can
 * randomize its start color.
 */
using UnityEngine;

public class ParticlesSortingLayers : MonoBehaviour {

	
	public string ime_lejera;
	public int rb_u_lejeru;
	public bool random_pocetna_boja;

	void OnEnable(){
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = ime_lejera;
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = rb_u_lejeru;


		if(random_pocetna_boja==true){
			Color[] boje = new Color[]{Color.red,Color.cyan,Color.yellow,Color.blue,Color.green,Color.magenta,Color.white};
			// Integer Random.Range excludes the upper bound, so the index stays within 0 to 6.
			GetComponent<ParticleSystem>().startColor = boje[Random.Range(0,boje.Length)];
		}
	}
}
