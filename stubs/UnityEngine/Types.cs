// Stand-in for the Unity engine: its value types, components, assets and attributes, with only
// the members that the game's scripts and the start program call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z)
	{
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public record struct Rect (float x, float y, float width, float height);

	public class Texture : Object { }

	public class AudioClip : Object { }

	// An orthographic camera looking along z.
	public class Camera : Component
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get { GameObject g = GameObject.FindGameObjectWithTag ("MainCamera"); return g ? g.GetComponent<Camera> () : null; }
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			// Ignores the camera's rect and rotation, which Unity's WorldToScreenPoint takes into
			// account.
			float pixels = Screen.height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3 (Screen.width / 2f + offset.x * pixels, Screen.height / 2f + offset.y * pixels, offset.z);
		}
	}

	// It plays its clip from the start; Stop ends that, one-shots are kept in played.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying = true;
		public float pitch = 1;
		public List<AudioClip> played = new List<AudioClip> ();
		public void Stop () { isPlaying = false; }
		/// <summary>
		/// Only records the clip, unlike Unity, which plays it.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { played.Add (clip); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
}
