/*
 * Fades in the menu music at start. Only the first StartInGameMusic call takes effect: it waits
 * 1.5 seconds, activates the in-game source's object, then fades that source in over 2 seconds.
 * getReady plays on request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public AudioSource menuSource;
    public AudioSource inGameSource;
    public AudioSource getReady;

    private bool firstTimeActivation = true;

    private void Start()
    {
        // The coroutine runs to its first yield at once, so the volume is already near zero before
        // Play starts.
        StartCoroutine(Fade(menuSource, 0.0f, 0.5f, 2.0f));
        menuSource.Play();
    }

    public void StartInGameMusic()
    {
        if (firstTimeActivation)
        {
            firstTimeActivation = false;
            StartCoroutine(ActivateInGameMusic());
        }
    }

    public void PlayGetReady()
    {
        getReady.Play();
    }

    private IEnumerator Fade(AudioSource source, float from, float to, float duration)
    {
        float t = 0.0f;
        while (t <= 1.0f)
        {
            // t grows by the frame's share of duration, so 2 seconds at 60 fps takes about 120
            // frames; Lerp clamps the final overshoot to the target.
            t += Time.deltaTime / duration;
            source.volume = Mathf.Lerp(from, to, t);
            yield return null;
        }

        Debug.Log("Fade In Successful");
    }

    private IEnumerator ActivateInGameMusic()
    {
        Debug.Log("Disable");
        yield return StartCoroutine(ActivateObject(inGameSource.gameObject, 1.5f));

        Debug.Log("Activate");
        StartCoroutine(Fade(inGameSource, 0.0f, 1.0f, 2.0f));
        inGameSource.Play();
    }

    private IEnumerator ActivateObject(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.SetActive(true);
    }
}
