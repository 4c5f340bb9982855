// Stand-in for the Unity engine: only the members that src/ calls, plus Engine, which runs frames and loads scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static void Destroy(Object o) => Engine.doomed.Add(o);
		public static void DontDestroyOnLoad(Object o) => Engine.kept.Add(o is Component c ? c.gameObject : o);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag;
		public GameObject(string name) { this.name = name; Engine.objects.Add(this); transform = AddComponent<Transform>(); }
		public Transform transform { get; }
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (active && c is MonoBehaviour b) b.Enable();
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Only this object's own behaviours are switched; its children keep running, whereas Unity
		/// makes them inactive in the hierarchy too.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == active) return;
			active = value;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) { if (value) b.Enable(); else b.Call("OnDisable"); }
		}
		/// <summary>
		/// Any tag simply matches or gives null in this stub, unlike Unity, which throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>
		/// Inactive children are included here, while Unity's GetComponentsInChildren skips them
		/// unless asked.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;
		internal void Enable() { if (!awake) { awake = true; Call("Awake"); } Call("OnEnable"); }
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get => parentTransform; set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); } }
		public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}

	/// <summary>What the engine itself does: it runs frames and loads scenes.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Object> kept = new HashSet<Object>(), doomed = new HashSet<Object>();
		public static void RunFrame(float deltaTime)
		{
			// Unity scales deltaTime by timeScale; this stub uses the RunFrame argument as given,
			// whatever timeScale holds.
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var behaviours = objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
			foreach (var b in behaviours) if (b.gameObject.active) b.Call("Update");
			foreach (var o in doomed) Kill(o);
			doomed.Clear();
		}
		public static void LoadScene() { foreach (var o in objects.Where(o => !kept.Contains(o)).ToList()) Kill(o); }
		private static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g) { objects.Remove(g); g.components.ForEach(c => c.destroyed = true); }
			else if (o is Component c) c.gameObject.components.Remove(c);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator *(float d, Vector2 a) => a * d;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360f, s = MathF.Sin(half) / Vector3.Distance(axis, Vector3.zero);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}
		// Unity's order: about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		public override string ToString() => $"({x:F3}, {y:F3}, {z:F3}, {w:F3})";
	}

	public static class Mathf
	{
		public static float Sin(float f) => MathF.Sin(f);
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();
		// Next() is at most int.MaxValue - 1, so both bounds can come out.
		public static float Range(float min, float max) => min + (float)(source.Next() / (double)(int.MaxValue - 1)) * (max - min);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public enum KeyCode { K, L }

	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
	}

	public enum CursorMode { Auto }

	public static class Cursor
	{
		/// <summary>
		/// Unity's Cursor has no such getter; the stub records the last texture set so the host can
		/// read it.
		/// </summary>
		public static Texture2D texture { get; private set; }
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
	}

	public class Texture2D : Object { }
	public class Sprite : Object { }
	public class AnimationClip : Object { }
	public class AudioClip : Object { }
	public class AnimationState { public float speed = 1f; }

	public class Animation : Component
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
		public AnimationState this[string name] => states.GetValueOrDefault(name);
	}

	public class Material
	{
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}

	public class Renderer : Component { public Material material = new Material(); }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = clip != null;
	}

	public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Button : Component { }
}
