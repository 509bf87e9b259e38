/*
 * Escape toggles a quit dialog. The first press hides the banner and shows quitgame unless
 * LoadLoad is 1, and the next press calls Resume.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
	public GameObject quitgame;
	bool checkQuit;

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!checkQuit) {
				if (PlayerPrefs.GetInt ("LoadLoad") != 1) {
					MyAdsManager.HideBanner ();
					quitgame.SetActive (true);
					checkQuit = true;

				}
			} else if (checkQuit) {
				Resume ();
			}
		}
	}
	/// <summary>
	/// Only LoadLoad 2, which Level1Manager stores, brings the banner back.
	/// </summary>
	public void Resume () {
		if (PlayerPrefs.GetInt ("LoadLoad") == 2) {
			MyAdsManager.ShowBanner ();
		}
		checkQuit = false;
		quitgame.SetActive (false);

	}
	public void Quit () {
		Application.Quit ();
	}
}
