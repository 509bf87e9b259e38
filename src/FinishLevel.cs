using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Times the level from its start; the level's last step runs FinishDone to open the loading screen.
/// </summary>
public class FinishLevel : MonoBehaviour {
	public SoundManager sound;
	public float timeDone;

	void Update () {
		timeDone += Time.deltaTime;
	}

	/// <summary>
	/// Plays the next-level sound, waits 2 s and loads "LoadLevel", which opens the next level.
	/// </summary>
	public IEnumerator FinishDone () {
		sound.NextLevel ();
		yield return new WaitForSeconds (2f);
		SceneManager.LoadScene ("LoadLevel");
	}
}
