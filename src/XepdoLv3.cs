/*
 * Lets one xepdo item be dragged onto the current slot in level 3. Pressing enables the collider
 * of listActionPos[countXepDo] and, until the first placement, points the hand at it. Dragging
 * follows the pointer at depth 20 until check is set. Entering an xepdo-tagged trigger places the
 * item at once: it snaps to the slot, copies its sorting order, hides the slot and, after 0.5 s,
 * advances countXepDo. Releasing without a placement tweens the item back to posBack. Items are
 * taken in listAction order, so listAction and listActionPos must hold matching entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XepdoLv3 : MonoBehaviour
{
    public GameObject posBack;
    /// <summary>
    /// Once set, check is never cleared, so a placed item no longer follows drags or returns on
    /// release.
    /// </summary>
    bool check;
    public Level3Manager level3Manager;

    void OnMouseDrag()
    {
        if (!check)
        {
            Vector3 mp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            Vector3 p = Camera.main.ScreenToWorldPoint(mp);
            transform.position = p;
        }
    }
    void OnMouseDown()
    {
        if (!level3Manager.checkFirstXepDo)
        {
            level3Manager.tayhuongdan.SetActive(true);
            level3Manager.tayhuongdan.transform.position = level3Manager.listActionPos[level3Manager.countXepDo].transform.position;
        }
        level3Manager.Click();
        level3Manager.sound.Click();
        level3Manager.listActionPos[level3Manager.countXepDo].GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().sortingOrder += 10;
    }
    void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(MoveBack());
        }
    }
    IEnumerator MoveBack()
    {
        level3Manager.sound.MoveBack();
        level3Manager.tayhuongdan.SetActive(false);
        GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, posBack.transform.position, .3f);
        yield return new WaitForSeconds(.3f);
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Animator>().enabled = true;
    }
    IEnumerator XepDo()
    {
        level3Manager.tayhuongdan.SetActive(false);
        level3Manager.checkFirstXepDo = true;
        // Detached from its parent so that later moves of the parent do not carry the placed item.
        gameObject.transform.parent = null;
        GameObject eff = Instantiate(level3Manager.effect, level3Manager.listActionPos[level3Manager.countXepDo].transform.position, Quaternion.identity);
        Destroy(eff, 1f);
        transform.position = level3Manager.listActionPos[level3Manager.countXepDo].transform.position;
        GetComponent<SpriteRenderer>().sortingOrder = level3Manager.listActionPos[level3Manager.countXepDo].GetComponent<SpriteRenderer>().sortingOrder;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        level3Manager.listActionPos[level3Manager.countXepDo].SetActive(false);
        GetComponent<CircleCollider2D>().enabled = false;
        yield return new WaitForSeconds(.5f);
        level3Manager.countXepDo++;
        // Nine placements end the step. For counts 1 to 8, the next listAction item tweens to the
        // manager's posBack and becomes grabbable; odd counts also add praise.
        if (level3Manager.countXepDo < 9)
        {
            if (level3Manager.countXepDo % 2 == 1)
            {
                level3Manager.sound.KhenLamDung();
                level3Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            }
            // The index uses the already-incremented count; for example, after the first placement
            // countXepDo is 1, so listAction[1] comes in next.
            iTween.MoveTo(level3Manager.listAction[level3Manager.countXepDo].gameObject, iTween.Hash("position",
            level3Manager.posBack.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(.5f);
            level3Manager.listAction[level3Manager.countXepDo].GetComponent<CircleCollider2D>().enabled = true;
            level3Manager.listAction[level3Manager.countXepDo].GetComponent<Animator>().enabled = true;
        }
        else if (level3Manager.countXepDo == 9)
        {
            level3Manager.sound.KhenLamDung();
            level3Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            level3Manager.listAction.Clear();
            level3Manager.listActionPos.Clear();
            level3Manager.effectDone.SetActive(true);
            yield return new WaitForSeconds(2f);
            level3Manager.background.SetActive(true);
            StartCoroutine(level3Manager.finishLevel.FinishDone());
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            check = true;
            StartCoroutine(XepDo());
        }
    }
}
