/*
 * Shows the effect and hides the guide hand when a collider tagged "vetban" enters, also clearing
 * the manager's checkGiaBan flag; the effect hides again when that collider leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChoiLauBoxLv3 : MonoBehaviour
{
    public GameObject effect;
    public Level3Manager level3Manager;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            effect.SetActive(true);
            level3Manager.tayhuongdan.SetActive(false);
            level3Manager.checkGiaBan = false;
        }

    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            effect.SetActive(false);
        }

    }
}
