/*
 * Sets up the level select scene: it hides the banner, resets LoadLoad to 0 and shows the toggle
 * matching the sound state. It also animates the number of the last played level and unlocks the
 * levels saved as reached.
 */
using UnityEngine;


public class SelectManager : MonoBehaviour {

	public SoundManager sound;
	public GameObject[] level;
	public GameObject[] numberLevel;
	public GameObject soundOff;
	public GameObject soundOn;
	public Color colorBright;
	public Color colorBlack;

	// Use this for initialization
	void Start () {


		MyAdsManager.HideBanner ();
		PlayerPrefs.SetInt ("LoadLoad", 0);
		if (SoundManager.checkSoundOff == true)
		{
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
		else if (SoundManager.checkSoundOff == false)
		{
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}
		// nowplay is 1-based, e.g. 5 animates numberLevel[4], so it must have been set to at least
		// 1 before this scene loads.
		numberLevel [PlayerPrefs.GetInt ("nowplay") - 1].GetComponent<Animator> ().enabled = true;
		FirstStart ();
	}

	void FirstStart()
	{
		// Levels 2 to 5 unlock when key "level"+i holds i, e.g. "level3" equal to 3 shows
		// level[2]; level[0] is not touched here.
		for (int i = 2; i < 6; i++)
		{
			if (PlayerPrefs.GetInt ("level" + i) == i)
			{
				
				level [i - 1].SetActive (true);
				level [i - 1].GetComponent<CircleCollider2D> ().enabled = true;
			}
		}
	}


}
