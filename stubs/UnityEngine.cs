// Stand-in for the Unity engine (4.x API): only the members that the game's scripts call, so that they build
// and run without Unity. Nothing is drawn or heard; the host (example/) loads scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Only a null reference is false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool (Object o) => o != null;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => gameObject.guiTexture;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print (object message) => Debug.Log(message);
		public void Invoke (string method, float time) => Engine.At(time, () => Engine.Call(this, method));
		public void StartCoroutine (string method) => Engine.Step((IEnumerator)Engine.Call(this, method));
	}

	public class GameObject : Object {
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}
		public GameObject gameObject => this;
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		/// <summary>
		/// This stub only flips the flag; Unity also calls OnEnable and OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			// Here OnEnable runs even on an inactive object and Awake is never called; Unity calls
			// Awake and calls OnEnable only on an active object.
			Engine.Call(component, "OnEnable");
			return component;
		}
		public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();
		public void SendMessage (string method, object value) {
			foreach (var component in components.ToArray())
				Engine.Call(component, method, value);
		}
		public static GameObject Find (string name) => Engine.Objects.Find(o => o.activeSelf && o.name == name);
		/// <summary>
		/// A tag that nobody uses gives null here, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.Objects.Find(o => o.activeSelf && o.tag == tag);
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public record struct Vector3 (float x, float y, float z);
	public record struct Rect (float x, float y, float width, float height);
	public record WaitForSeconds (float seconds);

	public class Texture : Object { }

	public class GUIText : Component {
		public string text;
	}

	public class GUITexture : Component {
		public Rect pixelInset;
		public Texture texture;
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Collider : Component { }

	public static class Time {
		public static float timeScale = 1, time, deltaTime;
	}

	public static class PlayerPrefs {
		public static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt (string key) => values.GetValueOrDefault(key);
		public static void SetInt (string key, int value) => values[key] = value;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) => max > min ? random.Next(min, max) : min;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Application {
		public static string loadedLevelName, requestedLevel;
		public static int loadedLevel;
		internal static List<string> order = new List<string>();
		/// <summary>
		/// This stub only records the name for the host to load after the command; Unity loads the
		/// scene itself.
		/// </summary>
		public static void LoadLevel (string name) => requestedLevel = name;
		public static void LoadLevel (int index) => requestedLevel = order[index];
	}

	public record AndroidJavaClass (string className) {
		public void CallStatic (string method) => Debug.Log("no Android here: " + className + "." + method);
	}

	// The host's part: the scene's objects, loading a scene and running a frame.
	public static class Engine {
		public static List<GameObject> Objects = new List<GameObject>();
		static List<(float due, Action run)> timers = new List<(float, Action)>();

		internal static void At (float delay, Action run) => timers.Add((Time.time + delay, run));

		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext())
				At((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Step(routine));
		}

		internal static object Call (object target, string method, params object[] args) {
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(target, m.GetParameters().Length == 0 ? null : args);
		}

		public static void Load (string scene) {
			foreach (var component in Objects.SelectMany(o => o.components).ToArray())
				Call(component, "OnDisable");
			Objects.Clear();
			timers.Clear();
			if (!Application.order.Contains(scene))
				Application.order.Add(scene);
			Application.loadedLevelName = scene;
			Application.loadedLevel = Application.order.IndexOf(scene);
			Application.requestedLevel = null;
		}

		public static void Frame (float dt) {
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Behaviours())
				Call(b, "Update");
			foreach (var b in Behaviours())
				Call(b, "OnGUI");
			foreach (var t in timers.ToArray())
				if (t.due <= Time.time && timers.Remove(t))
					t.run();
		}

		static MonoBehaviour[] Behaviours () => Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
	}
}
