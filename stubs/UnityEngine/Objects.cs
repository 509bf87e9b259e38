// Stand-in for the Unity engine (not Unity itself): scene objects, components, behaviours and
// transforms, with only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		public string name;

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => ReferenceEquals (this, other);
		public override int GetHashCode () => id;

		/// <summary>Clones a GameObject with its components and children.</summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Clone (null);
			copy.transform.position = position;
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj, float t = 0f) => Engine.Destroy (obj, t);

		/// <summary>Keeps a root object through scene loads.</summary>
		public static void DontDestroyOnLoad (Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		/// <summary>The first such component on an active object, or null.</summary>
		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && go.GetComponent<T> () is T found)
					return found;
			return null;
		}

		internal Object Copy ()
		{
			Object copy = (Object)MemberwiseClone ();
			copy.id = ++lastId;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; }
		public GameObject gameObject => this;

		/// <summary>Joins the loaded scene; with typeof(RectTransform) among the types its transform is a RectTransform.</summary>
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf (components, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			Engine.HierarchyChanged (this);
		}

		/// <summary>Adds a component; a behaviour's Awake runs at once when the object is active.</summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			Attach (component);
			if (activeInHierarchy)
				Engine.Awake (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found && !c.destroyed)
					return found;
			return default (T);
		}

		public T [] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					found.Add (t);
			return found.ToArray ();
		}

		void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (parent == null ? name + "(Clone)" : name, transform is RectTransform ? new[] { typeof (RectTransform) } : new Type[0]);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components)
			{
				if (c == transform)
					continue;
				Component k = (Component)c.Copy ();
				if (k is MonoBehaviour b)
					b.awoken = b.started = false;
				copy.Attach (k);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone (copy.transform);
			if (parent == null)
				Engine.HierarchyChanged (copy);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				Toggled ();
			}
		}

		internal virtual void Toggled ()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs at once up to the first yield, then once a frame after its wait.</summary>
		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine);

		public void Invoke (string methodName, float time) => Engine.Invoke (this, methodName, time);
	}

	/// <summary>Position, scale and euler angles; children move and scale with their parent, and rotation does not turn positions.</summary>
	public class Transform : Component
	{
		internal Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + Vector3.Scale (parent.lossyScale, localPosition);
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 scale = parent.lossyScale, offset = value - parent.position;
				localPosition = new Vector3 (Divide (offset.x, scale.x, localPosition.x), Divide (offset.y, scale.y, localPosition.y), Divide (offset.z, scale.z, localPosition.z));
			}
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
				Engine.HierarchyChanged (gameObject);
			}
		}

		public Transform GetChild (int index) => children [index];

		static float Divide (float offset, float scale, float keep) => scale == 0f ? keep : offset / scale;
	}

	public class RectTransform : Transform
	{
		/// <summary>The local x, y.</summary>
		public Vector2 anchoredPosition
		{
			get => new Vector2 (localPosition.x, localPosition.y);
			set => localPosition = new Vector3 (value.x, value.y, localPosition.z);
		}
	}
}
