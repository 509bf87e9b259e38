/*
 * Handles dragging a replacement fruit into its slot in level 2. Pressing enables the collider of
 * the current slot, listhoaquathayPos[countXepDo], and shows the hint hand until the first
 * placement succeeds. Touching a "xepdo" trigger runs XepDo, which snaps the fruit into the slot,
 * hides the slot and advances countXepDo. XepDo then slides the next fruit to posBack. After the
 * ninth fruit, checkGia decides whether to load hoaquahong2 and hoaquathayPos2 and pan the camera
 * for a second round, or to finish the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class XepHoaQua : MonoBehaviour
{
    public GameObject posBack;
    /// <summary>
    /// Set once the fruit reaches a slot and never cleared, so it then ignores dragging and
    /// release.
    /// </summary>
    bool check;
    public Level2Manager level2Manager;


    private void OnMouseDrag()
    {
        if (!check)
        {
            Vector3 input = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 pos = Camera.main.ScreenToWorldPoint(input);
            transform.position = pos;
        }
    }
    private void OnMouseDown()
    {
        if (!level2Manager.checkFirstXepDo)
        {
            level2Manager.tayhuongdan.SetActive(true);
            // checkFirstXepDo is set by the first XepDo, so the hand points at the slot only until
            // one fruit has been placed.
            level2Manager.tayhuongdan.transform.position = level2Manager.listhoaquathayPos[level2Manager.countXepDo].transform.position;
        }
        level2Manager.Click();
        level2Manager.sound.Click();
        // Enabled so the slot's trigger can fire; the slot is deactivated once filled.
        level2Manager.listhoaquathayPos[level2Manager.countXepDo].GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().sortingOrder += 10;
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            // There is no branch for dropping onto the slot, because placement already happened in
            // the trigger callback while the fruit was held.
            StartCoroutine(MoveBack());
        }
    }
    IEnumerator MoveBack()
    {
        level2Manager.sound.MoveBack();
        level2Manager.tayhuongdan.SetActive(false);
        // Off during the 0.3 second return tween so the fruit cannot be grabbed mid-move.
        GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, posBack.transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Animator>().enabled = true;

    }
    IEnumerator XepDo()
    {
        level2Manager.tayhuongdan.SetActive(false);
        level2Manager.checkFirstXepDo = true;
        // Unparented so later movement of its former parent no longer carries the placed fruit.
        gameObject.transform.parent = null;
        GameObject eff = Instantiate(level2Manager.effect, level2Manager.listhoaquathayPos[level2Manager.countXepDo].transform.position, Quaternion.identity);
        Destroy(eff, 1f);
        transform.position = level2Manager.listhoaquathayPos[level2Manager.countXepDo].transform.position;
        // Takes the slot's sorting order so the placed fruit draws exactly where the slot sprite
        // did.
        GetComponent<SpriteRenderer>().sortingOrder = level2Manager.listhoaquathayPos[level2Manager.countXepDo].GetComponent<SpriteRenderer>().sortingOrder;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        level2Manager.listhoaquathayPos[level2Manager.countXepDo].SetActive(false);
        GetComponent<CircleCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        level2Manager.countXepDo++;
        // For counts 1 to 8, praise plays on 1, 3, 5 and 7, and the fruit at the new index slides
        // to posBack; listhoaquahong therefore needs at least nine entries.
        if (level2Manager.countXepDo < 9)
        {
            if (level2Manager.countXepDo % 2 == 1)
            {
                level2Manager.sound.KhenLamDung();
                level2Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            }
            iTween.MoveTo(level2Manager.listhoaquahong[level2Manager.countXepDo].gameObject, iTween.Hash("position", level2Manager.posBack.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(0.5f);
            level2Manager.listhoaquahong[level2Manager.countXepDo].GetComponent<CircleCollider2D>().enabled = true;
            level2Manager.listhoaquahong[level2Manager.countXepDo].GetComponent<Animator>().enabled = true;
        }
        else if (level2Manager.countXepDo == 9)
        {
            level2Manager.sound.KhenLamDung();
            level2Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            level2Manager.listhoaquahong.Clear();
            level2Manager.listhoaquathayPos.Clear();
            // checkGia is true after the first bin round and false after the second, so the done
            // effect shows only when the level is about to finish.
            if (!level2Manager.checkGia)
            {
                level2Manager.effectDone.SetActive(true);
            }

            yield return new WaitForSeconds(2f);
            if (level2Manager.checkGia)
            {
                for (int x = 0; x < level2Manager.hoaquahong2.Length; x++)
                {
                    level2Manager.listhoaquahong.Add(level2Manager.hoaquahong2[x]);
                    level2Manager.listhoaquathayPos.Add(level2Manager.hoaquathayPos2[x]);
                }
                // Pans the camera to (3, 0, -20) over 2 seconds to reveal the second set.
                iTween.MoveTo(level2Manager.mainCamera.gameObject, iTween.Hash("position", new Vector3(3, 0, -20), "time", 2, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(2f);
                // Counters reset so the second round's bin and placement steps start again from
                // index 0; clearing checkActionTime restarts the idle hint.
                level2Manager.countXepDo = 0;
                level2Manager.countDonRac = 0;
                level2Manager.checkActionTime = false;
                level2Manager.sotrac.SetActive(true);
            }
            else if (!level2Manager.checkGia)
            {
                level2Manager.background.SetActive(true);
                StartCoroutine(level2Manager.finishLevel.FinishDone());

            }



        }

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            check = true;
            // Placement starts the moment the fruit enters the slot's trigger, while it is still
            // held.
            StartCoroutine(XepDo());
        }
    }

}
