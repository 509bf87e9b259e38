/*
 * Clicking this object only forwards to MyAdsManager.ShowMoreGame.
 */
using UnityEngine;

public class MoreGame : MonoBehaviour {

	private void OnMouseDown () {
		MyAdsManager.ShowMoreGame ();
	}
}
