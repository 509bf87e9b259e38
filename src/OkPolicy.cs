/*
 * Tapping starts PolycyStart.Ok as a coroutine owned by this object, so it stops if this object is
 * deactivated.
 */
using UnityEngine;

public class OkPolicy : MonoBehaviour {

	public PolycyStart poliStart;

	void OnMouseDown()
	{
		StartCoroutine (poliStart.Ok ());
	}
}
