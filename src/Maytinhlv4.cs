/*
 * Each tap on this machine advances one of four steps in Level4Manager. The current gack marker is
 * swapped for a sao, countPin goes up, and a new pin is picked until the fourth tap. That tap
 * disables the machine, resets the markers and shows pinok. Two seconds later, Back sends the
 * customer off and starts the next customer, or after three customers finishes the level.
 */
using UnityEngine;
using UnityEngine.UI;
public class Maytinhlv4 : MonoBehaviour {

	public Level4Manager level;
	public GameObject maytinh;
	public GameObject ytuong;
	public GameObject backPos;
	public GameObject pinok;

	void OnMouseDown()
	{
		level.Click ();
		level.sound.Click ();
		level.gack [level.countPin].SetActive (false);
		level.sao [level.countPin].SetActive(true);
		level.countPin++;
		// Taps 1 to 3 leave countPin at 1 to 3 and show the next marker; the fourth reaches 4 and
		// ends this customer's steps.
		if (level.countPin < 4)
		{
			
			level.gack[level.countPin].SetActive(true);
			level.RandomPin();
		}
		else if (level.countPin == 4)
		{
			
			
			GetComponent<BoxCollider2D>().enabled = false;
			level.countPin = 0;
			ytuong.SetActive (false);
			level.ResetSao ();
			pinok.SetActive (true);
			// Invoke finds Back by its name string, so renaming Back stops this call from reaching
			// it.
			Invoke ("Back", 2.0f);
		}
	}

	void Back()
	{
		level.total.text = "0.00";
		level.amount = 0;
		level.sound.Thanks ();
		// Only customers 0 and 1 are tweened out here.
		if (level.countPeople < 2) {
			iTween.MoveTo (level.people [level.countPeople].gameObject, iTween.Hash ("position", level.peoplePos [1].transform.position, "time", 2, "easetype", iTween.EaseType.easeInQuint));
		}
		maytinh.transform.position = backPos.transform.position;
		pinok.SetActive (false);
		level.gack [0].SetActive (true);
		// The increment comes after the tween, so the tween indexes the leaving customer and
		// FirstStep gets the next one.
		level.countPeople++;
		GetComponent<BoxCollider2D> ().enabled = true;
		if (level.countPeople < 3)
		{
			
			
			StartCoroutine (level.FirstStep (level.countPeople));
		}
		else if (level.countPeople == 3)
		{
			
			
			level.effectDone.SetActive (true);
			StartCoroutine (level.FinishLevel ());

		}
	}
}
