/*
 * Mutes all audio, sets checkSoundOff to false and shows the musicOn button through Setting.Set.
 */
using UnityEngine;

public class OffMusic : MonoBehaviour {

	private void OnMouseDown () {
			SoundManager.checkSoundOff = false;
			Setting.Set.musicOff.SetActive (false);
			Setting.Set.musicOn.SetActive (true);
			AudioListener.volume = 0;
	}
}
