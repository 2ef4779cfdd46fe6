/*
 * Handles clicks on level-selection buttons by object name. A numbered button starts that level if
 * it is unlocked: it removes the menu tagged LevelSelection, shows a loading prefab, loads scene
 * index 1 asynchronously and stores the number as CurrentLevel. The back button swaps this menu
 * for the main menu.
 */
using UnityEngine;

public class LevelSelectionListener : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}

	void OnClick(){
		switch(gameObject.name){
		case "1":
			// Level n opens when UnlockedLevels+2 > n. With nothing saved (0), only level 1 opens;
			// with 3 saved, levels 1 to 4 open. A locked button does nothing.
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>1){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",1);
			}
			break;
		case "2":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>2){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",2);
			}
			break;
		case "3":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>3){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",3);
			}
			break;
		case "4":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>4){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",4);
			}
			break;
		case "5":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>5){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",5);
			}
			break;
		case "6":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>6){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",6);
			}
			break;
		case "7":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>7){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",7);
			}
			break;
		case "8":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>8){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",8);
			}
			break;
		case "9":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>9){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",9);
			}
			break;
		case "10":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>10){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",10);
			}
			break;
		case "11":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>11){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",11);
			}
			break;
		case "12":
			if(PlayerPrefs.GetInt("UnlockedLevels",0)+2>12){
				InitializeMission();
				PlayerPrefs.SetInt("CurrentLevel",12);
			}
			break;
		case "BackButton":
			InitializeMenu();
			break;
		}
	}
	
	void InitializeMission(){
		Destroy(GameObject.FindGameObjectWithTag ("LevelSelection").gameObject);
		// Runs after the menu is destroyed, so the menu's assets count as unused and can be
		// released before the level loads.
		Resources.UnloadUnusedAssets ();
		Instantiate (Resources.Load ("Menu/Loading"));
		Application.LoadLevelAsync(1);
		Debug.Log("**************************");
	}

	/// <summary>
	/// Replaces the level-selection menu with a new main-menu prefab in the same scene, with no
	/// scene load.
	/// </summary>
	void InitializeMenu(){
		Destroy(GameObject.FindGameObjectWithTag ("LevelSelection").gameObject);
		Instantiate (Resources.Load ("Menu/MainMenu"));
	}
}
