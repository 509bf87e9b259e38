/*
 * Plays the Level 4 checkout. Scan brings a customer and scans three items; the card test then
 * pays by PIN taps for three customers, and the cash test drags notes onto their targets. Total
 * reads the sum shown on screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 4: the checkout, paid by card and by cash.</summary>
public class Level4Tests {

	/// <summary>
	/// Invariant culture makes "." the decimal point, whatever the machine's culture is.
	/// </summary>
	static float Total () => float.Parse (Session.Get<Text> ("total").text, CultureInfo.InvariantCulture);

	/// <summary>A customer walks in, the bag rides the belt; three scans each add 1 to 9.99, the third opens the payment panel.</summary>
	static void Scan (Session s, int customer) {
		// Five seconds let the customer walk in and the bag ride the belt.
		s.Run ("wait 5");
		Assert.Equal (Session.Position ("peoplePos[0]"), Session.Position ("people[" + customer + "]"));
		Assert.Equal (Session.Position ("tuido[2]"), Session.Position ("tuido[0]"));
		Assert.Equal (Session.Position ("mayquet[0]"), Session.Position ("tayhuongdan"));
		for (int scan = 0; scan < 3; scan++) {
			float before = Total ();
			List<string> lines = s.Run ("tap mayquet[0]", "wait 1.5");
			Assert.Contains ("sound Beep", lines);
			// The bounds are widened by 0.005 so that two-decimal text and float error still pass;
			// for example, a 1.00 scan may read as 0.99999.
			Assert.InRange (Total () - before, 0.995f, 9.995f);
			Assert.Equal (scan == 2, lines.Contains ("sound ThanhToan"));
			// The wait is short only after the third scan, when the payment panel opens.
			s.Run (scan < 2 ? "wait 4" : "wait 0.3");
		}
		Assert.Equal (1f, Session.Find ("chontinhtien").transform.localScale.x);
	}

	[Fact]
	public void ThreeCustomersPayByCardWithFourPinTapsThenLevel5Opens () {
		Session s = new Session ("Level4");
		for (int customer = 0; customer < 3; customer++) {
			Scan (s, customer);
			s.Run ("tap ChonThanhToan[1]");
			Assert.Equal (Session.Position ("ChonThanhToan[1].showPos"), Session.Position ("maytinh"));
			Assert.Single (Array.FindAll (Session.Get<Level4Manager> ("Level4Manager").pinNumber, p => p.activeSelf));
			// Each of the first three taps shows one more sao and the next gack; the fourth tap
			// shows pinok.
			for (int tap = 0; tap < 3; tap++) {
				s.Run ("tap maytinh");
				Assert.True (Session.Active ("sao[" + tap + "]") && Session.Active ("gack[" + (tap + 1) + "]"));
			}
			s.Run ("tap maytinh");
			Assert.True (Session.Active ("pinok"));
			Assert.Contains ("sound Thanks", s.Run ("wait 2"));
			Assert.Equal ("0.00", Session.Get<Text> ("total").text);
		}
		s.Finishes ("Level5");
	}

	[Fact]
	public void ACustomerPaysInCashNotesOnTheirTargetsAndTheNextComes () {
		Session s = new Session ("Level4");
		s.Run ("wait 5", "tap mayquet[0]");
		Assert.False (Session.Active ("tayhuongdan"));
		// With no tap after the first scan, the hand is still hidden at 15.4 s and shows by 15.6
		// s.
		s.Run ("wait 15.4");
		Assert.False (Session.Active ("tayhuongdan"));
		s.Run ("wait 0.2");
		Assert.True (Session.Active ("tayhuongdan"));
		s.Run ("tap mayquet[0]", "wait 5.5", "tap mayquet[0]", "wait 1.8", "tap ChonThanhToan[0]");
		Assert.Equal (Session.Position ("ChonThanhToan[0].showPos"), Session.Position ("ChonThanhToan[0].target"));
		Vector3 spot = Session.Position ("cash[0]");
		s.Run ("drag cash[0] cash[1].target", "wait 0.4");
		Assert.Equal (spot, Session.Position ("cash[0]"));
		for (int i = 0; i < 6; i++) {
			Assert.Contains ("sound SuccessOne", s.Run ("drag cash[" + i + "] cash[" + i + "].target", "wait 0.4"));
		}
		Assert.Equal ("0.00", Session.Get<Text> ("total").text);
		Assert.Equal (Session.Position ("cash[0].parentPos"), Session.Position ("ChonThanhToan[0].target"));
		// Five seconds later, people[1] has moved up to peoplePos[0] and people[0] has moved on to
		// peoplePos[1].
		Assert.Contains ("sound Hello", s.Run ("wait 5"));
		Assert.Equal (Session.Position ("peoplePos[0]"), Session.Position ("people[1]"));
		Assert.Equal (Session.Position ("peoplePos[1]"), Session.Position ("people[0]"));
	}
}
