/*
 * Plays one-shot clips through the AudioSource on the same object, which Start fetches, so these
 * methods need Start to have run first. Fixed effects use audioClip indices 0 to 9. KhenLamDung
 * and KhenDep pick a random clip from their arrays, and Hello and Thanks use giongnoi 0 and 1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// Being static, it carries across scenes; StartManager sets it to true at launch and the music
	/// buttons flip it.
	/// </summary>
	public static bool checkSoundOff = true;
	AudioSource audioSouce;
	public AudioClip[] audioClip;
	public AudioClip[] khenlamdung;
	public AudioClip[] khendep;
	public AudioClip[] giongnoi;

	// Use this for initialization
	void Start () {
		audioSouce = GetComponent<AudioSource> ();

	}

	public void Click () {
		audioSouce.PlayOneShot (audioClip [0]);
	}
	public void SuccessOne () {
		audioSouce.PlayOneShot (audioClip [1]);
	}
	public void ZoomIn () {
		audioSouce.PlayOneShot (audioClip [2]);
	}
	public void ZoomOut () {
		audioSouce.PlayOneShot (audioClip [3]);
	}
	public void MoveBack () {
		audioSouce.PlayOneShot (audioClip [4]);
	}
	public void ChooseLevel () {
		audioSouce.PlayOneShot (audioClip [5]);
	}
	public void KhenLamDung () {
		// Random.Range with int bounds excludes the upper bound, so any index from 0 to Length - 1
		// can play.
		audioSouce.PlayOneShot (khenlamdung [Random.Range (0, khenlamdung.Length)]);
	}
	public void KhenDep () {
		audioSouce.PlayOneShot (khendep [Random.Range (0, khendep.Length)]);
	}
	public void MoveUI () {
		audioSouce.PlayOneShot (audioClip [6]);
	}
	public void NextLevel () {
		audioSouce.PlayOneShot (audioClip [7]);
	}
	public void Hello () {
		audioSouce.PlayOneShot (giongnoi [0]);
	}
	public void Thanks () {
		audioSouce.PlayOneShot (giongnoi [1]);
	}
	public void Beep () {
		audioSouce.PlayOneShot (audioClip [8]);
	}
	public void ThanhToan () {
		audioSouce.PlayOneShot (audioClip [9]);
	}

}
