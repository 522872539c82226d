// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call,
// plus the engine's part they rely on (components' life cycle, the frame step, Invoke, scene
// loading, GUI taps) driven by a host through Engine. Nothing is rendered: GUI and Gizmos record.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}
	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}

	public class GameObject : Object {
		/// <summary>
		/// An object never given a tag holds null here, unlike Unity, where it reads "Untagged".
		/// </summary>
		public string tag;
		internal readonly List<Component> components = new List<Component>();
		internal bool alive = true;

		public GameObject () {
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			// Public styles are serialized fields in the engine, so a new component has them.
			foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
				field.SetValue(component, new GUIStyle());
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Send(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.GetComponent<Transform>(); } }
		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}
	public class Transform : Component {
		public Vector3 position;
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 { translation = position }; } }
	}
	public class Collider : Component {}
	public class BoxCollider : Collider {
		public Vector3 size;
	}
	public class Collision {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
		// Calls a message method (Awake, Update, OnGUI, OnCollisionEnter...) if the script has one;
		// an unloaded object gets none.
		internal void Send (string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && gameObject.alive)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	/// <summary>
	/// The host's handle on the engine: the scenes in build order, what builds a scene, and the frame step.
	/// </summary>
	public static class Engine {
		public static string[] scenes = new string[0];
		public static Action<string> buildScene = scene => {};
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		static List<MonoBehaviour> Behaviours () {
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
		public static void Frame (float seconds) {
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			Time.time += seconds * Time.timeScale;
			Time.timeSinceLevelLoad += seconds * Time.timeScale;
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Send("Update");
			var due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList();
			invokes.RemoveAll(i => i.time <= Time.time);
			foreach (var invoke in due)
				invoke.behaviour.Send(invoke.method);
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Send("OnGUI");
			GUI.tap = null;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel (string name) {
			LoadLevel(Array.IndexOf(Engine.scenes, name));
		}
		public static void LoadLevel (int index) {
			if (index < 0 || index >= Engine.scenes.Length) {
				Console.WriteLine("Scene " + index + " is not in the scene list; nothing loaded");
				return;
			}
			// The load happens at once, inside the caller, unlike Unity, which completes it on the
			// next frame. Old objects are only marked dead and dropped, and they get no OnDestroy
			// as they would in Unity.
			foreach (GameObject o in Engine.objects)
				o.alive = false;
			Engine.objects.Clear();
			Engine.invokes.Clear();
			Time.timeSinceLevelLoad = 0;
			loadedLevel = index;
			loadedLevelName = Engine.scenes[index];
			Engine.buildScene(loadedLevelName);
		}
	}

	public static class Time {
		public static float time, timeSinceLevelLoad, timeScale = 1f;
	}
	public static class Screen {
		public static int width = 1280, height = 720;
	}
	public static class AudioListener {
		public static bool pause;
	}

	public static class Resources {
		// Loads Resources/<path>.png or .wav from beside the build; null when there is none.
		public static Object Load (string path) {
			// Only .png and .wav files are found, so any other kind of asset gives null, unlike
			// Unity, which loads any asset under a Resources folder.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
				return new Texture2D { name = Path.GetFileName(path) };
			if (File.Exists(file + ".wav"))
				return new AudioClip { name = Path.GetFileName(path) };
			return null;
		}
	}

	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> keys = new SortedDictionary<string, object>();

		public static string GetString (string key) {
			return keys.TryGetValue(key, out object value) && value is string text ? text : "";
		}
		public static int GetInt (string key) {
			return keys.TryGetValue(key, out object value) && value is int number ? number : 0;
		}
		public static void SetString (string key, string value) {
			keys[key] = value;
		}
		public static void SetInt (string key, int value) {
			keys[key] = value;
		}
		/// <summary>
		/// Does nothing, and the keys live only in memory, so no preference outlasts the process,
		/// unlike Unity, which writes the preferences to disk.
		/// </summary>
		public static void Save () {}
	}

	public class GUIStyleState {
		public Texture2D background;
	}
	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}

	public static class GUI {
		// What the last OnGUI pass drew, a line each: kind, texture asset name or text, rect.
		public static readonly List<string> drawn = new List<string>();
		// A tap in pixels from the top left, taken by the first button that holds it.
		public static Vector3? tap;

		public static bool Button (Rect position, string text, GUIStyle style) {
			Record("Button", style.normal.background, text, position);
			if (tap == null || !position.Contains(tap.Value))
				return false;
			tap = null;
			return true;
		}
		public static void Box (Rect position, string text, GUIStyle style) {
			Record("Box", null, text, position);
		}
		public static void DrawTexture (Rect position, Texture image) {
			Record("DrawTexture", image, "", position);
		}
		static void Record (string kind, Texture texture, string text, Rect position) {
			drawn.Add(kind + " " + (text != "" ? text : texture?.name ?? "(no texture)") + " " + position);
		}
	}

	public static class Gizmos {
		public static Matrix4x4 matrix;
		public static Color color;
		public static readonly List<(Matrix4x4 matrix, Color color, Vector3 center, Vector3 size)> cubes = new List<(Matrix4x4, Color, Vector3, Vector3)>();

		public static void DrawCube (Vector3 center, Vector3 size) {
			cubes.Add((matrix, color, center, size));
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
		public bool Contains (Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
		public override string ToString () {
			return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
		}
	}
	public struct Vector3 {
		public static readonly Vector3 zero = new Vector3();
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
		public override string ToString () {
			return $"({x}, {y}, {z})";
		}
	}
	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
		public override string ToString () {
			return $"RGBA({r}, {g}, {b}, {a})";
		}
	}
	// Only the translation is kept: the host's zones are neither rotated nor scaled.
	public struct Matrix4x4 {
		public Vector3 translation;

		public override string ToString () {
			return "translate " + translation;
		}
	}
}
