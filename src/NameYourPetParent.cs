using UnityEngine;

/// <summary>
/// Hides its own game object when its private Close method runs.
/// </summary>
public class NameYourPetParent : MonoBehaviour {

	void Close()
	{
		this.gameObject.SetActive(false);
	}
	
}
