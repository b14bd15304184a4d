using UnityEngine;

/// <summary>
/// Oblacici u kojima ljubimac misli; svaki je jedno dete.
/// </summary>
public class Think_bubbles : MonoBehaviour {

	public void Deaktiviraj_sve()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
}
