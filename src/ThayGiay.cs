/*
 * Clicking a shoe choice shows only entry count of level.giayThay and sets checkGiay. When the
 * shared checkThay is clear, it also plays praise, spawns the effect at the chosen item, fires
 * cuoi on nhanvat and shows the next button. It then sets checkThay, so other pickers skip that
 * part until ChangeCheck runs 2 seconds later.
 */
using UnityEngine;

public class ThayGiay : MonoBehaviour {
	public Level1Manager level;
	public int count;

	private void OnMouseDown ()
	{
		level.sound.Click (); 
		level.Click ();
		level.checkGiay = true;
		GetComponent<Animator> ().SetTrigger ("sotrac");
		for (int i = 0; i < level.giayThay.Length; i++) {
			level.giayThay [i].SetActive (false);
		}
		level.giayThay [count].SetActive (true);

		if (!level.checkThay) {
			level.sound.KhenDep ();
			GameObject eff = Instantiate (level.effect, level.giayThay [count].transform.position, Quaternion.identity);
			Destroy (eff, 2f);
			level.nhanvat.GetComponent<Animator> ().SetTrigger ("cuoi");
			level.checkThay = true;
			level.next.SetActive (true);
			Invoke ("ChangeCheck", 2f);

		}

	}
	/// <summary>
	/// Clears the shared flag so the next pick anywhere can praise again. It also enables next once
	/// all five check flags are set.
	/// </summary>
	void ChangeCheck () {


		level.checkThay = false;
		if (level.checkAo == true && level.checkQuan == true && level.checkMu == true && level.checkGiay == true && level.checkTapGie == true) {
			level.next.SetActive (true);

		}
	}
}
