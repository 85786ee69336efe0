using UnityEngine;
using UnityEngine.UI;

public class track_selection : MonoBehaviour {
    
    public int Opponents;
    public int laps;
    public int track;
    public Text LapText;
    public Text opponent_;
    public GameObject Lock;

    void Start () {
	
	}

    public void OnEnable()
    {
        // Runs each time the card is shown, so the last card enabled wins. Selection and saved
        // counts apply only when the track index is at or below the completed count, or its lock
        // is hidden.
        if (track <= PlayerPrefs.GetInt("track_completed") || !Lock.activeInHierarchy)
        {
            Shared_Data_info.Shared_Data.level = track;
            PlayerPrefs.SetInt("Opponents",Opponents);
            PlayerPrefs.SetInt("Laps",laps);
        }
        // Labels update even for tracks that fail the check.
        LapText.text = laps.ToString();
        opponent_.text = Opponents.ToString();

    }
	// Update is called once per frame
	void Update () {
	
	}
}
