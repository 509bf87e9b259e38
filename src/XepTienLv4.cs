/*
 * Moves a piece in level 4 and settles it on release. Dragging makes it follow the pointer, and
 * tapping raises its sorting order and enables the target's collider. Entering a "xepdo" trigger
 * marks the piece placed, hides it and reveals the target. Every release tweens it back to its
 * parent, and a placed piece adds to Level4Manager.countXepTien. The sixth placement resets the
 * cash and price display, sends the customer off, and starts the next customer or, after three,
 * finishes the level.
 */
using UnityEngine;
using System.Collections;

public class XepTienLv4 : MonoBehaviour {

	public Level4Manager level;
	bool check;
	public GameObject target;
	public GameObject parent;
	public GameObject parentPos;

	void OnMouseDrag()
	{
		// A z of 20 gives ScreenToWorldPoint its distance from the camera, so the piece follows
		// the pointer.
		Vector3 mousePos = new Vector3 (Input.mousePosition.x,Input.mousePosition.y,20.0f);
		Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
		transform.position = objPos;
	}

	void OnMouseDown()
	{
		level.Click ();
		level.sound.Click ();
		// The order rises by 10 on every press, and nothing in this file lowers it.
		GetComponent<SpriteRenderer>().sortingOrder += 10;
		target.GetComponent<BoxCollider2D> ().enabled = true;

	}

	IEnumerator OnMouseUp()
	{
		GetComponent<CircleCollider2D> ().enabled = false;
		target.GetComponent<BoxCollider2D> ().enabled = false;
		// Placed or not, the piece returns to its parent; a placed piece is already hidden by
		// OnTriggerEnter2D.
		iTween.MoveTo (gameObject, transform.parent.position, 0.3f);
		level.sound.MoveBack ();
		yield return new WaitForSeconds (0.3f);
		// An unplaced piece gets its collider back; a placed one stays off until the sixth
		// placement re-enables it.
		if (check == false)
		{
				GetComponent<CircleCollider2D> ().enabled = true;
		}
		else if (check == true)
		{
			
			
			level.countXepTien++;
			// Clearing check stops a later release of this piece from counting it again.
			check = false;
			if (level.countXepTien == 6)
			{
				parent.transform.position = parentPos.transform.position;

				// Every cash item is shown and made tappable again for the next customer.
				for (int i = 0; i < level.cash.Length; i++)
				{
					level.cash[i].GetComponent<CircleCollider2D>().enabled = true;
					level.cash[i].GetComponent<SpriteRenderer>().enabled = true;
				}

				for (int i = 0; i < level.price.Length; i++)
				{
					level.price[i].GetComponent<SpriteRenderer>().enabled = false;
				}
				level.total.text = "0.00";
				level.amount = 0;
				level.sound.Thanks ();
				// Only customers 0 and 1 are tweened out, as in Maytinhlv4.Back.
				if (level.countPeople < 2) {
					iTween.MoveTo (level.people [level.countPeople].gameObject, iTween.Hash ("position", level.peoplePos [1].transform.position, "time", 2, "easetype", iTween.EaseType.easeInQuint));
				}
				level.countPeople++;
				GetComponent<CircleCollider2D> ().enabled = true;

				// countXepTien resets only when another customer follows; after the third customer
				// it stays at 6.
				if (level.countPeople < 3) {
					StartCoroutine (level.FirstStep (level.countPeople));
					level.countXepTien = 0;
				} else if (level.countPeople == 3) {
					level.effectDone.SetActive (true);
					StartCoroutine (level.FinishLevel ());
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "xepdo")
		{
			check = true;
			GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<CircleCollider2D> ().enabled = false;
			target.GetComponent<BoxCollider2D> ().enabled = false;
			target.GetComponent<SpriteRenderer> ().enabled = true;

			level.sound.SuccessOne ();

		}
	}
}
