/*
 * Works as a settings button that toggles a fan-out menu of home, music, more-games and select
 * buttons. Each release flips check. When the menu opens, the buttons bounce to their target
 * transforms and their colliders come on after 0.5 seconds. When it closes, they slide back onto
 * this button with their colliders off. This button's own collider is off for 0.5 seconds either
 * way, so a second tap cannot start an overlapping animation. Set exposes a lazily found instance
 * that OnMusic and OffMusic use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Setting : MonoBehaviour {
	public GameObject home;
	public GameObject musicOn;
	public GameObject musicOff;
	public GameObject moreGame;
	public GameObject select;
	public Transform homePos;
	public Transform musicPos;
	public Transform morePos;
	public Transform selectPos;
	bool check;
	/// <summary>
	/// Set caches this on first access. FindObjectOfType runs again whenever it is null, e.g. after
	/// the cached object is destroyed.
	/// </summary>
	static Setting set = null;
	public static Setting Set {
		get {
			if (set == null) {
				set = FindObjectOfType<Setting>();
			}
			return set;
		}
	}

	/// <summary>
	/// A press shrinks the button to 0.9; the release restores scale 1 and toggles the menu.
	/// </summary>
	private void OnMouseDown () {
		transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
	}
	private void OnMouseUp () {
		   check = !check;
		transform.localScale = new Vector3 (1f, 1f, 1f);
		StartCoroutine (Settings ());
	}
	IEnumerator Settings () {
			
		if (check) {
			GetComponent<CircleCollider2D> ().enabled = false;
			iTween.MoveTo (moreGame.gameObject, iTween.Hash ("position", morePos.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
			iTween.MoveTo (home.gameObject, iTween.Hash ("position", homePos.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
			iTween.MoveTo (musicOn.gameObject, iTween.Hash ("position", musicPos.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
			// musicOn and musicOff share musicPos, so whichever one is active takes the same slot.
			iTween.MoveTo (musicOff.gameObject, iTween.Hash ("position", musicPos.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
			iTween.MoveTo (select.gameObject, iTween.Hash ("position", selectPos.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds (0.5f);
			GetComponent<CircleCollider2D> ().enabled = true;
			home.GetComponent<CircleCollider2D> ().enabled = true;
			musicOn.GetComponent<CircleCollider2D> ().enabled = true;
			musicOff.GetComponent<CircleCollider2D> ().enabled = true;
			moreGame.GetComponent<CircleCollider2D> ().enabled = true;
			select.GetComponent<CircleCollider2D> ().enabled = true;

		}

		if (!check) {
			GetComponent<CircleCollider2D> ().enabled = false;
			// Closing targets this button's current position, so the menu buttons collapse onto
			// it.
			iTween.MoveTo (moreGame.gameObject, iTween.Hash ("position", this.gameObject.transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (home.gameObject, iTween.Hash ("position", this.gameObject.transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (musicOn.gameObject, iTween.Hash ("position", this.gameObject.transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (musicOff.gameObject, iTween.Hash ("position", this.gameObject.transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (select.gameObject, iTween.Hash ("position", this.gameObject.transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			// Unlike when opening, the colliders go off at once, so buttons cannot be clicked
			// while they slide back.
			home.GetComponent<CircleCollider2D> ().enabled = false;
			musicOn.GetComponent<CircleCollider2D> ().enabled = false;
			musicOff.GetComponent<CircleCollider2D> ().enabled = false;
			moreGame.GetComponent<CircleCollider2D> ().enabled = false;
			select.GetComponent<CircleCollider2D> ().enabled = false;

			yield return new WaitForSeconds (0.5f);
			this.gameObject.GetComponent<CircleCollider2D> ().enabled = true;
		}
	}
}
