// Stand-in for the Unity engine (not Unity itself): time, input, saved values, the application,
// the screen, scene loading and coroutine waits, with only the members the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime => Engine.FrameTime;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>The pointer in screen units; the host moves it.</summary>
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>True for the one frame after the host presses the key.</summary>
		public static bool GetKeyDown (KeyCode key) => Engine.keysDown.Contains (key);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) => values.TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value) => values [key] = value;

		public static void DeleteAll () => values.Clear ();
	}

	public static class Application
	{
		public static bool isEditor => false;

		public static void OpenURL (string url) => Engine.Write ("url " + url);

		public static void Quit ()
		{
			Engine.Write ("quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadScene (string sceneName) => Engine.RequestScene (sceneName);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		/// <summary>Kept within 0..1.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = System.Math.Clamp (value, 0f, 1f);
		}
	}
}
