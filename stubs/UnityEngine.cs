// Stand-in for the Unity engine: only the types and members that the game's scripts, the example and
// the tests call, each doing its plain work here. Unity never runs here; Engine.cs drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum KeyCode { Escape }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		/// <summary>Removes a component or a whole object at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj != null) Engine.doomed.Add(obj); }
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default(T); }
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method of that name on each script here; one that returns IEnumerator starts as a coroutine.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				if (behaviour.Call(methodName) is IEnumerator routine) Engine.Start(behaviour, routine);
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool destroyed;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	/// <summary>Position, scale and rotation; the world position is composed from the parent's position and scale.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1f, 1f, 1f);

		Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 offset = value - parentTransform.position, scale = parentTransform.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Behaviour { }

	public class MeshRenderer : Behaviour { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Starts this script's IEnumerator method of that name, run at once to its first yield.</summary>
		public void StartCoroutine(string methodName) => Engine.Start(this, (IEnumerator)Call(methodName));

		internal object Call(string methodName) => Engine.Method(GetType(), methodName)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Something that plays until it is stopped: a sound, an effect, an animation.</summary>
	public class Playback : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Playback { }

	public class ParticleSystem : Playback { }

	public class Mesh
	{
		Vector3[] normalArray = new Vector3[0];
		int[][] triangleArrays = new int[0][];

		public Vector3[] normals { get => (Vector3[])normalArray.Clone(); set => normalArray = (Vector3[])value.Clone(); }
		public int subMeshCount { get => triangleArrays.Length; set => Array.Resize(ref triangleArrays, value); }
		public int[] GetTriangles(int submesh) => (int[])(triangleArrays[submesh] ?? new int[0]).Clone();
		public void SetTriangles(int[] triangles, int submesh) { triangleArrays[submesh] = (int[])triangles.Clone(); }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class MeshCollider : Component
	{
		public Mesh sharedMesh;
	}

	public class Camera
	{
		public static readonly Camera main = new Camera();

		/// <summary>The plainest mapping: a screen point is the world point of the same numbers.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Time
	{
		public static float deltaTime => Engine.Step;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) => Engine.heldKey == key;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>At the end of the frame the old scene's objects go and the host's builder for that name makes the new ones.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}
}
