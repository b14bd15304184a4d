/*
 * A collider whose name contains "Veliki" shows the effect, sends Poginuo to Kontrola, plays
 * PustiEff at this position and deactivates this object. Any other collider is ignored.
 */
using UnityEngine;

public class TriggerMali : MonoBehaviour {
	
	public GameObject Efekat;
	public GameObject Sprajt;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Veliki"))
		{
			Efekat.SetActive(true);
			GameObject.Find("Kontrola").SendMessage("Poginuo");
			GameObject.Find("PustiEfekat").SendMessage("PustiEff", transform.position);
			gameObject.SetActive(false);
		}
	}
}
