/*
 * Makes the object follow the pointer at depth 20 from the camera while dragged, and snaps it
 * straight back to backPos on release without a tween.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Smooth : MonoBehaviour
{
    public GameObject backPos;
    private void OnMouseDrag()
    {
        Vector3 input = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 pos = Camera.main.ScreenToWorldPoint(input);
        transform.position = pos;
    }
    private void OnMouseDown()
    {

    }
    private void OnMouseUp()
    {
        transform.position = backPos.transform.position;
    }
}
