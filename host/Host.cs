using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: registers the scene builders, loads Start, and plays the typed
/// commands. Game time passes only through commands.
/// </summary>
public class Host {

	/// <summary>Frames that a pointer move takes.</summary>
	const int MoveFrames = 10;

	public Host (Action<string> output) {
		Engine.Output = output;
		Engine.Reset ();
		Scenes.Register ();
		Load ("Start");
	}

	/// <summary>Loads a scene and plays its first frame, so its scripts have started before the first command.</summary>
	public void Load (string scene) {
		Engine.LoadScene (scene);
		Engine.Step ();
	}

	public void Run (string command) {
		string [] words = command.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words [0] : "";
		if (verb == "tap" && words.Length == 2) {
			if (Press (words [1])) {
				Release ();
			}
		} else if (verb == "press" && words.Length == 2) {
			Press (words [1]);
		} else if (verb == "move" && words.Length == 2) {
			Move (words [1]);
		} else if (verb == "release" && words.Length == 1) {
			Release ();
		} else if (verb == "drag" && words.Length == 3) {
			if (Press (words [1]) && Move (words [2])) {
				Release ();
			}
		} else if (verb == "key" && words.Length == 2 && Enum.TryParse (words [1], out KeyCode key)) {
			Engine.PressKey (key);
			Engine.Step ();
		} else if (verb == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			for (int frames = (int)Math.Round (seconds / Engine.FrameTime); frames > 0 && !Engine.QuitRequested; frames--) {
				Engine.Step ();
			}
		} else if (verb == "show" && words.Length == 2) {
			Show (words [1]);
		} else if (verb == "list" && words.Length == 1) {
			List<string> names = new List<string> ();
			foreach (GameObject go in Engine.Objects) {
				if (Engine.CanPress (go)) {
					names.Add (go.name);
				}
			}
			Engine.Write (string.Join (" ", names));
		} else {
			Engine.Write ("unknown command: " + command);
		}
	}

	GameObject Find (string name) {
		GameObject go = Engine.Find (name);
		if (go == null) {
			Engine.Write ("no object: " + name);
		}
		return go;
	}

	/// <summary>The pointer goes to the object and presses on it for one frame.</summary>
	bool Press (string name) {
		GameObject go = Find (name);
		if (go == null) {
			return false;
		}
		Engine.MovePointer (ToScreen (go));
		Engine.Press (go);
		Engine.Step ();
		return true;
	}

	/// <summary>The pointer lets go of what it holds, one frame.</summary>
	void Release () {
		Engine.Release ();
		Engine.Step ();
	}

	/// <summary>The pointer glides to the object over ten frames, dragging what is held.</summary>
	bool Move (string name) {
		GameObject go = Find (name);
		if (go == null) {
			return false;
		}
		Vector3 from = Input.mousePosition;
		for (int frame = 1; frame <= MoveFrames; frame++) {
			Engine.MovePointer (from + (ToScreen (go) - from) * (frame / (float)MoveFrames));
			Engine.Step ();
		}
		return true;
	}

	/// <summary>A pixel is a unit, counted from the main camera.</summary>
	static Vector3 ToScreen (GameObject go) {
		Vector3 world = go.transform.position, camera = Camera.main == null ? Vector3.zero : Camera.main.transform.position;
		return new Vector3 (world.x - camera.x, world.y - camera.y, 0f);
	}

	void Show (string name) {
		GameObject go = Find (name);
		if (go == null) {
			return;
		}
		Vector3 pos = go.transform.position, scale = go.transform.localScale;
		string line = string.Format (CultureInfo.InvariantCulture, "{0} {1} pos=({2:0.00}, {3:0.00}) scale=({4:0.00}, {5:0.00})",
			name, go.activeInHierarchy ? "active" : "inactive", pos.x, pos.y, scale.x, scale.y);
		Collider2D [] colliders = go.GetComponents<Collider2D> ();
		if (colliders.Length > 0) {
			line += " collider=" + (Array.Exists (colliders, c => c.enabled) ? "on" : "off");
		}
		if (go.GetComponent<Text> () is Text text) {
			line += " text=\"" + text.text + "\"";
		}
		if (go.GetComponent<Image> () is Image image) {
			line += string.Format (CultureInfo.InvariantCulture, " fill={0:0.00}", image.fillAmount);
		}
		Engine.Write (line);
	}
}
