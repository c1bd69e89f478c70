// The engine stand-in's own frame loop, which the host (example/) drives: a builder for each scene name,
// frames at a fixed 1/60 s, the pointer pressed, moved and released on an object, a key held for a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 1f / 60f;
		internal static int frame { get; private set; }
		public static IEnumerable<GameObject> Objects => objects;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static string pendingLevel;
		internal static KeyCode? heldKey;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Routine> routines = new List<Routine>();
		static GameObject pressed;
		static bool down, up;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int wakeFrame;
		}

		public static void Scene(string name, Action build) { scenes[name] = build; }

		/// <summary>Drops every object of the current scene and builds the named one now.</summary>
		public static void Load(string name)
		{
			foreach (var o in objects.ToList()) Remove(o);
			routines.Clear();
			doomed.Clear();
			pendingLevel = null;
			pressed = null;
			Application.loadedLevelName = name;
			scenes[name]();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		/// <summary>Presses the pointer on the object; the next frame takes it if it is active and its BoxCollider enabled.</summary>
		public static void Press(GameObject target)
		{
			Input.mousePosition = target.transform.position;
			pressed = target;
			down = true;
			up = false;
		}

		public static void Point(float x, float y) { Input.mousePosition = new Vector3(x, y, 0f); }

		public static void Release() { up = pressed != null; }

		public static void Hold(KeyCode key) { heldKey = key; }

		/// <summary>One frame: Awake and Start where due, the pointer's messages, Update, the coroutines, then what
		/// Destroy (with OnDestroy) and LoadLevel asked for.</summary>
		public static void Frame()
		{
			var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours) if (Live(b)) Awake(b);
			foreach (var b in behaviours)
			{
				if (!Live(b) || b.started) continue;
				Awake(b);
				b.started = true;
				b.Call("Start");
			}
			Pointer();
			foreach (var b in behaviours) if (Live(b) && b.started) b.Call("Update");
			foreach (var r in routines.ToList())
				if (!r.owner.destroyed && r.wakeFrame <= frame) Resume(r);
			EndFrame();
			heldKey = null;
			frame++;
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var method))
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method;
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			b.Call("Awake");
		}

		static void Pointer()
		{
			if (pressed == null) return;
			if (down)
			{
				down = false;
				var collider = pressed.GetComponent<BoxCollider>();
				if (pressed.activeInHierarchy && collider != null && collider.enabled) pressed.SendMessage("OnMouseDown");
				else pressed = null;
			}
			else if (up)
			{
				up = false;
				pressed.SendMessage("OnMouseUp");
				pressed = null;
			}
			else pressed.SendMessage("OnMouseDrag");
		}

		static void Resume(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			float wait = r.body.Current is WaitForSeconds w ? w.seconds : 0f;
			r.wakeFrame = frame + Math.Max(1, (int)Math.Ceiling(wait / Step - 0.001));
		}

		static void EndFrame()
		{
			foreach (var o in doomed.ToList())
			{
				if (o is GameObject g) Remove(g);
				if (o is Component c && !c.destroyed)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					Destroyed(c);
				}
			}
			doomed.Clear();
			routines.RemoveAll(r => r.owner.destroyed);
			if (pendingLevel != null) Load(pendingLevel);
		}

		/// <summary>OnDestroy, for a script that has woken.</summary>
		static void Destroyed(Component c)
		{
			if (c is MonoBehaviour b && b.awoken) b.Call("OnDestroy");
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed) return;
			g.destroyed = true;
			foreach (var c in g.components)
			{
				c.destroyed = true;
				Destroyed(c);
			}
			foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
			g.transform.parent = null;
			objects.Remove(g);
		}
	}
}
