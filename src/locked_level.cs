using UnityEngine;

public class locked_level : MonoBehaviour {
public int track;
	// Use this for initialization
	void Start () {
		// The lock hides once this track is within the completed count; a missing key reads 0.
		if (track <= PlayerPrefs.GetInt ("track_completed")) {
			transform.gameObject.SetActive(false);
		}
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
