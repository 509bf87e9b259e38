/*
 * Plays Level 5: bubbles tapped in order from 1 to 19 while findNumber counts, then nine wishes,
 * each served by dragging the wished good to the counter. Level reads the manager's state, and
 * Wished waits for a wish and names its good.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 5: bubbles in order, then wishes found and handed over.</summary>
public class Level5Tests {

	static Level5Manager Level => Session.Get<Level5Manager> ("Level5Manager");

	/// <summary>The good that the customer now wishes for, once the wish shows.</summary>
	static string Wished (Session s) {
		s.Run ("wait 2.5");
		Assert.Equal (Session.Position ("peoplePos[0]"), Session.Position ("people[" + Level.countPeople + "]"));
		Assert.True (Session.Active ("ytuong[" + Level.random + "]"));
		// ytuong and dovat are offset by one: random 3 shows ytuong[3] and asks for dovat[2].
		return "dovat[" + (Level.random - 1) + "]";
	}

	[Fact]
	public void BubblesOneToNineteenThenNineWishesFinishAndLevel1Opens () {
		Session s = new Session ("Level5");
		Assert.Equal ("1", Session.Get<Text> ("findNumber").text);
		s.Run ("tap bongbong[2]");
		// Tapping a bubble out of order leaves the count at 1.
		Assert.Equal ("1", Session.Get<Text> ("findNumber").text);
		for (int i = 1; i < 20; i++) {
			List<string> lines = s.Run ("tap bongbong[" + i + "]", "wait 0.5");
			Assert.Same (Session.Find ("skip.target").transform, Session.Find ("bongbong[" + i + "]").transform.parent);
			// The count moves to the next number and stays at 19 after the last bubble.
			Assert.Equal (i < 19 ? (i + 1).ToString () : "19", Session.Get<Text> ("findNumber").text);
			// Praise plays on every third bubble: 3, 6, and so on up to 18.
			Assert.Equal (i % 3 == 0, lines.Contains ("sound KhenLamDung"));
		}
		Assert.False (Session.Active ("skip"));
		List<int> customers = new List<int> ();
		for (int wish = 0; wish < 9; wish++) {
			string goods = Wished (s);
			customers.Add (Level.countPeople);
			Assert.Contains ("sound Thanks", s.Run ("drag " + goods + " counter"));
			s.Run ("wait 2");
		}
		// The customers take turns 0, 1, 2, three times over.
		Assert.Equal (new [] { 0, 1, 2, 0, 1, 2, 0, 1, 2 }, customers);
		s.Finishes ("Level1");
	}

	[Fact]
	public void SkipStartsTheWishesOnlyTheWishedGoodTakesAPressAndTheHandHelps () {
		Session s = new Session ("Level5");
		s.Run ("tap skip");
		Assert.False (Session.Active ("skip.target") || Session.Active ("skip.target2"));
		string goods = Wished (s);
		foreach (GameObject other in Level.dovat) {
			// Only the wished good can be pressed.
			Assert.Equal (other.name == goods, Engine.CanPress (other));
		}
		s.Run ("wait 5");
		Assert.True (Session.Active ("tayhuongdan"));
		Assert.Equal (Session.Position (goods), Session.Position ("tayhuongdan"));
		Vector3 shelf = Session.Position (goods);
		s.Run ("drag " + goods + " nhanvien", "wait 0.4");
		Assert.Equal (shelf, Session.Position (goods));
		// A wrong drop sends the good back and hides the hand; tapping hint shows the hand again.
		Assert.False (Session.Active ("tayhuongdan"));
		s.Run ("tap hint");
		Assert.True (Session.Active ("tayhuongdan"));
		int customer = Level.countPeople;
		Assert.Contains ("sound Thanks", s.Run ("drag " + goods + " counter"));
		s.Run ("wait 2");
		Assert.Equal (Session.Position ("peoplePos[1]"), Session.Position ("people[" + customer + "]"));
		Assert.Equal (customer + 1, Level.countPeople);
	}
}
