/*
 * Logs the index and name of each direct child once at start.
 */
using UnityEngine;

public class TestImenaDece : MonoBehaviour {

	void Start () {
        for(int i = 0; i < transform.childCount; i++)
        {
            Debug.Log("dete : " + i + " ima ime : " + transform.GetChild(i).name);
        }
    }
}
