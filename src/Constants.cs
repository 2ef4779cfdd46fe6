/*
 * Holds game-wide static state: per-level time limits, level description strings, and flags that
 * GameManager resets when a scene loads and HudMenuListener checks before pausing.
 */
using System.Linq;
using UnityEngine;

public class Constants : MonoBehaviour
{
    /// <summary>
    /// Time limits in seconds. Index i feeds DescriptionPerLevel[i+1], so the level 1 text shows
    /// 100 sec.
    /// </summary>
    public static int[] timePerLevel = { 100, 140, 180, 200, 212, 212, 220, 210, 190, 185, 176, 100 };
    
    public static int totalParkingLots = 0;
    /// <summary>
    /// These static flags persist across scene loads until GameManager.Awake clears them.
    /// </summary>
    public static bool isParkingComplete = false;
    public static bool isGameOver = false;
    public static bool isGamePause = false;

    /// <summary>
    /// Indexed directly by the saved CurrentLevel, so its 13 entries cover levels 0 to 12, and
    /// entry 0 has no time value.
    /// </summary>
    public static string[] DescriptionPerLevel = { "Follow the Map to Collect Garbage \n Form City with in the time " , "Follow the Map to Reach \n the accident spot You Have " + timePerLevel[0] + " sec ", "You Have " + timePerLevel[1] + " sec to Rescue \n persons from 2 accidents", "You Have " + timePerLevel[2] + " sec to Provide \n First Aid in 3 Houses",
                                                 "You Have " + timePerLevel[3] + " sec to Provide \n First Aid in 3 Houses", "You Have " + timePerLevel[4] + " sec to Rascue \n persons from 3 accidents", "You Have " + timePerLevel[5] + " sec to Provide \n First Aid in 5 Houses",
                                                 "You Have " + timePerLevel[6] + " sec to Provide \n First Aid in 7 Houses", "You Have " + timePerLevel[7] + " sec to Provide \n First Aid in 8 Houses", "You Have " + timePerLevel[8] + " sec to Rascue \n persons from 3 accidents",
                                                 "You Have " + timePerLevel[9] + " sec to Provide \n First Aid in 4 Houses", "You Have " + timePerLevel[10] + " sec to Provide \n First Aid in 4 Houses", "You Have " + timePerLevel[11] + " sec to Provide \n First Aid in 8 Houses" };
}
