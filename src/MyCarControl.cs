/*
 * Runs the car's level rules. Start counts Targets into the shared lot count. Trigger contacts
 * check distance, heading and speed to park or to clear lots, and hitting a traffic cone ends the
 * run. A win or a loss freezes the body, spawns a result menu and sets a shared flag that stops
 * further checks and the minimap; on Android an ad follows two seconds later.
 */
using UnityEngine;

public class MyCarControl : MonoBehaviour {
	float angleDifference;
	float distance;

	void Start () {
		Constants.totalParkingLots=GameObject.FindGameObjectsWithTag ("Targets").Length;

		if (Application.platform == RuntimePlatform.Android) {
			AdsManager.LoadStartApp();
		}
	}
	
	void Update () {
	
	}

	void OnTriggerStay(Collider collider){
		if (collider.gameObject.name.Contains ("ParkingLot")&&!Constants.isParkingComplete) {
			distance =Vector3.Distance(transform.position, collider.transform.position);
			angleDifference = transform.eulerAngles.y - collider.transform.eulerAngles.y;
			if(Vector3.Distance(transform.position, collider.transform.position)<1.0f){
				// Euler angles run from 0 to 360, so the difference runs from -360 to 360. Yaw 0
				// over a lot at 92 gives -92, and 355 against 85 gives 270; both pass.
				if (((angleDifference<-87 && angleDifference>-98)|| (angleDifference>265.5 && angleDifference<275))){
					if(rigidbody.velocity.magnitude<3)
						ParkingComplete();
				}
			}
		}
		
		if (collider.gameObject.name.Contains ("GarbagLot") && !Constants.isParkingComplete) {
			angleDifference = transform.eulerAngles.y - collider.transform.eulerAngles.y;
			if(Vector3.Distance(transform.position, collider.transform.position)<1.0f){
				// Also accepts 75 to 100, which is the car facing the other way, and needs a speed
				// under 2.
				if (((angleDifference<-87 && angleDifference>-98)|| (angleDifference>265.5 && angleDifference<275)||(angleDifference>75 && angleDifference<100))){
					if(rigidbody.velocity.magnitude<2){
						// Each cleared lot is turned off at once, so that further physics steps of this
						// frame cannot count it again, and destroyed. The level completes when the count
						// reaches 0.
						Constants.totalParkingLots--;
						collider.gameObject.SetActive(false);
						if(Constants.totalParkingLots==0){
							ParkingComplete();
							Destroy(collider.gameObject);
							// Sent by name, so it reaches Map.ResetTarget only if that component
							// is on the object tagged Map.
							GameObject.FindGameObjectWithTag ("Map").gameObject.SendMessage("ResetTarget");
						}else{
							Destroy(collider.gameObject);
							GameObject.FindGameObjectWithTag ("Map").gameObject.SendMessage("ResetTarget");
						}
						
					}
				}
			}
		}
		
	}
	
	void OnCollisionEnter (Collision collision) {
		// The isGameOver check stops repeated cone hits from opening more failure menus.
		if (collision.gameObject.tag.Equals ("TrafficCone") && !Constants.isGameOver) {
			GameOver();
			GameObject.FindGameObjectWithTag ("MainCamera").gameObject.SendMessage("PlayCollisionAudio");
		}
	}
	
	void ParkingComplete(){
		if (Application.platform == RuntimePlatform.Android) {
			Invoke("DisplayAds",2.0f);
		}
		
		// Kinematic keeps physics from moving the car while the menu shows.
		rigidbody.isKinematic =true;
		Instantiate (Resources.Load ("Menu/LevelClearMenu"));
		Constants.isParkingComplete=true;
		GameObject.FindGameObjectWithTag ("MainCamera").gameObject.SendMessage("PlayWinningAudio");
	}
	
	void GameOver(){
		
		if (Application.platform == RuntimePlatform.Android) {
			Invoke("DisplayAds",2.0f);
		}
		
		rigidbody.isKinematic =true;
		Instantiate (Resources.Load ("Menu/LevelFailedMenu"));
		Constants.isGameOver =true;
	}
	
	void DisplayAds(){
		AdsManager.ShowStartApp ();
	}
}
