using UnityEngine;
using static Komunikacija;

/// <summary>
/// Opens this TextMesh's text as a link, or as a mail address when mailto is set, when press and
/// release both hit this collider.
/// </summary>
public class ClickLinkPrivacyPolicy : MonoBehaviour {
	public bool mailto = false;

	private Transform temp_transform; // Save initial link clicked transform.

	// Используйте это для инициализации
	void Start () {
		
	}

	// Update вызывается один раз за кадр
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform == transform) { // Check if the transform of this collider is the same. 
					temp_transform = transform;
				}
			}
		}
		else if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast (ray, out hit)) { // Transform of the link when mouse button is released.
				if (hit.transform == temp_transform) {
					if (hit.transform == transform) {
						Zvuci.mZvuci.Pusti_Zvuk_8_ ();
						if (!mailto)
						{
							Sistem.OtvoriLink(GetComponent<TextMesh>().text);
						}
						else
						{
							Sistem.OtvoriMail(GetComponent<TextMesh>().text);
						}
					}
				}

			}
		}
	}
}
