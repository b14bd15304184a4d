using UnityEngine;

/// <summary>
/// Jedan zombi u holderZombija (ime: prefiks od 11 slova pa redni broj deteta). Ide na dole ka
/// igracu, ZombiCikCak vijuga levo-desno. Dodir ga ubija, ZombiDuploJ trazi dva dodira (posle
/// prvog promeni boju). Zombi koji prodje granicu oduzima srce, osim ZombiPropus koga treba pustiti.
/// Ubijen ili prosao, zombi se vraca na svoje pocetno mesto i ide ponovo.
/// </summary>
public class kretanjeZombija : MonoBehaviour
{
	public glavnaKontrola kontrola;
	public float brzina = 1.5f;//jedinica u sekundi na dole
	public float granica = -6f;//lokalni y ispod koga je zombi prosao igraca
	public float amplituda = 1f;//koliko CikCak vijuga levo-desno
	/// <summary>
	/// Koliko dodira jos treba da zombi pogine; glavnaKontrola ga cita posle KlikNaZombija, 0 znaci ubijen.
	/// </summary>
	public int brojacDuploJaci;
	Vector3 pocetnaPozicija;
	float vreme;

	void Start()
	{
		pocetnaPozicija = transform.localPosition;
		Resetuj ();
	}

	void Resetuj()
	{
		brojacDuploJaci = name.Contains ("ZombiDuploJ") ? 2 : 1;
		GetComponent<SpriteRenderer> ().color = Color.white;
		transform.localPosition = pocetnaPozicija;
		vreme = 0;
	}

	void Update()
	{
		if (glavnaKontrola.KrajIgre || glavnaKontrola.aktivanPocetniEkran)
			return;

		// Ubijen u proslom dodiru: glavnaKontrola je vec procitala brojac, vraca se na pocetak.
		if (brojacDuploJaci <= 0) {
			Resetuj ();
			return;
		}

		vreme += Time.deltaTime;
		Vector3 pozicija = transform.localPosition;
		pozicija.y -= brzina * Time.deltaTime;
		if (name.Contains ("ZombiCikCak"))
			pozicija.x = pocetnaPozicija.x + amplituda * Mathf.Sin (vreme * 3f);
		transform.localPosition = pozicija;

		if (pozicija.y < granica) {
			if (!name.Contains ("ZombiPropus"))
				kontrola.PodesiBrojPromasaja ();
			Resetuj ();
		}
	}

	public void KlikNaZombija(string ime)
	{
		brojacDuploJaci--;
		if (brojacDuploJaci > 0)
			GetComponent<SpriteRenderer> ().color = Color.red;//ranjen duplo jak zombi
	}
}
