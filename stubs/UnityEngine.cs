// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI) and its player loop: no rendering, sound or device; a host builds the scene and calls MonoBehaviour.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public class Space : Attribute { }
	public class Header : Attribute { public Header(string s) { } }
	public class Tooltip : Attribute { public Tooltip(string s) { } }
	public enum SystemLanguage { English, Hungarian }

	public class Object
	{
		public string name;
		public static List<GameObject> scene = new();
		/// <summary>
		/// Only a null check here; Unity's conversion is also false for destroyed objects.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;
		public static Object FindObjectOfType(Type t) => scene.SelectMany(g => g.components).FirstOrDefault(t.IsInstanceOfType);
		/// <summary>
		/// Only removes a component, at once; destroying a GameObject does nothing here, while
		/// Unity destroys it at the end of the frame.
		/// </summary>
		public static void Destroy(Object o) { if (o is Component c) c.gameObject.components.Remove(c); }
	}

	public class GameObject : Object
	{
		public List<Component> components = new();
		public Transform transform;
		public bool activeSelf = true;
		public GameObject(string n) { name = n; scene.Add(this); transform = AddComponent<Transform>(); }
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool a) => activeSelf = a;
		public IEnumerable<GameObject> Tree() => transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>
		/// includeInactive is ignored and inactive children are always included, unlike Unity,
		/// which skips them when it is false.
		/// </summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class Renderer : Behaviour { }
	public class Collider : Behaviour { }
	/// <summary>
	/// Returns the first Camera in the scene, while Unity's Camera.main needs the MainCamera tag.
	/// </summary>
	public class Camera : Behaviour { public static Camera main => (Camera)FindObjectOfType(typeof(Camera)); }
	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}
	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Transform : Component
	{
		public Transform parent;
		public List<Transform> children = new();
		public Vector3 position, eulerAngles;
		/// <summary>
		/// Always world right, not turned with the object as in Unity.
		/// </summary>
		public Vector3 right => Vector3.right;
		public void SetParent(Transform p) { parent?.children.Remove(this); parent = p; p?.children.Add(this); }
		public void Rotate(Vector3 euler) => eulerAngles = eulerAngles + euler;
		public void Rotate(Vector3 axis, float angle) => Rotate(axis * angle);
		/// <summary>
		/// The point is ignored and position stays the same, unlike Unity, which moves the object
		/// around the point.
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle) => Rotate(axis, angle);
	}
	public class RectTransform : Transform { }

	public class MonoBehaviour : Behaviour
	{
		public static List<Coroutine> routines = new();
		bool started;
		public Coroutine StartCoroutine(IEnumerator e) { var c = new Coroutine { e = e }; routines.Add(c); c.Step(); return c; }
		public void StopCoroutine(Coroutine c) => routines.Remove(c);
		static void Call(object o, string n)
		{
			for (var t = o.GetType(); t != null; t = t.BaseType)
				if (t.GetMethod(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes) is MethodInfo m) { m.Invoke(o, null); return; }
		}
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			var waiting = routines.ToList();
			var scripts = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();
			foreach (var m in scripts.Where(m => !m.started)) { m.started = true; Call(m, "Start"); }
			foreach (var m in scripts) Call(m, "Update");
			foreach (var c in waiting) if (routines.Contains(c) && Time.time >= c.until) c.Step();
			Input.touches.Clear();
			Input.buttons.Clear();
		}
	}
	public class Coroutine
	{
		internal IEnumerator e;
		internal float until;
		internal void Step() { if (e.MoveNext()) until = Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0); else MonoBehaviour.routines.Remove(this); }
	}
	public class WaitForSeconds { public float seconds; public WaitForSeconds(float s) => seconds = s; }
	public class AsyncOperation { float start = Time.time; public bool isDone => Time.time > start; }

	public static class Time { public static float time, deltaTime = 0.02f; }
	public static class Mathf { public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v; }
	public static class Screen { public static int width = 1080, height = 1920; }
	public static class Debug { public static void Log(object m) => Console.WriteLine(m); }

	public struct Vector2 { public float x, y; }
	public struct Touch { public Vector2 deltaPosition; }
	public struct Color { public float r, g, b, a; public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; } }
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 back => new(0, 0, -1);
		public static Vector3 right => new(1, 0, 0);
		public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.#},{y:0.#},{z:0.#})";
	}

	public static class Input
	{
		public static List<Touch> touches = new();
		public static HashSet<string> buttons = new();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int i) => touches[i];
		public static bool GetButtonDown(string name) => buttons.Contains(name);
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "hu" ? SystemLanguage.Hungarian : SystemLanguage.English;
		public static int loadedLevel;
		public static bool quit;
		public static void LoadLevel(int i) { loadedLevel = i; Debug.Log("Level " + i + " loaded"); }
		public static AsyncOperation LoadLevelAsync(int i) { LoadLevel(i); return new AsyncOperation(); }
		public static void OpenURL(string url) => Debug.Log("Open URL " + url);
		public static void Quit() => quit = true;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public Color color; }
	public class Text : Behaviour { public string text; }
}
