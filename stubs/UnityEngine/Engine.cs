// Stand-in for the Unity engine: the frame loop that the host drives, and the engine's static
// services (Time, Input, PlayerPrefs, Resources, Application, Screen, Debug, GUI).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<string> log = new List<string> ();
		// The last frame's GUI draws, each with the turn in force.
		public static List<(Rect rect, Texture texture, float angle, Vector2 pivot)> draws = new List<(Rect, Texture, float, Vector2)> ();
		internal static float time, angle;
		internal static Vector2 pivot;
		internal static int nextScene;
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(GameObject target, float due)> destroys = new List<(GameObject, float)> ();
		static HashSet<(Rigidbody, Collider)> touching = new HashSet<(Rigidbody, Collider)> ();

		public static void Reset ()
		{
			scenes.Clear ();
			prefabs.Clear ();
			objects.Clear ();
			log.Clear ();
			Input.axes.Clear ();
			PlayerPrefs.ints.Clear ();
			time = 0;
			nextScene = -1;
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 800;
			Screen.height = 480;
		}

		public static void LoadScene (int index)
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear ();
			destroys.Clear ();
			invokes.Clear ();
			touching.Clear ();
			draws.Clear ();
			scenes[index] ();
			Wake ();
		}

		static MonoBehaviour[] Scripts ()
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		internal static void Wake ()
		{
			foreach (MonoBehaviour script in Scripts ())
				if (!script.awoken) { script.awoken = true; script.Call ("Awake"); }
		}

		public static void Frame ()
		{
			time += Time.deltaTime;
			if (nextScene >= 0) { int index = nextScene; nextScene = -1; LoadScene (index); }
			Wake ();
			foreach (MonoBehaviour script in Scripts ())
				if (!script.started) { script.started = true; script.Call ("Start"); }
			foreach (MonoBehaviour script in Scripts ()) script.Call ("Update");
			Physics ();
			foreach (MonoBehaviour script in Scripts ()) script.Call ("LateUpdate");
			foreach (var destroy in destroys.ToArray ())
				if (destroy.due <= time) { destroys.Remove (destroy); Remove (destroy.target); }
			draws.Clear ();
			foreach (MonoBehaviour script in Scripts ()) { angle = 0; pivot = new Vector2 (0, 0); script.Call ("OnGUI"); }
			foreach (var invoke in invokes.ToArray ())
				if (invoke.due <= time) { invokes.Remove (invoke); if (invoke.target.gameObject) invoke.target.Call (invoke.method); }
		}

		// A body moves by its velocity; a collider's radius is its reach.
		static void Physics ()
		{
			GameObject[] active = objects.Where (g => g.activeInHierarchy).ToArray ();
			foreach (GameObject g in active) {
				Rigidbody body = g.GetComponent<Rigidbody> ();
				if (body == null) continue;
				if (!body.isKinematic) g.transform.position = g.transform.position + body.velocity * Time.deltaTime;
				foreach (GameObject other in active) {
					Collider collider = other.GetComponent<Collider> ();
					if (collider == null || other == g) continue;
					bool near = Vector3.Distance (g.transform.position, other.transform.position) <= collider.radius;
					if (collider.isTrigger) { if (near) g.Send ("OnTriggerStay", collider); }
					else if (!near) touching.Remove ((body, collider));
					else if (touching.Add ((body, collider))) g.Send ("OnCollisionEnter", new Collision { gameObject = other });
				}
			}
		}

		static bool Under (GameObject g, GameObject root)
		{
			return ReferenceEquals (g, root) || g.transform.parent is Transform parent && Under (parent.gameObject, root);
		}

		static void Remove (GameObject root)
		{
			foreach (GameObject g in objects.Where (g => Under (g, root)).ToList ()) { g.destroyed = true; objects.Remove (g); }
		}
	}

	public static class Time
	{
		public static float timeScale;
		/// <summary>
		/// A fixed 0.02 seconds times timeScale, unlike Unity, where deltaTime is the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	public static class Input
	{
		// The axes held by the host.
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		/// <summary>
		/// An axis that is not held reads 0 here, unlike Unity, which throws for an axis name not
		/// set up in the input settings.
		/// </summary>
		public static float GetAxis (string axisName) { float value; axes.TryGetValue (axisName, out value); return value; }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) { int value; return ints.TryGetValue (key, out value) ? value : defaultValue; }
		/// <summary>
		/// Ints are kept in memory only, unlike Unity, which saves them between runs.
		/// </summary>
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			Func<GameObject> build;
			return Engine.prefabs.TryGetValue (path, out build) ? new Prefab { name = path, build = build } : null;
		}

		public static void UnloadUnusedAssets () { }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		// The new scene replaces this one at the start of the next frame.
		public static void LoadLevelAsync (int index) { Engine.nextScene = index; }
		/// <summary>
		/// Only logs the URL, unlike Unity, which hands it to the system to open.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.log.Add (message.ToString ());
			Console.WriteLine (message);
		}
	}

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image) { Engine.draws.Add ((position, image, Engine.angle, Engine.pivot)); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { Engine.angle += angle; Engine.pivot = pivotPoint; }
	}
}
