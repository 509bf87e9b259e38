/*
 * Runs level 4 as a checkout loop. FirstStep hides all raucu and shows one random unused item. It
 * then walks people[count] to peoplePos[0], runs the bangchuyen animator while tuido[0] slides to
 * tuido[2], and finally points the hand at mayquet[0] and enables its collider. MayQuet calls
 * RandomAmount and ResetBangChuyen for each scan, and ResetBangChuyen repeats the conveyor
 * sequence with a new item. RandomPin, RandomPrice and ResetSao toggle the payment visuals.
 * FinishLevel shows the background before passing to finishLevel.FinishDone. checkTime gates the
 * 10-second idle hint in Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level4Manager : MonoBehaviour
{
    public FinishLevel finishLevel;
    public SoundManager sound;
    public GameObject clickEffect, effect, effectDone, tayhuongdan, background;
    public GameObject soundOff, soundOn;
    public GameObject bangchuyen;
    public GameObject chontinhtien;
    public GameObject[] raucu;
    public GameObject[] people, peoplePos;
    public GameObject[] tuido;
    public GameObject[] mayquet;
    public GameObject[] sao, gack;
    public GameObject[] pinNumber, price
        ,cash, card;
    /// <summary>
    /// random holds the last raucu index picked by RandomRaucu.
    /// </summary>
    int random, countRandom;

    public int countPin, countPeople, countXepTien, countLaze;

    public bool checkTime, checkRandom;
    /// <summary>
    /// A running total across scans; each RandomAmount adds to it rather than replacing it.
    /// </summary>
    public double amount;
    public Text total;
    float time;

    public List<GameObject> listRauCu = new List<GameObject>();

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
        PlayerPrefs.SetInt("nowplay", 4);
        PlayerPrefs.SetInt("level5", 5);
        StartCoroutine(FirstStep(countPeople));
    }

    // Update is called once per frame
    void Update()
    {
        // Click does not reset this timer; only ResetBangChuyen sets time back to 0, and MayQuet
        // sets checkTime to stop the counting.
        if (!checkTime)
        {
            time += Time.deltaTime;
            if (time > 10)
            {
                tayhuongdan.transform.position = mayquet[0].transform.position;
                tayhuongdan.SetActive(true);
            }
        }
    }
    public void Click()
    {
        Vector3 mp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
        Vector3 p = Camera.main.ScreenToWorldPoint(mp);
        GameObject eff = Instantiate(clickEffect, p, Quaternion.identity);
        Destroy(eff, 1f);
    }
    /// <summary>
    /// Draws indices until it finds a raucu not already in listRauCu, then shows and records it, so
    /// each item appears at most once while listRauCu keeps its entries.
    /// </summary>
    void RandomRaucu()
    {
        while (true)
        {
            random = Random.Range(0, raucu.Length);
            if (!listRauCu.Contains(raucu[random]))
            {
                raucu[random].SetActive(true);
                listRauCu.Add(raucu[random]);
                break;
            }
        }
    }
    public IEnumerator FirstStep(int count)
    {
        for (int i = 0; i < raucu.Length; i++)
        {
            raucu[i].SetActive(false);
        }
        RandomRaucu();
        yield return new WaitForSeconds(1f);
        // people[count] must exist; count is the countPeople value passed in from Start.
        iTween.MoveTo(people[count].gameObject, iTween.Hash("position",
        peoplePos[0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        sound.Hello();
        bangchuyen.GetComponent<Animator>().enabled = true;
        iTween.MoveTo(tuido[0].gameObject, iTween.Hash("position",
        tuido[2].transform.position, "time", 2, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        bangchuyen.GetComponent<Animator>().enabled = false;
        tayhuongdan.transform.position = mayquet[0].transform.position;
        tayhuongdan.SetActive(true);
        mayquet[0].GetComponent<CircleCollider2D>().enabled = true;
    }
    IEnumerator EndStep(int count)
    {
        RandomRaucu();
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(people[count].gameObject, iTween.Hash("position",
        peoplePos[1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
        tuido[0].transform.position = tuido[1].transform.position;
        yield return new WaitForSeconds(1);
    }

    public void RandomPin()
    {
        // Random.Range with int bounds excludes the upper bound, so ran is always a valid index;
        // every other pin is hidden and only pinNumber[ran] stays visible.
        int ran = Random.Range(0, pinNumber.Length);
        for (int i = 0; i < pinNumber.Length; i++)
        {
            if (i != ran)
            {
                pinNumber[i].SetActive(false);
            }
        }
        pinNumber[ran].SetActive(true);
    }
    public IEnumerator ResetBangChuyen()
    {
        for (int i = 0; i < raucu.Length; i++)
        {
            raucu[i].SetActive(false);
        }
        RandomRaucu();
        time = 0;
        // Snaps the bag back to tuido[1] before the 2-second tween carries it to tuido[2] again.
        tuido[0].transform.position = tuido[1].transform.position;
        yield return new WaitForSeconds(2);
        bangchuyen.GetComponent<Animator>().enabled = true;
        iTween.MoveTo(tuido[0].gameObject, iTween.Hash("position",
        tuido[2].transform.position, "time", 2, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2);
        // The idle timer resumes only after the conveyor stops, so the hint cannot appear
        // mid-animation.
        checkTime = false;
        bangchuyen.GetComponent<Animator>().enabled = false;
        mayquet[0].GetComponent<CircleCollider2D>().enabled = true;
    }
    public void ResetSao()
    {
        // The fixed bound of 4 requires sao and gack to have at least four elements.
        for (int i = 0; i < 4; i++)
        {
            gack[i].SetActive(false);
            sao[i].SetActive(false);
        }
    }
    public void RandomPrice()
    {
        int ran = Random.Range(0, price.Length);
        for (int i = 0; i < price.Length; i++)
        {
            if (i != ran)
            {
                price[i].SetActive(false);
            }
        }
        price[ran].SetActive(true);
    }
    public void RandomAmount()
    {
        // The float Random.Range includes both ends, so each scan adds between 1 and 9.99; for
        // example, adding 3.5 then 7.25 shows 10.75 with two decimals.
        amount = amount + Random.Range(1f, 9.99f);
        total.text = amount.ToString("0.00");
    }
    public IEnumerator FinishLevel()
    {
        yield return new WaitForSeconds(2f);
        background.SetActive(true);
        StartCoroutine(finishLevel.FinishDone());
    }
}
