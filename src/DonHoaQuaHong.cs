/*
 * Lets the player drag a spoiled fruit into the bin. Trigger callbacks set check while the fruit
 * overlaps a "sotrac" collider. Release then chooses DonRac over the bin or MoveBack elsewhere.
 * DonRac shrinks the fruit into the bin and counts it in Level2Manager. On the ninth fruit it
 * swaps the manager's fruit list for a replacement set chosen by toggling checkGia, then slides
 * the item at countXepDo to posBack for XepHoaQua to place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DonHoaQuaHong : MonoBehaviour
{
    public Level2Manager level2Manager;
    public GameObject backPos;
    public GameObject effect;
    bool check;
    private void OnMouseDown()
    {
        // The extra 10 lifts the fruit above its neighbours while held; MoveBack subtracts the
        // same 10.
        GetComponent<SpriteRenderer>().sortingOrder += 10;
        GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
        level2Manager.checkActionTime = true;
        level2Manager.tayhuongdan.SetActive(false);
        level2Manager.Click();
        level2Manager.sound.Click();
        // checkFirtRac stays false until the first fruit reaches the bin, so the hand points at
        // the bin only during that first attempt.
        if (!level2Manager.checkFirtRac)
        {
            level2Manager.tayhuongdan.SetActive(true);
            level2Manager.tayhuongdan.transform.position = level2Manager.sotrac.transform.position;
        }
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            // Not over the bin, so the fruit tweens back to backPos and the manager's busy flag
            // clears after 0.3 seconds.
            StartCoroutine(MoveBack());
        }
        else if (check)
        {
            StartCoroutine(DonRac());
        }
    }
    IEnumerator MoveBack()
    {
        level2Manager.sound.MoveBack();
        level2Manager.tayhuongdan.SetActive(false);
        iTween.MoveTo(gameObject, backPos.transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        level2Manager.checkActionTime = false;
        GetComponent<SpriteRenderer>().sortingOrder -= 10;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
    }
    IEnumerator DonRac()
    {
        // Removes the first child; GetChild throws if the fruit has no children.
        Destroy(transform.GetChild(0).gameObject);
        // Collider off so the shrinking fruit cannot be picked up again.
        GetComponent<CircleCollider2D>().enabled = false;
        level2Manager.sotrac.GetComponent<Animator>().SetTrigger("sotrac");
        level2Manager.checkFirtRac = true;
        level2Manager.tayhuongdan.SetActive(false);
        level2Manager.sound.ZoomIn();
        //Xử lí

        iTween.MoveTo(gameObject, iTween.Hash("position", level2Manager.sotrac.transform.position,
        "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(gameObject, new Vector3(0, 0, 10), 0.5f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero,
        "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        level2Manager.countDonRac++;
        // For counts 1 to 8, praise plays on odd counts only (1, 3, 5, 7), and the manager is
        // freed for the next fruit.
        if (level2Manager.countDonRac < 9)
        {
            if (level2Manager.countDonRac % 2 == 1)
            {
                level2Manager.sound.KhenLamDung();
                level2Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            }
            level2Manager.checkActionTime = false;

        }
        else if (level2Manager.countDonRac == 9)
        {
            // Emptied so the same list can hold replacement fruits; listhoaquathayPos is left as
            // is, so replacement i pairs with the slot at index i of the current slot set.
            level2Manager.listhoaquahong.Clear();
            level2Manager.sotrac.SetActive(false);
            level2Manager.sound.KhenLamDung();
            level2Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            // checkGia alternates between rounds: false becomes true and hoaquathay1 is used, then
            // true becomes false and hoaquathay2 is used. XepHoaQua reads this value after its
            // ninth placement to decide between a second round and finishing.
            if (!level2Manager.checkGia)
            {
                level2Manager.checkGia = true;
                for (int x = 0; x < level2Manager.hoaquathay1.Length; x++)
                {
                    level2Manager.listhoaquahong.Add(level2Manager.hoaquathay1[x]);
                }

            }
            else if (level2Manager.checkGia)
            {
                level2Manager.checkGia = false;
                for (int y = 0; y < level2Manager.hoaquathay2.Length; y++)
                {
                    level2Manager.listhoaquahong.Add(level2Manager.hoaquathay2[y]);
                }

            }

            yield return new WaitForSeconds(1f);
            // countXepDo is 0 at this point in both rounds, so the first replacement fruit slides
            // in; checkActionTime is left raised here.
            iTween.MoveTo(level2Manager.listhoaquahong[level2Manager.countXepDo].gameObject, iTween.Hash("position", level2Manager.posBack.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(0.5f);
            level2Manager.listhoaquahong[level2Manager.countXepDo].GetComponent<CircleCollider2D>().enabled = true;
            level2Manager.listhoaquahong[level2Manager.countXepDo].GetComponent<Animator>().enabled = true;
        }
    }
    /// <summary>
    /// check only records overlap; the decision is made on release.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "sotrac")
        {
            check = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "sotrac")
        {
            check = false;
        }
    }

}
