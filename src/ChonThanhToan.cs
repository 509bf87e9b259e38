/*
 * On click, resets countLaze, hides the background and parent menu, and shows target at showPos;
 * with count 1 it also shows ytuong and picks a pin.
 */
using UnityEngine;

public class ChonThanhToan : MonoBehaviour
{
    public Level4Manager level;
    public GameObject target, showPos, ytuong;
    public int count;
    void OnMouseDown()
    {
        level.countLaze = 0;
        level.Click();
        level.sound.Click();
        level.background.SetActive(false);
        transform.parent.localScale = Vector3.zero;
        target.transform.position = showPos.transform.position;
        target.SetActive(true);
        if (count == 1)
        {
            ytuong.SetActive(true);
            level.RandomPin();
        }
    }
}
