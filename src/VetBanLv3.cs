/*
 * While a choilau-tagged collider stays on this spot, alpha drops by a fifth per second. After 2 s
 * of total contact, the spot disables itself and increments countVetbanGia.
 */
using UnityEngine;

public class VetBanLv3 : MonoBehaviour
{
    public Level3Manager level3Manager;
    float time;
    public GameObject effect;
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "choilau")
        {
            time += Time.deltaTime;
            GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, Time.deltaTime / 5f);
            if (time > 2)
            {
                GetComponent<CircleCollider2D>().enabled = false;
                effect.SetActive(false);
                level3Manager.countVetbanGia++;
                gameObject.SetActive(false);
            }
        }
    }
}
