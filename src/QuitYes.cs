/*
 * Acts as a button that shrinks to 0.8 and grows back over 0.3 seconds. It calls Quit 0.6 seconds
 * after the press, on the QuitGame it found at Start, which exits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuitYes : MonoBehaviour {
	QuitGame quit;
	// Use this for initialization
	void Start () {
		quit = FindObjectOfType<QuitGame> ();
	}

	private void OnMouseDown ()
	{
		StartCoroutine (Click ());
	}

	IEnumerator Click ()
	{
		iTween.ScaleTo (this.gameObject, new Vector3 (0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (this.gameObject, new Vector3 (1f, 1f, 1f), 0.3f);
		yield return new WaitForSeconds (0.3f);
		quit.Quit ();



	}
}
