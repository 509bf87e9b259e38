/*
 * Restores full volume, sets checkSoundOff to true and swaps the start screen's MusicOn button for
 * MusicOff.
 */
using UnityEngine;

public class OnStart : MonoBehaviour {

	public StartManager startManager;

	private void OnMouseDown ()
	{
		SoundManager.checkSoundOff = true;
		startManager.MusicOff.SetActive (true);
		startManager.MusicOn.SetActive (false);
		AudioListener.volume = 1;

	}
}
