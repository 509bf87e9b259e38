/*
 * Restores full volume, sets checkSoundOff to true and shows the musicOff button through
 * Setting.Set.
 */
using UnityEngine;

public class OnMusic : MonoBehaviour {

	private void OnMouseDown () {
			SoundManager.checkSoundOff = true;
			Setting.Set.musicOff.SetActive (true);
			Setting.Set.musicOn.SetActive (false);
			AudioListener.volume = 1;
	}
}
