using UnityEngine;

/// <summary>
/// Igrac u igrici Jump; Mrtav se brise pre restarta ili izlaska (PauzaJump).
/// </summary>
public class Pudla : MonoBehaviour {

	public static bool Mrtav = false;
}
