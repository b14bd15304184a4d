/*
 * Keeps a single instance of this component alive across scene loads and makes sure a Screen
 * folder exists next to the game's data folder.
 */
using UnityEngine;
using System.IO;

public class ScreenShot : MonoBehaviour {

    public static ScreenShot scrsh;

    void Awake()
    {
        if (scrsh == null)
        {
            DontDestroyOnLoad(gameObject);
            scrsh = this;
        }
        else if (scrsh != this)
        {
            // A later copy removes its own object, so the first instance stays the only one.
            Destroy(gameObject);
        }
    }

    void Start () {
        if(!Directory.Exists(Application.dataPath + "/../Screen"))
        {
            Directory.CreateDirectory(Application.dataPath + "/../Screen");
        }
    }

    void Update()
    {
    }
}
