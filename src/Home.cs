/*
 * On click, stores LoadLoad as 0 in PlayerPrefs, then shrinks the button to 0.8 and grows it back,
 * taking 0.3 seconds each way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Home : MonoBehaviour {

	private void OnMouseDown () {
		StartCoroutine (CLick ());
	}
	IEnumerator CLick () {
		PlayerPrefs.SetInt ("LoadLoad", 0);
		iTween.ScaleTo (this.gameObject, new Vector3 (0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (this.gameObject, new Vector3 (1f, 1f, 1f), 0.3f);
	}
}
