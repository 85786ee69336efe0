using UnityEngine;

public class LOCK_CHECK : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Runs on each enable; the overlay hides itself once either unlock flag equals 1.
    /// </summary>
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("ULVL", 0) == 1 || PlayerPrefs.GetInt("UALL", 0) == 1)
        {
            transform.gameObject.SetActive(false);
            return;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

}
