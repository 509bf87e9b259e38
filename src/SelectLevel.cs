/*
 * Tapping a level icon plays a click and disables every level collider, so no second choice can
 * start. It then stores countLevel as nowplay, shrinks the icon over half a second and loads the
 * LoadLevel scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour {

	public int countLevel;
	public SelectManager selectManager;

	void OnMouseDown()
	{
		selectManager.sound.Click ();
		StartCoroutine (Click ());
	}

	IEnumerator Click()
	{
		for (int i = 0; i < selectManager.level.Length; i++)
		{
			selectManager.level [i].GetComponent<CircleCollider2D> ().enabled = false;
		}
		// SelectManager reads nowplay to animate this level's number when the select scene loads
		// again.
		PlayerPrefs.SetInt("nowplay", countLevel);
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene ("LoadLevel");
	}
}
