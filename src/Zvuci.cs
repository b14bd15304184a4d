using UnityEngine;

/// <summary>
/// Zvuci scene: jedan AudioSource po zvuku, a skripte ih pustaju preko Zvuci.mZvuci.Pusti_Zvuk_N().
/// Dok je Podesavanja.sound_on iskljucen nista se ne pusta i jacina je 0.
/// Zvuci stanja (bolestan 16, umoran 46, gladan 47, spava 27) se utisaju dok je otvoren ekran preko
/// cele sobe, a svi zvuci dok mikrofon slusa.
/// </summary>
public class Zvuci : MonoBehaviour {

	public static Zvuci mZvuci;

	public AudioSource Zvuk_8;	// klik na dugme
	public AudioSource Zvuk_9;	// nema vise namirnica
	public AudioSource Zvuk_16;	// bolestan
	public AudioSource Zvuk_17;	// nagrada, novcic
	public AudioSource Zvuk_18;	// pocisceno govno
	public AudioSource Zvuk_20;	// svetlo ugaseno
	public AudioSource Zvuk_21;	// svetlo upaljeno
	public AudioSource Zvuk_24;	// hello u tutorijalu
	public AudioSource Zvuk_25;	// pucanje ljuske jajeta
	public AudioSource Zvuk_26;	// izlegao se / kraj tutorijala
	public AudioSource Zvuk_27;	// spavanje (loop)
	public AudioSource Zvuk_28;	// dodati novcici
	public AudioSource Zvuk_29;	// probudio se naspavan
	public AudioSource Zvuk_30;	// probudio se nenaspavan
	public AudioSource Zvuk_33;	// sledeca soba / sledeca namirnica
	public AudioSource Zvuk_37;	// previse umoran za igru
	public AudioSource Zvuk_42;	// dress up
	public AudioSource Zvuk_43;	// ukljucena opcija u podesavanjima
	public AudioSource Zvuk_44;	// slikanje
	public AudioSource Zvuk_46;	// umoran
	public AudioSource Zvuk_47;	// gladan

	bool mutirani_zvuci_stanja = false;
	bool utisano_zbog_slusanja = false;

	void Awake()
	{
		mZvuci = this;
	}

	void Pusti(AudioSource zvuk)
	{
		if (Podesavanja.sound_on)
		{
			// jacina se osvezava jer je zvuk mozda upravo ukljucen u podesavanjima
			Podesi_Jacinu();
			zvuk.Play();
		}
	}

	/// <summary>
	/// Jacina svakog zvuka: 0 kad je zvuk iskljucen ili mikrofon slusa, zvuci stanja i kad su mutirani.
	/// </summary>
	void Podesi_Jacinu()
	{
		float jacina = (Podesavanja.sound_on && !utisano_zbog_slusanja) ? 1f : 0f;
		AudioSource[] svi = { Zvuk_8, Zvuk_9, Zvuk_16, Zvuk_17, Zvuk_18, Zvuk_20, Zvuk_21, Zvuk_24, Zvuk_25, Zvuk_26, Zvuk_27,
			Zvuk_28, Zvuk_29, Zvuk_30, Zvuk_33, Zvuk_37, Zvuk_42, Zvuk_43, Zvuk_44, Zvuk_46, Zvuk_47 };
		for (int i = 0; i < svi.Length; i++)
		{
			svi[i].volume = jacina;
		}
		if (mutirani_zvuci_stanja)
		{
			Zvuk_16.volume = 0f;
			Zvuk_27.volume = 0f;
			Zvuk_46.volume = 0f;
			Zvuk_47.volume = 0f;
		}
	}

	public void Pusti_Zvuk_8() { Pusti(Zvuk_8); }
	public void Pusti_Zvuk_8_() { Pusti(Zvuk_8); }
	public void Pusti_Zvuk_9() { Pusti(Zvuk_9); }
	public void Pusti_Zvuk_16() { Pusti(Zvuk_16); }
	public void Pusti_Zvuk_17() { Pusti(Zvuk_17); }
	public void Pusti_Zvuk_18() { Pusti(Zvuk_18); }
	public void Pusti_Zvuk_20() { Pusti(Zvuk_20); }
	public void Pusti_Zvuk_21() { Pusti(Zvuk_21); }
	public void Pusti_Zvuk_24() { Pusti(Zvuk_24); }
	public void Pusti_Zvuk_25() { Pusti(Zvuk_25); }
	public void Pusti_Zvuk_26() { Pusti(Zvuk_26); }
	public void Pusti_Zvuk_27() { Pusti(Zvuk_27); }
	public void Pusti_Zvuk_28() { Pusti(Zvuk_28); }
	public void Pusti_Zvuk_29() { Pusti(Zvuk_29); }
	public void Pusti_Zvuk_30() { Pusti(Zvuk_30); }
	public void Pusti_Zvuk_33() { Pusti(Zvuk_33); }
	public void Pusti_Zvuk_37() { Pusti(Zvuk_37); }
	public void Pusti_Zvuk_42() { Pusti(Zvuk_42); }
	public void Pusti_Zvuk_43() { Pusti(Zvuk_43); }
	public void Pusti_Zvuk_44() { Pusti(Zvuk_44); }
	public void Pusti_Zvuk_46() { Pusti(Zvuk_46); }
	public void Pusti_Zvuk_47() { Pusti(Zvuk_47); }

	public void Zaustavi_Zvuk_27()
	{
		Zvuk_27.Stop();
	}

	public void MutirajZvukeBolestanPospanGladanSpava()
	{
		mutirani_zvuci_stanja = true;
		Podesi_Jacinu();
	}

	public void VratiZvukeBolestanPospanGladanSpava()
	{
		mutirani_zvuci_stanja = false;
		Podesi_Jacinu();
	}

	public void UtisajSveZvukeZbogSlusanja()
	{
		utisano_zbog_slusanja = true;
		Podesi_Jacinu();
	}

	public void VratiNivoZvukaZbogSlusanja()
	{
		utisano_zbog_slusanja = false;
		Podesi_Jacinu();
	}
}
