// Stand-in for the racing kit's RaceManager: the race's type, laps and state, its racers and its clock.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sets its static instance in Awake, spawns the player and PlayerPrefs' opponent count in Start,
/// and marks the race completed when the player's Statistics finishes; FormatTime gives 75.5 s as
/// 01:15:50.
/// </summary>
public class RaceManager : MonoBehaviour
{
    public enum RaceType { Circuit, LapKnockout, TimeTrial, SpeedTrap, Checkpoints, Elimination }

    public static RaceManager instance;
    public RaceType _raceType;
    public int totalLaps;
    public bool raceCompleted, racePaused, raceKO, viewingReplay;
    public float eliminationCounter;
    public List<Transform> checkpoints = new List<Transform>();
    Statistics player;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Spawns the player in the chosen vehicle and the chosen number of opponents.</summary>
    void Start()
    {
        totalLaps = PlayerPrefs.GetInt("Laps");
        GameObject racer = Spawn("Player");
        racer.tag = "Player";
        new GameObject(Shared_Data_info.Shared_Data.playervehicle).transform.SetParent(racer.transform);
        player = racer.GetComponent<Statistics>();
        for (int i = 1; i <= PlayerPrefs.GetInt("Opponents"); i++)
        {
            Spawn("Opponent " + i);
        }
    }

    GameObject Spawn(string racerName)
    {
        GameObject racer = new GameObject(racerName);
        racer.AddComponent<Statistics>().checkpoints = checkpoints;
        racer.AddComponent<Car_Controller>();
        RankManager.instance.racerRanks.Add(new RankManager.RacerRank { racer = racer });
        return racer;
    }

    void Update()
    {
        if (!raceCompleted && player.finishedRace)
        {
            raceCompleted = true;
            RaceUI.instance.HandlePanelActivation();
        }
    }

    /// <summary>Seconds as "mm:ss:cc": minutes, seconds and hundredths.</summary>
    public string FormatTime(float seconds)
    {
        int hundredths = (int)(seconds * 100f);
        return string.Format("{0:00}:{1:00}:{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
    }

    public void PauseRace()
    {
        racePaused = !racePaused;
        Time.timeScale = racePaused ? 0f : 1f;
        RaceUI.instance.HandlePanelActivation();
    }
}
