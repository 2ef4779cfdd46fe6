using UnityEngine;

public class CarPosition : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Per-level placement of the Player is done in GameManager.SetTractorPosition.
        SetTractorPosition();
    }

    // Update is called once per frame
    void Update()
    {

    }

    // Setting tractor position and orientation according to level
    void SetTractorPosition()
    {
    }
}
