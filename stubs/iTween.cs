// Stand-in for the iTween library: MoveTo moves the named axes ("x", "y", "z") of an object to
// their values over "time" seconds after "delay", frame by frame, in a straight line.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from;
	float elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		target.AddComponent<iTween> ().args = args;
	}

	void Update ()
	{
		if (args == null) return;
		float delay = Convert.ToSingle (args["delay"]), time = Convert.ToSingle (args["time"]);
		if (elapsed <= delay) from = transform.position;
		elapsed += Time.deltaTime;
		if (elapsed <= delay) return;
		float part = Math.Min (1, (elapsed - delay) / time);
		Vector3 to = new Vector3 (Axis ("x", from.x), Axis ("y", from.y), Axis ("z", from.z));
		transform.position = from + (to - from) * part;
		if (part == 1) args = null;
	}

	float Axis (string axis, float value) { return args.Contains (axis) ? Convert.ToSingle (args[axis]) : value; }
}
