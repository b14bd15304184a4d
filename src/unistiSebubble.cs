/*
 * Sets scene-wide gravity on start, then destroys its own GameObject once time seconds pass.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography ;
using UnityEngine;

public class unistiSebubble : MonoBehaviour
{

	public float time;
	
	void Start()
	{
			// Physics.gravity is global, so this changes every rigidbody in the scene.
			Physics.gravity = new Vector3(0, -20.0f, 0);
            StartCoroutine("UnistiSe");
	}
	
	IEnumerator UnistiSe(){
		yield return new WaitForSeconds(time);
		Destroy(this.gameObject);
	}
}
