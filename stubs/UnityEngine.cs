// Stands in for the Unity engine, which no registry serves: the members that src/ and the start call,
// and Engine, the host's frame loop with scenes and contact in place of physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public record struct Vector2 (float x, float y) {
		public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y, 0);
	}

	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new (a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public record struct Color (float r, float g, float b) {
		public static Color red => new (1, 0, 0);
		public static Color green => new (0, 1, 0);
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
		public static float Round (float f) => MathF.Round (f);
	}

	public static class Random {
		static readonly System.Random random = new ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time {
		public static float deltaTime;
		internal static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, Space }

	public static class Input {
		public static readonly Dictionary<string, float> axes = new ();
		public static readonly HashSet<KeyCode> pressed = new ();
		public static float GetAxisRaw (string axis) => axes.GetValueOrDefault (axis);
		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key);
		/// <summary>
		/// GetKey here is the same as GetKeyDown, true only in the frame after a press. In Unity,
		/// GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey (KeyCode key) => GetKeyDown (key);
	}

	public static class Application {
		public static event Action quitting;
		/// <summary>
		/// This stub's Quit only raises quitting and the program goes on, whereas Unity's Quit
		/// closes the player.
		/// </summary>
		public static void Quit () => quitting?.Invoke ();
	}

	public static class Debug {
		public static void Log (object message) => Console.Error.WriteLine (message);
	}

	public record WaitForSeconds (float seconds);

	public record Collision (GameObject gameObject) {
		public Transform transform => gameObject.transform;
	}

	public class GameObject {
		public string name;
		public int layer;
		public GameObject parent;
		public Transform transform;
		public readonly List<Component> components = new ();
		bool active = true;

		public GameObject (string name, bool prefab = false) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (!prefab) Engine.objects.Add (this);
		}

		public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

		public void SetActive (bool value) => active = value;

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// A component without the method is skipped silently here. Unity's SendMessage by default
		/// requires a receiver and logs an error when no component has the method.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (var c in components) {
				var m = Engine.Method (c.GetType (), method);
				m?.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public void SendMessage (string method) => gameObject.SendMessage (method);
		internal Component Clone () => (Component) MemberwiseClone ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		public Vector3 position, forward;
		public Quaternion rotation;

		public void Translate (float x, float y, float z) => position += new Vector3 (x, y, z);

		/// <summary>
		/// Only forward changes here. Unity's LookAt turns the transform, which changes its
		/// rotation.
		/// </summary>
		public void LookAt (Transform target) {
			var d = target.position - position;
			var length = MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			if (length > 0) forward = d * (1 / length);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public class SpriteRenderer : Behaviour {
		public Color color;
	}

	public class TrailRenderer : Behaviour { }

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) => Engine.Step (routine);

		// A field that points at the original or its parts points at the copy's.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// The copy keeps the original's parent and gets none of its children. Unity's
			// Instantiate with a position and rotation copies the whole hierarchy and puts the
			// copy at the scene root.
			var copy = new GameObject (original.name) { layer = original.layer, parent = original.parent };
			copy.components.Clear ();
			var map = new Dictionary<object, object> { [original] = copy };
			foreach (var c in original.components) {
				var k = c.Clone ();
				copy.components.Add (k);
				map[c] = k;
			}
			foreach (var k in copy.components) {
				foreach (var f in k.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (f.GetValue (k) is object v && map.TryGetValue (v, out var n)) f.SetValue (k, n);
				}
			}
			copy.transform = (Transform) map[original.transform];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	// The host's frame loop, with the scenes that the start registers by name.
	public static class Engine {
		public static readonly List<GameObject> objects = new ();
		public static readonly Dictionary<string, Action> scenes = new ();
		internal static string next;
		static readonly List<(IEnumerator routine, float wake)> routines = new ();
		static readonly HashSet<(GameObject, GameObject)> touching = new ();

		internal static MethodInfo Method (Type type, string name) => type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		public static void Frame (float seconds) {
			if (next != null) {
				objects.Clear ();
				routines.Clear ();
				scenes[next] ();
				next = null;
			}
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = objects.Where (o => o.activeInHierarchy).ToList ();
			var scripts = live.SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
			foreach (var b in scripts.Where (b => !b.started)) {
				b.started = true;
				Method (b.GetType (), "Start")?.Invoke (b, null);
			}
			foreach (var b in scripts)
				Method (b.GetType (), "Update")?.Invoke (b, null);
			var due = routines.FindAll (r => r.wake <= Time.time);
			routines.RemoveAll (due.Contains);
			due.ForEach (r => Step (r.routine));
			var sprites = live.FindAll (o => o.GetComponent<SpriteRenderer> () != null);
			foreach (var a in live.FindAll (o => o.components.Any (c => Method (c.GetType (), "OnCollisionEnter") != null))) {
				foreach (var b in sprites) {
					var d = a.transform.position - b.transform.position;
					if (a == b || Math.Abs (d.x) > 1 || Math.Abs (d.y) > 1) touching.Remove ((a, b));
					else if (touching.Add ((a, b))) a.SendMessage ("OnCollisionEnter", new Collision (b));
				}
			}
			Input.pressed.Clear ();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Color color;
	}

	public class Button : Behaviour {
		public Action onClick;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string name) => Engine.next = name;
	}
}
