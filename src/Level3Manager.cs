/*
 * Holds the shared state for level 3 and runs its idle hint. Start sets the sound buttons and
 * writes progress keys to PlayerPrefs, then FirstStep loads the rac/racPos pairs as the first
 * targets and, after a second, points tayhuongdan at one still at its start. Update counts frame
 * time while checkActionTime is false. After 5 seconds it points the hand at a target whose x is
 * still within 0.05 of its paired position. Click resets that timer, so each tap restarts the
 * 5-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives level 3: picking up litter, wiping the table, mopping and stocking shelves. The step
/// scripts swap the current targets into listAction, listActionPos and listVetbanPos.
/// </summary>
public class Level3Manager : MonoBehaviour
{
    public FinishLevel finishLevel;
    public SoundManager sound;
    public GameObject clickEffect, effect, effectDone, effectDone2, tayhuongdan, background;
    public GameObject soundOff, soundOn;
    public GameObject sotrac;
    public GameObject mainCamera, posBack;
    public GameObject nhanvien, nhanvienPos;
    public GameObject[] car;
    public GameObject[] rac;
    public GameObject[] racPos;
    public GameObject[] khanlau;
    public GameObject[] choilau, choilausan, vetban, vetbanSan, mangnhen;
    public GameObject[] xepdo, xepdoPos;

    /// <summary>
    /// Seconds since the last Click; it counts only while checkActionTime is false.
    /// </summary>
    float time;
    public bool checkActionTime;
    public bool checkFirtRac;
    public bool checkGia;
    public bool checkFirstXepDo, checkGiaBan, checkSanBan;
    public int countDonRac, countXepDo, countVetbanGia;
    /// <summary>
    /// listAction[i] is paired with listActionPos[i] by index, and the hint loops read both with
    /// the same index, so the two lists must be filled and cleared together.
    /// </summary>
    public List<GameObject> listAction = new List<GameObject>();
    public List<GameObject> listActionPos = new List<GameObject>();
    public List<GameObject> listVetbanPos = new List<GameObject>();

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
        PlayerPrefs.SetInt("nowplay", 3);
        PlayerPrefs.SetInt("level4", 4);
        StartCoroutine(FirstStep());
    }

    // Update is called once per frame
    void Update()
    {
        if (!checkActionTime)
        {
            time += Time.deltaTime;
            
            if (time >= 5)
            {
                // Walks from the end, so when several targets are still home the hand ends on the
                // lowest index; for example, if rac[0] and rac[2] both are, it lands on rac[0].
                for (int i = (listAction.Count - 1); i >= 0; i--)
                {
                    if (Mathf.Abs(listAction[i].transform.position.x - listActionPos[i].transform.position.x) < 0.05f)
                    {
                        tayhuongdan.SetActive(true);
                        tayhuongdan.transform.position = listAction[i].transform.position;
                    }
                }
            }
        }
        // Independent of the timer: while checkGiaBan is set, every frame the hand goes to the
        // last still-active entry of listVetbanPos.
        if (checkGiaBan)
        {
            for(int i = 0; i < listVetbanPos.Count; i++)
            {
                if (listVetbanPos[i].activeSelf)
                {
                    tayhuongdan.SetActive(true);
                    tayhuongdan.transform.position = listVetbanPos[i].transform.position;
                }
            }
        }
    }
    public void Click()
    {
        time = 0;
        // A fixed depth of 20 places the effect on a plane 20 units in front of the camera.
        Vector3 mp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
        Vector3 p = Camera.main.ScreenToWorldPoint(mp);
        GameObject eff = Instantiate(clickEffect, p, Quaternion.identity);
        Destroy(eff, 1f);
    }
    IEnumerator FirstStep()
    {
        for (int i = 0; i < rac.Length; i++)
        {
            listAction.Add(rac[i]);
            listActionPos.Add(racPos[i]);
        }
        yield return new WaitForSeconds(1f);
        for(int i = (listAction.Count - 1); i >= 0; i--)
        {
            if (Mathf.Abs(listAction[i].transform.position.x - listActionPos[i].transform.position.x) < 0.05f)
            {
                tayhuongdan.SetActive(true);
                tayhuongdan.transform.position = listAction[i].transform.position;
            }
        }
    }
}
