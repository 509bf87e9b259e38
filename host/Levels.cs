using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five levels' scenes. Things the player moves are laid out apart from their targets, so a
/// trigger fires only when the player brings a thing onto its target.
/// </summary>
public static partial class Scenes {

	/// <summary>Three items of a kind in a list; the item scripts share the fields level and count.</summary>
	static GameObject [] Items<T> (string name, GameObject list, Level1Manager level) where T : MonoBehaviour, new () {
		GameObject [] items = Row (name, 3, i => new Vector2 (0.5f + 1.5f * i, 1.5f), list);
		for (int i = 0; i < items.Length; i++) {
			T item = Animated (Circle (items [i])).AddComponent<T> ();
			typeof (T).GetField ("level").SetValue (item, level);
			typeof (T).GetField ("count").SetValue (item, i);
		}
		return items;
	}

	/// <summary>What an item puts on the shop assistant, hidden until worn.</summary>
	static GameObject [] Worn (string name, GameObject nhanvat) {
		return Row (name, 3, i => new Vector2 (-4f, 0f), nhanvat, false);
	}

	static void BuildLevel1 () {
		Parts parts = Level ();
		Level1Manager level = Manager<Level1Manager> (parts);
		level.nhanvat = Animated (Make ("nhanvat", -4f, 0f));

		// The tab panel waits off screen, then slides in to panelPos[2]; all five tabs lie between posCheckBox[0] and posCheckBox[1].
		level.panelPos = new [] { Make ("panelPos[0]", 12f, 0f), Make ("panelPos[1]", 9f, 0f), Make ("panelPos[2]", 7f, 0f) };
		level.posCheckBox = new [] { Make ("posCheckBox[0]", 7f, 3.5f), Make ("posCheckBox[1]", 7f, -2.5f) };
		level.uiRight = Row ("uiRight", 5, i => new Vector2 (12f, 3f - 1.2f * i), level.panelPos [0]);
		level.uiChonDo = Row ("uiChonDo", 5, i => new Vector2 (2f, 0f));
		for (int i = 0; i < 5; i++) {
			ChonUILv1 tab = Circle (level.uiRight [i], false).AddComponent<ChonUILv1> ();
			tab.count = i;
			tab.level = level;
			tab.currentPos = Make (level.uiRight [i].name + ".currentPos", 12f, 0f);
			ExitThaydo exit = Circle (Make ("ExitThaydo[" + i + "]", 2f, 3f, level.uiChonDo [i])).AddComponent<ExitThaydo> ();
			exit.sound = parts.sound;
			exit.target = level.uiChonDo [i];
		}
		level.giay = Items<ThayGiay> ("giay", level.uiChonDo [0], level);
		level.mu = Items<ThayMu> ("mu", level.uiChonDo [1], level);
		level.tapgie = Items<ThayTapGie> ("tapgie", level.uiChonDo [2], level);
		level.ao = Items<ThayAo> ("ao", level.uiChonDo [3], level);
		level.quan = Items<ThayQuan> ("quan", level.uiChonDo [4], level);
		level.giayThay = Worn ("giayThay", level.nhanvat);
		level.muthay = Worn ("muthay", level.nhanvat);
		level.tapgieThay = Worn ("tapgieThay", level.nhanvat);
		level.aoThay = Worn ("aoThay", level.nhanvat);
		level.quanThay = Worn ("quanThay", level.nhanvat);
		foreach (GameObject list in level.uiChonDo) {
			list.transform.localScale = new Vector3 (0f, 1f, 1f);
		}

		// The puzzle: pieces wait in a row below, their targets form a 3 x 3 grid on the left.
		level.xephinh = Make ("xephinh", 0f, 0f, null, false);
		level.next = Circle (Sprite (Make ("next", -4f, -4f, null, false)));
		NextLv1 next = level.next.AddComponent<NextLv1> ();
		next.finish = parts.finish;
		next.xephinh = level.xephinh;
		next.uiRight = level.panelPos [0];
		level.manhghep = Row ("manhghep", 9, i => new Vector2 (2f + 1.5f * (i % 4), -3f), level.xephinh);
		for (int i = 0; i < 9; i++) {
			GameObject piece = Circle (Sprite (level.manhghep [i]));
			GhepHinh ghep = piece.AddComponent<GhepHinh> ();
			ghep.level = level;
			ghep.count = i;
			ghep.target = Box (Sprite (Tagged (Make (piece.name + ".target", -5f + 1.5f * (i % 3), 2f - 1.5f * (i / 3), level.xephinh), "xepdo"), false), false);
			ghep.currentPos = Make (piece.name + ".currentPos", 0f, 0f, level.xephinh);
			piece.SetActive (i < 4);
		}
	}

