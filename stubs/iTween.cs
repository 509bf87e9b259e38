// Small working replacement for the iTween tweening asset (not iTween itself), written from the
// game's calls: each MoveTo, ScaleTo or RotateBy adds a component that carries the object from
// where it is to the target over the time, eased, one step a frame, ending exactly on the target.
// A new tween of the same kind on an object replaces the one running there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutBounce,
		easeInOutBounce,
		easeInQuint,
		easeInSine
	}

	enum Kind
	{
		Move,
		Scale,
		Rotate
	}

	Kind kind;
	Vector3 from, to;
	EaseType ease;
	int step, steps;

	public static Hashtable Hash (params object [] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) => Add (target, Kind.Move, position, time, EaseType.linear);

	public static void MoveTo (GameObject target, Hashtable args) => Add (target, Kind.Move, (Vector3)args ["position"], args);

	public static void ScaleTo (GameObject target, Vector3 scale, float time) => Add (target, Kind.Scale, scale, time, EaseType.linear);

	public static void ScaleTo (GameObject target, Hashtable args) => Add (target, Kind.Scale, (Vector3)args ["scale"], args);

	/// <summary>Turns the euler angles by the amount, in whole turns.</summary>
	public static void RotateBy (GameObject target, Vector3 amount, float time) => Add (target, Kind.Rotate, target.transform.eulerAngles + amount * 360f, time, EaseType.linear);

	static void Add (GameObject target, Kind kind, Vector3 to, Hashtable args)
	{
		EaseType ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
		Add (target, kind, to, Convert.ToSingle (args ["time"]), ease);
	}

	static void Add (GameObject target, Kind kind, Vector3 to, float time, EaseType ease)
	{
		foreach (iTween running in target.GetComponents<iTween> ())
		{
			if (running.enabled && running.kind == kind)
			{
				running.enabled = false;
				Destroy (running);
			}
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.from = tween.Value;
		tween.to = to;
		tween.ease = ease;
		tween.steps = Math.Max (1, (int)Math.Round (time / Time.deltaTime));
	}

	Vector3 Value
	{
		get => kind == Kind.Move ? transform.position : kind == Kind.Scale ? transform.localScale : transform.eulerAngles;
		set
		{
			if (kind == Kind.Move)
				transform.position = value;
			else if (kind == Kind.Scale)
				transform.localScale = value;
			else
				transform.eulerAngles = value;
		}
	}

	void Update ()
	{
		step++;
		if (step < steps)
		{
			Value = from + (to - from) * Ease (ease, step / (float)steps);
			return;
		}
		Value = to;
		enabled = false;
		Destroy (this);
	}

	static float Ease (EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.easeOutBounce:
				return OutBounce (t);
			case EaseType.easeInOutBounce:
				return t < 0.5f ? (1f - OutBounce (1f - 2f * t)) / 2f : (1f + OutBounce (2f * t - 1f)) / 2f;
			case EaseType.easeInQuint:
				return t * t * t * t * t;
			case EaseType.easeInSine:
				return 1f - (float)Math.Cos (t * Math.PI / 2);
			default:
				return t;
		}
	}

	/// <summary>Rises to 1 in four shrinking bounces.</summary>
	static float OutBounce (float t)
	{
		const float d = 2.75f;
		if (t < 1f / d)
			return Bounce (t, 0f, 0f);
		if (t < 2f / d)
			return Bounce (t, 1.5f / d, 0.75f);
		if (t < 2.5f / d)
			return Bounce (t, 2.25f / d, 0.9375f);
		return Bounce (t, 2.625f / d, 0.984375f);
	}

	static float Bounce (float t, float centre, float floor)
	{
		float u = t - centre;
		return 7.5625f * u * u + floor;
	}
}
