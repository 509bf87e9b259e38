/*
 * Start sets checkSoundOff to true, shows the matching music button and stores LoadLoad 0. It then
 * loops forever: it bounces play up to 0.6, shrinks it to 0.5, waits a random 3 to 5 seconds and
 * fires the cuoi trigger on nhanvien.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartManager : MonoBehaviour {
	public GameObject MusicOn;
	public GameObject MusicOff;
	public GameObject nhanvien;
	public GameObject play;
	// Use this for initialization
	IEnumerator Start () {
		SoundManager.checkSoundOff = true;
		if (!SoundManager.checkSoundOff) {
			MusicOff.SetActive (false);
			MusicOn.SetActive (true);
		} else if (SoundManager.checkSoundOff) {
			MusicOff.SetActive (true);
			MusicOn.SetActive (false);

		}
		PlayerPrefs.SetInt ("LoadLoad", 0);
		while (true) {
			iTween.ScaleTo (play, iTween.Hash ("scale", new Vector3 (0.6f, 0.6f, 0.6f), "time", 1, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (1f);
			iTween.ScaleTo (play, iTween.Hash ("scale", new Vector3 (0.5f, 0.5f, 0.5f), "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (Random.Range (3f, 5f));
			nhanvien.GetComponent<Animator> ().SetTrigger ("cuoi");
		}
	}
}
