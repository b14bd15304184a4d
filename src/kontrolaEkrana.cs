using UnityEngine;

public class kontrolaEkrana : MonoBehaviour {

    /// <summary>
    /// Static flag, so its value is kept across scene loads.
    /// </summary>
    public static bool izIgrica=false;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

    }
}
