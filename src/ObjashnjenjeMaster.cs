using UnityEngine;

public class ObjashnjenjeMaster : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonUp(0))
        {
			// Any tap closes this panel.
			this.gameObject.SetActive(false);
		}
	}
}
