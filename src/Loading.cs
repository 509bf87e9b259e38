/*
 * Sets LoadLoad to 1 and hides the banner, then plays one of two sounds chosen by level. It fills
 * the load bar, and after 2 seconds shows an interstitial and loads the scene that follows the one
 * stored in nowplay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	public GameObject[] sound;
	public Image loadBar;
	// Use this for initialization
	IEnumerator Start () {
		PlayerPrefs.SetInt ("LoadLoad", 1);
		MyAdsManager.HideBanner ();
		int nowlevel = PlayerPrefs.GetInt ("nowplay");
		if (nowlevel < 3) {
			sound [0].SetActive (true);
		} else if (nowlevel >= 3) {
			sound [1].SetActive (true);
		}
		// Level 5 wraps to "Level1"; any other value n loads "Level" + (n + 1), e.g. 2 loads
		// "Level3".
		if (nowlevel != 5) {
			string nextlevel = "Level" + (nowlevel + 1);
			StartCoroutine (LoadBar ());
			yield return new WaitForSeconds (2f);
			MyAdsManager.ShowInterStitial ();
			SceneManager.LoadScene (nextlevel);

		} else if (nowlevel == 5) {
			StartCoroutine (LoadBar ());
			yield return new WaitForSeconds (2f);
			MyAdsManager.ShowInterStitial ();
			SceneManager.LoadScene ("Level1");
		}
	}
	/// <summary>
	/// Each step adds the frame time to fillAmount and restarts itself, so the bar fills in roughly
	/// a second and keeps running until the scene changes.
	/// </summary>
	IEnumerator LoadBar () {
		loadBar.fillAmount += Time.deltaTime;
		yield return new WaitForSeconds (Time.deltaTime);
		StartCoroutine (LoadBar ());
	}
}
