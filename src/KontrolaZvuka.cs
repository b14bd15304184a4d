using UnityEngine;

public class KontrolaZvuka : MonoBehaviour {

	public AudioSource[] Zvuci;//svi zvuci u igri

		/// <summary>
		/// Indices 0 and 1 restart even when already playing, so rapid hits each sound; other
		/// indices play only if not already playing.
		/// </summary>
		public void PustiZvuk(int zvuk)//metoda koja pusta zvuk
	{
		if ((zvuk == 1 || zvuk == 0))//kratki zvuk tj ne-loop
			{
					if (Zvuci [zvuk] != null)//da li je dodeljen AudiSource
					Zvuci [zvuk].Play ();//pusti zvuk
			} else if (!Zvuci [zvuk].isPlaying)//da li se vec ne pusta zvuk
					Zvuci [zvuk].Play ();//pusti zvuk
	}
	
	public void PustiLoop(int zvuk)
	{
		if (!Zvuci [zvuk].isPlaying)
				Zvuci [zvuk].Play ();
	}
	
	public void ZaustaviLoop(int zvuk)//ostavlja se mogucnost da se ugasi zvuk po potrebi
	{	Zvuci[zvuk].Stop();}
	
	public void ZaustaviZvuk()//ostavlja se mogucnost da se ugase svi zvuci po potrebi
	{
		for (int i = 0; i<Zvuci.Length; i++) {
			Zvuci [i].Stop ();
		}
	}

	/// <summary>
	/// With sound off, every child AudioSource is muted; each child must carry one or GetComponent
	/// returns null and throws.
	/// </summary>
	void Start()//gasi se zvuk kada se pristupi u polje u kojem je podesavanje setovano
	{
			if (!Podesavanja.sound_on) {
					for (int i = 0; i < transform.childCount; i++) {
				
				transform.GetChild(i).GetComponent<AudioSource>().volume = 0;
				
			}
		}
		
		PustiPozadinskuMuziku ();
	}
	
	/// <summary>
	/// Index 5 is the looping background track, so Zvuci needs at least six entries.
	/// </summary>
	public void PustiPozadinskuMuziku()//pozadinska muzika koja je loop-ovana
	{Zvuci [5].Play ();}

		public void PauzirajPozadinskuMuziku()
	{Zvuci [5].Pause ();}



}
