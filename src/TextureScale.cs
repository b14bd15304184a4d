using UnityEngine;

/// <summary>
/// Menja velicinu teksture na licu mesta; tekstura mora da bude citljiva.
/// </summary>
public static class TextureScale {

	/// <summary>
	/// Bilinearno: svaki novi piksel mesa cetiri najbliza stara, a uglovi slike ostaju na uglovima.
	/// </summary>
	public static void Bilinear(Texture2D tekstura, int nova_sirina, int nova_visina)
	{
		int sirina = tekstura.width;
		int visina = tekstura.height;
		Color[] stari = tekstura.GetPixels();
		Color[] novi = new Color[nova_sirina * nova_visina];
		float odnos_x = (sirina - 1f) / Mathf.Max(nova_sirina - 1, 1);
		float odnos_y = (visina - 1f) / Mathf.Max(nova_visina - 1, 1);

		for (int y = 0; y < nova_visina; y++)
		{
			int y0 = (int)(y * odnos_y);
			int y1 = Mathf.Min(y0 + 1, visina - 1);
			float fy = y * odnos_y - y0;
			for (int x = 0; x < nova_sirina; x++)
			{
				int x0 = (int)(x * odnos_x);
				int x1 = Mathf.Min(x0 + 1, sirina - 1);
				float fx = x * odnos_x - x0;
				Color dole = Color.Lerp(stari[y0 * sirina + x0], stari[y0 * sirina + x1], fx);
				Color gore = Color.Lerp(stari[y1 * sirina + x0], stari[y1 * sirina + x1], fx);
				novi[y * nova_sirina + x] = Color.Lerp(dole, gore, fy);
			}
		}

		tekstura.Resize(nova_sirina, nova_visina);
		tekstura.SetPixels(novi);
		tekstura.Apply();
	}
}
