/*
 * Plays Level 1 through typed commands: the dress-up tabs and lists, Next into the puzzle or the
 * loading screen, the nine-piece puzzle, the settings menu, and the quit panel with the ad banner.
 * Dressed is the shared start for tests that need Next shown. Each wait length sits just past the
 * game's animation time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Level 1: the dress-up, the puzzle, and the settings menu and quit panel in a level.</summary>
public class Level1Tests {

	/// <summary>
	/// A list's x scale is 1 when it is open and 0 when it is closed.
	/// </summary>
	static float Width (string list) => Session.Find (list).transform.localScale.x;

	/// <summary>The panel slides in, the shoe list opens and a shoe is worn, so Next shows.</summary>
	static Session Dressed () {
		Session s = new Session ("Level1");
		// The 3.1 s wait lets the panel slide in, and the 0.4 s wait lets the shoe list open
		// before a shoe is tapped.
		s.Run ("wait 3.1", "tap uiRight[0]", "wait 0.4", "tap giay[0]");
		return s;
	}

	[Fact]
	public void TabsOpenTheirListsAndItemsAreWornWithPraiseOncePerTwoSeconds () {
		Session s = new Session ("Level1");
		s.Run ("wait 3.1");
		// The engine's scroll takes a tab below posCheckBox[1]; a frame later it can't be tapped.
		Transform scrolled = Session.Find ("uiRight[2]").transform;
		scrolled.position = new Vector3 (scrolled.position.x, -3f, 0f);
		Engine.Step ();
		Assert.False (Session.ColliderOn ("uiRight[2]"));
		s.Run ("tap uiRight[0]", "wait 0.4");
		Assert.Equal (1f, Width ("uiChonDo[0]"));
		s.Run ("tap uiRight[1]", "wait 0.4");
		// Opening a second tab closes the first tab's list.
		Assert.Equal (0f, Width ("uiChonDo[0]"));
		Assert.Equal (1f, Width ("uiChonDo[1]"));
		// Two hats tapped at once give only one praise, because praise waits two seconds. The
		// later hat replaces the earlier one.
		List<string> lines = s.Run ("tap mu[0]", "tap mu[2]");
		Assert.Single (lines, "sound KhenDep");
		Assert.True (Session.Active ("muthay[2]") && !Session.Active ("muthay[0]"));
		Assert.True (Session.Active ("next"));
		Assert.Contains ("sound KhenDep", s.Run ("wait 2", "tap mu[1]"));
		s.Run ("tap ExitThaydo[1]");
		Assert.Equal (0f, Width ("uiChonDo[1]"));
		Assert.Contains ("sound KhenDep", s.Run ("wait 2", "tap uiRight[4]", "wait 0.4", "tap quan[1]"));
		Assert.True (Session.Active ("quanThay[1]") && !Session.Active ("quanThay[0]"));
	}

	[Fact]
	public void NextOpensThePuzzleWithinTenSecondsAndTheLoadingScreenAfter () {
		Dressed ().Run ("tap next");
		Assert.True (Session.Active ("xephinh"));
		Assert.False (Session.Active ("panelPos[0]"));
		Session s = Dressed ();
		s.Run ("wait 6.5");
		// Dressed has already waited 3.5 s, so 6.5 s more makes ten. After that, Next goes to the
		// loading screen instead of the puzzle.
		Assert.Contains ("scene LoadLevel", s.Run ("tap next"));
	}

	[Fact]
	public void NinePiecesOnTheirTargetsFinishTheLevelAndAMissGoesBack () {
		Session s = Dressed ();
		s.Run ("tap next");
		Vector3 start = Session.Position ("manhghep[0]");
		s.Run ("drag manhghep[0] manhghep[1].target", "wait 0.4");
		// A piece dropped on another piece's target goes back to its start.
		Assert.Equal (start, Session.Position ("manhghep[0]"));
		s.Run ("drag manhghep[0] manhghep[0].target", "wait 0.4");
		Assert.True (Session.Get<SpriteRenderer> ("manhghep[0].target").enabled);
		Assert.False (Session.Active ("manhghep[0]"));
		Assert.True (Session.Active ("manhghep[4]"));
		// The next piece, manhghep[4], takes the start spot that the placed piece left.
		Assert.Equal (start, Session.Position ("manhghep[4]"));
		for (int i = 1; i < 9; i++) {
			s.Run ("drag manhghep[" + i + "] manhghep[" + i + "].target", "wait 0.4");
		}
		s.Run ("wait 0.7");
		s.Finishes ("Level2");
	}

	[Fact]
	public void SettingUnfoldsTheMenuWhoseButtonsMuteOpenTheStoreAndLeave () {
		Session s = new Session ("Level1");
		s.Run ("tap Setting", "wait 0.5");
		Assert.Equal (Session.Position ("homePos"), Session.Position ("home"));
		Assert.True (Session.ColliderOn ("home"));
		s.Run ("tap musicOff");
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (Session.Active ("musicOn") && !Session.Active ("musicOff"));
		s.Run ("tap musicOn");
		Assert.Equal (1f, AudioListener.volume);
		Assert.Contains ("url market://search?q=pub:Sample Studio", s.Run ("tap moreGame"));
		s.Run ("tap Setting", "wait 0.5");
		// Tapping Setting again folds home back onto Setting and turns its collider off.
		Assert.Equal (Session.Position ("Setting"), Session.Position ("home"));
		Assert.False (Session.ColliderOn ("home"));
		s.Run ("tap Setting", "wait 0.5", "tap musicOff");
		Assert.Contains ("scene SelectLevel", s.Run ("tap select"));
		// Mute carries into SelectLevel, whose buttons show it, and it survives reloading Level1.
		Assert.True (Session.Active ("musicOn") && !Session.Active ("musicOff"));
		s.Load ("Level1");
		Assert.True (Session.Active ("musicOn"));
		Assert.Contains ("scene Start", s.Run ("tap Setting", "wait 0.5", "tap home"));
	}

	[Fact]
	public void TheLevelShowsTheBannerAndTheQuitPanelHidesItUntilQuitNo () {
		Session s = new Session ();
		Assert.Contains ("ad banner shown", s.Load ("Level1"));
		Assert.Contains ("ad banner hidden", s.Run ("key Escape"));
		Assert.True (Session.Active ("quitgame"));
		// QuitNo closes the panel and shows the banner again within 0.6 s.
		Assert.Contains ("ad banner shown", s.Run ("tap QuitNo", "wait 0.6"));
		Assert.False (Session.Active ("quitgame"));
	}
}
