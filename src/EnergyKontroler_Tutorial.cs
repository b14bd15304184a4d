using UnityEngine;

/// <summary>
/// Cetiri bara potreba u tutorijalu (zabava, hrana, zdravlje, spavanje), nacrtani kao u
/// EnergyKontroler: maska se skuplja kako vrednost raste, a bar je zelen, zut ili crven.
/// Vrednosti zadaje Tutorial_main; barovi krecu od praznih i klize ka zadatoj vrednosti.
/// </summary>
public class EnergyKontroler_Tutorial : MonoBehaviour {

	public Transform[] maske;
	public SpriteRenderer[] bar_ovi;

	int[] energije = new int[4];
	float[] trenutne_vrednosti = new float[4];
	float brzinaLerpa = 0.1f;

	Color pocetna_boja = new Color(0 / 255f, 211 / 255f, 53 / 255f);

	public void Setuj_Sve_Vrednosti(int en_dnevna, int en_kuhinja, int en_zdravlje, int en_spavaca)
	{
		energije[0] = en_dnevna;
		energije[1] = en_kuhinja;
		energije[2] = en_zdravlje;
		energije[3] = en_spavaca;
	}

	void Update()
	{
		for (int i = 0; i < energije.Length; i++)
		{
			if (Mathf.Abs(trenutne_vrednosti[i] - energije[i]) > 0.01f)
			{
				trenutne_vrednosti[i] = Mathf.Lerp(trenutne_vrednosti[i], energije[i], brzinaLerpa);
				maske[i].localScale = new Vector3(maske[i].localScale.x, -0.01f * trenutne_vrednosti[i] + 1f, maske[i].localScale.z);

				if (trenutne_vrednosti[i] > 55f)
					bar_ovi[i].color = pocetna_boja;
				else if (trenutne_vrednosti[i] > 35f)
					bar_ovi[i].color = Color.yellow;
				else
					bar_ovi[i].color = Color.red;
			}
		}
	}
}
