using UnityEngine;
using System.Collections;

/// <summary>
/// Animacije ljubimca (Karakter). Animator je na prvom detetu i bira animaciju int parametrom
/// "IndeksAnim": 0 normalan, 2 umoran, 3 i 4 zabavne (swipe), 6 nece da jede, 7 bolestan,
/// 10 jede, 30 spava, 31 smoren, 32 gladan.
/// Zabavne animacije trose EnergyKontroler.brojac_dozvoljenih_animacija (najvise
/// max_dozvoljenih_animacija), a EnergyKontroler vraca po jednu na 20 sekundi.
/// </summary>
public class Kontroler_Animacije_Karaktera : MonoBehaviour {

	public Animator avatarAnimator;
	public bool dozvoljeno_pustanje_animacija = true;

	public Transform Kontroler_Energije;
	public GameObject partikli_hrane;
	public GameObject toplomer;
	public GameObject govno_1, govno_2;
	public GameObject[] usta; // od najvise otvorenih (0) do zatvorenih

	/// <summary>
	/// Koliko traje jednokratna animacija pre povratka na default.
	/// </summary>
	public float trajanje_animacije = 2f;

	/// <summary>
	/// obavezno pusta i kad pustanje nije dozvoljeno (hranjenje); posle animacije vraca default.
	/// </summary>
	public void Pusti_animaciju(int indeks, bool obavezno)
	{
		if (!obavezno && !dozvoljeno_pustanje_animacija)
		{
			return;
		}
		avatarAnimator.SetInteger("IndeksAnim", indeks);
		StopCoroutine("Vrati_Default_Animaciju");
		StartCoroutine("Vrati_Default_Animaciju");
	}

	IEnumerator Vrati_Default_Animaciju()
	{
		yield return new WaitForSeconds(trajanje_animacije);
		dozvoljeno_pustanje_animacija = true;
		Pusti_Default_Animaciju();
	}

	/// <summary>
	/// Poza koja odgovara stanju: spava (dok se ne naspava), pa bolestan, gladan, umoran, smoren,
	/// inace normalan; isti redosled kao Bot_interfejs_Spavaca.Budjenje.
	/// </summary>
	public void Pusti_Default_Animaciju()
	{
		int indeks = 0;
		if (EnergyKontroler.spavaTrenutno && !EnergyKontroler.napunio_energiju_spavanja)
			indeks = 30;
		else if (EnergyKontroler.bolestanJe)
			indeks = 7;
		else if (EnergyKontroler.gladanJe)
			indeks = 32;
		else if (EnergyKontroler.umoranJe)
			indeks = 2;
		else if (EnergyKontroler.smorenJe)
			indeks = 31;
		avatarAnimator.SetInteger("IndeksAnim", indeks);
	}

	/// <summary>
	/// Zabavna animacija na swipe, samo ako je dozvoljeno, ne spava i ima ih jos u brojacu.
	/// </summary>
	void Pusti_Zabavnu_Animaciju(int indeks)
	{
		EnergyKontroler energija = Kontroler_Energije.GetComponent<EnergyKontroler>();
		if (dozvoljeno_pustanje_animacija && !EnergyKontroler.spavaTrenutno
			&& energija.brojac_dozvoljenih_animacija < energija.max_dozvoljenih_animacija)
		{
			energija.brojac_dozvoljenih_animacija++;
			Pusti_animaciju(indeks, false);
		}
	}

	public void Swipe_L_D()
	{
		Pusti_Zabavnu_Animaciju(3);
	}

	public void Swipe_G_D()
	{
		Pusti_Zabavnu_Animaciju(4);
	}

	/// <summary>
	/// Dok se namirnica vuce animator stoji, a usta se otvaraju rucno, sto je hrana bliza to vise.
	/// </summary>
	public void Zaustavi_Animacije()
	{
		avatarAnimator.enabled = false;
	}

	public void Otvori_Usta(int koliko)
	{
		for (int i = 0; i < usta.Length; i++)
		{
			usta[i].SetActive(i == koliko);
		}
	}

	/// <summary>
	/// Kraj vucenja namirnice: animator radi dalje i animacije su opet dozvoljene.
	/// </summary>
	public void Ponovo_pokreni_animator()
	{
		avatarAnimator.enabled = true;
		dozvoljeno_pustanje_animacija = true;
	}

	public void Aktiviraj_partikle_hrane()
	{
		partikli_hrane.SetActive(true);
	}

	public void Deaktiviraj_partikle_hrane()
	{
		partikli_hrane.SetActive(false);
	}

	public void Aktiviraj_toplomer()
	{
		toplomer.SetActive(true);
	}

	public void DeAktiviraj_toplomer()
	{
		toplomer.SetActive(false);
	}

	public void Aktiviraj_govno()
	{
		Pokazi_Govno(govno_1);
		PlayerPrefsX.SetBool("AktivnoGovno1", true);
	}

	public void Aktiviraj_govno_2()
	{
		Pokazi_Govno(govno_2);
		PlayerPrefsX.SetBool("AktivnoGovno2", true);
	}

	/// <summary>
	/// Skripta_Govno pri kliku sakrije oba deteta, a njen Start se ne ponavlja, pa se ovde vraca
	/// necisceni izgled (dete 0).
	/// </summary>
	void Pokazi_Govno(GameObject govno)
	{
		govno.transform.GetChild(0).gameObject.SetActive(true);
		govno.transform.GetChild(1).gameObject.SetActive(false);
		govno.SetActive(true);
	}

	/// <summary>
	/// MediatorZaZvuke ih zove iz animacija stanja: kad stanje prodje, vraca se poza koja sada
	/// odgovara.
	/// </summary>
	public void FjeStanja_BolestanJe()
	{
		Proveri_Stanje(EnergyKontroler.bolestanJe);
	}

	public void FjeStanja_GladanJe()
	{
		Proveri_Stanje(EnergyKontroler.gladanJe);
	}

	public void FjeStanja_SpavaMuSeUmoranJe()
	{
		Proveri_Stanje(EnergyKontroler.umoranJe);
	}

	public void FjeStanja_DosadnoMuJe()
	{
		Proveri_Stanje(EnergyKontroler.smorenJe);
	}

	void Proveri_Stanje(bool jos_traje)
	{
		if (!jos_traje && dozvoljeno_pustanje_animacija)
		{
			Pusti_Default_Animaciju();
		}
	}
}
