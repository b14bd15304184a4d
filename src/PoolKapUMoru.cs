/*
 * Returns a pooled object to its pool: each time it is enabled with a time limit, a coroutine
 * waits the set duration, moves it to its base position, reparents it under the pool and
 * deactivates it; the public methods do this at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolKapUMoru : MonoBehaviour
{
    public Transform pool_iz_koga_potice;

    public Vector3 osnovna_pozicija;

    public bool vremenski_ograniceno;
    public float vreme_trajanja;
    void OnEnable()
    {
        if (vremenski_ograniceno)
        {
            StartCoroutine("VracajSeUBazen");
        }
    }

    IEnumerator VracajSeUBazen()
    {
        yield return new WaitForSeconds(vreme_trajanja);
        transform.position = osnovna_pozicija;
        transform.parent = pool_iz_koga_potice;
        gameObject.SetActive(false);
    }

    public void VracajSeUBazenFja()
    {
        // Cancels the pending timer first, which works because it was started by the same name
        // string.
        StopCoroutine("VracajSeUBazen");
        transform.position = osnovna_pozicija;
        transform.parent = pool_iz_koga_potice;
        gameObject.SetActive(false);
    }

    public void SkloniIliUnistiFja()
    {
        StopCoroutine("VracajSeUBazen");
        VracajSeUBazenFja();
    }
}
