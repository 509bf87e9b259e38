/*
 * Plays Level 3 in its fixed order: litter into the bin, table stains with khanlau, cobwebs with
 * choilau, floor stains with choilausan, then nine items onto their slots. Wipe presses a tool,
 * moves it over a range of stains and releases it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Level 3: litter, table, cobwebs, floor and shelves.</summary>
public class Level3Tests {

	/// <summary>Holds the tool over each stain until it fades out; the hand points at a stain left while it is held.</summary>
	static void Wipe (Session s, string tool, string stains, int from, int to) {
		s.Run ("press " + tool);
		Assert.True (Session.Active ("tayhuongdan"));
		// The hand points at stains[2], whatever range is being wiped.
		Assert.Equal (Session.Position (stains + "[2]"), Session.Position ("tayhuongdan"));
		for (int i = from; i < to; i++) {
			// A stain fades out within 2.1 s of the tool being held over it.
			s.Run ("move " + stains + "[" + i + "]", "wait 2.1");
			Assert.False (Session.Active (stains + "[" + i + "]"));
		}
		s.Run ("release");
	}

	[Fact]
	public void LitterTableCobwebsFloorAndShelvesAreDoneInTurnThenLevel4Opens () {
		Session s = new Session ("Level3");
		s.Run ("drag rac[0] nhanvien", "wait 0.4");
		// A wrong drop sends the litter back to its racPos.
		Assert.Equal (Session.Position ("racPos[0]"), Session.Position ("rac[0]"));
		for (int i = 0; i < 6; i++) {
			s.Run ("drag rac[" + i + "] sotrac", "wait 0.6");
		}
		Assert.False (Session.Active ("sotrac"));
		s.Run ("wait 2.5");
		Assert.Equal (Session.Position ("khanlau[1]"), Session.Position ("khanlau[0]"));
		Wipe (s, "khanlau[0]", "vetban", 0, 3);
		s.Run ("wait 3.4");
		Assert.Equal (Session.Position ("khanlau[2]"), Session.Position ("khanlau[0]"));
		Assert.Equal (Session.Position ("choilau[1]"), Session.Position ("choilau[0]"));

		// Releasing choilau while cobwebs remain sends it back to choilau[1] within 0.4 s, where
		// it can be pressed again.
		Wipe (s, "choilau[0]", "mangnhen", 0, 1);
		s.Run ("wait 0.4");
		Assert.Equal (Session.Position ("choilau[1]"), Session.Position ("choilau[0]"));
		Wipe (s, "choilau[0]", "mangnhen", 1, 3);
		s.Run ("wait 3.4");
		Assert.Equal (Session.Position ("choilausan[1]"), Session.Position ("choilausan[0]"));
		Wipe (s, "choilausan[0]", "vetbanSan", 0, 3);
		s.Run ("wait 4.4");
		Assert.Equal (Session.Position ("nhanvienPos"), Session.Position ("nhanvien"));

		for (int i = 0; i < 9; i++) {
			// Each item waits at posBack until it is dragged.
			Assert.Equal (Session.Position ("posBack"), Session.Position ("xepdo[" + i + "]"));
			s.Run ("drag xepdo[" + i + "] xepdoPos[" + i + "]", "wait 1.1");
			Assert.False (Session.Active ("xepdoPos[" + i + "]"));
		}
		s.Finishes ("Level4");
	}
}
