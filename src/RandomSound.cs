/*
 * Plays a sound once at start, then plays it again after a random wait between minDelay and
 * maxDelay seconds. This repeats until StopSounds stops every coroutine on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomSound : MonoBehaviour
{
    public AudioSource sound;
    public float minDelay = 3f;
    public float maxDelay = 5f;

    private void Start()
    {
        sound.Play();
        StartSounds();
    }

    IEnumerator SoundLoop()
    {
        while (true)
        {
            float randomDelay = Random.Range(minDelay, maxDelay);
            yield return new WaitForSeconds(randomDelay);
            sound.Play();
        }
    }

    public void StopSounds()
    {
        StopAllCoroutines();
    }

    public void StartSounds()
    {
        // Each call starts a separate loop, so calling this twice without StopSounds plays the
        // sound on two independent schedules.
        StartCoroutine(SoundLoop());
    }
}
