/*
 * Tapping skips the counting phase of level 5. It hides both targets and itself, plays praise and
 * the smile trigger, then starts the find phase and the looping smile timer, as Find does after
 * bubble 19.
 */
using UnityEngine;

public class SkipLv5 : MonoBehaviour {


	public Level5Manager level;
	public GameObject target;
	public GameObject target2;

	void OnMouseDown()
	{
		level.sound.Click ();
		target.SetActive (false);
		target2.SetActive (false);
		GetComponent<CircleCollider2D> ().enabled = false;
		transform.localScale = Vector3.zero;
		level.sound.KhenLamDung ();
		level.nhanvien.GetComponent<Animator> ().SetTrigger ("cuoi");
		StartCoroutine(level.StartFind());
		StartCoroutine (level.AutoTrigger());
	}
}
