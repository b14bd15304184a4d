/*
 * A single instance survives scene loads, and any later duplicate destroys its own GameObject.
 */
using UnityEngine;

public class Notifikacije : MonoBehaviour
{
	public static Notifikacije notif;
	
	void Awake()
	{

        if (notif == null)
        {
            DontDestroyOnLoad(gameObject);
            notif = this;
        }
        else if (notif != this)
        {
            Destroy(gameObject);
        }
	}
	
}
