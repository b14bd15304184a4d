/// <summary>
/// Pomocne funkcije za nizove.
/// </summary>
public static class ArrayTools {

	/// <summary>
	/// Mesa niz na licu mesta (Fisher-Yates).
	/// </summary>
	public static void Shuffle<T>(T[] niz)
	{
		for (int i = niz.Length - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T temp = niz[i];
			niz[i] = niz[j];
			niz[j] = temp;
		}
	}
}
