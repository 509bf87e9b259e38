/*
 * Clicking a top choice shows only entry count of level.aoThay and sets checkAo. Praise, the
 * effect, the cuoi trigger on nhanvat and the next button follow only when the shared checkThay is
 * clear. Setting checkThay blocks that part for every picker using this level until ChangeCheck
 * clears it 2 seconds later.
 */
using UnityEngine;

public class ThayAo : MonoBehaviour {
	public Level1Manager level;
	public int count;

	private void OnMouseDown ()
	{
		level.sound.Click ();
		level.Click ();
		level.checkAo = true;
		GetComponent<Animator> ().SetTrigger ("sotrac");
		for (int i = 0; i < level.aoThay.Length; i++) {
			level.aoThay [i].SetActive (false);
		}
		level.aoThay [count].SetActive (true);

		if (!level.checkThay) {
			level.sound.KhenDep ();
			GameObject eff = Instantiate (level.effect, level.aoThay [count].transform.position, Quaternion.identity);
			Destroy (eff, 2f);
			level.nhanvat.GetComponent<Animator> ().SetTrigger ("cuoi");
			level.checkThay = true;
			Invoke ("ChangeCheck", 2f);
			level.next.SetActive (true);
		}
	}

	void ChangeCheck () {

		level.checkThay = false;
		if (level.checkAo == true && level.checkQuan == true && level.checkMu == true && level.checkGiay == true && level.checkTapGie == true) {
		}
	}

}
