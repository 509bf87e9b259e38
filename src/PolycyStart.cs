/*
 * Drives a policy prompt. OpenUrl opens a fixed web page. Ok hides the link and the ok button,
 * then plays this object's audio after one second.
 */
using UnityEngine;
using System.Collections;

public class PolycyStart : MonoBehaviour {

	public GameObject linkRidirect;
	public GameObject ok;
	public GameObject bg;
	AudioSource audioSourse;

	void Start()
	{
		// Start must have run before Ok, since Ok plays the source fetched here.
		audioSourse = GetComponent<AudioSource>();
	}

	public void OpenUrl()
	{
		Application.OpenURL ("http://www.sample-studio.example/privacy/");
	}

	public IEnumerator Ok()
	{
		linkRidirect.SetActive (false);
		ok.GetComponent<BoxCollider2D> ().enabled = false;
		ok.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1.0f);
		audioSourse.Play ();
		// This final wait is followed by no further action.
		yield return new WaitForSeconds (2.0f);
	}
}
