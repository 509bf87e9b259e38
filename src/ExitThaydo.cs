/*
 * Clicking plays the click sound and collapses target to zero width, which hides it.
 */
using UnityEngine;

public class ExitThaydo : MonoBehaviour {
	public SoundManager sound;
	public GameObject target;

	private void OnMouseDown () {
		
		sound.Click ();
		target.transform.localScale = new Vector3 (0, 1, 1);

	}

}
