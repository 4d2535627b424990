// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events). Not the engine: only the members that src/ uses, a scene list and a frame
// loop that call the scripts' own messages. Engine is the stand-in's own door for the engine's
// part (the example or a test): it makes prefabs, runs frames and empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject> ();

		/// <summary>An original for Instantiate: not in the scene, never found by tag, never run.</summary>
		public static GameObject Prefab (string name) {
			var prefab = new GameObject (name);
			scene.Remove (prefab);
			prefab.prefab = true;
			return prefab;
		}

		/// <summary>One frame of the given seconds: Start once, then FixedUpdate, Update, the coroutines, OnGUI.</summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			GUI.boxes.Clear ();
			// FixedUpdate runs once a frame here, with Update's deltaTime; Unity runs it on its
			// own fixed step, zero or more times a frame.
			foreach (var message in new[] { "Start", "FixedUpdate", "Update", null, "OnGUI" }) {
				foreach (var b in scene.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ().ToList ())) {
					if (b.destroyed || !b.gameObject.activeSelf || !b.enabled || (message != "Start" && !b.started))
						continue;
					if (message == "Start") {
						if (!b.started) { b.started = true; b.Call ("Start"); }
					} else if (message == null) {
						// A coroutine steps once a frame whatever it yields, where Unity would
						// wait out a WaitForSeconds.
						b.routines.RemoveAll (r => !r.MoveNext ());
					} else {
						b.Call (message);
					}
				}
			}
		}

		public static void Clear () {
			foreach (var g in scene.ToList ())
				Object.Destroy (g);
			Time.timeScale = 1;
			Application.loadedLevelName = null;
		}
	}

	public class Object {
		internal bool destroyed;
		public string name;

		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			// Component fields are copied as they are, so references still point at the prefab's
			// objects; Unity remaps references within the cloned hierarchy.
			var copy = (GameObject)source.MemberwiseClone ();
			copy.prefab = false;
			copy.components = new List<Component> ();
			foreach (var c in source.components) {
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				k.awake = k.started = false;
				k.routines = new List<IEnumerator> ();
				copy.components.Add (k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.scene.Add (copy);
			if (copy.activeSelf)
				copy.Wake ();
			return copy;
		}

		/// <summary>
		/// Destruction happens at once inside this call, where Unity delays it to the end of the
		/// current frame.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject g && g) {
				foreach (var b in g.Behaviours.Where (b => b.awake)) {
					if (g.activeSelf && b.enabled) b.Call ("OnDisable");
					b.Call ("OnDestroy");
				}
				g.components.ForEach (c => c.destroyed = true);
				Engine.scene.Remove (g);
			}
			obj.destroyed = true;
		}

		public static T FindObjectOfType<T> () where T : Object =>
			Engine.scene.Where (g => g.activeSelf).SelectMany (g => g.components).OfType<T> ().FirstOrDefault (c => c);
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool prefab;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		internal List<Behaviour> Behaviours => components.OfType<Behaviour> ().Where (b => b).ToList ();

		/// <summary>Made with typeof(RectTransform), it is a UI object and its transform is a RectTransform.</summary>
		public GameObject (string name, params Type[] components) {
			this.name = name;
			// Of the listed types only RectTransform is used, while Unity adds a component of each
			// listed type.
			this.components.Add (components.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ());
			this.components[0].gameObject = this;
			Engine.scene.Add (this);
		}

		public void SetActive (bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (prefab) return;
			if (value) Wake ();
			else Behaviours.Where (b => b.enabled).ToList ().ForEach (b => b.Call ("OnDisable"));
		}

		internal void Wake () => Behaviours.ForEach (Wake);

		static void Wake (Behaviour b) {
			if (!b.awake) { b.awake = true; b.Call ("Awake"); }
			if (b.enabled) b.Call ("OnEnable");
		}

		public T GetComponent<T> () => components.Where (c => c).OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (r.type.IsInstanceOfType)) AddComponent (r.type);
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is Behaviour b && activeSelf && !prefab)
				Wake (b);
			return c;
		}

		/// <summary>
		/// Any tag is accepted here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) =>
			Engine.scene.Where (g => g.activeSelf && g.tag == tag).ToArray ();

		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();

		/// <summary>Calls methodName, private ones too, on each behaviour of this object.</summary>
		public void SendMessage (string methodName, object value) => Behaviours.ForEach (b => b.Call (methodName, value));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		internal bool awake, started;
		internal List<IEnumerator> routines = new List<IEnumerator> ();

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal object Call (string message, params object[] args) {
			var m = GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (awake && gameObject.activeSelf) Call (value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the IEnumerator method up to its first yield now, then one step a frame.</summary>
		public void StartCoroutine (string methodName) {
			var routine = (IEnumerator)Call (methodName);
			if (routine.MoveNext ()) routines.Add (routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Turns to face the target: yaw about y, then pitch about x.</summary>
		public void LookAt (Transform target) {
			double dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			double yaw = Math.Atan2 (dx, dz) / 2, pitch = -Math.Atan2 (dy, Math.Sqrt (dx * dx + dz * dz)) / 2;
			rotation = new Quaternion ((float)(Math.Cos (yaw) * Math.Sin (pitch)), (float)(Math.Sin (yaw) * Math.Cos (pitch)),
				(float)(-Math.Sin (yaw) * Math.Sin (pitch)), (float)(Math.Cos (yaw) * Math.Cos (pitch)));
		}
	}

	public class RectTransform : Transform { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 ();
		public static float Distance (Vector3 a, Vector3 b) =>
			(float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random {
		static System.Random generator = new System.Random ();
		public static void InitState (int seed) => generator = new System.Random (seed);
		/// <summary>The top is left out.</summary>
		public static int Range (int min, int max) => generator.Next (min, max);
		/// <summary>
		/// Never returns max, unlike Unity's float Range, which includes it.
		/// </summary>
		public static float Range (float min, float max) => min + (float)generator.NextDouble () * (max - min);
		public static int RandomRange (int min, int max) => Range (min, max);
		public static float RandomRange (float min, float max) => Range (min, max);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	/// <summary>Values kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out var v) ? v : defaultValue;
		public static void SetInt (string key, int value) => values[key] = value;
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static void Save () { }
		public static void DeleteAll () => values.Clear ();
	}

	/// <summary>No scene is built: a load only records the level asked for.</summary>
	public static class Application {
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel (string name) => loadedLevelName = name;
		public static AsyncOperation LoadLevelAsync (string name) {
			LoadLevel (name);
			return new AsyncOperation { isDone = true };
		}
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public static class QualitySettings {
		static int level;
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) => level = index;
		public static int GetQualityLevel () => level;
	}

	/// <summary>There is no renderer: boxes keeps the texts drawn in this frame's OnGUI.</summary>
	public static class GUI {
		public static readonly List<string> boxes = new List<string> ();
		public static void Box (Rect position, string text, GUIStyle style) => boxes.Add (text);
	}

	public class GUIStyle {
		public int fontSize;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed values; Unity reports the real screen size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float drag, angularDrag;
	}

	public class Collider : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>
		/// Plays nothing, where Unity plays the clip.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { }
	}

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		public Color color = new Color (1, 1, 1, 1);
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData { }

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction> ();
		public void AddListener (UnityAction call) => listeners.Add (call);
		public void Invoke () => listeners.ForEach (l => l ());
	}
}