	/// <summary>One shelf: slots in a 3 x 3 grid round x, a spoiled fruit resting in each, new fruits waiting below on the left.</summary>
	static void Shelf (Level2Manager level, int shelf, float x, out GameObject [] spoiled, out GameObject [] fresh, out GameObject [] slots) {
		slots = Row ("hoaquathayPos" + shelf, 9, i => new Vector2 (x - 1.2f + 1.2f * (i % 3), 2.4f - 1.2f * (i / 3)));
		spoiled = Row ("hoaquahong" + shelf, 9, i => new Vector2 (x - 1.2f + 1.2f * (i % 3), 2.4f - 1.2f * (i / 3)));
		fresh = Row ("hoaquathay" + shelf, 9, i => new Vector2 (x - 7f, -4.2f));
		for (int i = 0; i < 9; i++) {
			Sprite (Circle (Tagged (slots [i], "xepdo"), false));
			Vector3 pos = spoiled [i].transform.position;
			DonHoaQuaHong fruit = Sprite (Circle (spoiled [i])).AddComponent<DonHoaQuaHong> ();
			spoiled [i].AddComponent<MouseDrag> ();
			fruit.level2Manager = level;
			fruit.backPos = Make (spoiled [i].name + ".backPos", pos.x, pos.y);
			fruit.effect = level.effect;
			Make (spoiled [i].name + ".child", pos.x, pos.y, spoiled [i]);
			XepHoaQua replacement = Sprite (Animated (Circle (fresh [i], false))).AddComponent<XepHoaQua> ();
			replacement.level2Manager = level;
			replacement.posBack = level.posBack;
		}
	}

	static void BuildLevel2 () {
		Parts parts = Level ();
		Level2Manager level = Manager<Level2Manager> (parts);
		// The bin, the waiting place and the shop assistant go with the camera when it pans to shelf 2.
		level.mainCamera = parts.camera;
		parts.camera.name = "mainCamera";
		level.sotrac = Circle (Animated (Tagged (Make ("sotrac", -6f, -3f, parts.camera), "sotrac")));
		level.posBack = Make ("posBack", -2f, -3f, parts.camera);
		level.nhanvien = Animated (Make ("nhanvien", -7f, 1f, parts.camera));
		Shelf (level, 1, -2f, out level.hoaquahong1, out level.hoaquathay1, out level.hoaquathayPos1);
		Shelf (level, 2, 3f, out level.hoaquahong2, out level.hoaquathay2, out level.hoaquathayPos2);
		level.car = Cars ();
	}

	/// <summary>A level 3 tool: it waits at name[2], works from name[1], and is put away at name[2] again.</summary>
	static GameObject [] Tool (string name, float y) {
		GameObject [] tool = new [] { Make (name + "[0]", -9f, y), Make (name + "[1]", -6f, y), Make (name + "[2]", -9f, y) };
		Sprite (Animated (Circle (tool [0], false))).AddComponent<MouseDrag> ();
		return tool;
	}

	/// <summary>Three stains in a row at height y, each fading under the tool that shows the effect.</summary>
	static GameObject [] Stains (string name, float y, Level3Manager level, GameObject effect) {
		GameObject [] stains = Row (name, 3, i => new Vector2 (-2f + 2f * i, y));
		foreach (GameObject stain in stains) {
			VetBanLv3 vet = Sprite (Circle (Tagged (stain, "vetban"), false)).AddComponent<VetBanLv3> ();
			vet.level3Manager = level;
			vet.effect = effect;
		}
		return stains;
	}

