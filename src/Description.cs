using UnityEngine;

public class Description : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The label is found by tag "DescriptionLabel". A CurrentLevel above 12 is out of range
        // for DescriptionPerLevel.
        if (PlayerPrefs.GetInt("CurrentLevel", 0) == 1)
        {
            GameObject.FindGameObjectWithTag("DescriptionLabel").transform.GetComponent<UILabel>().text = Constants.DescriptionPerLevel[PlayerPrefs.GetInt("CurrentLevel", 0)];
        }
        else
        {
            GameObject.FindGameObjectWithTag("DescriptionLabel").transform.GetComponent<UILabel>().text = Constants.DescriptionPerLevel[PlayerPrefs.GetInt("CurrentLevel", 0)];
        }

		// The mission text stays up for 6 seconds.
		Destroy(gameObject,6); // destroying Description game object
    }

    // Update is called once per frame
    void Update()
    {

    }
}
