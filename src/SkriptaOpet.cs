/*
 * Any trigger entering this collider sends KrajJedne to the object named Kontrola.
 */
using UnityEngine;

public class SkriptaOpet : MonoBehaviour {
	
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
		GameObject.Find("Kontrola").SendMessage("KrajJedne");
	}
}
