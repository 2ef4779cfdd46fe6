/*
 * Draws a GUI minimap during play. World x and z are scaled into map pixels to place pulsing
 * target icons and a rotated player pointer. The target list is reread when destroyed targets
 * leave gaps.
 */
using UnityEngine;

public class Map : MonoBehaviour {
	public Texture mapTexture;
	public Texture pointerTexture;
	public Texture garbageTexture;
	Transform player;
	float animationFactor;
	bool animationStatus;
	GameObject[] targets;
	
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player").transform;
		targets=GameObject.FindGameObjectsWithTag ("Targets");
		animationFactor =0f;
		animationStatus =true;
	}
	
	void Update () {
		if (animationStatus) {
			// Steps 0.2 per frame up to just past 4, then back below 0, so target icons pulse
			// between about 15 and 19 pixels.
			animationFactor = animationFactor+0.2f;
			if(animationFactor>4f)
				animationStatus =false;
		}else {
			animationFactor = animationFactor-0.2f;
			if(animationFactor<0f)
				animationStatus =true;
		}
	}
	
	void OnGUI (){
		if (!Constants.isParkingComplete && !Constants.isGameOver && !Constants.isGamePause)
			ShowMap ();
	}
	
	void ShowMap(){
		GUI.DrawTexture(new Rect(10,10,300,195), mapTexture);
		ShowTargets();
		// Rotation changes the GUI matrix for everything drawn after it, so the pointer is drawn
		// last. Adding 7.5 puts the pivot at the centre of the 15-pixel pointer.
		GUIUtility.RotateAroundPivot(player.transform.eulerAngles.y, new Vector2(player.position.x/1.8286f+2.5f+7.5f, (356.05f-player.position.z)/1.825897f+2.5f+7.5f));
		// Z is flipped because GUI y grows downward; for example, x 0 and z 356.05 maps to (2.5,
		// 2.5).
		GUI.DrawTexture(new Rect(player.position.x/1.8286f+2.5f, (356.05f-player.position.z)/1.825897f+2.5f,15,15), pointerTexture);
	}
	
	void ShowTargets(){
		for (int i=0; i<Constants.totalParkingLots; i++) {
			// A destroyed target compares equal to null, so a gap triggers a reread that returns
			// only the active targets left.
			if(targets[i]==null){
				targets=GameObject.FindGameObjectsWithTag ("Targets");
			}
			GUI.DrawTexture(new Rect(targets[i].transform.position.x/1.8286f+2.5f,(356.05f-targets[i].transform.position.z)/1.825897f+2.5f,15+animationFactor,15+animationFactor), garbageTexture);
		}
	}
	
	public void ResetTarget(){
		// Rereads only once no active Targets object remains.
		if (!GameObject.FindGameObjectWithTag("Targets")) {
			targets=GameObject.FindGameObjectsWithTag ("Targets");
		}
	}
}
