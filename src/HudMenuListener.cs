/*
 * Responds to OnClick messages on HUD buttons, branching on the name of the button's GameObject.
 */
using UnityEngine;

public class HudMenuListener : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        switch (gameObject.name)
        {
            case "PauseButton":
                // Pausing is refused while already paused, after game over, or after parking
                // completes.
                if (!Constants.isGamePause && !Constants.isGameOver && !Constants.isParkingComplete)
                {
                    PauseGame();
                }

                break;
            case "CameraButton":
                GameObject.FindGameObjectWithTag("MainCamera").gameObject.SendMessage("ChangeCamera");
                break;
            default:
                break;
        }
    }

    void PauseGame()
    {
        Constants.isGamePause = true;
        // A timeScale of zero halts scaled time, which stops physics and Invoke timers until it is
        // changed back.
        Time.timeScale = 0;
        Instantiate(Resources.Load("Menu/PauseMenu"));
    }
}
