/*
 * When this piece is no longer visible to any camera and sits below the main camera, it sends
 * IdiGore to its parent. After being disabled it never sends this again.
 */
using UnityEngine;

public class PozadinskiDelovi : MonoBehaviour {
	
	bool disable=false;
	
	void OnDisable()
	{
		disable=true;
	}
	
	void OnBecameInvisible()
	{
		if (!disable)
		{
			if (transform.position.y<Camera.main.transform.position.y)
				transform.parent.SendMessage("IdiGore", SendMessageOptions.DontRequireReceiver);
		}
	}
}
