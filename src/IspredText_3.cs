/*
 * Draws this renderer on the "IspredDijaloga" layer at sorting order 100.
 */
using UnityEngine;

public class IspredText_3 : MonoBehaviour {

	void OnEnable() {
		gameObject.GetComponent<Renderer> ().sortingLayerName = "IspredDijaloga";
		gameObject.GetComponent<Renderer> ().sortingOrder = 100;
	}
}
