/*
 * Turns a press-and-release on this object into choosing entry count of the level's uiChonDo list.
 * While the chosen entry opens, it turns off every uiRight collider and sets checkChonDo for 0.3
 * seconds so Level1Manager.Update does not turn them back on.
 */
using UnityEngine;

public class ChonUILv1 : MonoBehaviour {
	public int count;
	public Level1Manager level;
	public GameObject currentPos;

	private void OnMouseDown ()
	{
		currentPos.transform.position = this.transform.position;
	}

	private void OnMouseUp () {

		// Only a tap counts: the vertical move since the press must be under 0.1 world units, e.g.
		// pressed at y 2.0 and released at 2.05.
		if (Mathf.Abs (transform.position.y - currentPos.transform.position.y) < 0.1) {
			level.checkChonDo = true;
			for (int i = 0; i < level.uiChonDo.Length; i++) {
				if (i != count) {
					level.uiChonDo [i].transform.localScale = new Vector3 (0f, 1f, 1f);
				}
				level.uiRight [i].GetComponent<CircleCollider2D> ().enabled = false;
			}
			iTween.ScaleTo (level.uiChonDo [count].gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
			Invoke ("OpenUI", 0.3f);
		}
	}
	void OpenUI () {
		level.checkChonDo = false;
	}
}
