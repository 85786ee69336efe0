using UnityEngine;

public class racecompleted : MonoBehaviour {
public GameObject HudPanel;
    AudioSource[] allAudioSources;
    
	// Use this for initialization
	void Start () {
      

        // Every sound stops and time freezes so the race halts behind the results.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
       
        foreach (AudioSource audioS in allAudioSources)
        {
            audioS.Stop();
        }
        Time.timeScale = 0;
    


        AudioSource audios = GetComponent<AudioSource>(); // get the AudioSource.
        audios.Play(); // plays
        audios.Play(44100); // plays and delay 1 second (44100Hz is one second).


        // The next track unlocks only when the highest unlocked track is finished, so replays
        // change nothing. For example, level 3 with track_completed 3 stores 4.
        if (Shared_Data_info.Shared_Data.level == PlayerPrefs.GetInt("track_completed"))
        {
            PlayerPrefs.SetInt("track_completed", Shared_Data_info.Shared_Data.level + 1);
            PlayerPrefs.Save();
        }

        HudPanel.SetActive(false);
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
