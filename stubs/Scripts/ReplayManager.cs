// Stand-in for the racing kit's ReplayManager: how far the replay being viewed has played.
using UnityEngine;

public class ReplayManager : MonoBehaviour
{
    public static ReplayManager instance;
    public float replayPercent;

    void Awake()
    {
        instance = this;
    }
}
