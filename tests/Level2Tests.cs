/*
 * Plays Level 2 end to end: the hint hand, then, on each of two shelves, nine spoiled fruits
 * binned and nine new ones placed, with the camera moving on between the shelves.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Level 2: the fruit shelves.</summary>
public class Level2Tests {

	[Fact]
	public void SpoiledFruitIsBinnedAndNewFruitShelvedOnBothShelvesThenLevel3Opens () {
		Session s = new Session ("Level2");
		s.Run ("wait 1");
		Assert.True (Session.Active ("tayhuongdan"));
		Assert.Equal (Session.Position ("hoaquahong1[0]"), Session.Position ("tayhuongdan"));
		// A fruit dropped anywhere but the bin returns to its backPos.
		s.Run ("drag hoaquahong1[0] nhanvien", "wait 0.4");
		Assert.Equal (Session.Position ("hoaquahong1[0].backPos"), Session.Position ("hoaquahong1[0]"));
		for (int shelf = 1; shelf <= 2; shelf++) {
			for (int i = 0; i < 9; i++) {
				List<string> binned = s.Run ("drag hoaquahong" + shelf + "[" + i + "] sotrac", "wait 0.6");
				// Praise plays on every other fruit, at i = 0, 2, 4, 6 and 8.
				Assert.Equal (i % 2 == 0, binned.Contains ("sound KhenLamDung"));
				Assert.Null (Session.Find ("hoaquahong" + shelf + "[" + i + "].child"));
			}
			s.Run ("wait 1.5");
			string fruit = "hoaquathay" + shelf + "[0]";
			Assert.Equal (Session.Position ("posBack"), Session.Position (fruit));
			s.Run ("drag " + fruit + " nhanvien", "wait 0.4");
			Assert.Equal (Session.Position ("posBack"), Session.Position (fruit));
			for (int i = 0; i < 9; i++) {
				string slot = "hoaquathayPos" + shelf + "[" + i + "]";
				s.Run ("drag hoaquathay" + shelf + "[" + i + "] " + slot, "wait 1.1");
				// Once a slot is filled, it is hidden.
				Assert.False (Session.Active (slot));
				Assert.Equal (Session.Position (slot), Session.Position ("hoaquathay" + shelf + "[" + i + "]"));
			}
			if (shelf == 1) {
				// Four seconds after the first shelf, the camera is at x 3 and the bin shows
				// again.
				s.Run ("wait 4");
				Assert.Equal (3f, Session.Position ("mainCamera").x);
				Assert.True (Session.Active ("sotrac"));
			}
		}
		s.Finishes ("Level3");
	}
}
