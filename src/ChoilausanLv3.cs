/*
 * Handles pressing and releasing the second level 3 item. It works like the first item but enables
 * the vetbanSan colliders while held and returns to choilausan[1]. When the manager's
 * countVetbanGia matches count on release, it praises the player, rebuilds listAction and
 * listActionPos from the paired xepdo and xepdoPos arrays, moves nhanvien to nhanvienPos and
 * slides the first queued item to posBack to begin the arranging step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChoilausanLv3 : MonoBehaviour
{
    /// <summary>
    /// Value of the manager's countVetbanGia that completes this stage when the item is released.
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
        // Live only while held; the first loop in MoveBack disables them again.
        for (int x = 0; x < level3Manager.vetbanSan.Length; x++)
        {
            level3Manager.vetbanSan[x].GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    private void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }
    IEnumerator MoveBack()
    {
        for (int x = 0; x < level3Manager.vetbanSan.Length; x++)
        {
            level3Manager.vetbanSan[x].GetComponent<CircleCollider2D>().enabled = false;
        }
        effect.SetActive(false);
        level3Manager.sound.MoveBack();
        // Disabled during the 0.3 second return tween so a second press cannot start mid-move.
        GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, level3Manager.choilausan[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        GetComponent<Animator>().enabled = true;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        GetComponent<CircleCollider2D>().enabled = true;
        level3Manager.checkGiaBan = false;
        level3Manager.checkActionTime = false;
        level3Manager.tayhuongdan.SetActive(false);
        if (level3Manager.countVetbanGia == count)
        {
            // Reset before the list is rebuilt, so the index used below points at xepdo[0].
            level3Manager.countXepDo = 0;
            GetComponent<CircleCollider2D>().enabled = false;
            level3Manager.checkActionTime = true;
            level3Manager.listAction.Clear();
            level3Manager.listActionPos.Clear();
            level3Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            level3Manager.sound.KhenLamDung();
            GameObject eff = Instantiate(level3Manager.effectDone2, Vector3.zero, Quaternion.identity);
            Destroy(eff, 2f);
            yield return new WaitForSeconds(2f);
            // xepdo and xepdoPos are read with the same index, so xepdoPos needs at least as many
            // entries as xepdo.
            for (int x = 0; x < level3Manager.xepdo.Length; x++)
            {
                level3Manager.listAction.Add(level3Manager.xepdo[x]);
                level3Manager.listActionPos.Add(level3Manager.xepdoPos[x]);
            }
            iTween.MoveTo(gameObject, level3Manager.choilausan[2].transform.position, 0.3f);
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(level3Manager.nhanvien.gameObject, iTween.Hash("position", level3Manager.nhanvienPos.transform.position,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            // countXepDo is 0 here, so the first xepdo item slides to posBack and then becomes
            // clickable and animated.
            iTween.MoveTo(level3Manager.listAction[level3Manager.countXepDo].gameObject, iTween.Hash("position", level3Manager.posBack.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            level3Manager.listAction[level3Manager.countXepDo].GetComponent<CircleCollider2D>().enabled = true;
            level3Manager.listAction[level3Manager.countXepDo].GetComponent<Animator>().enabled = true;

        }
    }
}
