using UnityEngine;

/// <summary>
/// Zvezdica koja od uzetog novcica leti do ikonice novcica u HUD-u, pa nestaje.
/// </summary>
public class KretanjeZvezdica : MonoBehaviour {

	public Vector3 target;
	public float brzina = 10f;

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, target, brzina * Time.deltaTime);
		if (transform.position == target)
		{
			Destroy(gameObject);
		}
	}
}
