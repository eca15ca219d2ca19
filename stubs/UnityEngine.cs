// Stand-in for the game engine (UnityEngine): objects and components, the frame loop that the
// start (player/) drives, scene loading through builders that the start registers, time, input,
// saved settings and the few components that the game's scripts touch. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed Object compares equal to null, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o && this == o; }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Copies only the original's components, each shallowly, along with its scale and the
		/// given position. Unlike Unity, it copies no children, ignores the rotation, and leaves
		/// Awake for the next frame instead of running it at once.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			foreach (Component c in source.components.Skip (1)) {
				Component clone = c.Copy ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Takes effect at once, children first, whereas Unity defers destruction to the end of the
		/// frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject go = (GameObject)obj;
			foreach (GameObject child in Engine.objects.Where (o => ReferenceEquals (o.transform.parent, go.transform)).ToList ()) {
				Destroy (child);
			}
			go.components.OfType<MonoBehaviour> ().Where (b => b.awoken && !go.destroyed).ToList ().ForEach (b => b.Call ("OnDestroy"));
			go.components.ForEach (c => c.destroyed = true);
			go.destroyed = true;
			Engine.objects.Remove (go);
		}

		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>
		/// The new component's Awake and Start wait for the next Engine.Frame; Unity runs Awake
		/// during AddComponent on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component
		{
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal Component Copy () { return (Component)MemberwiseClone (); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Next ()) {
				Engine.coroutines.Add (c);
			}
			return c;
		}

		internal bool Runs () { return this != null && gameObject.activeInHierarchy; }

		internal void Call (string message)
		{
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;

		internal bool Next ()
		{
			if (!routine.MoveNext ()) {
				return false;
			}
			wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		/// <summary>
		/// Holds only this transform's own angle, not the world rotation that Unity's eulerAngles
		/// gives.
		/// </summary>
		public Vector3 eulerAngles;

		// Setting the parent keeps the world position, as in the engine.
		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}

		/// <summary>
		/// Only the parent's z angle is applied, not its scale, whereas Unity also scales the local
		/// position by the parent's scale.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.Turn (localPosition, 1); }
			set { localPosition = parentTransform == null ? value : parentTransform.Turn (value - parentTransform.position, -1); }
		}

		// Turns v about z by this transform's angle; a sign of -1 turns it back.
		Vector3 Turn (Vector3 v, float sign)
		{
			double a = sign * eulerAngles.z * Math.PI / 180;
			return new Vector3 ((float)(v.x * Math.Cos (a) - v.y * Math.Sin (a)), (float)(v.x * Math.Sin (a) + v.y * Math.Cos (a)), v.z);
		}
	}

	/// <summary>
	/// The engine's loop. A frame is 1/60 s times Time.timeScale: Awake, Start, Update, coroutines,
	/// tweens, then a pending scene load, which keeps only the objects given to DontDestroyOnLoad.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static string scene, pending;
		public static bool quit;
		internal static List<Coroutine> coroutines = new List<Coroutine> ();

		// A fresh start: no objects, tweens or services from before.
		public static void Reset ()
		{
			objects.ToList ().ForEach (Object.Destroy);
			coroutines.Clear ();
			DG.Tweening.Tweener.all.Clear ();
			Time.timeScale = 1;
			scene = pending = null;
			quit = false;
			Advertisements.Advertisement.isInitialized = false;
			Facebook.Unity.FB.IsInitialized = false;
		}

		public static void Frame ()
		{
			// Every frame lasts a fixed 1/60 s of scaled time, unlike Unity's measured frame time.
			Time.deltaTime = Time.timeScale / 60f;
			List<MonoBehaviour> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.awoken)) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (MonoBehaviour b in live.Where (b => !b.started && b.Runs ())) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (MonoBehaviour b in live.Where (b => b.started && b.Runs ())) {
				b.Call ("Update");
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				if (!c.owner.Runs () || ((c.wait -= Time.deltaTime) <= 0 && !c.Next ())) {
					coroutines.Remove (c);
				}
			}
			DG.Tweening.Tweener.Step (Time.deltaTime);
			Input.key = KeyCode.None;
			Input.mouseDown = Input.mouseUp = false;
			if (pending != null) {
				objects.Where (o => !o.kept).ToList ().ForEach (Object.Destroy);
				scene = pending;
				pending = null;
				scenes[scene] ();
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	// Presses are set by the start and hold for one frame.
	public static class Input
	{
		public static KeyCode key;
		public static bool mouseDown, mouseUp;
		public static bool GetKeyDown (KeyCode k) { return key == k; }
		public static bool GetMouseButtonDown (int button) { return mouseDown; }
		public static bool GetMouseButtonUp (int button) { return mouseUp; }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// Always Android here; Unity reports the platform the game actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel (string name) { Engine.pending = name; }
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL " + url); }

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Engine.quit = true;
		}
	}

	// Kept in a file, so that values survive a restart of the program.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read ()
		{
			return File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
		}

		public static int GetInt (string key, int defaultValue = 0) { return Read ().TryGetValue (key, out int v) ? v : defaultValue; }

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> values = Read ();
			values[key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine (message); }
	}

	public class Camera : Component
	{
		public float orthographicSize = 5, aspect = 1;
		/// <summary>
		/// Returns the first active Camera, whereas Unity returns the enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera> (); } }
	}

	/// <summary>
	/// SetBool does nothing here, unlike Unity, which sets the animator parameter.
	/// </summary>
	public class Animator : Component { public void SetBool (string name, bool value) { } }
	public class BoxCollider2D : Component { public Vector2 size = new Vector2 (1, 1); }
	public class AudioClip : Object { }
	public class AudioSource : Component { public void PlayOneShot (AudioClip clip) { Debug.Log ("AudioSource.PlayOneShot " + clip.name); } }
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class GUIStyle { }
	public struct Quaternion { public static Quaternion identity; }

	public static class Mathf { public static float Abs (float f) { return Math.Abs (f); } }

	public static class Random
	{
		static System.Random generator = new System.Random ();
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator * (Vector2 v, float f) { return new Vector2 (v.x * f, v.y * f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3 (v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator * (float f, Vector3 v) { return v * f; }
		public static Vector3 operator / (Vector3 v, float f) { return new Vector3 (v.x / f, v.y / f, v.z / f); }
	}
}
