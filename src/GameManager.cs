/*
 * Sets up a level scene from the saved CurrentLevel value. Awake clears the shared flags in
 * Constants and places the Player-tagged object at a fixed spawn position and heading for levels 1
 * to 12. It then schedules the Description popup one second later and instantiates the level
 * prefab from Resources. Start may then show the rate-us menu.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    void Awake()
    {
        // Static flags outlive scene loads, so they must be cleared here, or a pause or game-over
        // left from the previous level would block the pause button in the new one.
        Constants.isParkingComplete = false;
        Constants.isGameOver = false;
        Constants.isGamePause = false;

        // Done in Awake so the player is placed before the Start callbacks of objects already in
        // the scene run.
        SetTractorPosition();
        InitializePopUp();
        InitializeLevel();
    }

    // Use this for initialization
    void Start()
    {
        CheckForRateUs();
    }


    // Update is called once per frame
    void Update()
    {

    }

    void InitializeLevel()
    {
		// The path is built by concatenation, so level 3 loads "Levels/Level03" and level 12 loads
		// "Levels/Level012".
		Instantiate (Resources.Load ("Levels/Level0" + PlayerPrefs.GetInt ("CurrentLevel", 0)));
    }

    // Setting tractor position and orientation according to level
    void SetTractorPosition()
    {
        // Levels outside 1 to 12, including the default 0, leave the player where the scene placed
        // it.
        switch (PlayerPrefs.GetInt("CurrentLevel", 0))
        {
            case 1:
                // Each case looks up the Player tag separately for position and rotation. All
                // cases share the same height and differ only in x, z and yaw.
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(537.2228F, 0.2468622F, 259.2601F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 180, 0);

                break;
            case 2:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(492.6331F, 0.2468622F, 89.41293F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 269.3F, 0);

                break;
            case 3:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(492.6331F, 0.2468622F, 89.41293F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 269.3F, 0);

                break;
            case 4:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(352.0813F, 0.2468622F, 63.00357F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 0, 0);
                break;

            case 5:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(61.91893F, 0.2468622F, 228.3668F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 270, 0);

                break;
            case 6:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(61.78954F, 0.2468622F, 232.6955F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 269.3F, 0);

                break;
            case 7:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(309.0993F, 0.2468622F, 11.69014F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 269.3F, 0);

                break;
            case 8:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(309.0993F, 0.2468622F, 93.06865F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 269.3F, 0);

                break;
            case 9:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(377.0049F, 0.2468622F, 347.7141F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 269.3F, 0);

                break;
            case 10:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(61.78954F, 0.2468622F, 298.6558F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 269.3F, 0);

                break;
            case 11:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(61.91893F, 0.2468622F, 228.3668F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 270F, 0);

                break;
            case 12:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(371.4267F, 0.2468622F, 346.0803F);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0F, 270F, 0);

                break;

            default:
                break;
        }
    }

    void CheckForRateUs()
    {
        // Shows the menu only while RateUsStatus is still 0 and the level is even, so level 0
        // qualifies as well.
        if (PlayerPrefs.GetInt("RateUsStatus", 0) == 0 && PlayerPrefs.GetInt("CurrentLevel", 0) % 2 == 0)
        {
            Instantiate(Resources.Load("Menu/RateUsMenu"));
        }
    }



    void InitializePopUp()
    {
		// Invoke runs on scaled time, so this one-second delay would not elapse while timeScale is
		// 0.
		Invoke ("InitializeDescription", 1.0f);
    }

    void InitializeDescription()
    {
		// The Description prefab's own script chooses the text for the current level and destroys
		// itself after 6 seconds.
		Instantiate (Resources.Load ("Menu/Description"));
    }

    void InitializeStartUp()
    {
        Instantiate(Resources.Load("Menu/StartUpDescription"));
    }
}
