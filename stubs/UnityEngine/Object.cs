// Stand-in for the Unity engine: its object model (Object, GameObject, Component, Transform,
// MonoBehaviour), with only the members that the game's scripts and the start program call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static implicit operator bool (Object o) { return Alive (o); }
		public static bool operator == (Object a, Object b) { return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		// Builds a fresh copy of a prefab that Resources.Load returned, and wakes it.
		public static Object Instantiate (Object original)
		{
			if (original == null) throw new System.ArgumentException ("The Object you want to instantiate is null.");
			GameObject copy = ((Prefab)original).build ();
			Engine.Wake ();
			return copy;
		}

		// The object goes with its children after the frame's updates and physics, or after t seconds of scaled time.
		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.destroys.Add (((GameObject)obj, Engine.time + t));
		}
	}

	class Prefab : Object
	{
		public System.Func<GameObject> build;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public void SendMessage (string methodName)
		{
			if (!Send (methodName)) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		// Calls the method of that name, private too, on each script of the object.
		internal bool Send (string message, params object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ())
				received |= script.Call (message, args);
			return received;
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	// Position is in world space; the parent serves lifetime and activation only.
	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Vector3 angles;

		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		static float Wrap (float angle) { angle %= 360f; return angle < 0 ? angle + 360f : angle; }

		public Vector3 forward {
			get { double yaw = angles.y * System.Math.PI / 180; return new Vector3 ((float)System.Math.Sin (yaw), 0, (float)System.Math.Cos (yaw)); }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}

		internal bool Call (string message, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			method.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			return true;
		}
	}
}
