// Stand-in for the racing kit's RankManager: orders the racers and writes their ranks every frame.
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RankManager : MonoBehaviour
{
    public class RacerRank
    {
        public GameObject racer;
        public float speedRecord;
    }

    public static RankManager instance;
    public List<RacerRank> racerRanks = new List<RacerRank>();
    public int totalRacers, currentRacers;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Finished racers first, then by lap and checkpoint, ties kept in order; knocked-out racers last.</summary>
    void Update()
    {
        foreach (RacerRank entry in racerRanks)
        {
            entry.speedRecord = System.Math.Max(entry.speedRecord, entry.racer.GetComponent<Car_Controller>().currentSpeed);
        }
        racerRanks = racerRanks.OrderBy(e => Stats(e).knockedOut).ThenByDescending(e => Stats(e).finishedRace)
            .ThenByDescending(e => Stats(e).lap).ThenByDescending(e => Stats(e).checkpoint).ToList();
        for (int i = 0; i < racerRanks.Count; i++)
        {
            Stats(racerRanks[i]).rank = i + 1;
        }
        totalRacers = racerRanks.Count;
        currentRacers = racerRanks.Count(e => !Stats(e).knockedOut);
    }

    static Statistics Stats(RacerRank entry)
    {
        return entry.racer.GetComponent<Statistics>();
    }
}
