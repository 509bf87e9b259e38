/*
 * Pressing selects variant count from level.quanThay, hiding every other variant and setting
 * checkQuan. Praise, an effect, the "cuoi" trigger and the next button fire only when checkThay is
 * clear. checkThay then stays set for 2 seconds, and ChangeCheck clears it and shows next once all
 * five choice flags are set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ThayQuan : MonoBehaviour
{
    public Level1Manager level;
    public int count;

    private void OnMouseDown()
    {
        level.sound.Click();
        level.Click();
        level.checkQuan = true;
        GetComponent<Animator>().SetTrigger("sotrac");
        for (int x = 0; x < level.quanThay.Length; x++)
        {
            level.quanThay[x].SetActive(false);
        }
        level.quanThay[count].SetActive(true);
        if (!level.checkThay)
        {
            level.sound.KhenDep();

            GameObject eff = Instantiate(level.effect, level.quanThay[count].transform.position, Quaternion.identity);
            Destroy(eff, 2f);
            level.nhanvat.GetComponent<Animator>().SetTrigger("cuoi");
            level.checkThay = true;
            level.next.SetActive(true);
            // Called by name; during those 2 seconds presses still swap the variant but skip the
            // praise.
            Invoke("ChangeCheck", 2f);
        }

    }
    void ChangeCheck()
    {
        level.checkThay = false;
        if (level.checkAo && level.checkQuan && level.checkMu && level.checkGiay && level.checkTapGie)
        {
            level.next.SetActive(true);
        }
    }
}
