/*
 * Lets each rac item be dropped into sotrac in level 3. Pressing pauses all rac animators and
 * disables the other rac colliders; until the first drop, it also points the hand at sotrac.
 * Overlap with a sotrac-tagged trigger sets check, which decides on release whether DonRac drops
 * the item in or MoveBack returns it to backPos. DonRac counts drops in countDonRac. After the
 * sixth drop it swaps the manager's target lists to the khanlau step and brings khanlau[0] in.
 * Items whose x is still within 0.05 of their racPos count as not yet collected and are
 * re-enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RacLv3 : MonoBehaviour
{
    /// <summary>
    /// count is this item's index in level3Manager.rac; the press handler skips it when disabling
    /// colliders.
    /// </summary>
    public int count;
    public Level3Manager level3Manager;
    public GameObject backPos;
    bool check;

    void OnMouseDown()
    {
        GetComponent<Animator>().enabled = false;
        level3Manager.checkActionTime = true;
        // Raised by 10 here and lowered by 10 in MoveBack, so a returned item gets its original
        // order back.
        GetComponent<SpriteRenderer>().sortingOrder += 10;
        GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
        level3Manager.tayhuongdan.SetActive(false);
        level3Manager.Click();
        level3Manager.sound.Click();
        if (!level3Manager.checkFirtRac)
        {
            level3Manager.tayhuongdan.SetActive(true);
            level3Manager.tayhuongdan.transform.position = level3Manager.sotrac.transform.position;
        }
        for (int i = 0; i < level3Manager.rac.Length; i++)
        {
            if (i != count)
            {
                // Only the pressed item keeps its collider, so no other rac can be grabbed while
                // this one is carried.
                level3Manager.rac[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            level3Manager.rac[i].GetComponent<Animator>().enabled = false;
        }
    }
    void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(MoveBack());
        }
        else if (check)
        {
            StartCoroutine(DonRac());
        }
    }
    IEnumerator MoveBack()
    {
        GetComponent<CircleCollider2D>().enabled = false;
        level3Manager.sound.MoveBack();
        level3Manager.tayhuongdan.SetActive(false);
        iTween.MoveTo(gameObject, backPos.transform.position, .3f);
        yield return new WaitForSeconds(.3f);
        level3Manager.checkActionTime = false;
        GetComponent<SpriteRenderer>().sortingOrder -= 10;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        for (int i = 0; i < level3Manager.rac.Length; i++)
        {
            // An x distance under 0.05 marks an item still at its start; dropped items have been
            // moved to sotrac, so they stay disabled.
            if (Mathf.Abs(level3Manager.rac[i].transform.position.x - level3Manager.racPos[i].transform.position.x) < 0.05f)
            {
                level3Manager.rac[i].GetComponent<CircleCollider2D>().enabled = true;
                level3Manager.rac[i].GetComponent<Animator>().enabled = true;
            }
        }
    }
    IEnumerator DonRac()
    {
        GetComponent<CircleCollider2D>().enabled = false;
        level3Manager.sotrac.GetComponent<Animator>().SetTrigger("sotrac");
        // Set here so that the sotrac hint shows only while the first item is carried.
        level3Manager.checkFirtRac = true;
        level3Manager.tayhuongdan.SetActive(false);
        level3Manager.sound.ZoomIn();
        iTween.MoveTo(gameObject, iTween.Hash("position",
            level3Manager.sotrac.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(gameObject, new Vector3(0, 0, 10f), 0.5f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale",
        Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(.5f);
        level3Manager.countDonRac++;
        // The step ends at the sixth drop; odd counts 1, 3 and 5 also play praise and the nhanvien
        // cuoi trigger.
        if (level3Manager.countDonRac < 6)
        {
            if (level3Manager.countDonRac % 2 == 1)
            {
                level3Manager.sound.KhenLamDung();
                level3Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            }
            level3Manager.checkActionTime = false;
            for (int i = 0; i < level3Manager.rac.Length; i++)
            {
                if (Mathf.Abs(level3Manager.rac[i].transform.position.x - level3Manager.racPos[i].transform.position.x) < 0.05f)
                {
                    level3Manager.rac[i].GetComponent<CircleCollider2D>().enabled = true;
                    level3Manager.rac[i].GetComponent<Animator>().enabled = true;
                }
            }
        }
        else if (level3Manager.countDonRac == 6)
        {
            level3Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            // The lists are cleared before the 2-second pause and refilled after it, so the idle
            // hint has no targets meanwhile; checkActionTime is still true from the press.
            level3Manager.listAction.Clear();
            level3Manager.listActionPos.Clear();
            level3Manager.sotrac.SetActive(false);
            level3Manager.sound.KhenLamDung();
            GameObject eff = Instantiate(level3Manager.effectDone2, Vector3.zero, Quaternion.identity);
            Destroy(eff, 2f);
            yield return new WaitForSeconds(2f);
            level3Manager.listAction.Add(level3Manager.khanlau[0]);
            level3Manager.listActionPos.Add(level3Manager.khanlau[1]);
            for (int i = 0; i < level3Manager.vetban.Length; i++)
            {
                level3Manager.listVetbanPos.Add(level3Manager.vetban[i]);
            }
            level3Manager.sound.MoveBack();
            iTween.MoveTo(level3Manager.khanlau[0].gameObject, iTween.Hash("position",
            level3Manager.khanlau[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds(.5f);
            // khanlau[0] becomes usable only after its 0.5-second entry tween.
            level3Manager.khanlau[0].GetComponent<CircleCollider2D>().enabled = true;
            level3Manager.khanlau[0].GetComponent<Animator>().enabled = true;
            level3Manager.checkActionTime = false;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "sotrac")
        {
            check = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "sotrac")
        {
            check = false;
        }
    }
    
}
