// Stand-in for the racing kit's Statistics: one racer's rank, lap, checkpoint and times.
using UnityEngine;
using System.Collections.Generic;

public class Statistics : MonoBehaviour
{
    public int rank;
    public int lap = 1;
    public int checkpoint;
    public List<Transform> checkpoints = new List<Transform>();
    public string currentLapTime = string.Empty;
    public string prevLapTime = string.Empty;
    public string totalRaceTime = string.Empty;
    public bool goingWrongway, finishedRace, knockedOut;
    float lapTime, raceTime;

    /// <summary>The physics raises checkpoint; passing the last one ends the lap, and the last lap ends the race.</summary>
    void Update()
    {
        if (finishedRace || knockedOut)
        {
            return;
        }
        lapTime += Time.deltaTime;
        raceTime += Time.deltaTime;
        if (checkpoint >= checkpoints.Count)
        {
            prevLapTime = RaceManager.instance.FormatTime(lapTime);
            lapTime = 0f;
            checkpoint = 0;
            if (lap >= RaceManager.instance.totalLaps)
                finishedRace = true;
            else
                lap++;
        }
        currentLapTime = RaceManager.instance.FormatTime(lapTime);
        totalRaceTime = RaceManager.instance.FormatTime(raceTime);
    }
}
