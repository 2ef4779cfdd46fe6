/*
 * Routes main-menu clicks by object name: Play replaces the menu tagged MainMenu with the
 * level-selection prefab, and the other two buttons open store pages.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnClick(){
		switch(gameObject.name){
		case "PlayButton":
			Destroy(GameObject.FindGameObjectWithTag ("MainMenu").gameObject);
			Instantiate (Resources.Load ("Menu/LevelSelection"));
			break;
		case "RateUsButton":
			Application.OpenURL("market://details?id=com.miberio.ambulance.rescue911");
			break;
		case "MoreAppsButton":
			Application.OpenURL("market://search?q=pub:MibeRio");
			break;
		}
	}

}
