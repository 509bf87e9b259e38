/*
 * Tapping plays the click sound and effect, then shows the guide hand wherever Level5Manager last
 * placed it.
 */
using UnityEngine;

public class Hint : MonoBehaviour {

	public Level5Manager level;

	void OnMouseDown()
	{
		level.sound.Click ();
		level.Click ();
		level.tayhuongdan.SetActive (true);
	}
}