	static void BuildLevel3 () {
		Parts parts = Level ();
		Level3Manager level = Manager<Level3Manager> (parts);
		level.effectDone2 = Make ("effectDone2", 0f, 0f);
		level.mainCamera = parts.camera;
		parts.camera.name = "mainCamera";
		level.sotrac = Circle (Animated (Tagged (Make ("sotrac", -6f, -3f), "sotrac")));
		level.posBack = Make ("posBack", 5f, -2f);
		level.nhanvien = Animated (Make ("nhanvien", -4.5f, -1f));
		level.nhanvienPos = Make ("nhanvienPos", -7f, -2f);
		level.car = Cars ();

		level.rac = Row ("rac", 6, i => new Vector2 (-3f + 1.5f * i, -3.5f));
		level.racPos = Row ("racPos", 6, i => new Vector2 (-3f + 1.5f * i, -3.5f));
		for (int i = 0; i < 6; i++) {
			RacLv3 rac = Sprite (Animated (Circle (level.rac [i]))).AddComponent<RacLv3> ();
			level.rac [i].AddComponent<MouseDrag> ();
			rac.count = i;
			rac.level3Manager = level;
			rac.backPos = level.racPos [i];
		}

		// The cloth wipes the table, the broom's head the cobwebs, the mop the floor.
		level.khanlau = Tool ("khanlau", 3.5f);
		GameObject clothEffect = Make ("khanlau[0].effect", -9f, 3.5f, level.khanlau [0], false);
		level.vetban = Stains ("vetban", 1f, level, clothEffect);
		KhanLauLv3 cloth = Tagged (level.khanlau [0], "choilau").AddComponent<KhanLauLv3> ();
		cloth.count = level.vetban.Length;
		cloth.level3Manager = level;
		cloth.backPos = level.khanlau [1];
		cloth.effect = clothEffect;

		level.choilau = Tool ("choilau", 1.5f);
		GameObject broomEffect = Make ("choilau[0].effect", -9f, 1.5f, level.choilau [0], false);
		level.mangnhen = Stains ("mangnhen", 3.5f, level, broomEffect);
		ChoiLauLv3 broom = level.choilau [0].AddComponent<ChoiLauLv3> ();
		broom.count = level.vetban.Length + level.mangnhen.Length;
		broom.level3Manager = level;
		broom.backPos = level.choilau [1];
		broom.effect = broomEffect;
		ChoiLauBoxLv3 head = Box (Tagged (Make ("ChoiLauBoxLv3", -9f, 2f, level.choilau [0]), "choilau")).AddComponent<ChoiLauBoxLv3> ();
		head.effect = broomEffect;
		head.level3Manager = level;

		level.choilausan = Tool ("choilausan", -1f);
		GameObject mopEffect = Make ("choilausan[0].effect", -9f, -1f, level.choilausan [0], false);
		level.vetbanSan = Stains ("vetbanSan", -1.5f, level, mopEffect);
		ChoilausanLv3 mop = Tagged (level.choilausan [0], "choilau").AddComponent<ChoilausanLv3> ();
		mop.count = level.vetban.Length + level.mangnhen.Length + level.vetbanSan.Length;
		mop.level3Manager = level;
		mop.backPos = level.choilausan [1];
		mop.effect = mopEffect;
		Make ("ChoilausanBoxLv3", -9f, -0.5f, level.choilausan [0]).AddComponent<ChoilausanBoxLv3> ();

		level.xepdoPos = Row ("xepdoPos", 9, i => new Vector2 (5f + 1.2f * (i % 3), 3f - 1.2f * (i / 3)));
		level.xepdo = Row ("xepdo", 9, i => new Vector2 (9.5f, -3f));
		for (int i = 0; i < 9; i++) {
			Sprite (Circle (Tagged (level.xepdoPos [i], "xepdo"), false));
			XepdoLv3 goods = Sprite (Animated (Circle (level.xepdo [i], false))).AddComponent<XepdoLv3> ();
			goods.posBack = level.posBack;
			goods.level3Manager = level;
		}
	}

