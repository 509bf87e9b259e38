using UnityEngine;

/// <summary>
/// Renders a camera into a texture, shows it in a frame sprite, and can write it as PNG.
/// </summary>
public class TakePicture : MonoBehaviour {
	int resWidth;
	int resHeight;
	public Camera camera;
	public SpriteRenderer imgKhunghinh;
	static TakePicture take = null;
	public RenderTexture renderTexture;
	Texture2D screenShot;
	bool IsShow;

	public static TakePicture Take {
		get {
			if (take == null) {
				take = FindObjectOfType<TakePicture> ();
			}
			return take;
		}
	}

	// Use this for initialization
	void Start () {
		resWidth = Screen.width;
		resHeight = Screen.height;
	}
	public 	void CaptureScreen() {
		
		// Sends the camera output to the texture only for this render; the end of this method undoes it.
		camera.targetTexture = renderTexture;
	
		// The last picture's texture and sprite are released before new ones are made.
		if (screenShot != null) {
			Destroy (imgKhunghinh.sprite);
			Destroy (screenShot);
		}
		screenShot = new Texture2D (renderTexture.width, renderTexture.height, TextureFormat.RGB24, false);
		camera.Render ();
		// ReadPixels reads from the active RenderTexture, so it must be set before reading.
		RenderTexture.active = renderTexture;
		screenShot.ReadPixels (new Rect (0, 0, renderTexture.width, renderTexture.height), 0, 0);
	
		// Apply uploads the read pixels so the sprite shows them.
		screenShot.Apply ();
	
		Sprite ss = Sprite.Create (screenShot, new Rect (0.0f, 0.0f, screenShot.width, screenShot.height), new Vector2 (.5f, .5f));
		imgKhunghinh.sprite = ss;
		camera.targetTexture = null;
		RenderTexture.active = null;

	}
	/// <summary>
	/// Needs CaptureScreen to have run first, or screenShot is null.
	/// </summary>
	public void save () {
		byte[] bytes = screenShot.EncodeToPNG ();
		string filename =
			"/mnt/sdcard/Restaurant Cooking Challenge" + System.DateTime.Now.ToString ("hhmmssMMddyyyy") + ".png";
			
		System.IO.File.WriteAllBytes (filename, bytes);

	}
}
