/*
 * Clicking hides and disables this button. If FinishLevel.timeDone is at most 10, it shows xephinh
 * in place of uiRight; otherwise it loads the LoadLevel scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLv1 : MonoBehaviour {
	public FinishLevel finish;
	public GameObject xephinh;
	public GameObject uiRight;

	private void OnMouseDown ()
	{
		GetComponent<SpriteRenderer> ().enabled = false; 
		GetComponent<CircleCollider2D> ().enabled = false;

		if (finish.timeDone <= 10f) {
			xephinh.SetActive (true);
			uiRight.SetActive (false);
		} else {
			SceneManager.LoadScene ("LoadLevel");
		}
	}

}
