using UnityEngine;
using Xunit;

/// <summary>Background music, loading music and cars.</summary>
public class AmbientTests {

	[Fact]
	public void TheBackgroundMusicObjectIsKeptAcrossScenes () {
		Session s = new Session ();
		Assert.Equal (new [] { "scene Start", "sound BgSoundManager" }, s.Lines.GetRange (0, 2));
		BgSoundManager music = BgSoundManager.BgSound;
		s.Run ("tap play", "wait 0.1");
		Assert.False (music == null);
		Assert.Same (music.GetComponent<AudioSource> (), music.audioSource);
	}

	[Fact]
	public void ACarCrossesFromXe1ToXe0WithItsSoundWithinThirtySeconds () {
		Session s = new Session ("Level2");
		Vector3 end = Session.Position ("car[0].xe[0]");
		bool underway = false, arrived = false, heard = false;
		for (int step = 0; step < 60 && !arrived; step++) {
			heard |= s.Run ("wait 0.5").Contains ("sound XeChay");
			float x = Session.Position ("car[0]").x;
			underway |= x > end.x && x < Session.Position ("car[0].xe[1]").x;
			arrived = underway && Session.Position ("car[0]").Equals (end);
		}
		Assert.True (arrived && heard);
	}
}
