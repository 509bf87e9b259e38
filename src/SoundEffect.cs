/*
 * Plays one randomly chosen clip when the object starts; integer Random.Range excludes the upper
 * bound, so audioClip must hold at least one clip.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {


	AudioSource audioSouce;
	public AudioClip[] audioClip;

	// Use this for initialization
	void Start () {
		audioSouce = GetComponent<AudioSource>();
		audioSouce.PlayOneShot (audioClip[Random.Range(0, audioClip.Length)]);
	}
}
