using UnityEngine;

public class CameraManager : MonoBehaviour {
	
	// The camera's offsets from the Player, one a view.
	public Vector3[] views;
	Transform player;
	int currentView;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	void LateUpdate () {
		transform.position = player.position + views[currentView];
	}
	
	// Sent by the HUD's CameraButton: the next view, wrapping round.
	void ChangeCamera () {
		currentView = (currentView + 1) % views.Length;
	}
}
