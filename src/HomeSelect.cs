/*
 * Tapping this object loads the scene named "Start", replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeSelect : MonoBehaviour {

	void OnMouseDown()
	{
		SceneManager.LoadScene ("Start");
	}

}
