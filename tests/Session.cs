using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host, with the same commands a player types, and keeps what it
/// writes. The engine is one world, as Unity's is, so tests run one at a time.
/// </summary>
class Session {
	public readonly List<string> Lines = new List<string> ();
	readonly Host host;

	/// <summary>A new run at the Start scene, then the scene given, loaded through the host's builders.</summary>
	public Session (string scene = null) {
		host = new Host (Lines.Add);
		if (scene != null) {
			Load (scene);
		}
	}

	/// <summary>Loads the scene with its first frame and returns the lines written.</summary>
	public List<string> Load (string scene) {
		int from = Lines.Count;
		host.Load (scene);
		return Lines.GetRange (from, Lines.Count - from);
	}

	/// <summary>Runs the commands and returns the lines they wrote.</summary>
	public List<string> Run (params string [] commands) {
		int from = Lines.Count;
		foreach (string command in commands) {
			host.Run (command);
		}
		return Lines.GetRange (from, Lines.Count - from);
	}

	/// <summary>From a level's effectDone on: the background 2 s later with the next-level sound, then the loading screen and the next level.</summary>
	public void Finishes (string next) {
		Assert.True (Active ("effectDone"));
		List<string> lines = Run ("wait 2");
		Assert.True (Active ("background"));
		lines.AddRange (Run ("wait 4.2"));
		Assert.Equal (new [] { "sound NextLevel", "scene LoadLevel", "scene " + next }, lines.FindAll (l => l == "sound NextLevel" || l.StartsWith ("scene")));
	}

	public static GameObject Find (string name) => Engine.Find (name);

	public static T Get<T> (string name) => Engine.Find (name).GetComponent<T> ();

	public static bool Active (string name) => Engine.Find (name).activeInHierarchy;

	public static Vector3 Position (string name) => Engine.Find (name).transform.position;

	public static bool ColliderOn (string name) => Engine.Find (name).GetComponent<Collider2D> ().enabled;
}
