/*
 * While the object is dragged, it follows the mouse, which is projected 20 units in front of the
 * main camera.
 */
using UnityEngine;

public class MouseDrag : MonoBehaviour {

	private void OnMouseDrag () {
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20f);
		Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
		transform.position = objPos;
	}
}
