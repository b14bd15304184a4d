/*
 * Draws this renderer on the "Dijalozi" layer at sorting order 100.
 */
using UnityEngine;

public class IspredText_2 : MonoBehaviour {

	void OnEnable() {
		gameObject.GetComponent<Renderer> ().sortingLayerName = "Dijalozi";
		gameObject.GetComponent<Renderer> ().sortingOrder = 100;
	}
}
