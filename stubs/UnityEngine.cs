// Stand-in for the Unity engine, which is not here: objects, components, messages, scene loading, input,
// audio and the player loop, with only the members that the scripts, the host and the tests call.
// Engine.Frame is the player loop that the host drives; there is no physics and no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A prefab is an asset: its clone is live, with copies of its components and their fields.
		public static Object Instantiate (Object original)
		{
			GameObject o = (GameObject) original, copia = new GameObject (o.name + "(Clone)");
			copia.transform.localPosition = o.transform.localPosition;
			foreach (Component c in o.components) {
				Component n = (Component) c.MemberwiseClone ();
				n.gameObject = copia;
				copia.components.Add (n);
			}
			return copia;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }
		public void Invoke (string method, float seconds) { StartCoroutine (Later (method, seconds)); }

		IEnumerator Later (string method, float seconds)
		{
			yield return new WaitForSeconds (seconds);
			Call (method, null);
		}

		// A message reaches a script's method by name, whatever its access, as the engine's does.
		internal void Call (string method, object value)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene.
		public static List<GameObject> all = new List<GameObject> ();
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add (this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return components.OfType<T> ().Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform t in transform.children) t.gameObject.SetActiveRecursively (state);
		}

		public void SendMessage (string method, object value = null)
		{
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToList ()) m.Call (method, value);
		}

		internal string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }

		public static GameObject Find (string name)
		{
			return all.FirstOrDefault (o => o.active && (o.path == name || o.path.EndsWith ("/" + name)));
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) { return all.Where (o => o.active && o.tag == tag).ToArray (); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform mParent;

		public Transform parent {
			get { return mParent; }
			set { mParent = value; value.children.Add (this); }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity, angularVelocity;
	}

	public class Collider : Component {}

	public class Collision
	{
		public Transform transform;
		public Vector3 relativeVelocity;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag ("MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (); }
		}

		// Orthographic projection: the camera's position is the middle of its rect on the screen.
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float alto = 2 * orthographicSize, ancho = alto * Screen.width * rect.width / (Screen.height * rect.height);
			return new Vector3 (Screen.width * (rect.x + rect.width * (0.5f + (p.x - c.x) / ancho)),
				Screen.height * (rect.y + rect.height * (0.5f + (p.y - c.y) / alto)), p.z - c.z);
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Application
	{
		// The host registers a builder for each scene; the engine would load it from the build.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		public static string loadedLevelName;
		public static bool quit;

		public static void LoadLevel (string name)
		{
			foreach (GameObject o in GameObject.all) o.destroyed = true;
			GameObject.all.Clear ();
			loadedLevelName = name;
			levels[name] ();
		}

		public static void Quit () { quit = true; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? pressed, down;

		public static void Press (KeyCode key) { pressed = key; }
		public static bool GetKeyDown (KeyCode key) { return down == key; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double due;
		}

		static double time;
		static List<Routine> routines = new List<Routine> ();

		// Runs the coroutine up to its next yield.
		internal static void Run (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds w = routine.Current as WaitForSeconds;
				routines.Add (new Routine { owner = owner, routine = routine, due = time + (w == null ? 0 : w.seconds) });
			}
		}

		static bool Alive (Component c) { return !c.gameObject.destroyed && c.gameObject.active; }

		static List<MonoBehaviour> Scripts ()
		{
			return GameObject.all.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		// One frame: Start before a script's first Update, then Update and LateUpdate, then the coroutines
		// and Invokes that are due once the seconds have passed. Scripts stop with their objects.
		public static void Frame (float seconds)
		{
			Input.down = Input.pressed;
			Input.pressed = null;
			foreach (MonoBehaviour m in Scripts ()) {
				if (!m.started && m.enabled && Alive (m)) {
					m.started = true;
					m.Call ("Start", null);
				}
			}
			foreach (string message in new[] { "Update", "LateUpdate" }) {
				foreach (MonoBehaviour m in Scripts ()) {
					if (m.started && m.enabled && Alive (m)) m.Call (message, null);
				}
			}
			time += seconds;
			foreach (Routine r in routines.ToList ()) {
				if (r.due <= time + 1e-6) {
					routines.Remove (r);
					if (Alive (r.owner)) Run (r.owner, r.routine);
				}
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("warning: " + message); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	// Audio device: a clip is a named placeholder, and playing it prints its name.
	public class AudioClip : Object {}

	public class AudioSource
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine ("sound: " + clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) {}
	}

	public class ExecuteInEditMode : Attribute {}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) {}
	}
}
