/*
 * Handles pressing and releasing one item in level 3. Pressing stops its animation, moves it to
 * the "duoi" sorting layer, marks the manager busy and enables the colliders of every mangnhen
 * object. Releasing runs MoveBack, which disables those colliders again, tweens the item home and
 * restores it. If the manager's countVetbanGia has reached this item's count, MoveBack also plays
 * praise, queues choilausan and vetbanSan in the manager's lists and hands play over to
 * choilausan[0].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChoiLauLv3 : MonoBehaviour
{
    /// <summary>
    /// Value of the manager's countVetbanGia at which releasing this item completes its stage.
    /// </summary>
    public int count;
    public Level3Manager level3Manager;
    public GameObject backPos;
    public GameObject effect;
    bool check;
    private void OnMouseDown()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
        level3Manager.checkActionTime = true;
        level3Manager.checkGiaBan = true;
        level3Manager.Click();
        level3Manager.sound.Click();
        // These colliders are live only while the item is held; MoveBack turns them off before
        // anything else.
        for (int x = 0; x < level3Manager.mangnhen.Length; x++)
        {
            level3Manager.mangnhen[x].GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    private void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }
    IEnumerator MoveBack()
    {
        for (int x = 0; x < level3Manager.mangnhen.Length; x++)
        {
            level3Manager.mangnhen[x].GetComponent<CircleCollider2D>().enabled = false;
        }
        effect.SetActive(false);
        level3Manager.sound.MoveBack();
        // Kept off during the 0.3 second tween so the item cannot be grabbed mid-move, then turned
        // back on after the wait.
        GetComponent<CircleCollider2D>().enabled = false;
        // Returns to choilau[1], its resting position.
        iTween.MoveTo(gameObject, level3Manager.choilau[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        GetComponent<Animator>().enabled = true;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        GetComponent<CircleCollider2D>().enabled = true;
        level3Manager.checkGiaBan = false;
        level3Manager.checkActionTime = false;
        level3Manager.tayhuongdan.SetActive(false);
        // If the target count has not been reached, the item simply stays usable at its resting
        // position.
        if (level3Manager.countVetbanGia == count)
        {
            // Stays off because this item's work is finished; checkActionTime stays raised until
            // choilausan[0] is ready.
            GetComponent<CircleCollider2D>().enabled = false;
            level3Manager.checkActionTime = true;
            level3Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            level3Manager.sound.KhenLamDung();
            GameObject eff = Instantiate(level3Manager.effectDone2, Vector3.zero, Quaternion.identity);
            Destroy(eff, 2f);
            yield return new WaitForSeconds(2f);
            level3Manager.listAction.Add(level3Manager.choilausan[0]);
            level3Manager.listActionPos.Add(level3Manager.choilausan[1]);
            for (int x = 0; x < level3Manager.vetbanSan.Length; x++)
            {
                level3Manager.listVetbanPos.Add(level3Manager.vetbanSan[x]);
            }
            // This item leaves toward choilau[2] while choilausan[0] bounces into choilausan[1]
            // half a second later.
            iTween.MoveTo(gameObject, level3Manager.choilau[2].transform.position, 0.3f);
            yield return new WaitForSeconds(0.5f);
            level3Manager.sound.MoveBack();
            iTween.MoveTo(level3Manager.choilausan[0].gameObject, iTween.Hash("position", level3Manager.choilausan[1].transform.position,
            "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds(0.5f);
            // choilausan[0] becomes clickable only after its 0.5 second tween ends.
            level3Manager.choilausan[0].GetComponent<CircleCollider2D>().enabled = true;
            level3Manager.choilausan[0].GetComponent<Animator>().enabled = true;
            level3Manager.checkActionTime = false;
        }
    }

}
