using UnityEngine;

public class TestP : MonoBehaviour {

	public bool check;
	// Use this for initialization
	void Start () {
	
		// Keeps this object alive across scene loads, so each load of its scene adds another copy.
		DontDestroyOnLoad(gameObject);
	}
	

}
