/*
 * Records from the first microphone while this object is active, then plays the recording back
 * with a talking animation. OnEnable starts a looping 10-second recording and notes the start
 * time. ZaustaviIPusti ends the recording and replays it for as long as it lasted, timed by
 * PustiZvuk. While slushaj is set, Update turns the sound heard by the listener into a 0–0.9
 * loudness value for the animator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using System.Collections.Generic;
using UnityEngine.UI;

public class Mikrofon_2D_pet : MonoBehaviour
{
    public AudioMixer mixer;
    public Transform Karakter;
    private float pom;
    private float drugipom;
    public string selectedDevice = "";
    private float[] samples = new float[1024];
    private float rms;
    private float db;
    private float[] curValues = new float[8];
    int count = 0;
    float vremePaljenja;
    float duzinaZvuka;

    public bool slushaj;

    int minFreq;
    int maxFreq;

    public bool startovan_mikrofon;
    public bool pusta_zvuk;

    void GetMicCaps()
    {
        // When the device reports zero for both limits, it accepts any rate, so recording uses
        // 44100.
        Microphone.GetDeviceCaps(selectedDevice, out minFreq, out maxFreq);
        if ((minFreq + maxFreq) == 0)
            maxFreq = 44100;
    }

    public void StartMicrophone()
    {
        GetComponent<AudioSource>().clip = Microphone.Start(selectedDevice, true, 10, maxFreq);
        // Waits in place until the recording position moves past zero, so playback starts only
        // once samples exist.
        while (!(Microphone.GetPosition(selectedDevice) > 0)) { }
        startovan_mikrofon = true;
        GetComponent<AudioSource>().Play();
    }

    public void StopMicrophone()
    {
        GetComponent<AudioSource>().Stop();
        Microphone.End(selectedDevice);
    }

    public void ZaustaviIPusti()
    {
        pusta_zvuk = true;
        StopMicrophone();
        // Playback lasts as long as the recording did. For example, enabling at 3 s and calling
        // this at 7.5 s gives 4.5 s.
        duzinaZvuka = Time.time - vremePaljenja;
        GetComponent<AudioSource>().Play();
        StartCoroutine("PustiZvuk", duzinaZvuka);
    }

    IEnumerator PustiZvuk(float vreme)
    {
        slushaj = true;

        mixer.SetFloat("pricanjeAtten", 0f);

        Karakter.GetChild(0).GetComponent<Animator>().SetInteger("IndeksAnim", 12);
        yield return new WaitForSeconds(vreme);

        if (Karakter.gameObject.activeInHierarchy)
        {
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }

        slushaj = false;
        pusta_zvuk = false;

        // The parent gets Zavrsio_Pricu first. Deactivating then runs OnDisable, which stops the
        // AudioSource and the microphone.
        transform.parent.gameObject.SendMessage("Zavrsio_Pricu");
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        StopCoroutine("PustiZvuk");
        startovan_mikrofon = false;
        pusta_zvuk = false;
        slushaj = false;
        GetComponent<AudioSource>().loop = true;
        // At -80 the live recording stays inaudible until PustiZvuk raises the parameter to 0 for
        // playback.
        mixer.SetFloat("pricanjeAtten", -80f);
        // With no microphone there is nothing to record, so recording is not started.
        if (Microphone.devices.Length == 0)
            return;
        selectedDevice = Microphone.devices[0];
        GetMicCaps();
        vremePaljenja = Time.time;
        StartMicrophone();
    }

    private void OnDisable()
    {
        if (Karakter != null && Karakter.gameObject.activeInHierarchy)
        {
            Karakter.GetComponent<Kontroler_Animacije_Karaktera>().Pusti_Default_Animaciju();
        }
        StopMicrophone();
        startovan_mikrofon = false;
        pusta_zvuk = false;
    }

    void Update()
    {
        if (slushaj)
        {
            count = 0;

            // Eight bands of 2, 4, 8 … 256 bins use the first 510 of 1024 bins. Each bin is
            // weighted by its index plus one, and the sum is divided by the running bin count. For
            // example, band 1 sums bins 2–5 times 3–6 and divides by 6.
            AudioListener.GetSpectrumData(samples, 0, FFTWindow.Blackman);
            for (int i = 0; i < curValues.Length; i++)
            {
                float average = 0f;
                var c = (int)Mathf.Pow(2, i) * 2;

                for (var j = 0; j < c; j++)
                {
                    average += (samples[count] * (count + 1));
                    count++;
                }

                average /= count;

                curValues[i] = average * 10;
            }
            pom = 0f;
            for (int z = 0; z < 3; z++)
            {
                pom += curValues[z];
            }
            pom = pom * 10f;
            // Both branches give the midpoint of the old and new level. For example, 0.2 and 0.6
            // give 0.4.
            if (drugipom < pom)
            {
                drugipom = Mathf.Lerp(drugipom, pom, 0.5f);
            }
            else
            {
                drugipom = Mathf.Lerp(pom, drugipom, 0.5f);
            }

            drugipom = Mathf.Clamp(drugipom, 0, 0.9f);

            Karakter.GetChild(0).GetComponent<Animator>().SetFloat("JacinaZvuka", drugipom);
        }
    }
}
