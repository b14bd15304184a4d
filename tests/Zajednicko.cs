// Test helpers: each test runs the program anew, with its saves in a temporary folder.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Igra : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "pet-test-" + Guid.NewGuid().ToString("N"));

	protected Igra()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		Pokreni();
	}

	/// <summary>Starts the program again on the same saves, as a new run would.</summary>
	protected void Pokreni()
	{
		Engine.Resetuj();
		Pozornica.Registruj();
		Engine.UcitajScenu(0);
		Program.Cekaj(0.1f);
	}

	protected void Linija(string linija) { Program.Izvrsi(linija); }

	public void Dispose() { Engine.Resetuj(); if (Directory.Exists(folder)) Directory.Delete(folder, true); }
}
