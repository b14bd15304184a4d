using UnityEngine;

public class menjanjePozadineKamere : MonoBehaviour {

    public Color[] boja;
    public Camera kamera;

    float t = 0;
    float duration = 1;
    public bool promeniBoju;

    public static bool menjanjebojePrepreka;

    public static int brojac = 0, brojac1 = 1;

    private void OnEnable()
    {
        brojac = 0;
        brojac1 = 1;
    }


    // Update is called once per frame
    void Update () {
        if (promeniBoju)
        {
            // Blends from color brojac to brojac1 over duration seconds, then stops and sets t
            // back to 0 for the next change.
            kamera.backgroundColor = Color.Lerp(boja[brojac], boja[brojac1], t);
            if (t < 1)
            {
                t += Time.deltaTime / duration;
            }
            else
            {
                promeniBoju = false;
                t = 0; //dodat da prilikom ponovnog poziva funckije radi od pocetka da ne bi bio 1 posto je u prethodnom pozivu bio 1 t
            }

        }

	}

    public void PromeniBojuPozadine(int poruka)
    {
        promeniBoju = true;
        menjanjebojePrepreka = true;
        brojac++;
        brojac1++;
        // The indices wrap at 24 and 25, so boja needs at least 25 entries; brojac1 stays one step
        // ahead, and 24 steps bring both back to 0 and 1.
        if (brojac == 24)
        {
            brojac = 0;
        }
        if (brojac1 == 25)
        {
            brojac1 = 1;
        }
    }
}
