using UnityEngine;

/// <summary>
/// Tabla sa naslovom ekrana ili sobe. Idi_nazad je vraca gore, na prvi frejm animacije
/// "TitleTablaNaDole", da bi je ta animacija ponovo spustila kad se ekran otvori.
/// </summary>
public class Skriptica_za_tablu : MonoBehaviour {

	public void Idi_nazad()
	{
		Animation animacija = GetComponent<Animation>();
		AnimationState na_dole = animacija["TitleTablaNaDole"];
		animacija.Stop();
		na_dole.enabled = true;
		na_dole.weight = 1f;
		na_dole.time = 0f;
		animacija.Sample();
		na_dole.enabled = false;
	}
}
