/*
 * Copies the configured sorting layer name and order onto this object's renderer on every enable,
 * and again whenever RefreshText is called.
 */
using UnityEngine;

public class SortingLayers : MonoBehaviour {

    public string ime_lejera;
    public int rb_u_lejeru;

	void OnEnable () {
        GetComponent<Renderer>().sortingLayerName = ime_lejera;
        GetComponent<Renderer>().sortingOrder = rb_u_lejeru;
    }

    public void RefreshText()
    {
        GetComponent<Renderer>().sortingLayerName = ime_lejera;
        GetComponent<Renderer>().sortingOrder = rb_u_lejeru;
    }
}