	static void BuildLevel4 () {
		Parts parts = Level ();
		Level4Manager level = Manager<Level4Manager> (parts);
		level.bangchuyen = Animated (Make ("bangchuyen", 1f, -1.5f), false);
		level.people = Row ("people", 3, i => new Vector2 (-12f, 1f));
		level.peoplePos = Row ("peoplePos", 2, i => new Vector2 (i == 0 ? -6f : 12f, 1f));
		// The bag rides the belt from tuido[1] to tuido[2], carrying the goods.
		level.tuido = new [] { Make ("tuido[0]", -1f, -1f), Make ("tuido[1]", -1f, -1f), Make ("tuido[2]", 3f, -1f) };
		level.raucu = Row ("raucu", 9, i => new Vector2 (-1f, -0.5f), level.tuido [0]);
		level.mayquet = Row ("mayquet", 1, i => new Vector2 (4f, -2.5f));
		MayQuet scanner = Circle (level.mayquet [0], false).AddComponent<MayQuet> ();
		scanner.level = level;
		scanner.laze = Make ("mayquet[0].laze", 4f, -2f);
		scanner.laze.transform.localScale = Vector3.zero;
		level.total = Make ("total", 4f, 4f).AddComponent<Text> ();
		level.total.text = "0.00";
		level.price = Row ("price", 3, i => new Vector2 (5f, 3f));
		foreach (GameObject price in level.price) {
			Sprite (price);
		}
		level.card = Row ("card", 1, i => new Vector2 (6f, -4f));

		// The PIN pad: four taps put the four stars in place of the dashes.
		GameObject pad = Box (Make ("maytinh", 8f, -8f, null, false));
		Maytinhlv4 pin = pad.AddComponent<Maytinhlv4> ();
		pin.level = level;
		pin.maytinh = pad;
		pin.backPos = Make ("backPos", 8f, -8f);
		pin.pinok = Make ("pinok", 8f, -7f, pad, false);
		pin.ytuong = Make ("ytuong", 2f, 2.5f, null, false);
		level.pinNumber = Row ("pinNumber", 4, i => new Vector2 (2f, 2.5f), pin.ytuong, false);
		level.sao = Row ("sao", 4, i => new Vector2 (7f + 0.5f * i, -8.5f), pad, false);
		level.gack = Row ("gack", 4, i => new Vector2 (7f + 0.5f * i, -8.5f), pad, false);
		level.gack [0].SetActive (true);

		// The cash tray: each note sits in its own spot, its target lies above the tray.
		GameObject tray = Make ("ChonThanhToan[0].target", 8f, -6f, null, false);
		GameObject trayBack = Make ("cash[0].parentPos", 8f, -6f);
		level.cash = new GameObject [6];
		for (int i = 0; i < 6; i++) {
			GameObject spot = Make ("cash[" + i + "].spot", 5.5f + 1f * i, -6f, tray);
			level.cash [i] = Sprite (Circle (Make ("cash[" + i + "]", 5.5f + 1f * i, -6f, spot)));
			XepTienLv4 note = level.cash [i].AddComponent<XepTienLv4> ();
			note.level = level;
			note.target = Sprite (Box (Tagged (Make ("cash[" + i + "].target", 5f + 1.2f * i, -3.5f, tray), "xepdo"), false), false);
			note.parent = tray;
			note.parentPos = trayBack;
		}

		// The payment panel: cash on the left, card on the right.
		level.chontinhtien = Make ("chontinhtien", 0f, 2f);
		for (int i = 0; i < 2; i++) {
			ChonThanhToan choice = Circle (Make ("ChonThanhToan[" + i + "]", -1.5f + 3f * i, 2f, level.chontinhtien)).AddComponent<ChonThanhToan> ();
			choice.level = level;
			choice.count = i;
			choice.target = i == 0 ? tray : pad;
			choice.showPos = Make ("ChonThanhToan[" + i + "].showPos", 0f, i == 0 ? -2.5f : -0.5f);
			choice.ytuong = pin.ytuong;
		}
		level.chontinhtien.transform.localScale = Vector3.zero;
	}

	static void BuildLevel5 () {
		Parts parts = Level ();
		Level5Manager level = Manager<Level5Manager> (parts);
		level.nhanvien = Animated (Make ("nhanvien", -8f, -2f));
		level.help = Make ("help", 7f, -3.5f, null, false);
		level.hint = Circle (Make ("hint", 7f, -3.5f, level.help));
		level.hint.AddComponent<Hint> ().level = level;
		level.findNumber = Make ("findNumber", 0f, 4f).AddComponent<Text> ();

		// The bubble board: found bubbles fly to the jar, skip.target; the board is skip.target2.
		level.skip = Circle (Make ("skip", 7f, 3.5f));
		SkipLv5 skip = level.skip.AddComponent<SkipLv5> ();
		skip.level = level;
		skip.target = Make ("skip.target", -7f, 3.5f);
		skip.target2 = Make ("skip.target2", -1f, 0.5f);
		level.bongbong = Row ("bongbong", 20, i => new Vector2 (-3.4f + 1.2f * (i % 5), 2.3f - 1.2f * (i / 5)), skip.target2);
		foreach (GameObject bubble in level.bongbong) {
			Find find = Circle (bubble, false).AddComponent<Find> ();
			find.target = skip.target;
			find.level = level;
		}

		// A customer walks in to peoplePos[0] with the wish bubble over the head and leaves to peoplePos[1].
		level.people = Row ("people", 3, i => new Vector2 (-12f, 0f));
		level.peoplePos = Row ("peoplePos", 2, i => new Vector2 (i == 0 ? -6f : 12f, 0f));
		level.ytuongPos = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			level.ytuongPos [i] = Make ("ytuongPos[" + i + "]", -11f, 2.5f, level.people [i]);
		}
		level.ytuong = new GameObject [10];
		level.ytuong [0] = Make ("ytuong[0]", -11f, 2.5f);
		for (int i = 1; i < 10; i++) {
			level.ytuong [i] = Make ("ytuong[" + i + "]", -11f, 2.5f, level.ytuong [0], false);
		}
		level.dovat = Row ("dovat", 9, i => new Vector2 (5f + 1.2f * (i % 3), 2f - 1.2f * (i / 3)));
		foreach (GameObject goods in level.dovat) {
			Sprite (Circle (goods, false)).AddComponent<Dovat> ().level = level;
			goods.AddComponent<MouseDrag> ();
		}
		Box (Tagged (Make ("counter", -3f, -3.5f), "xepdo")).GetComponent<BoxCollider2D> ().size = new Vector2 (3f, 1f);
	}
}
