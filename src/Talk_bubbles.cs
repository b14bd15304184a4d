using UnityEngine;

/// <summary>
/// Oblacici u kojima ljubimac prica: dete i je savet za sobu i (0 dnevna, 1 kuhinja, 3 spavaca).
/// </summary>
public class Talk_bubbles : MonoBehaviour {

	public void Aktiviraj_talk_bubbles(int indeks_sobe)
	{
		Deaktiviraj_Sve();
		transform.GetChild(indeks_sobe).gameObject.SetActive(true);
	}

	public void Deaktiviraj_Sve()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
}
