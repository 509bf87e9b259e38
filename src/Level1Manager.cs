/*
 * Holds the scene references, flags and counters that the level's click scripts read and write,
 * such as ChonUILv1, GhepHinh and the Thay pickers. Start shows the banner, matches the sound
 * buttons to SoundManager.checkSoundOff, writes progress keys to PlayerPrefs and slides the panel
 * in. Each frame, unless checkChonDo is set, it enables only the uiRight colliders that lie
 * between the two posCheckBox heights.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level1Manager : MonoBehaviour {
	public FinishLevel finishLevel;
	public SoundManager sound;
	public GameObject clickEffect;
	public GameObject effect;
	public GameObject effectDone;
	public GameObject tayhuongdan;
	public GameObject background;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject nhanvat;
	public GameObject next;
	public GameObject xephinh;
	public GameObject[] uiRight;
	public GameObject[] posCheckBox;
	public GameObject[] uiChonDo;
	public GameObject[] giay;
	public GameObject[] giayThay;
	public GameObject[] mu;
	public GameObject[] muthay;
	public GameObject[] tapgie;
	public GameObject[] tapgieThay;
	public GameObject[] ao;
	public GameObject[] aoThay;
	public GameObject[] quan;
	public GameObject[] quanThay;
	public GameObject[] panelPos;
	public GameObject[]	manhghep;
	/// <summary>
	/// While this is true, Update leaves the uiRight colliders as they are. The intro sets it for 2
	/// seconds and ChonUILv1 for 0.3 seconds.
	/// </summary>
	public bool checkChonDo;
	public bool checkThay;
	public bool checkGiay;
	public bool checkMu;
	public bool checkAo;
	public bool checkQuan;
	public bool checkTapGie;
	public int countXepHinh;
	/// <summary>
	/// Index of the last revealed manhghep piece; GhepHinh raises it up to 8.
	/// </summary>
	public int countManhGhep = 3;
	// Use this for initialization
	void Start () {
		
		MyAdsManager.ShowBanner ();
		if (!SoundManager.checkSoundOff) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		} else if (SoundManager.checkSoundOff) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);

		}
		// LoadLoad 2 lets QuitGame.Resume show the banner again, and nowplay 1 makes Loading open
		// Level2 next.
		PlayerPrefs.SetInt ("LoadLoad", 2);
		PlayerPrefs.SetInt ("nowplay", 1);
		PlayerPrefs.SetInt ("level2", 2);
		StartCoroutine (FirtStart ());
	}
	
	// Update is called once per frame
	void Update () {
		if (!checkChonDo) {
			for (int i = 0; i < uiRight.Length; i++) {
				// posCheckBox[0] is the upper bound and posCheckBox[1] the lower. For example,
				// with bounds 4 and -4, an entry at y 5 gets its collider disabled.
				if (uiRight [i].transform.position.y > posCheckBox [0].transform.position.y || uiRight [i].transform.position.y < posCheckBox [1].transform.position.y) {
					uiRight[i].GetComponent<CircleCollider2D>().enabled = false;
				} else {
					uiRight [i].GetComponent<CircleCollider2D> ().enabled = true;
				}
			}
		}


	}
	public void Click () {
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20f);
		Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
		GameObject eff = Instantiate (clickEffect, objPos, Quaternion.identity);
		Destroy (eff, 1f);
	}

	/// <summary>
	/// Keeps the colliders untouched for 2 seconds, then moves panelPos[0] to panelPos[1] and on to
	/// panelPos[2], taking 0.5 seconds for each leg.
	/// </summary>
	IEnumerator FirtStart () {
		checkChonDo = true;
		yield return new WaitForSeconds (2f);
		checkChonDo = false;
		sound.MoveUI ();
		iTween.MoveTo (panelPos [0].gameObject, iTween.Hash ("position", panelPos [1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (panelPos [0].gameObject, iTween.Hash ("position", panelPos [2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));









	}
}
