/*
 * Slides level-select UI elements into place with iTween when they start. The GameObject's name
 * selects a fixed target: Levels and Panel move vertically, BackButton horizontally, each over 3
 * seconds.
 */
using UnityEngine;

public class LevelAnimation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (gameObject.name == "Levels")
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("y", 0.7f, "time", 3, "delay", 0, "onupdate", "myUpdateFunction"));
        }
        if (gameObject.name == "BackButton")
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("x", -1.2f, "time", 3, "delay", 0, "onupdate", "myUpdateFunction"));
        }
        if (gameObject.name == "Panel")
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("y", 0.12f, "time", 3, "delay", 0.0f, "onupdate", "myUpdateFunction"));
        }
    }
}
