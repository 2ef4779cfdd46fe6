using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject[] lockArray;

    // Use this for initialization
    void Start()
    {


        // The clamp to 11 keeps the loop index within lockArray, which needs at least 12 entries.
        if (PlayerPrefs.GetInt("UnlockedLevels", 0) > 11)
        {
            PlayerPrefs.SetInt("UnlockedLevels", 11);

        }

        // The bound is inclusive, so a stored value of 3 hides locks 0 to 3, and 0 still unlocks
        // the first.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevels", 0); i++)
        {


            lockArray[i].SetActive(false);

        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
