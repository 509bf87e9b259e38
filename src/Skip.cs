/*
 * OnMouseDown is empty, so tapping this object runs no code of its own.
 */
using UnityEngine;

public class Skip : MonoBehaviour {

	void OnMouseDown()
	{
	}
}
