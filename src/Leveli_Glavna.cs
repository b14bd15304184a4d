using UnityEngine;
using System.Collections;

/// <summary>
/// Nivo i XP ljubimca. Za prelaz sa nivoa n na n+1 treba 100 * n XP-a. Na svakih 5 nivoa ljubimac
/// poraste za jednu velicinu (Spisak_Tekstova.niz_imena_velicina, 6 velicina). U PlayerPrefs su
/// "lvl_igraca" (nivo), "xp_igraca" (XP skupljen na tom nivou) i "velicina_igraca" (poslednja
/// prikazana velicina) i "dostignut_nivo" (1 dok novi nivo ceka prikaz, i kad se scena napusti pre
/// prikaza). Novi nivo se prikaze tek kad neko pozove UkljuciReachedLevel.
/// </summary>
public class Leveli_Glavna : MonoBehaviour {

	public static int trenutni_nivo = 1;

	public GameObject Grow_up_ekran;
	public GameObject Level_up_ekran;
	public TextMesh tekst_velicina;

	int xp;
	int velicina;
	bool dostignut_nivo = false;

	/// <summary>
	/// Nivo se ucitava u Awake, jer ga Menadzer_Podataka cita vec u OnEnable.
	/// </summary>
	void Awake()
	{
		trenutni_nivo = PlayerPrefs.GetInt("lvl_igraca", 1);
		xp = PlayerPrefs.GetInt("xp_igraca", 0);
		velicina = PlayerPrefs.GetInt("velicina_igraca", 0);
		dostignut_nivo = PlayerPrefs.GetInt("dostignut_nivo") == 1;
		Update_uj_tekstove_za_velicinu();
	}

	int Velicina_Za_Nivo(int nivo)
	{
		return Mathf.Min((nivo - 1) / 5, Spisak_Tekstova.niz_imena_velicina.Length - 1);
	}

	public void DodajXP(int koliko)
	{
		xp += koliko;
		// vise nivoa odjednom ako je XP-a dovoljno; ekran se prikaze jednom, za poslednji nivo
		while (xp >= 100 * trenutni_nivo)
		{
			xp -= 100 * trenutni_nivo;
			trenutni_nivo++;
			dostignut_nivo = true;
			PlayerPrefs.SetInt("dostignut_nivo", 1);
		}
		PlayerPrefs.SetInt("lvl_igraca", trenutni_nivo);
		PlayerPrefs.SetInt("xp_igraca", xp);
	}

	/// <summary>
	/// Ako je od poslednjeg prikaza dostignut novi nivo, posle vreme sekundi (da se zavrsi animacija,
	/// npr. jedenje) otvara Level_up ekran, ili Grow_up ekran ako je ljubimac porastao, a on posle
	/// otvara Level_up.
	/// </summary>
	public void UkljuciReachedLevel(float vreme)
	{
		if (dostignut_nivo)
		{
			dostignut_nivo = false;
			StartCoroutine("Prikazi_Dostignut_Nivo", vreme);
		}
	}

	IEnumerator Prikazi_Dostignut_Nivo(float vreme)
	{
		yield return new WaitForSeconds(vreme);
		PlayerPrefs.SetInt("dostignut_nivo", 0);
		int nova_velicina = Velicina_Za_Nivo(trenutni_nivo);
		if (nova_velicina > velicina)
		{
			velicina = nova_velicina;
			PlayerPrefs.SetInt("velicina_igraca", velicina);
			Update_uj_tekstove_za_velicinu();
			Grow_up_ekran.SetActive(true);
		}
		else
		{
			Level_up_ekran.SetActive(true);
		}
	}

	/// <summary>
	/// Ime velicine na jeziku igre; poziva se i kad se otvori Level_progress ekran.
	/// </summary>
	void Update_uj_tekstove_za_velicinu()
	{
		tekst_velicina.text = Spisak_Tekstova.niz_imena_velicina[velicina];
		if (PlayerPrefs.GetString("setovan_jezik") == "Arapski")
		{
			tekst_velicina.text = ArabicSupport.ArabicFixer.Fix(tekst_velicina.text);
		}
	}
}
