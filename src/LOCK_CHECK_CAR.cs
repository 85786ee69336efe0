/*
 * Each frame, hides this lock overlay and shows btn once saved preferences mark its car as
 * unlocked. The name of btn picks which per-car key applies, and the UCAR or UALL flag unlocks any
 * button. Deactivating itself stops Update, which ends the checks.
 */
using UnityEngine;

public class LOCK_CHECK_CAR : MonoBehaviour
{
    public GameObject btn;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {

    }
    // Update is called once per frame
    void Update()
    {
        Debug.Log(PlayerPrefs.GetInt("economy_car2", 0));
        // Matching relies on exact GameObject names, so renaming a button stops its per-car
        // unlock.
        if (btn.name == "Next (1)" && PlayerPrefs.GetInt("economy_car1", 0) == 1)
        {
            transform.gameObject.SetActive(false);
            btn.SetActive(true);
        }
        if (btn.name == "Next (2)" && PlayerPrefs.GetInt("economy_car2", 0) == 1)
        {
            transform.gameObject.SetActive(false);
            btn.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UCAR", 0) == 1 || PlayerPrefs.GetInt("UALL", 0) == 1)
        {
            transform.gameObject.SetActive(false);
            btn.SetActive(true);
        }

    }

}
