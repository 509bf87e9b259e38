/*
 * Registers one builder per scene name with Engine and builds each scene by making GameObjects and
 * filling their scripts' fields, either by direct assignment or, for managers, by reflection. Make
 * and Row create and place objects, and Circle, Box, Sprite and Animated add a component and
 * return the same object, so these calls nest. Shared builds the camera, sound, settings menu and
 * quit panel, and Level adds the level parts on top. Manager then copies these parts into a
 * manager's fields of matching names. Start and LoadLevel make their own camera instead of calling
 * Shared.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's eight scenes in code, in place of the scene files. Every public field the
/// scripts read is set; an object held by a field is named after it ("level[2]" for an array
/// entry, "manhghep[3].target" for a field of a per-item script), one that no field holds after
/// its script ("QuitYes", or "ExitThaydo[1]" where a script is placed more than once). Sprites,
/// clips and prefabs are blank placeholders; a clip is named after what plays it.
/// </summary>
public static partial class Scenes {

	/// <summary>The parts the select screen and the five levels share.</summary>
	class Parts {
		/// <summary>
		/// camera, sound, musicOn and musicOff are set by Shared; the others are set by Level and
		/// stay null in a Shared-only scene.
		/// </summary>
		public GameObject camera, musicOn, musicOff, clickEffect, effect, effectDone, tayhuongdan, background;
		public SoundManager sound;
		public FinishLevel finish;
	}

	/// <summary>
	/// These keys are the names Engine.LoadScene looks up: Host loads "Start", and
	/// FinishLevel.FinishDone loads "LoadLevel".
	/// </summary>
	public static void Register () {
		Engine.Register ("Start", BuildStart);
		Engine.Register ("SelectLevel", BuildSelectLevel);
		Engine.Register ("LoadLevel", BuildLoadLevel);
		Engine.Register ("Level1", BuildLevel1);
		Engine.Register ("Level2", BuildLevel2);
		Engine.Register ("Level3", BuildLevel3);
		Engine.Register ("Level4", BuildLevel4);
		Engine.Register ("Level5", BuildLevel5);
	}

	static GameObject Make (string name, float x, float y, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		// The position is set after parenting, so x and y are world coordinates and not offsets
		// from the parent.
		go.transform.position = new Vector3 (x, y, 0f);
		go.SetActive (active);
		return go;
	}

	/// <summary>Objects named name[0], name[1], … placed by their index.</summary>
	static GameObject [] Row (string name, int count, Func<int, Vector2> at, GameObject parent = null, bool active = true) {
		GameObject [] row = new GameObject [count];
		for (int i = 0; i < count; i++) {
			// at is called once for each index, in order; a count of zero gives an empty array.
			// For example, level uses -4 + 2.5 * i, which puts level[0] at x -4 and level[4] at x
			// 6.
			Vector2 pos = at (i);
			row [i] = Make (name + "[" + i + "]", pos.x, pos.y, parent, active);
		}
		return row;
	}

	static GameObject With<T> (GameObject go, bool on) where T : Behaviour, new () {
		// The component starts with enabled set to on, and the object is returned, not the
		// component. A collider added with on false takes no presses or triggers until a script
		// enables it, because Collider2D.Live needs enabled.
		go.AddComponent<T> ().enabled = on;
		return go;
	}

	static GameObject Circle (GameObject go, bool on = true) => With<CircleCollider2D> (go, on);
	static GameObject Box (GameObject go, bool on = true) => With<BoxCollider2D> (go, on);
	static GameObject Sprite (GameObject go, bool on = true) => With<SpriteRenderer> (go, on);
	static GameObject Animated (GameObject go, bool on = true) => With<Animator> (go, on);

	static GameObject Tagged (GameObject go, string tag) {
		go.tag = tag;
		return go;
	}

	static AudioSource Audio (GameObject go, string clip = null, bool on = true) {
		AudioSource source = go.AddComponent<AudioSource> ();
		// A non-null clip name becomes a new placeholder AudioClip; a null one leaves the source
		// with no clip.
		source.clip = clip == null ? null : new AudioClip (clip);
		source.enabled = on;
		return source;
	}

	static AudioClip [] Clips (params string [] names) {
		return Array.ConvertAll (names, name => new AudioClip (name));
	}

	static GameObject MakeCamera () {
		GameObject camera = Tagged (Make ("Camera", 0f, 0f), "MainCamera");
		// The z is reset to -20 after Make put it at 0. Camera.main finds this object by its
		// MainCamera tag, and Host.ToScreen subtracts its x and y.
		camera.transform.position = new Vector3 (0f, 0f, -20f);
		camera.AddComponent<Camera> ();
		return camera;
	}

	static SoundManager MakeSound () {
		GameObject go = Make ("sound", 0f, 0f);
		Audio (go);
		SoundManager sound = go.AddComponent<SoundManager> ();
		sound.audioClip = Clips ("Click", "SuccessOne", "ZoomIn", "ZoomOut", "MoveBack", "ChooseLevel", "MoveUI", "NextLevel", "Beep", "ThanhToan");
		sound.khenlamdung = Clips ("KhenLamDung");
		sound.khendep = Clips ("KhenDep");
		sound.giongnoi = Clips ("Hello", "Thanks");
		return sound;
	}

	static void MakeQuitPanel () {
		QuitGame quit = Make ("QuitGame", 0f, 0f).AddComponent<QuitGame> ();
		// quitgame starts inactive and parents QuitYes and QuitNo, so both buttons stay out of the
		// active hierarchy until it is turned on.
		quit.quitgame = Make ("quitgame", 0f, 0f, null, false);
		Circle (Make ("QuitYes", -1.5f, 0f, quit.quitgame)).AddComponent<QuitYes> ();
		Circle (Make ("QuitNo", 1.5f, 0f, quit.quitgame)).AddComponent<QuitNo> ();
	}

	/// <summary>Camera, SoundManager, the settings menu folded under Setting, and the quit panel.</summary>
	static Parts Shared () {
		Parts parts = new Parts ();
		parts.camera = MakeCamera ();
		parts.sound = MakeSound ();
		// Every menu button starts at Setting's spot (-7, 4) with its collider off. The four *Pos
		// marks lie below it in steps of 1.5: at 2.5, 1, -0.5 and -2.
		GameObject go = Circle (Make ("Setting", -7f, 4f));
		Setting setting = go.AddComponent<Setting> ();
		setting.home = Circle (Make ("home", -7f, 4f), false);
		setting.home.AddComponent<Home> ();
		setting.home.AddComponent<HomeSelect> ();
		// The chained assignment keeps musicOn in both Setting and Parts, so Manager can hand it
		// on as soundOn; musicOff is handled the same way.
		setting.musicOn = parts.musicOn = Circle (Make ("musicOn", -7f, 4f), false);
		setting.musicOn.AddComponent<OnMusic> ();
		setting.musicOff = parts.musicOff = Circle (Make ("musicOff", -7f, 4f), false);
		setting.musicOff.AddComponent<OffMusic> ();
		setting.moreGame = Circle (Make ("moreGame", -7f, 4f), false);
		setting.moreGame.AddComponent<MoreGame> ();
		setting.select = Circle (Make ("select", -7f, 4f), false);
		setting.select.AddComponent<Play> ().sound = parts.sound;
		setting.homePos = Make ("homePos", -7f, 2.5f).transform;
		setting.musicPos = Make ("musicPos", -7f, 1f).transform;
		setting.morePos = Make ("morePos", -7f, -0.5f).transform;
		setting.selectPos = Make ("selectPos", -7f, -2f).transform;
		MakeQuitPanel ();
		return parts;
	}

	/// <summary>The shared parts with a level's FinishLevel, effects, hand hint and background.</summary>
	static Parts Level () {
		// Shared runs first, so every level scene also has the settings menu and the quit panel.
		Parts parts = Shared ();
		parts.finish = Make ("finishLevel", 0f, 0f).AddComponent<FinishLevel> ();
		parts.finish.sound = parts.sound;
		parts.clickEffect = Make ("clickEffect", 0f, 0f);
		parts.effect = Make ("effect", 0f, 0f);
		parts.effectDone = Make ("effectDone", 0f, 0f, null, false);
		parts.tayhuongdan = Make ("tayhuongdan", 0f, 0f, null, false);
		parts.background = Make ("background", 0f, 0f, null, false);
		return parts;
	}

	/// <summary>The scene's manager, with its fields that hold shared parts set by name, as a scene file sets them.</summary>
	static T Manager<T> (Parts parts) where T : MonoBehaviour, new () {
		// The object is named after the type. GetField finds only public instance fields, and the
		// ?. skips any name the manager lacks, so one table serves all six managers. musicOff
		// fills soundOff and musicOn fills soundOn.
		T manager = Make (typeof (T).Name, 0f, 0f).AddComponent<T> ();
		var fields = new (string, object) [] {
			("finishLevel", parts.finish), ("sound", parts.sound), ("clickEffect", parts.clickEffect), ("effect", parts.effect),
			("effectDone", parts.effectDone), ("tayhuongdan", parts.tayhuongdan), ("background", parts.background),
			("soundOff", parts.musicOff), ("soundOn", parts.musicOn)
		};
		foreach ((string name, object value) in fields) {
			typeof (T).GetField (name)?.SetValue (manager, value);
		}
		return manager;
	}

	/// <summary>A car that drives by from xe[1] to xe[0].</summary>
	static GameObject [] Cars () {
		// A row of one gives the name "car[0]". The car starts far off at (20, 6), and its XeChay
		// source starts disabled.
		GameObject [] car = Row ("car", 1, i => new Vector2 (20f, 6f));
		Audio (car [0], "XeChay", false);
		car [0].AddComponent<XeChay> ().xe = new [] { Make ("car[0].xe[0]", -12f, 4.5f), Make ("car[0].xe[1]", 12f, 4.5f) };
		return car;
	}

	static void BuildStart () {
		// Start makes its camera and SoundManager directly and has no Setting menu, so Play here
		// gets this local sound.
		MakeCamera ();
		SoundManager sound = MakeSound ();
		StartManager start = Make ("StartManager", 0f, 0f).AddComponent<StartManager> ();
		start.MusicOn = Circle (Make ("MusicOn", 7f, 4f));
		start.MusicOn.AddComponent<OnStart> ().startManager = start;
		start.MusicOff = Circle (Make ("MusicOff", 7f, 4f));
		start.MusicOff.AddComponent<OffStart> ().startManager = start;
		start.nhanvien = Animated (Make ("nhanvien", -4f, 0f));
		start.play = Circle (Make ("play", 0f, -1f));
		// With this scale, CircleCollider2D.Extent gives 0.5 * 0.5 = 0.25, so taps must land
		// within a quarter unit of the centre.
		start.play.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		start.play.AddComponent<Play> ().sound = sound;

		GameObject go = Make ("PolycyStart", 0f, -4f);
		Audio (go, "PolycyStart");
		PolycyStart policy = go.AddComponent<PolycyStart> ();
		policy.linkRidirect = Circle (Make ("linkRidirect", -3f, -4f));
		policy.linkRidirect.AddComponent<OpenPolicy> ().poliStart = policy;
		policy.ok = Sprite (Box (Make ("ok", 3f, -4f)));
		policy.ok.AddComponent<OkPolicy> ().poliStart = policy;
		policy.bg = Make ("bg", 0f, -4f);

		Circle (Make ("MoreGame", -7f, 4f)).AddComponent<MoreGame> ();
		Make ("MyAdsManager", 0f, 0f).AddComponent<MyAdsManager> ();
		GameObject music = Make ("BgSoundManager", 0f, 0f);
		// The source is added enabled with its clip, and then Play is called on it.
		Audio (music, "BgSoundManager").Play ();
		music.AddComponent<BgSoundManager> ().audioClip = Clips ("BgSoundManager");
		music.AddComponent<TestP> ();
		MakeQuitPanel ();
	}

	static void BuildSelectLevel () {
		// Parts from Shared alone carry no finish or effects, so any SelectManager field with one
		// of those names is set to null.
		SelectManager select = Manager<SelectManager> (Shared ());
		select.colorBright = Color.white;
		select.colorBlack = new Color (0f, 0f, 0f);
		select.level = Row ("level", 5, i => new Vector2 (-4f + 2.5f * i, 0f));
		for (int i = 0; i < 5; i++) {
			// Only level[0] starts active with its collider on; the other four buttons are
			// inactive and their colliders are off.
			SelectLevel button = Circle (select.level [i], i == 0).AddComponent<SelectLevel> ();
			button.countLevel = i;
			button.selectManager = select;
			select.level [i].SetActive (i == 0);
		}
		select.numberLevel = Row ("numberLevel", 5, i => new Vector2 (-4f + 2.5f * i, -1.5f));
		foreach (GameObject number in select.numberLevel) {
			// Each number gets a disabled Animator; the returned object is not needed.
			Animated (number, false);
		}
		Circle (Make ("HomeSelect", 7f, 4f)).AddComponent<HomeSelect> ();
	}

	static void BuildLoadLevel () {
		MakeCamera ();
		Loading loading = Make ("Loading", 0f, 0f).AddComponent<Loading> ();
		// Both sound objects start inactive and have no parent.
		loading.sound = Row ("sound", 2, i => new Vector2 (0f, 0f), null, false);
		for (int i = 0; i < 2; i++) {
			Audio (loading.sound [i]);
			loading.sound [i].AddComponent<SoundEffect> ().audioClip = Clips ("SoundEffect" + i);
		}
		loading.loadBar = Make ("loadBar", 0f, -3f).AddComponent<Image> ();
		// The bar starts empty; Host's show command prints its fill.
		loading.loadBar.fillAmount = 0f;
		MakeQuitPanel ();
	}
}
