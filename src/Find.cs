/*
 * Tapping a numbered bubble flies it onto its target over 0.5 s, parks it off-screen as a child of
 * the target and spawns a one-second effect. It then advances the count in Level5Manager. After
 * bubble 19 it hides skip and starts both the find phase and the looping smile timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Find : MonoBehaviour {

	public GameObject target ;
	public Level5Manager level;

	IEnumerator OnMouseDown()
	{

		// The collider goes off first, so a second tap cannot restart the move.
		GetComponent<CircleCollider2D> ().enabled = false;

		level.tayhuongdan.transform.position = new Vector2 (20, 20);
		iTween.MoveTo (gameObject, iTween.Hash ("position", target.transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeInQuint));
		yield return new WaitForSeconds (0.5f);
		transform.position = new Vector2 (20, 20);
		transform.parent = target.transform;
		GameObject eff = Instantiate (level.effect, target.transform.position, Quaternion.identity);
		Destroy (eff, 1.0f);
		// ChooseNumber increments countNumber, so taps at 1 to 18 enable the next bubble; praise
		// plays when the new number is 1 mod 3, e.g. 4, 7, 10.
		if (level.countNumber < 19)
		{
			
			level.ChooseNumber();
			if (level.countNumber % 3 == 1)
			{
				level.sound.KhenLamDung ();
				level.nhanvien.GetComponent<Animator> ().SetTrigger ("cuoi");
			}
		}
		else if (level.countNumber == 19)
		{
			
			level.skip.SetActive (false);
			target.transform.localScale = Vector3.zero;
			StartCoroutine(level.StartFind());
			StartCoroutine (level.AutoTrigger());
		}
	}

}
