/*
 * Runs level 5 in two phases. In the counting phase, ChooseNumber enables bubbles 1 to 19 one at a
 * time. In the find phase, StartFind brings in a customer with a randomly picked idea and enables
 * the matching item. Find, Dovat, Hint and SkipLv5 read and change its public counters and objects
 * directly, so countNumber, countPeople and countFind are shared state. Update shows the guide
 * hand once checkFind has stayed true for over 5 seconds, and StartFind resets that timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level5Manager : MonoBehaviour {

	public FinishLevel finishLevel;
	public SoundManager sound;
	public GameObject clickEffect;
	public GameObject effect;
	public GameObject effectDone;
	public GameObject tayhuongdan;
	public GameObject background;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject hint;
	public GameObject nhanvien;
	public GameObject help;
	public GameObject skip;

	public GameObject[] bongbong;
	public GameObject[] people;
	public GameObject[] peoplePos;
	public GameObject[] ytuong;
	public GameObject[] ytuongPos;
	public GameObject[] dovat;
	/// <summary>
	/// Ideas already requested; RandomFind only adds ones not yet in this list.
	/// </summary>
	public List<GameObject> listFind = new List<GameObject>();

	public bool checkFind;
	public bool checkNumber;

	public Text findNumber;
	public float time;
	public int countNumber = 0;
	public int countPeople = 0;
	public int random;
	public int countFind;
	
	void Start ()
	{

		MyAdsManager.ShowBanner ();
		if (SoundManager.checkSoundOff == false)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		else if (SoundManager.checkSoundOff == true)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		PlayerPrefs.SetInt ("LoadLoad", 2);
		// SelectManager.Start indexes numberLevel with nowplay - 1, so 5 animates numberLevel[4].
		PlayerPrefs.SetInt ("nowplay", 5);
		ChooseNumber ();
	}


	public IEnumerator AutoTrigger()
	{
		nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
		// Integer Random.Range excludes the maximum, so the wait is 6 to 9 whole seconds; the
		// coroutine then restarts itself.
		yield return new WaitForSeconds(Random.Range(6, 10));
		StartCoroutine(AutoTrigger());
	}




	void Update()
	{
		if (checkFind == true)
		{
			
			time += Time.deltaTime;
			if (time > 5)
			{
				tayhuongdan.SetActive(true);
			}
		}
	}


	public void Click()
	{
		// A z of 20 gives ScreenToWorldPoint its distance from the camera, placing the effect
		// under the tapped point.
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20.0f);
		Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
		GameObject eff = Instantiate (clickEffect, objPos, Quaternion.identity);
		Destroy (eff, 1.0f);
	}


	public void ChooseNumber()
	{

		// Counting starts from 0, so the call in Start selects bubble 1 and bongbong[0] is never
		// enabled here; reaching 19 needs at least 20 bubbles.
		countNumber++;
		findNumber.text = countNumber + "" ;
		bongbong [countNumber].GetComponent<CircleCollider2D> ().enabled = true;
		tayhuongdan.SetActive (false);
		tayhuongdan.transform.position = bongbong [countNumber].transform.position;

	}

	void RandomFind()
	{
		while (true)
		{
			
			// Index 0 is the shared idea container, so picks start at 1. The loop retries until an
			// idea not yet in listFind comes up. Nine requests need ytuong to hold at least ten
			// entries.
			random = Random.Range (1, ytuong.Length);
			if (!listFind.Contains(ytuong[random]))
			{
				listFind.Add (ytuong [random]);
				break;
			}
		}
	}
	
	public IEnumerator StartFind()
	{
		time = 0;
		ytuong [0].transform.localScale = Vector3.zero;
		// The idea container moves under, and onto, the slot for the current customer.
		ytuong [0].transform.parent = ytuongPos[countPeople].transform;
		ytuong [0].transform.position = ytuongPos[countPeople].transform.position;

		for (int i = 1; i < ytuong.Length; i++)
		{
			ytuong [i].SetActive (false);
		}
		RandomFind ();

		yield return new WaitForSeconds (1.0f);

		ytuong [random].SetActive (true);
		iTween.MoveTo (people [countPeople].gameObject, iTween.Hash("position", peoplePos[0].transform.position,"time", 1, "easetype", iTween.EaseType.easeInQuint));
		help.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		iTween.ScaleTo (ytuong [0], iTween.Hash ("scale", new Vector3(1, 1, 1),"time", 0.5f, "easetype", iTween.EaseType.easeInSine));
		yield return new WaitForSeconds(0.5f);
		// From here Update counts toward the guide hand.
		checkFind = true;
		// Items are offset by one from ideas: idea 3 enables dovat[2], and the guide hand moves
		// onto that item.
		dovat[random -1].GetComponent<CircleCollider2D>().enabled = true;
		tayhuongdan.SetActive (false);
		tayhuongdan.transform.position = dovat [random - 1].transform.position;


	}

}
