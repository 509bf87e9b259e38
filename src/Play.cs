/*
 * Clicking plays the click sound and loads the SelectLevel scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play : MonoBehaviour {

	public SoundManager sound;

	private void OnMouseDown () {
		sound.Click ();
		SceneManager.LoadScene ("SelectLevel");
	}
}
