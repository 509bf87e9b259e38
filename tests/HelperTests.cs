/*
 * Checks scripts built by hand with the objects they read: a picture capture, a five-item carousel
 * and two drag helpers. Each test starts a new Session, then advances time with Engine.Step or
 * with typed host commands. Frames runs a fixed number of frames, and 60 frames is taken as enough
 * for any glide to end.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scripts that no scene of the game places, each built with the objects it reads.</summary>
public class HelperTests {

	[Fact]
	public void CaptureScreenPutsTheCameraPictureOnTheFrameAndSaveWritesAPng () {
		new Session ();
		GameObject go = new GameObject ("TakePicture");
		TakePicture take = go.AddComponent<TakePicture> ();
		take.camera = go.AddComponent<Camera> ();
		take.camera.backgroundColor = new Color (1f, 0.5f, 0f);
		take.renderTexture = new RenderTexture (8, 4, 24);
		take.imgKhunghinh = new GameObject ("frame").AddComponent<SpriteRenderer> ();
		Engine.Step ();
		take.CaptureScreen ();
		Texture2D picture = take.imgKhunghinh.sprite.texture;
		Assert.Equal ((8, 4), (picture.width, picture.height));
		// (7, 3) is the last pixel of the 8-by-4 picture, and it must hold the camera's background
		// colour.
		Assert.Equal (take.camera.backgroundColor, picture.GetPixel (7, 3));
		// After the capture the camera draws to the screen again.
		Assert.Null (take.camera.targetTexture);

		Directory.CreateDirectory ("/mnt/sdcard");
		// PNGs already in the folder are recorded first, so the one file that save adds can be
		// found by difference.
		string [] before = Directory.GetFiles ("/mnt/sdcard", "*.png");
		take.save ();
		string file = Assert.Single (Array.FindAll (Directory.GetFiles ("/mnt/sdcard", "*.png"), f => Array.IndexOf (before, f) < 0));
		byte [] png = File.ReadAllBytes (file);
		File.Delete (file);
		Assert.Equal (new byte [] { 137, 80, 78, 71, 13, 10, 26, 10 }, png [..8]);
		// In a PNG, header bytes 16 to 23 hold the width and height as big-endian 32-bit values,
		// which must be the texture's 8 and 4.
		Assert.Equal (new byte [] { 0, 0, 0, 8, 0, 0, 0, 4 }, png [16..24]);
	}

	static Image [] Items (string name, RectTransform panel, float y) {
		Image [] items = new Image [5];
		for (int i = 0; i < 5; i++) {
			GameObject go = new GameObject (name + "[" + i + "]", typeof (RectTransform));
			go.transform.parent = panel;
			((RectTransform)go.transform).anchoredPosition = new Vector2 (2.2f * i, y);
			go.AddComponent<BoxCollider2D> ();
			items [i] = go.AddComponent<Image> ();
		}
		return items;
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Step ();
		}
	}

	[Fact]
	public void TheCarouselSettlesOnTheNearestItemAndMovesOnOneAtATime () {
		new Session ();
		RectTransform panel = (RectTransform)new GameObject ("panel", typeof (RectTransform)).transform;
		ScrollLv7 scroll = new GameObject ("ScrollLv7").AddComponent<ScrollLv7> ();
		scroll.panel = panel;
		scroll.hop = Items ("hop", panel, 0f);
		scroll.hopPos = Items ("hopPos", panel, -3f);
		scroll.center = (RectTransform)new GameObject ("center", typeof (RectTransform)).transform;
		// The items sit at -3.7, -1.5, 0.7, 2.9 and 5.1. Item 2, at 0.7, is nearest the centre at
		// 0, so the carousel must choose it.
		panel.anchoredPosition = new Vector2 (-3.7f, 0f);
		Func<int, float> x = i => scroll.hop [i].transform.position.x;
		Action settled = () => {
			Assert.Equal (0f, x (scroll.minImgNum), 3);
			for (int i = 0; i < 5; i++) {
				Assert.Equal (i == scroll.minImgNum, scroll.hop [i].GetComponent<BoxCollider2D> ().enabled);
			}
		};
		Frames (60);
		Assert.Equal (2, scroll.minImgNum);
		settled ();
		// NextScroll must bring in the item now at -2.2, and BackScroll the one at 2.2. Starting
		// from item 2, that means item 1 and then item 2 again.
		foreach ((Action move, float side) in new (Action, float) [] { (scroll.NextScroll, -1f), (scroll.BackScroll, 1f) }) {
			int next = Array.FindIndex (scroll.hop, h => Math.Abs (h.transform.position.x - 2.2f * side) < 0.01f);
			move ();
			Frames (60);
			Assert.Equal (next, scroll.minImgNum);
			settled ();
		}
		scroll.StartDrag ();
		// While a drag is on, the carousel must not pull the moved panel back.
		panel.anchoredPosition = new Vector2 (panel.anchoredPosition.x + 0.8f, 0f);
		Frames (60);
		Assert.Equal (0.8f, x (scroll.minImgNum), 3);
		scroll.EndDrag ();
		Frames (60);
		settled ();
	}

	[Fact]
	public void MouseDragFollowsThePointerAndSmoothGoesBackOnRelease () {
		Session s = new Session ();
		GameObject dragged = new GameObject ("dragged");
		dragged.transform.position = new Vector3 (3f, 3f, 0f);
		dragged.AddComponent<CircleCollider2D> ();
		dragged.AddComponent<MouseDrag> ();
		s.Run ("drag dragged play");
		Assert.Equal (Session.Position ("play"), Session.Position ("dragged"));

		GameObject smooth = new GameObject ("smooth");
		smooth.transform.position = new Vector3 (5f, 3f, 0f);
		smooth.AddComponent<CircleCollider2D> ();
		// backPos is a new object at the origin, and Smooth must send the object there on release.
		smooth.AddComponent<Smooth> ().backPos = new GameObject ("smooth.backPos");
		s.Run ("press smooth", "move play");
		Assert.Equal (Session.Position ("play"), Session.Position ("smooth"));
		s.Run ("release");
		Assert.Equal (Vector3.zero, Session.Position ("smooth"));
	}
}
