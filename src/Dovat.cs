/*
 * Handles one deliverable item in level 5. Tapping it records where it started and stops the hint
 * timer. Releasing it before delivery tweens it back. Touching a "xepdo" trigger counts a find,
 * hides the item, and sends the served customer out through Level5Manager. After that it either
 * starts the next request with StartFind or, at nine finds, shows the finish effect and runs
 * FinishDone.
 */
using UnityEngine;
using System.Collections;

public class Dovat : MonoBehaviour {

	Vector3 currentPos;
	public Level5Manager level;
	bool check;

	void OnMouseDown()
	{

		level.tayhuongdan.SetActive (false);

		currentPos = transform.position;
		// Clearing checkFind stops Level5Manager.Update from counting toward the 5-second guide
		// hand.
		level.checkFind = false;
		level.sound.Click ();
		level.Click ();
		GetComponent<SpriteRenderer> ().sortingLayerName = "giua";
	}

	IEnumerator OnMouseUp()
	{
		// check is set only by a delivery, so a delivered item is never sent back.
		if (check == false)
		{
			

			// The collider stays off during the 0.3 s return tween, so the item cannot be grabbed
			// mid-flight.
			GetComponent<CircleCollider2D>().enabled = false;
		
			iTween.MoveTo (gameObject, currentPos, 0.3f);
			level.sound.MoveBack ();
			yield return new WaitForSeconds(0.3f);
			GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
			GetComponent<CircleCollider2D>().enabled = true;


		}

	}

	IEnumerator OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "xepdo")
		{
			level.countFind++;
			check = true;
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<CircleCollider2D>().enabled = false;
			transform.localScale = Vector3.zero;
			level.ytuong [0].transform.localScale = Vector3.zero;
			level.sound.Thanks ();
			yield return new WaitForSeconds (1.0f);
			iTween.MoveTo (level.people [level.countPeople], iTween.Hash ("position", level.peoplePos [1].transform.position, "time", 1, "easetype", iTween.EaseType.easeInQuint));

			yield return new WaitForSeconds (1.0f);
			// Nine deliveries end the level: finds 1 to 8 start another request, and the ninth
			// runs the finish.
			if (level.countFind < 9)
			{
				level.countPeople++;
				// countPeople cycles 0, 1, 2, 0, so the three customers are reused across the nine
				// requests.
				if (level.countPeople == 3) {
					level.countPeople = 0;
				}
				StartCoroutine (level.StartFind ());
			}
			else if(level.countFind == 9)
			{
				
				level.effectDone.SetActive (true);

				yield return new WaitForSeconds (2.0f);
				level.background.SetActive (true);
				StartCoroutine (level.finishLevel.FinishDone ());
			}
		}
	}


}
