/*
 * Handles a wiping object in level 3. Pressing it pauses its animator, moves it to the duoi
 * sorting layer and turns on every vetban collider so its trigger can touch them. Releasing always
 * tweens it back to khanlau[1]. While it overlaps a vetban-tagged collider, effect shows and the
 * hand is hidden. After the return, if countVetbanGia has reached count, it moves to khanlau[2],
 * swaps the manager's target lists to choilau and mangnhen, and brings choilau[0] in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KhanLauLv3 : MonoBehaviour
{
    public int count;
    public Level3Manager level3Manager;
    public GameObject backPos, effect;
    bool check;
    
    void OnMouseDown()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
        level3Manager.checkActionTime = true;
        level3Manager.checkGiaBan = true;
        level3Manager.Click();
        level3Manager.sound.Click();
        // The vetban colliders are on only while this object is held, so contact with them
        // registers only during a press.
        for (int i = 0; i < level3Manager.vetban.Length; i++)
        {
            level3Manager.vetban[i].GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    void OnMouseUp()
    {
        StartCoroutine(MoveBack());
    }
    IEnumerator MoveBack()
    {
        for (int i = 0; i < level3Manager.vetban.Length; i++)
        {
            level3Manager.vetban[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        effect.SetActive(false);
        level3Manager.sound.MoveBack();
        GetComponent<CircleCollider2D>().enabled = false;
        // The return takes 0.3 s and the wait below matches it, so the animator and collider come
        // back only once the object has arrived.
        iTween.MoveTo(gameObject, level3Manager.khanlau[1].transform.position, .3f);
        yield return new WaitForSeconds(.3f);
        GetComponent<Animator>().enabled = true;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        GetComponent<CircleCollider2D>().enabled = true;
        level3Manager.checkGiaBan = false;
        level3Manager.checkActionTime = false;
        level3Manager.tayhuongdan.SetActive(false);
        // VetBanLv3 increments countVetbanGia, but this check runs only on release, so the step
        // advances on the first release after the count is reached.
        if (level3Manager.countVetbanGia == count)
        {
            // checkActionTime stays true through the two-second pause, so the idle hint does not
            // fire while the next tool is brought in.
            GetComponent<CircleCollider2D>().enabled = false;
            level3Manager.checkActionTime = true;
            level3Manager.nhanvien.GetComponent<Animator>().SetTrigger("cuoi");
            level3Manager.listAction.Clear();
            level3Manager.listActionPos.Clear();
            level3Manager.listVetbanPos.Clear();
            level3Manager.sound.KhenLamDung();
            GameObject eff = Instantiate(level3Manager.effectDone2, Vector3.zero, Quaternion.identity);
            Destroy(eff, 2f);
            yield return new WaitForSeconds(2f);
            level3Manager.listAction.Add(level3Manager.choilau[0]);
            level3Manager.listActionPos.Add(level3Manager.choilau[1]);
            for (int i = 0; i < level3Manager.mangnhen.Length; i++)
            {
                level3Manager.listVetbanPos.Add(level3Manager.mangnhen[i]);
            }
            iTween.MoveTo(gameObject, level3Manager.khanlau[2].transform.position, .3f);
            yield return new WaitForSeconds(.5f);
            level3Manager.sound.MoveBack();
            iTween.MoveTo(level3Manager.choilau[0].gameObject, iTween.Hash("position",
            level3Manager.choilau[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds(.5f);
            level3Manager.choilau[0].GetComponent<CircleCollider2D>().enabled = true;
            level3Manager.choilau[0].GetComponent<Animator>().enabled = true;
            level3Manager.checkActionTime = false;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            effect.SetActive(true);
            level3Manager.checkGiaBan = false;
            level3Manager.tayhuongdan.SetActive(false);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            effect.SetActive(false);
        }
    }
}
