/*
 * Tapping asks PolycyStart to open its fixed web page in the system browser.
 */
using UnityEngine;

public class OpenPolicy : MonoBehaviour {

	public PolycyStart poliStart;

	void OnMouseDown()
	{
		poliStart.OpenUrl ();
	}
}
