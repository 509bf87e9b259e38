/*
 * Holds a background audio source and clip list, and exposes one scene instance through a static
 * property; Start fills the source from this object.
 */
using UnityEngine;

public class BgSoundManager : MonoBehaviour {

	public bool check;
	public AudioSource audioSource;
	public AudioClip[] audioClip;
	private static BgSoundManager bgSound = null;
	public static BgSoundManager BgSound
	{
		get
		{
			// The first access searches the scene, and later accesses return the cached instance
			// until it becomes null.
			if(bgSound == null)
			{
				bgSound = FindObjectOfType<BgSoundManager>();
			}
			return bgSound;
		}
	}

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
	}
}
