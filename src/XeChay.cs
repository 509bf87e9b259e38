/*
 * Loops a passing vehicle forever. Each pass waits a random 10 to 15 seconds, jumps to xe[1] and
 * tweens linearly to xe[0] over that same duration, with the audio source enabled only during the
 * second half.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class XeChay : MonoBehaviour
{
    public GameObject[] xe;
    AudioSource audioSource;
    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        StartCoroutine(ChayXe());
    }
    public IEnumerator ChayXe()
    {
        float random = Random.Range(10f, 15f);
        yield return new WaitForSeconds(random);
        gameObject.transform.position = xe[1].transform.position;
        iTween.MoveTo(gameObject, iTween.Hash("position", xe[0].transform.position,
        "time", random, "easetype", iTween.EaseType.linear));
        // With random = 12, the vehicle waits 12 seconds, is silent for the first 6 seconds of the
        // tween and audible for the last 6.
        yield return new WaitForSeconds(random / 2);
        audioSource.enabled = true;
        yield return new WaitForSeconds(random / 2);
        audioSource.enabled = false;
        // Each pass starts a fresh coroutine instead of looping, drawing a new random duration.
        StartCoroutine(ChayXe());
    }
}
