/*
 * Holds level 2's scene references, counters and parallel lists, which the fruit components read
 * and change directly. Start shows the banner, matches the sound icons to
 * SoundManager.checkSoundOff, writes progress keys to PlayerPrefs and starts FirstStep. FirstStep
 * loads hoaquahong1 and hoaquathayPos1 into the lists and places the hint hand a second later.
 * While checkActionTime is false, Update runs an idle timer that re-shows the hand; Click resets
 * the timer and spawns a click effect at the pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level2Manager : MonoBehaviour
{
    public FinishLevel finishLevel;
    public SoundManager sound;
    public GameObject clickEffect;
    public GameObject effect;
    public GameObject effectDone;
    public GameObject tayhuongdan;
    public GameObject background;
    public GameObject soundOff;
    public GameObject soundOn;
    public GameObject sotrac;
    public GameObject mainCamera;
    public GameObject posBack;
    public GameObject nhanvien;
    public GameObject[] hoaquahong1;
    public GameObject[] hoaquathay1, hoaquathayPos1;
    public GameObject[] hoaquahong2;
    public GameObject[] hoaquathay2, hoaquathayPos2;
    public GameObject[] car;

    /// <summary>
    /// Seconds since the last Click, advanced only while checkActionTime is false.
    /// </summary>
    float time;
    /// <summary>
    /// Raised by the fruit components while an action plays, pausing the idle timer.
    /// </summary>
    public bool checkActionTime;
    public bool checkFirtRac;
    public bool checkGia;
    public bool checkFirstXepDo;
    /// <summary>
    /// Fruits dropped in the bin this round; the ninth ends the round.
    /// </summary>
    public int countDonRac;
    /// <summary>
    /// Index of the slot and fruit currently being placed; XepHoaQua advances it and resets it to 0
    /// for the second round.
    /// </summary>
    public int countXepDo;
    /// <summary>
    /// Entry x here pairs with entry x of listhoaquathayPos; both are read with the same index, so
    /// the slot list must be at least as long.
    /// </summary>
    public List<GameObject> listhoaquahong = new List<GameObject>();
    public List<GameObject> listhoaquathayPos = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        MyAdsManager.ShowBanner();
        if (!SoundManager.checkSoundOff)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else if (SoundManager.checkSoundOff)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        PlayerPrefs.SetInt("LoadLoad", 2);
        PlayerPrefs.SetInt("nowplay", 2);
        PlayerPrefs.SetInt("level3", 3);
        StartCoroutine(FirstStep());


    }

    // Update is called once per frame
    void Update()
    {
        if (!checkActionTime)
        {
            time += Time.deltaTime;
            // The timer is not reset here, so after 5 idle seconds the hand is repositioned every
            // frame until Click zeroes the timer.
            if (time >= 5)
            {
                // Going backwards, the last assignment made wins, so the hand lands on the
                // lowest-index fruit within 0.05 of its slot's height; if fruits 2 and 5 both
                // match, it ends on fruit 2.
                for (int x = listhoaquahong.Count - 1; x >= 0; x--)
                {
                    if (Mathf.Abs(listhoaquahong[x].transform.position.y - listhoaquathayPos[x].transform.position.y) < 0.05f)
                    {
                        tayhuongdan.SetActive(true);
                        tayhuongdan.transform.position = listhoaquahong[x].transform.position;
                    }
                }
            }

        }

    }
    public void Click()
    {
        time = 0;
        // A depth of 20 is passed to ScreenToWorldPoint to place the effect that far in front of
        // the camera.
        Vector3 input = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 pos = Camera.main.ScreenToWorldPoint(input);
        GameObject click = Instantiate(clickEffect, pos, Quaternion.identity);
        Destroy(click, 1f);
    }
    IEnumerator FirstStep()
    {
        // hoaquathayPos1 must have at least as many entries as hoaquahong1.
        for (int x = 0; x < hoaquahong1.Length; x++)
        {
            listhoaquahong.Add(hoaquahong1[x]);
            listhoaquathayPos.Add(hoaquathayPos1[x]);
        }
        yield return new WaitForSeconds(1f);
        for (int x = listhoaquahong.Count - 1; x >= 0; x--)
        {
            if (Mathf.Abs(listhoaquahong[x].transform.position.y - listhoaquathayPos[x].transform.position.y) < 0.05f)
            {
                tayhuongdan.SetActive(true);
                tayhuongdan.transform.position = listhoaquahong[x].transform.position;
            }
        }
    }
}
