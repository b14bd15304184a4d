/*
 * At Awake, pins this object's x to the left screen edge of HudKamera and keeps its y and z.
 */
using UnityEngine;

public class LevoNew : MonoBehaviour {
	
	public Camera HudKamera;
	
	void Awake () {
		transform.position=new Vector3(HudKamera.ScreenToWorldPoint(new Vector3(0,0)).x,transform.position.y,transform.position.z);
	}
}
