/*
 * Mutes all audio, sets checkSoundOff to false and swaps the start screen's MusicOff button for
 * MusicOn.
 */
using UnityEngine;

public class OffStart : MonoBehaviour {

	public StartManager startManager;

	private void OnMouseDown () {
		SoundManager.checkSoundOff = false;
		startManager.MusicOff.SetActive (false);
		startManager.MusicOn.SetActive (true);
		AudioListener.volume = 0;
	
	}
}
