/*
 * Handles one draggable puzzle piece, with shared counts kept on Level1Manager. A press records
 * the start spot in currentPos, moves the piece to the giua layer and turns off the other pieces'
 * colliders. A release without a placement glides the piece back over 0.3 seconds. Touching a
 * collider tagged xepdo snaps the piece onto target, shows target's sprite and reveals the next
 * manhghep piece at the start spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GhepHinh : MonoBehaviour {
	public Level1Manager level;
	public GameObject target;
	public GameObject currentPos;
	public int count;
	bool check;

	private void OnMouseDrag () {
		// A piece that has been placed no longer follows the mouse.
		if (!check) {
			Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20f);
			Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
			transform.position = objPos;
		}
	}

	private void OnMouseDown ()
	{
		level.sound.Click ();
		level.Click ();
		currentPos.transform.position = this.transform.position;
		this.GetComponent<SpriteRenderer> ().sortingLayerName = "giua";
		// The target's collider is on only while a piece is held, which is what lets the trigger
		// fire; MoveBack and XepHinh turn it off again.
		target.GetComponent<BoxCollider2D> ().enabled = true;
		for (int i = 0; i < level.manhghep.Length; i++) {
			if (i != count) {
				level.manhghep [i].GetComponent<CircleCollider2D> ().enabled = false;
			}
		}
	}

	private void OnMouseUp ()
	{
		// check is set once the piece is placed, so only a miss goes back.
		if (!check) {
			StartCoroutine (MoveBack ());
		}
	}
	IEnumerator MoveBack ()
	{
		level.sound.MoveBack ();
		GetComponent<CircleCollider2D> ().enabled = false;
		target.GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (this.gameObject, currentPos.transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		GetComponent<SpriteRenderer> ().sortingLayerName = "duoi";
		for (int i = 0; i < level.manhghep.Length; i++) {
			level.manhghep [i].GetComponent<CircleCollider2D> ().enabled = true;
		}
	}
	IEnumerator XepHinh () {
		check = true;
		GameObject eff = Instantiate (level.effect, target.transform.position, Quaternion.identity);
		Destroy (eff, 2f);
		transform.position = target.transform.position;
		transform.localScale = new Vector3 (1f, 1f, 1f);
		GetComponent<SpriteRenderer> ().enabled = false;
		target.GetComponent<SpriteRenderer> ().enabled = true;
		target.GetComponent<BoxCollider2D> ().enabled = false;
		// countManhGhep starts at 3, so placements reveal pieces 4 through 8 one at a time. For
		// example, 3 becomes 4 and manhghep[4] appears where this piece was picked up.
		if (level.countManhGhep < 8) {
			level.countManhGhep++;
			level.manhghep [level.countManhGhep].transform.position = currentPos.transform.position;
			level.manhghep [level.countManhGhep].SetActive (true);
		}

		for (int i = 0; i < level.manhghep.Length; i++) {
			level.manhghep [i].GetComponent<CircleCollider2D> ().enabled = true;
		}
			

		// Nine placements finish the puzzle. Below nine, the piece hides after 0.1 seconds. At
		// nine, the puzzle is cleared after 1 second, the done effect shows, and FinishDone starts
		// 2 seconds later.
		level.countXepHinh++;

		if (level.countXepHinh < 9) {
			Invoke ("DestroyObject", 0.1f);

		} else if (level.countXepHinh == 9) {
			yield return new WaitForSeconds (1f);
			level.xephinh.transform.localScale = Vector3.zero;
			level.effectDone.SetActive (true);
			yield return new WaitForSeconds (2f);
			level.background.SetActive (true);
			StartCoroutine (level.finishLevel.FinishDone ());
		}

	}
	void DestroyObject () {
		this.gameObject.SetActive (false);
	}
	private void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "xepdo") {
			StartCoroutine (XepHinh ());
		}
	}

}
