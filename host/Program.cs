// The start: loads scene 0 and runs the player loop, driven by typed lines (standard input, or a file named as the first argument).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float Frejm = 1f / 30f;

	public static void Main(string[] args)
	{
		TextReader ulaz = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Pozornica.Registruj();
		Engine.UcitajScenu(0);
		Cekaj(Frejm);
		string linija;
		while (!Engine.Zavrseno && (linija = ulaz.ReadLine()) != null)
			if (!Izvrsi(linija.Trim())) break;
		PlayerPrefs.Save();
	}

	public static void Cekaj(float sekunde)
	{
		for (float t = 0; t < sekunde && !Engine.Zavrseno; t += Frejm) Engine.Korak(Frejm);
	}

	/// <summary>Press and release on the active object of that name, as a tap on it.</summary>
	public static bool Klik(string ime)
	{
		GameObject g = GameObject.Find(ime);
		if (g == null) { Console.WriteLine("no active object " + ime); return false; }
		Vector3 tacka = Camera.main.WorldToScreenPoint(g.transform.position);
		Engine.Pokazivac = g;
		Input.Pritisak(true, tacka);
		Engine.Korak(Frejm);
		Engine.Pokazivac = g;
		Input.Pritisak(false, tacka);
		Engine.Korak(Frejm);
		Engine.Pokazivac = null;
		return true;
	}

	static GameObject Nadji(string ime)
	{
		GameObject g = GameObject.Find(ime);
		if (g == null) Console.WriteLine("no active object " + ime);
		return g;
	}

	static void Dodir(GameObject a, GameObject b)
	{
		if (a == null || b == null) return;
		a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Press on one object, move the held pointer over ten frames to another, release there.</summary>
	static void Vuci(GameObject a, GameObject b)
	{
		if (a == null || b == null) return;
		Vector3 od = Camera.main.WorldToScreenPoint(a.transform.position), cilj = Camera.main.WorldToScreenPoint(b.transform.position);
		Engine.Pokazivac = a;
		Input.Pritisak(true, od);
		Engine.Korak(Frejm);
		for (int i = 1; i <= 10; i++) { Input.Pomeraj(Vector3.Lerp(od, cilj, i / 10f)); Engine.Korak(Frejm); }
		Engine.Pokazivac = b;
		Input.Pritisak(false, cilj);
		Engine.Korak(Frejm);
		Engine.Pokazivac = null;
	}

	/// <summary>One typed line; false for quit.</summary>
	public static bool Izvrsi(string linija)
	{
		string[] d = linija.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (d.Length == 0) return true;
		switch (d[0])
		{
			case "click": Klik(linija.Substring(6).Trim()); break;
			case "back": Input.Taster(KeyCode.Escape); Engine.Korak(Frejm); break;
			case "wait": Cekaj(float.Parse(d[1], System.Globalization.CultureInfo.InvariantCulture)); break;
			case "pause": Engine.PosaljiSvima("OnApplicationPause", true); Engine.Korak(Frejm); break;
			case "resume": Engine.PosaljiSvima("OnApplicationPause", false); Engine.Korak(Frejm); break;
			case "native":
				Engine.NativnaPoruka(d[1], d[2], d.Length > 3 ? d[3] : "");
				Engine.Korak(Frejm);
				break;
			// touch A B: the engine reports a contact of two objects, each gets OnTriggerEnter with the other's collider.
			case "touch": Dodir(Nadji(d[1]), Nadji(d[2])); Engine.Korak(Frejm); break;
			// drag A B: press on A, move to B, release on B (food onto the pet).
			case "drag": Vuci(Nadji(d[1]), Nadji(d[2])); break;
			// message OBJECT METHOD: an animation event on the object (ZavrshioSkok.Hop at the end of a jump).
			case "message": Nadji(d[1])?.SendMessage(d[2]); Engine.Korak(Frejm); break;
			case "prefs": foreach (var p in PlayerPrefs.Sve()) Console.WriteLine(p.Key + " = " + p.Value); break;
			case "quit": Engine.Ugasi(); return false;
			default: Console.WriteLine("unknown line: " + linija); break;
		}
		return true;
	}
}
