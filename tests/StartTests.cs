/*
 * Tests the start screen, level select and loading scene through typed commands, plus one run of
 * Program.Main with the console redirected. PlayerPrefs values set before a tap choose the
 * unlocked levels, the last played level, and what the loading scene plays and opens.
 * MyAdsManager's count caps the interstitials.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start screen, level select and loading screen.</summary>
public class StartTests {

	[Fact]
	public void PlayPulsesAndATapOpensLevelSelectWithAClick () {
		Session s = new Session ();
		s.Run ("wait 0.5");
		Assert.True (Session.Find ("play").transform.localScale.x > 0.5f);
		s.Run ("wait 1.2");
		// The play button grows past 0.5, then is back to 0.5 by 1.7 s.
		Assert.Equal (0.5f, Session.Find ("play").transform.localScale.x);
		Assert.Equal (new [] { "sound Click", "scene SelectLevel" }, s.Run ("tap play").GetRange (0, 2));
	}

	[Fact]
	public void MusicButtonsMuteAndUnmuteAndTheNextSceneShowsTheState () {
		Session s = new Session ();
		s.Run ("tap MusicOff");
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (Session.Active ("MusicOn") && !Session.Active ("MusicOff"));
		s.Run ("tap MusicOn");
		Assert.Equal (1f, AudioListener.volume);
		Assert.True (Session.Active ("MusicOff") && !Session.Active ("MusicOn"));
		s.Run ("tap MusicOff");
		// While muted, play gives no click, and SelectLevel shows the muted state.
		Assert.DoesNotContain ("sound Click", s.Run ("tap play"));
		Assert.True (Session.Active ("musicOn") && !Session.Active ("musicOff"));
	}

	[Fact]
	public void PolicyLinkOpensThePageAndOkHidesItThenSoundsASecondLater () {
		Session s = new Session ();
		Assert.Contains ("url http://www.sample-studio.example/privacy/", s.Run ("tap linkRidirect"));
		Assert.DoesNotContain ("sound PolycyStart", s.Run ("tap ok", "wait 0.9"));
		Assert.False (Session.Active ("linkRidirect"));
		Assert.False (Session.ColliderOn ("ok") || Session.Get<SpriteRenderer> ("ok").enabled);
		// PolycyStart sounds one second after ok is tapped, and not by 0.9 s.
		Assert.Contains ("sound PolycyStart", s.Run ("wait 0.1"));
	}

	[Fact]
	public void MoreGameOpensTheStore () {
		Assert.Contains ("url market://search?q=pub:Sample Studio", new Session ().Run ("tap MoreGame"));
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitPanelButNotWhileLoadingAndQuitYesEndsTheHost () {
		Session s = new Session ();
		Assert.Contains ("ad banner hidden", s.Run ("key Escape"));
		Assert.True (Session.Active ("quitgame"));
		s.Run ("key Escape");
		Assert.False (Session.Active ("quitgame"));
		List<string> lines = s.Run ("key Escape", "tap QuitNo", "wait 0.6");
		Assert.False (Session.Active ("quitgame"));
		// QuitNo on the Start menu leaves the banner hidden.
		Assert.DoesNotContain ("ad banner shown", lines);
		s.Load ("LoadLevel");
		s.Run ("key Escape");
		// Escape does nothing while the loading scene is up.
		Assert.False (Session.Active ("quitgame"));

		TextWriter stdout = Console.Out;
		TextReader stdin = Console.In;
		StringWriter written = new StringWriter ();
		Console.SetOut (written);
		Console.SetIn (new StringReader ("key Escape\ntap QuitYes\nwait 1\nlist\n"));
		// Main reads its commands from the console. The console streams are restored in finally,
		// so later tests keep their own.
		try {
			Program.Main ();
		} finally {
			Console.SetOut (stdout);
			Console.SetIn (stdin);
		}
		// Line ends are normalised. The output must end with quit, so the commands after QuitYes
		// write nothing.
		Assert.EndsWith ("ad banner hidden\nquit\n", written.ToString ().Replace ("\r", ""));
	}

	[Fact]
	public void LevelSelectShowsUnlockedLevelsAnimatesTheLastPlayedAndOpensTheChosenOne () {
		Session s = new Session ();
		PlayerPrefs.SetInt ("level2", 2);
		PlayerPrefs.SetInt ("level3", 3);
		PlayerPrefs.SetInt ("nowplay", 2);
		s.Run ("tap play");
		Assert.True (Session.Active ("level[1]") && Session.Active ("level[2]"));
		Assert.False (Session.Active ("level[3]"));
		// nowplay 2 animates numberLevel[1] only.
		Assert.True (Session.Get<Animator> ("numberLevel[1]").enabled);
		Assert.False (Session.Get<Animator> ("numberLevel[0]").enabled);
		Assert.Contains ("scene Start", s.Run ("tap HomeSelect"));
		s.Run ("tap play");
		Assert.Contains ("scene LoadLevel", s.Run ("tap level[2]", "wait 0.5"));
		// Tapping level[2] stores nowplay 2, and loading then opens Level3.
		Assert.Equal (2, PlayerPrefs.GetInt ("nowplay"));
		Assert.Contains ("scene Level3", s.Run ("wait 2"));
	}

	[Fact]
	public void LoadingPlaysMusicByLevelFillsTheBarThenOpensTheNextLevel () {
		Session s = new Session ();
		// nowplay 2 plays SoundEffect0 and opens Level3. nowplay 3 plays SoundEffect1 and opens
		// Level4. nowplay 5 plays SoundEffect1 and wraps around to Level1.
		foreach ((int nowplay, string music, string next) in new [] { (2, "SoundEffect0", "Level3"), (3, "SoundEffect1", "Level4"), (5, "SoundEffect1", "Level1") }) {
			PlayerPrefs.SetInt ("nowplay", nowplay);
			Assert.Contains ("sound " + music, s.Load ("LoadLevel"));
			s.Run ("wait 0.5");
			float fill = Session.Get<Image> ("loadBar").fillAmount;
			s.Run ("wait 0.5");
			// The bar has started filling by 0.5 s and has grown further by 1 s.
			Assert.True (fill > 0f && Session.Get<Image> ("loadBar").fillAmount > fill);
			Assert.Contains ("scene " + next, s.Run ("wait 1"));
		}
	}

	[Fact]
	public void LoadingShowsNoMoreThanTenInterstitialsARun () {
		Session s = new Session ();
		for (int load = 0; load < 11; load++) {
			// due is read from the live count before each load, so the check holds whatever count
			// earlier loads left. Eleven loads are enough to reach the cap of ten.
			bool due = MyAdsManager.GetNumAdsShow () < 10;
			PlayerPrefs.SetInt ("nowplay", 5);
			s.Load ("LoadLevel");
			List<string> lines = s.Run ("wait 2");
			Assert.Equal (due, lines.Contains ("ad interstitial shown"));
			Assert.Contains ("scene Level1", lines);
		}
		Assert.Equal (10, MyAdsManager.GetNumAdsShow ());
	}

	[Fact]
	public void TheBannerIsHiddenOnTheMenusAndWhileLoading () {
		Session s = new Session ();
		Assert.Contains ("ad banner hidden", s.Lines);
		Assert.Contains ("ad banner hidden", s.Run ("tap play"));
		List<string> lines = s.Run ("tap level[0]", "wait 0.5");
		// The banner is hidden again after LoadLevel starts, and it is never shown in the whole
		// run.
		Assert.True (lines.LastIndexOf ("ad banner hidden") > lines.IndexOf ("scene LoadLevel"));
		Assert.DoesNotContain ("ad banner shown", s.Lines);
	}
}
