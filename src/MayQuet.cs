/*
 * Scanner tap handler. It stops the level 4 idle timer, disables its own collider, grows laze to
 * full size over 0.5 s, beeps, hides laze again and adds to the total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MayQuet : MonoBehaviour
{
    public Level4Manager level;
    public GameObject laze;
    IEnumerator OnMouseDown()
    {
        level.checkTime = true;
        level.tayhuongdan.SetActive(false);
        level.Click();
        level.sound.Click();
        GetComponent<CircleCollider2D>().enabled = false;
        iTween.ScaleTo(laze, iTween.Hash("scale", new Vector3(1, 1, 1),
        "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(.5f);
        level.sound.Beep();
        yield return new WaitForSeconds(.5f);
        laze.transform.localScale = Vector3.zero;
        yield return new WaitForSeconds(.5f);
        level.RandomAmount();
        // The first two scans (countLaze 0 and 1) restart the conveyor; on the third, with
        // countLaze at 2, the payment chooser scales in instead.
        if (level.countLaze < 2)
        {
            StartCoroutine(level.ResetBangChuyen());
            level.countLaze++;
        }
        else if (level.countLaze == 2)
        {
            level.background.SetActive(true);
            level.tuido[0].transform.position = level.tuido[1].transform.position;
            iTween.ScaleTo(level.chontinhtien, iTween.Hash("scale", new Vector3(1, 1, 1),
            "time", 0.3f, "easetype", iTween.EaseType.linear));
            level.sound.ThanhToan();
        }
    }
}
