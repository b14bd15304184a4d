// The scenes as the engine would load them: for each scene index, the scripts it holds on objects named as the code looks them up.
using System;
using UnityEngine;

public static class Pozornica
{
	public static void Registruj()
	{
		Engine.RegistrujScenu(0, () => { });
		Engine.RegistrujScenu(1, () => { });
	}
}
