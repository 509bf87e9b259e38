// Stand-in for the Unity engine (not Unity itself): colliders, sprites, animators, audio, the
// camera and textures. The renderer is not rebuilt: a camera renders its background colour.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		/// <summary>Half width and half height in the world; a circle's radius in both.</summary>
		internal virtual Vector2 Extent => new Vector2 ();

		/// <summary>Enabled and of non-zero size: it takes presses and triggers.</summary>
		internal bool Live => enabled && Extent.x > 0f && Extent.y > 0f;

		internal bool Overlaps (Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector2 ea = Extent, eb = other.Extent;
			if (this is CircleCollider2D && other is CircleCollider2D)
				return Distance (a.x - b.x, a.y - b.y) < ea.x + eb.x;
			if (this is BoxCollider2D && other is BoxCollider2D)
				return Math.Abs (a.x - b.x) < ea.x + eb.x && Math.Abs (a.y - b.y) < ea.y + eb.y;
			// A circle and a box: the point of the box nearest the circle's centre lies inside the circle.
			(Vector3 c, float r, Vector3 box, Vector2 half) = this is CircleCollider2D ? (a, ea.x, b, eb) : (b, eb.x, a, ea);
			float nx = Math.Clamp (c.x, box.x - half.x, box.x + half.x), ny = Math.Clamp (c.y, box.y - half.y, box.y + half.y);
			return Distance (c.x - nx, c.y - ny) < r;
		}

		static float Distance (float dx, float dy) => (float)Math.Sqrt (dx * dx + dy * dy);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 Extent
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * Math.Max (Math.Abs (s.x), Math.Abs (s.y));
				return s.x == 0f || s.y == 0f ? new Vector2 () : new Vector2 (r, r);
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);

		internal override Vector2 Extent
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2 (size.x * Math.Abs (s.x) / 2f, size.y * Math.Abs (s.y) / 2f);
			}
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	/// <summary>Plays no animation.</summary>
	public class Animator : Behaviour
	{
		public void SetTrigger (string name)
		{
		}
	}

	/// <summary>A named placeholder; nothing is heard.</summary>
	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	/// <summary>Playing writes "sound &lt;clip&gt;"; turning it on with a clip plays it, as Play On Awake does.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip) => AudioListener.Play (clip);

		public void Play () => AudioListener.Play (clip);

		internal override void Toggled ()
		{
			if (enabled && gameObject.activeInHierarchy)
				Play ();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;

		internal static void Play (AudioClip clip)
		{
			if (volume > 0f && clip != null)
				Engine.Write ("sound " + clip.name);
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public RenderTexture targetTexture;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera> () is Camera camera)
						return camera;
				return null;
			}
		}

		/// <summary>A pixel is a unit: the camera's x, y plus the point's, at the camera's z plus the point's.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) => transform.position + position;

		/// <summary>Fills the target texture with the background colour.</summary>
		public void Render ()
		{
			if (targetTexture != null)
				Array.Fill (targetTexture.pixels, backgroundColor);
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture : Object
	{
		internal Color [] pixels;

		public int width { get; }
		public int height { get; }

		protected Texture (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color [width * height];
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public RenderTexture (int width, int height, int depth) : base (width, height)
		{
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height, TextureFormat format, bool mipChain) : base (width, height)
		{
		}

		/// <summary>Copies the rectangle of RenderTexture.active to (destX, destY); rows count from the bottom.</summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					pixels [(destY + y) * width + destX + x] = from.pixels [((int)source.y + y) * from.width + (int)source.x + x];
		}

		public void Apply ()
		{
		}

		public Color GetPixel (int x, int y) => pixels [y * width + x];

		/// <summary>An RGB PNG, top row first.</summary>
		public byte [] EncodeToPNG ()
		{
			byte [] rgb = new byte [width * height * 3];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = pixels [(height - 1 - y) * width + x];
					int i = (y * width + x) * 3;
					rgb [i] = Byte (c.r);
					rgb [i + 1] = Byte (c.g);
					rgb [i + 2] = Byte (c.b);
				}
			}
			using MemoryStream png = new MemoryStream ();
			new ImageWriter ().WritePng (rgb, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray ();
		}

		static byte Byte (float channel) => (byte)Math.Round (Math.Clamp (channel, 0f, 1f) * 255f);
	}
}
