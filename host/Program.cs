using System;
using UnityEngine;

/// <summary>
/// The start: builds the scenes, loads Start, then plays one command a line from standard input
/// until the input ends or the game quits.
/// </summary>
public static class Program {

	public static void Main () {
		Host host = new Host (Console.WriteLine);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			host.Run (line);
		}
	}
}
