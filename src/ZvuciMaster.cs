/*
 * Mutes every child AudioSource when sound is off; PustiZvuk plays an entry of Zvuci by its index.
 */
using UnityEngine;

public class ZvuciMaster : MonoBehaviour {

    public AudioSource[] Zvuci;

	// Use this for initialization
	void Start () {
	
		if(!Podesavanja.sound_on)
        {
			for(int i=0;i<transform.childCount;i++)
            {
				transform.GetChild(i).GetComponent<AudioSource>().volume = 0;
			}
		}
	
	}
	
    public void PustiZvuk(int zvuk)
    {
        Zvuci[zvuk].Play();
    }
}
