// Test helpers: each test runs the program anew, with its saves in a temporary folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Igra : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "pet-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter izlaz = new StringWriter();
	readonly TextWriter konzola = Console.Out;

	// The statics of the game, its plug-ins and the engine as a new process has them, taken before the first run.
	static readonly List<KeyValuePair<FieldInfo, object>> pocetne = new List<KeyValuePair<FieldInfo, object>>();
	static Igra()
	{
		foreach (Type t in typeof(Engine).Assembly.GetTypes())
			if (!t.Name.StartsWith("<") && !t.ContainsGenericParameters)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) pocetne.Add(new KeyValuePair<FieldInfo, object>(f, Kopija(f.GetValue(null))));
	}
	static object Kopija(object v) { return v is Array a ? a.Clone() : v; }

	protected Igra()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		Console.SetOut(izlaz);
		Pokreni();
	}

	/// <summary>Starts the program again on the same saves, as a new run would.</summary>
	protected void Pokreni()
	{
		Engine.Resetuj();
		foreach (var p in pocetne) p.Key.SetValue(null, Kopija(p.Value));
		Pozornica.Registruj();
		Engine.UcitajScenu(0);
		Program.Cekaj(0.1f);
	}

	/// <summary>A save past the egg and the tutorial: a new run's loader brings the game to the pet's living room.</summary>
	protected void DoLjubimca()
	{
		PlayerPrefs.SetString("pokreniJednomTut", "sss");
		PlayerPrefs.SetInt("ZaIntro", 1);
		PlayerPrefs.SetInt("tutorial_zavrsen", 1);
		PlayerPrefs.SetInt("tutorial_upravo_zavrsen", 2);
		Pokreni();
		Linija("wait 8");
	}

	protected void Linija(string linija) { Program.Izvrsi(linija); }
	/// <summary>What the program printed (Debug.Log, the Android side) since the test began.</summary>
	protected bool Pise(string tekst) { return izlaz.ToString().Contains(tekst); }
	protected static bool Aktivan(string ime) { return GameObject.Find(ime) != null; }
	protected static EnergyKontroler Energija { get { return GameObject.Find("EnergyKontroler").GetComponent<EnergyKontroler>(); } }
	protected static string Tekst(string ime) { return GameObject.Find(ime).GetComponent<TextMesh>().text; }

	public void Dispose() { Console.SetOut(konzola); Engine.Resetuj(); if (Directory.Exists(folder)) Directory.Delete(folder, true); }
}
