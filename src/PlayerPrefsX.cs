using UnityEngine;

/// <summary>
/// Bool i nizovi u PlayerPrefs: bool kao int 0/1, niz kao string vrednosti odvojenih zarezom.
/// Procitan niz uvek ima trazenu duzinu; sto nije snimljeno dobija default vrednost.
/// </summary>
public static class PlayerPrefsX {

	public static bool GetBool(string kljuc)
	{
		return PlayerPrefs.GetInt(kljuc, 0) == 1;
	}

	public static void SetBool(string kljuc, bool vrednost)
	{
		PlayerPrefs.SetInt(kljuc, vrednost ? 1 : 0);
	}

	public static int[] GetIntArray(string kljuc, int default_vrednost, int velicina)
	{
		int[] niz = new int[velicina];
		string tekst = PlayerPrefs.GetString(kljuc, "");
		string[] snimljeno = tekst == "" ? new string[0] : tekst.Split(',');
		for (int i = 0; i < velicina; i++)
		{
			niz[i] = i < snimljeno.Length ? int.Parse(snimljeno[i]) : default_vrednost;
		}
		return niz;
	}

	public static bool SetIntArray(string kljuc, int[] niz)
	{
		PlayerPrefs.SetString(kljuc, string.Join(",", niz));
		return true;
	}

	public static bool[] GetBoolArray(string kljuc, bool default_vrednost, int velicina)
	{
		int[] niz = GetIntArray(kljuc, default_vrednost ? 1 : 0, velicina);
		bool[] niz_bool = new bool[velicina];
		for (int i = 0; i < velicina; i++)
		{
			niz_bool[i] = niz[i] == 1;
		}
		return niz_bool;
	}

	public static bool SetBoolArray(string kljuc, bool[] niz)
	{
		int[] niz_int = new int[niz.Length];
		for (int i = 0; i < niz.Length; i++)
		{
			niz_int[i] = niz[i] ? 1 : 0;
		}
		return SetIntArray(kljuc, niz_int);
	}
}
