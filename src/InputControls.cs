using UnityEngine;

public class InputControls : MonoBehaviour {
	
	// Read by SoundManager for the engine pitch: 0 at rest, 0.75 at full throttle.
	public static float soundVariation;
	public float speed = 10f;
	public float turnSpeed = 60f;
	
	void Update () {
		float throttle = Input.GetAxis ("Vertical");
		// Like a car, it turns only while it moves, and the other way when it reverses.
		transform.eulerAngles = transform.eulerAngles + new Vector3 (0, Input.GetAxis ("Horizontal") * turnSpeed * throttle * Time.deltaTime, 0);
		rigidbody.velocity = transform.forward * (throttle * speed);
		soundVariation = System.Math.Abs (throttle) * 0.75f;
	}
}
