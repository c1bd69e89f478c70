// Stand-in for iTween, a small replacement written from the game's calls: MoveTo, ScaleTo, RotateTo,
// ShakeRotation and Stop, with the hash keys the scripts pass. Tweens run straight, whatever the easetype.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { loop, pingPong }
	public enum EaseType { easeInBounce }

	class Tween
	{
		public string kind;
		public Hashtable args;
		public float delay, time, elapsed;
		public LoopType? looptype;
		public bool begun;
		public Vector3 from, to;
	}

	readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Add(target, "shake", args); }

	/// <summary>Ends every tween on the object where it stands.</summary>
	public static void Stop(GameObject target) { target.GetComponent<iTween>()?.tweens.Clear(); }

	/// <summary>A new tween replaces the one of its kind already running on the object; other kinds run on.</summary>
	static void Add(GameObject target, string kind, Hashtable args)
	{
		var owner = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		owner.tweens.RemoveAll(t => t.kind == kind);
		owner.tweens.Add(new Tween {
			kind = kind, args = args, delay = Number(args, "delay", 0f), time = Number(args, "time", 1f), looptype = args["looptype"] as LoopType?
		});
	}

	static float Number(Hashtable args, string key, float absent) => args.Contains(key) ? Convert.ToSingle(args[key]) : absent;

	void Update()
	{
		foreach (var t in tweens.ToArray())
		{
			if (!tweens.Contains(t)) continue;
			t.elapsed += Time.deltaTime;
			if (t.elapsed < t.delay - 0.0001f) continue;
			if (!t.begun) Begin(t);
			float phase = Math.Max(0f, t.elapsed - t.delay) / t.time;
			if (t.looptype == null && phase >= 0.9999f)
			{
				Apply(t, 1f);
				tweens.Remove(t);
				if (t.args["oncomplete"] is string message)
					(t.args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
				continue;
			}
			int cycle = (int)phase;
			float part = phase - cycle;
			Apply(t, t.looptype == LoopType.pingPong && cycle % 2 == 1 ? 1f - part : part);
		}
	}

	/// <summary>Reads the start where the tween begins, after its delay; axes not given keep their value.</summary>
	void Begin(Tween t)
	{
		t.begun = true;
		switch (t.kind)
		{
			case "move":
				t.from = t.args["islocal"] is true ? transform.localPosition : transform.position;
				t.to = Axes(t.from, t.args);
				break;
			case "scale":
				t.from = transform.localScale;
				t.to = (Vector3)t.args["scale"];
				break;
			case "rotate":
				t.from = transform.eulerAngles;
				t.to = Axes(t.from, t.args);
				break;
			default:
				t.from = transform.eulerAngles;
				t.to = (Vector3)t.args["amount"];
				break;
		}
	}

	static Vector3 Axes(Vector3 v, Hashtable args) => new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));

	void Apply(Tween t, float p)
	{
		Vector3 value = Vector3.Lerp(t.from, t.to, p);
		switch (t.kind)
		{
			case "move":
				if (t.args["islocal"] is true) transform.localPosition = value;
				else transform.position = value;
				break;
			case "scale":
				transform.localScale = value;
				break;
			case "rotate":
				transform.eulerAngles = value;
				break;
			default:
				// A shake swings either side of where it began, less as it goes, and ends there.
				transform.eulerAngles = t.from + t.to * ((1f - p) * (Engine.frame % 2 == 0 ? 1f : -1f));
				break;
		}
	}
}
