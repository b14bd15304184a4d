using UnityEngine;
using System.Collections;

/// <summary>
/// Nagrada u novcicima (npr. kad je ljubimac skroz opran): dodaje novcice na "broj_novcica",
/// osvezava balans i kratko pokazuje novcic sa "+N".
/// </summary>
public class Novcici_efekat : MonoBehaviour {

	public GameObject novcic;
	public TextMesh tekst_broj_novcica;
	public GameObject MenadzerPodataka;

	public void Aktiviraj_Novcic(int koliko_novcica)
	{
		int broj_novcica = PlayerPrefs.GetInt("broj_novcica", 1000) + koliko_novcica;
		PlayerPrefs.SetInt("broj_novcica", broj_novcica);
		MenadzerPodataka.SendMessage("Osvezi_broj_novcica");

		tekst_broj_novcica.text = "+" + koliko_novcica;
		novcic.SetActive(true);
		StopCoroutine("Sakrij_Novcic");
		StartCoroutine("Sakrij_Novcic");
	}

	IEnumerator Sakrij_Novcic()
	{
		yield return new WaitForSeconds(1.5f);
		novcic.SetActive(false);
	}
}
