/*
 * A component whose enable and disable callbacks do nothing.
 */
using UnityEngine;

public class test : MonoBehaviour {

	void OnEnable()
    {
    }

    void OnDisable()
    {
    }
}
