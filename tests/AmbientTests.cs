using UnityEngine;
using Xunit;

/// <summary>Background music, loading music and cars (job 16).</summary>
public class AmbientTests {

	[Fact]
	public void TheBackgroundMusicObjectIsKeptAcrossScenes () {
		Session s = new Session ();
		BgSoundManager music = BgSoundManager.BgSound;
		s.Run ("tap play", "wait 0.1");
		Assert.False (music == null);
		Assert.Same (music.GetComponent<AudioSource> (), music.audioSource);
	}

}
