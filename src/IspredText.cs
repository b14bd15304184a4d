/*
 * Moves this renderer to the "TextMeni" sorting layer whenever it is enabled.
 */
using UnityEngine;

public class IspredText : MonoBehaviour {

	void OnEnable() {
		gameObject.GetComponent<Renderer> ().sortingLayerName = "TextMeni";
	}
}
