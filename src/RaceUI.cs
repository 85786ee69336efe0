/*
 * Drives the race HUD each frame. It fills the position, lap, time and wrong-way texts in a layout
 * chosen by race type, along with the speedometer, gear and nitro readouts and the standings list.
 * Data comes from the RaceManager, RankManager and ReplayManager singletons and from the player's
 * Statistics component, which is found lazily by the "Player" tag. Panel visibility follows
 * RaceManager's pause, completion, knockout and replay flags, and a podium finish pays a one-time
 * cash reward into PlayerPrefs. Race messages show one at a time with extras queued, and exits can
 * fade the screen to black before loading the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RaceUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach this UI through RaceUI.instance; if more than one
    /// RaceUI exists, the last one to wake wins.
    /// </summary>
    public static RaceUI instance;                      //Singleton
    /// <summary>
    /// Found lazily in Update by the "Player" tag; while it is null, none of the player-dependent
    /// HUD code runs.
    /// </summary>
    private Statistics player;

    /// <summary>
    /// These panels are switched by HandlePanelActivation; racePanel, pausePanel and
    /// raceCompletePanel are set without null checks and must be assigned, while knockoutPanel and
    /// replayPanel are optional.
    /// </summary>
    [Header("Panels")]
    public GameObject racePanel;
    public GameObject pausePanel;
    public GameObject raceCompletePanel;
    public GameObject knockoutPanel;
    public GameObject replayPanel;

    /// <summary>
    /// Each of these texts is checked for null before it is written, so any of them can be left
    /// empty in the inspector.
    /// </summary>
    [Header("Texts")]
    public Text rank;
    public Text lap;
    public Text currentLapTime;
    public Text previousLapTime;
    public Text bestLapTime;
    public Text totalTime;
    public Text countdown;
    public Text raceInfo;
    public Text wrongwayText;
    public Text rewardText;

    [Header("Vehicle UI")]
    public Text currentSpeed;
    public Text currentGear;
    public Image nitroBar;
    /// <summary>
    /// If left empty, VehicleGUI looks each frame for a scene object named "3DSpeedText" until one
    /// is found.
    /// </summary>
    public TextMesh speedText3D;

    [Header("Speedometer")]
    public RectTransform needle;
    /// <summary>
    /// Last dial angle in degrees computed by VehicleGUI; the needle's z rotation is set to its
    /// negative.
    /// </summary>
    private float needleRotation;

    [Header("ScreenFade")]
    public Image screenFade;

    /// <summary>
    /// Filled from ReplayManager.replayPercent while a replay is being viewed.
    /// </summary>
    [Header("Replay UI")]
    public Image progressBar;

    /// <summary>
    /// These result texts and buttons are set by UpdateEndRaceStandings without null checks, so all
    /// four must be assigned.
    /// </summary>
    public Text fail_success;
    public GameObject Fail_next;
    public GameObject Fail_RESTART;
    public GameObject Fail_RESTART1;
    /// <summary>
    /// Shows the total race time of the first entry in RankManager's ranking, not necessarily the
    /// player's; it is written without a null check.
    /// </summary>
    public Text timers;
    /// <summary>
    /// Both flags start at 0 and only ever become 1; rewardPaid gates the podium payout and
    /// winShown keeps the result from being overwritten with "You Lost".
    /// </summary>
    int rewardPaid;
    int winShown;



    [Header("Race Standings")]
    public List<RaceStandings> raceStandings = new List<RaceStandings>();   //In Race and End Race Standings
    [Tooltip("In race standing text colors")]
    public Color highlightColor = Color.green;
    public Color normalColor = Color.white;

    [HideInInspector]
    public List<string> raceInfos = new List<string>();

    /// <summary>
    /// Dial range in degrees passed to Mathf.Lerp in VehicleGUI; rotationMultiplier scales the
    /// speed fraction before interpolation.
    /// </summary>
    public float minNeedleAngle = -20f;
    public float maxNeedleAngle = 220f;
    public float rotationMultiplier = 0.85f;

    /// <summary>
    /// Alpha change per second for the screen fade; at 0.5 the start fade takes about 2 seconds,
    /// and Exit doubles the rate.
    /// </summary>
    public float fadeSpeed = 0.5f;
    public bool fadeOnStart = true;
    public bool fadeOnExit = true;

    //menu scene
    [Header("Misc")]
    public string menuScene = "MainMenu";

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        // HandlePanelActivation, called from here, reads RaceManager.instance, so that singleton
        // must exist by the time this Start runs.
        InitializeUI();

        if (fadeOnStart && screenFade)
        {
            // The overlay is forced fully opaque before fading, so with fading on the scene always
            // starts black.
            StartCoroutine(ScreenFadeOut(fadeSpeed));
        }
    }

    //Sets all UI elements to "empty"
    void InitializeUI()
    {
        //Race Standings
        if (raceStandings.Count > 0)
        {
            // Clears every row, including any beyond the racer count that the standings loops
            // never write, so unused rows stay blank.
            for (int i = 0; i < raceStandings.Count; i++)
            {
                raceStandings[i].pos.text = string.Empty;
                raceStandings[i].name.text = string.Empty;
                raceStandings[i].time.text = string.Empty;

                if (raceStandings[i].inRacePos != null)   //in race rank present
                {
                    raceStandings[i].inRacePos.text = string.Empty;
                }
            }
        } //end Race Standings


        if (raceInfo)
        {
            raceInfo.text = string.Empty;
        }

        if (countdown)
        {
            countdown.text = string.Empty;
        }
        
        if (rewardText)
        {
            rewardText.text = string.Empty;
        }

        //Callback to handle panel activation based on race state
        HandlePanelActivation();

        // Hooks the mobile pause button, if one exists, once at start.
        MobileUI();
    }

    // Update is called once per frame
    void Update ()
    {
        // Needs RankManager to hold at least one ranked racer with a Statistics component, since
        // nothing here is null-checked.
        timers.text = RankManager.instance.racerRanks[0].racer.GetComponent<Statistics>().totalRaceTime;
        if (!player)
        {
            // The tag search repeats each frame until found; the object must also carry
            // Statistics, or player stays null and the search goes on.
            if (GameObject.FindGameObjectWithTag("Player"))
            {
                player = GameObject.FindGameObjectWithTag("Player").GetComponent<Statistics>();
            }
        }
        else
        {
            UpdateUI();
            VehicleGUI();
        }

        // Replay progress updates whether or not the player has been found.
        if (RaceManager.instance.viewingReplay)
        {
            UpdateReplayUI(); 
        }
	}

    /// <summary>
    /// Picks the HUD text layout by race type, then refreshes either the live standings or, once
    /// RaceManager reports the race complete, the final table.
    /// </summary>
    void UpdateUI()
    {
        //What race type is it?

        switch (RaceManager.instance._raceType)
        {
            case RaceManager.RaceType.Circuit:
                DefaultUI();
                break;
            // Lap knockout and speed trap races share the circuit layout.
            case RaceManager.RaceType.LapKnockout:
                DefaultUI();
                break;
            // Time trial uses its own layout, which shows the lap number without a total.
            case RaceManager.RaceType.TimeTrial:
                TimeTrialUI();
                break;

            case RaceManager.RaceType.SpeedTrap:
                DefaultUI();
                break;
            case RaceManager.RaceType.Checkpoints:
                CheckpointRaceUI();
                break;
            case RaceManager.RaceType.Elimination:
                EliminationRaceUI();
                break;
        }

        //update race standing if race not complete
        if (!RaceManager.instance.raceCompleted)
        {
            UpdateInRaceStandings();
        }
        else
        {
            UpdateEndRaceStandings();     //update end standing of race complete
        }
    }

    /// <summary>
    /// Writes position as "Pos 2/6" and lap as "Lap 1/3" from the player's Statistics and the race
    /// totals. The best time is read from PlayerPrefs under "BestTime" plus the active scene name,
    /// with a dashed placeholder when that key is missing.
    /// </summary>
    void DefaultUI()
    {
        if (rank)
        {
            rank.text = "Pos " + player.rank + "/" + RankManager.instance.currentRacers;
        }

        if (lap)
        {
            lap.text = "Lap " + player.lap + "/" + RaceManager.instance.totalLaps;
        }

        if (currentLapTime)
        {
            currentLapTime.text = "Current " + player.currentLapTime;
        }

        if (totalTime)
        {
            totalTime.text = "Total " + player.totalRaceTime;
        }

        if (previousLapTime)
        {
            // An empty previous lap time is shown as the dashed placeholder.
            if (player.prevLapTime != string.Empty)
            {
                previousLapTime.text = "Last " + player.prevLapTime;
            }
            else
            {
                previousLapTime.text = "Last --:--:--";
            }
        }

        if (bestLapTime)
        {
            if (PlayerPrefs.HasKey("BestTime" + SceneManager.GetActiveScene().name))
                bestLapTime.text = "Best " + PlayerPrefs.GetString("BestTime" + SceneManager.GetActiveScene().name);

            else
                bestLapTime.text = "Best --:--:--";
        }

        if (wrongwayText)
        {
            if (player.goingWrongway)
            {
                wrongwayText.text = "Wrong Way!";
            }
            else
            {
                wrongwayText.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Matches DefaultUI except that the lap text has no total, for example "Lap 4".
    /// </summary>
    void TimeTrialUI()
    {
        if (rank)
        {
            rank.text = "Pos " + player.rank + "/" + RankManager.instance.currentRacers;
        }

        if (lap)
        {
            lap.text = "Lap " + player.lap;
        }

        if (currentLapTime)
        {
            currentLapTime.text = "Current " + player.currentLapTime;
        }

        if (totalTime)
        {
            totalTime.text = "Total " + player.totalRaceTime;
        }

        if (previousLapTime)
        {
            if (player.prevLapTime != string.Empty)
            {
                previousLapTime.text = "Last " + player.prevLapTime;
            }
            else
            {
                previousLapTime.text = "Last --:--:--";
            }
        }

        if (bestLapTime)
        {
            if (PlayerPrefs.HasKey("BestTime" + SceneManager.GetActiveScene().name))
                bestLapTime.text = "Best " + PlayerPrefs.GetString("BestTime" + SceneManager.GetActiveScene().name);

            else
                bestLapTime.text = "Best --:--:--";
        }

        if (wrongwayText)
        {
            if (player.goingWrongway)
            {
                wrongwayText.text = "Wrong Way!";
            }
            else
            {
                wrongwayText.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Reuses the lap text as a checkpoint counter, for example "CP 3/10", built from the player's
    /// checkpoint value and the size of its checkpoints list. The current lap time is shown as the
    /// running time, and the other time texts are blanked.
    /// </summary>
    void CheckpointRaceUI()
    {
        if (rank)
        {
            rank.text = "Pos " + player.rank + "/" + RankManager.instance.currentRacers;
        }

        if (lap)
        {
            lap.text = "CP " + player.checkpoint + "/" + player.checkpoints.Count;
        }

        if (currentLapTime)
        {
            currentLapTime.text = "Time : " + player.currentLapTime;
        }

        if (previousLapTime)
        {
            previousLapTime.text = string.Empty;
        }

        if (bestLapTime)
        {
            bestLapTime.text = string.Empty;
        }

        if (totalTime)
        {
            totalTime.text = string.Empty;
        }

        if (wrongwayText)
        {
            if (player.goingWrongway)
            {
                wrongwayText.text = "Wrong Way!";
            }
            else
            {
                wrongwayText.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Like DefaultUI, but the current-time text shows RaceManager's eliminationCounter formatted
    /// by its FormatTime.
    /// </summary>
    void EliminationRaceUI()
    {
        if (rank)
        {
            rank.text = "Pos " + player.rank + "/" + RankManager.instance.currentRacers;
        }

        if (lap)
        {
            lap.text = "Lap " + player.lap + "/" + RaceManager.instance.totalLaps;
        }

        if (currentLapTime)
        {
            currentLapTime.text = "Time : " + RaceManager.instance.FormatTime(RaceManager.instance.eliminationCounter);
        }

        if (totalTime)
        {
            totalTime.text = "Total " + player.totalRaceTime;
        }

        if (previousLapTime)
        {
            if (player.prevLapTime != string.Empty)
            {
                previousLapTime.text = "Last " + player.prevLapTime;
            }
            else
            {
                previousLapTime.text = "Last --:--:--";
            }
        }

        if (bestLapTime)
        {
            if (PlayerPrefs.HasKey("BestTime" + SceneManager.GetActiveScene().name))
                bestLapTime.text = "Best " + PlayerPrefs.GetString("BestTime" + SceneManager.GetActiveScene().name);
            else
                bestLapTime.text = "Best --:--:--";
        }

        if (wrongwayText)
        {
            if (player.goingWrongway)
            {
                wrongwayText.text = "Wrong Way!";
            }
            else
            {
                wrongwayText.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Reads speed, gear and nitro from whichever vehicle controller the player has; each block
    /// checks the car controller before the motorbike one, so if both are present the motorbike
    /// values win.
    /// </summary>
    void VehicleGUI()
    {
        if (currentSpeed)
        {
            if (player.GetComponent<Car_Controller>())
            {
                currentSpeed.text = player.GetComponent<Car_Controller>().currentSpeed + " mph";
            }

            if (player.GetComponent<Motorbike_Controller>())
            {
                currentSpeed.text = player.GetComponent<Motorbike_Controller>().currentSpeed + " mph";
            }
        }

        if (currentGear)
        {
            if (player.GetComponent<Car_Controller>())
            {
                currentGear.text = "Gear " + player.GetComponent<Car_Controller>().currentGear.ToString();
            }
            if (player.GetComponent<Motorbike_Controller>())
            {
                currentGear.text = "Gear " + player.GetComponent<Motorbike_Controller>().currentGear.ToString();
            }
        }

        if (needle)
        {
            float tmpSpeed = 0f;

            if (player.GetComponent<Car_Controller>())
            {
                // Speed is divided by maxNeedleAngle and then scaled: at 110 with the defaults,
                // 110 / 220 = 0.5, times 0.85 gives 0.425, and Lerp(-20, 220, 0.425) gives 82
                // degrees.
                tmpSpeed = player.GetComponent<Car_Controller>().currentSpeed / maxNeedleAngle;
            }

            if (player.GetComponent<Motorbike_Controller>())
            {
                tmpSpeed = player.GetComponent<Motorbike_Controller>().currentSpeed / maxNeedleAngle;
            }
            // Mathf.Lerp clamps its fraction to 0..1, so at speed 0 the angle is -20, and from
            // about 259 (220 / 0.85) upward it stays at 220.
            needleRotation = Mathf.Lerp(minNeedleAngle, maxNeedleAngle, tmpSpeed * rotationMultiplier);

            // The angle is negated because a positive z rotation turns counterclockwise on screen,
            // so higher speeds swing the needle clockwise.
            needle.transform.eulerAngles = new Vector3(needle.transform.eulerAngles.x, needle.transform.eulerAngles.y, -needleRotation);
        }

        if (nitroBar)
        {
            if (player.GetComponent<Car_Controller>())
            {
                // nitroCapacity goes straight into fillAmount, which Unity holds in 0..1, so the
                // bar reads full at 1.
                nitroBar.fillAmount = player.GetComponent<Car_Controller>().nitroCapacity;
            }
            if (player.GetComponent<Motorbike_Controller>())
            {
                nitroBar.fillAmount = player.GetComponent<Motorbike_Controller>().nitroCapacity;
            }
        }

        // This search runs every frame while no 3D text is set and the named object is missing.
        if (!speedText3D && GameObject.Find("3DSpeedText"))
        {
            speedText3D = GameObject.Find("3DSpeedText").GetComponent<TextMesh>();
        }
            
        if (speedText3D)
        {
            if (player.GetComponent<Car_Controller>())
            {
                speedText3D.text = player.GetComponent<Car_Controller>().currentSpeed + " MPH";
            }

            if (player.GetComponent<Motorbike_Controller>())
            {
                speedText3D.text = player.GetComponent<Motorbike_Controller>().currentSpeed + " MPH";
            }
        }
    }

    //De/Activates panels based on race state
    public void HandlePanelActivation()
    {
        // The state checks run in order and later ones override earlier ones. The pause check sets
        // the base state, then completion, knockout and replay each take over if set, so viewing a
        // replay wins over everything.
        if (!RaceManager.instance.racePaused)
        {
            racePanel.SetActive(true);
            pausePanel.SetActive(false);
            raceCompletePanel.SetActive(false);

            if (knockoutPanel)
            {
                knockoutPanel.SetActive(false);
            }
            if (replayPanel)
            {
                replayPanel.SetActive(false);
            }
        }
        if (RaceManager.instance.racePaused)
        {
            pausePanel.SetActive(true);
            racePanel.SetActive(false);
            raceCompletePanel.SetActive(false);

            if (knockoutPanel)
            {
                knockoutPanel.SetActive(false);
            }
            if (replayPanel)
            {
                replayPanel.SetActive(false);
            }
        }
        if (RaceManager.instance.raceCompleted)
        {
            pausePanel.SetActive(false);
            racePanel.SetActive(false);
            raceCompletePanel.SetActive(true);

            if (knockoutPanel)
            {
                knockoutPanel.SetActive(false);
            }
            if (replayPanel)
            {
                replayPanel.SetActive(false);
            }

        }

        if (RaceManager.instance.raceKO)            //Race is in LapKnockout RaceMode (similar to Elimination)
        {
            pausePanel.SetActive(false);
            racePanel.SetActive(false);
            raceCompletePanel.SetActive(false);

            if (knockoutPanel)
            {
                knockoutPanel.SetActive(true);
            }

            if (replayPanel)
            {
                replayPanel.SetActive(false);
            }
        }

        if (RaceManager.instance.viewingReplay)
        {
            pausePanel.SetActive(false);
            racePanel.SetActive(false);
            raceCompletePanel.SetActive(false);

            if (knockoutPanel)
            {
                knockoutPanel.SetActive(false);
            }

            if (replayPanel)
            {
                replayPanel.SetActive(true);
            }
        }
    }

    //Updates the In-Race Standings
    void UpdateInRaceStandings()
    {
        //is there atleast one standing present? (assumes inRacePos is present)
        if (raceStandings.Count > 0 && raceStandings[0].inRacePos != null)        
        {
            // Row i shows the racer at rank index i, numbered i + 1, for example "2.  Name"; in
            // speed trap races the racer's speedRecord is appended in brackets.
            for (int i = 0; i < RankManager.instance.totalRacers; i++)             //update standing
            {
                if (RaceManager.instance._raceType != RaceManager.RaceType.SpeedTrap)   //not a speedtrap race
                {
                    // Names are written only when there is more than one racer, so a solo race
                    // leaves the list blank, while colours are still set below.
                    if (raceStandings[i].inRacePos && RankManager.instance.totalRacers > 1)
                    {
                        raceStandings[i].inRacePos.text = (i + 1) + ".  " + RankManager.instance.racerRanks[i].racer.name;
                    }
                }
                else    //speedtrap mode so list fastest speed of the racers
                {
                    if (raceStandings[i].inRacePos && RankManager.instance.totalRacers > 1)
                    {
                        raceStandings[i].inRacePos.text = (i + 1) + ".  " + RankManager.instance.racerRanks[i].racer.name + "   [" + RankManager.instance.racerRanks[i].speedRecord + " mph]";
                    }
                }

                // Rows without an in-race text are skipped before colouring.
                if (!raceStandings[i].inRacePos)
                    continue;

                //Highlight player text
                if (player == RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>())
                {
                    raceStandings[i].inRacePos.color = highlightColor;
                }
                else
                {
                    raceStandings[i].inRacePos.color = normalColor;
                }
            }
        }
    }

    //update race end UI 
    void UpdateEndRaceStandings()
    {
        // Runs every frame after completion: it rewrites position, name and time for each ranked
        // racer and settles the result banner.
        if (raceStandings.Count > 0)
        {
            // Indexes raceStandings by rank, so that list needs at least totalRacers entries.
            for (int i = 0; i < RankManager.instance.totalRacers; i++)
            {
                //update position
                if (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>())
                    raceStandings[i].pos.text = RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString();
                Debug.Log("Racer rank : " + RankManager.instance.racerRanks[i].racer.name + "______" + RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString());
                // The player's row is matched by the object name "Player", and a rank string of
                // "1", "2" or "3" counts as a podium finish.
                if (RankManager.instance.racerRanks[i].racer.name == "Player" && (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString() == "1" || RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString() == "2" || RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString() == "3"))
                {
                    // This method runs every frame once the race is complete, so rewardPaid makes the
                    // cash reward and its save happen only once per scene load.
                    if (rewardPaid == 0)
                    {
                        rewardPaid = 1;
                        winShown = 1;
                        // Adds 1000, 750 or 500 to the "economy" PlayerPrefs integer for first,
                        // second or third; GetInt returns 0 for a missing key, so a first win on a
                        // new profile stores 1000.
                        if (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString() == "1")
                        {
                            PlayerPrefs.SetInt("economy", PlayerPrefs.GetInt("economy") + 1000);
                            fail_success.text = "You Won 1000$";
                            winShown = 1;
                        }
                        else if (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString() == "2")
                        {
                            PlayerPrefs.SetInt("economy", PlayerPrefs.GetInt("economy") + 750);
                            fail_success.text = "You Won 750$";
                            winShown = 1;
                        }
                        else if (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().rank.ToString() == "3")
                        {
                            PlayerPrefs.SetInt("economy", PlayerPrefs.GetInt("economy") + 500);
                            fail_success.text = "You Won 500$";
                            winShown = 1;
                        }
                        // A win shows the next button and the second restart button, and hides the
                        // first restart button.
                        Fail_next.SetActive(true);
                        Fail_RESTART.SetActive(false);
                        Fail_RESTART1.SetActive(true);
                        // Writes PlayerPrefs to disk now rather than waiting for the application
                        // to quit.
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    // Every other row sets "You Lost", but only while no reward has been paid;
                    // once winShown is set the win text and buttons stay.
                    if (rewardPaid == 0 && winShown == 0)
                    {
                        // Rows processed before the player's row can set "You Lost" in the same
                        // frame; the podium branch then replaces it. If the player finishes below
                        // third, every row lands here.
                        fail_success.text = "You Lost";
                        Fail_next.SetActive(false);
                        Fail_RESTART.SetActive(true);
                        Fail_RESTART1.SetActive(false);
                    }
                }
                    //update racer name
                    if (RaceManager.instance._raceType != RaceManager.RaceType.SpeedTrap)   //not a speedtrap race
                    {
                        raceStandings[i].name.text = RankManager.instance.racerRanks[i].racer.name;
                    }
                    else    //speedtrap mode so list fastest speed of the racers
                    {
                        raceStandings[i].name.text = RankManager.instance.racerRanks[i].racer.name + " [" + RankManager.instance.racerRanks[i].speedRecord + " mph]";
                    }
               

               
                //update time
                if (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>())
                {
                    // Finished racers show their total time, knocked-out racers show "Knocked Out"
                    // and all others "Running...", so the table fills in as the others cross the
                    // line.
                    if (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().finishedRace)
                    {
                        raceStandings[i].time.text = RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().totalRaceTime;
                    }
                    else
                        if (RankManager.instance.racerRanks[i].racer.GetComponent<Statistics>().knockedOut) //knocked out of race
                        {
                            raceStandings[i].time.text = "Knocked Out";
                        }
                        else
                        {
                            raceStandings[i].time.text = "Running...";
                        }
                }
            }
            
        }
    }

    public void UpdateReplayUI()
    {
        if (progressBar)
        {
            // replayPercent is written straight to fillAmount, so it is read as a 0..1 fraction.
            progressBar.fillAmount = ReplayManager.instance.replayPercent;
        }
    }

    //shows info about race
    public void ShowRaceInfo(string info, float time)
    {
        // Each call starts its own coroutine; whether the message shows now or is queued depends
        // on whether raceInfo is empty at that moment.
        StartCoroutine(RaceInfo(info, time));
    }

    //set the reward text
    public void SetRewardText(string currency, string carUnlock, string trackUnlock )
    {
        if (rewardText)
        {
            // Builds a four-line block; for example, currency "500" gives "Currency - $500" on the
            // second line.
            rewardText.text = "Race Rewards : \nCurrency - $" + currency + "\nCar Unlock - " + carUnlock + "\nTrack Unlock - " + trackUnlock;
        }
    }

    IEnumerator RaceInfo(string info, float time)
    {
        if (!raceInfo)
        {
            yield break;
        }

        // A blank text means nothing is on screen; the message stays for the given number of
        // seconds, then the next queued one is shown.
        if (raceInfo.text == string.Empty)  //show race info
        {
            raceInfo.text = info;
            yield return new WaitForSeconds(time);
            raceInfo.text = string.Empty;

            CheckRaceInfoList();
        }
        else //queue race info
        {
            raceInfos.Add(info);
        }
    }

    public void CheckRaceInfoList()
    {
        if (raceInfos.Count > 0)
        {
            // Queued messages show for a fixed 2 seconds; with A showing and B then C queued, C
            // follows A and B comes last.
            ShowRaceInfo(raceInfos[raceInfos.Count - 1], 2f);
            // The entry is removed only after its string has been handed to the new coroutine, so
            // the shown message is unaffected.
            raceInfos.RemoveAt(raceInfos.Count - 1);
        }
    }

   /// <summary>
   /// Sets the overlay fully opaque, then lowers alpha by speed per second each frame until it
   /// reaches or passes 0; at speed 0.5 this takes about 2 seconds.
   /// </summary>
   public IEnumerator ScreenFadeOut(float speed)
    {
        Color col = screenFade.color;
        col.a = 1f;
        screenFade.color = col;

        while (col.a > 0f)
        {
            col.a -= Time.deltaTime * speed;
            screenFade.color = col;
            yield return null;
        }
    }

    /// <summary>
    /// Raises the overlay alpha from 0 by speed per second and loads scene in the frame alpha
    /// reaches 1. Exit passes fadeSpeed * 2, so with the defaults the fade takes about 1 second.
    /// </summary>
    public IEnumerator ScreenFadeIn(float speed, string scene)
    {
        Color col = screenFade.color;
        col.a = 0f;
        screenFade.color = col;

        while (col.a < 1f)
        {
            col.a += Time.deltaTime * speed;
            screenFade.color = col;
            yield return null;

            // This is checked after the yield, so the fully opaque frame is drawn before the scene
            // loads.
            if(col.a>=1f)
            {
                SceneManager.LoadScene(scene);
            }
        }
    }

    /// <summary>
    /// Finds an object named "Pause_UI" and adds a click listener that calls PauseResume; that
    /// object needs a Button component.
    /// </summary>
    void MobileUI()
    {
        if (GameObject.Find("Pause_UI") != null)
        {
            GameObject.Find("Pause_UI").GetComponent<Button>().onClick.AddListener(()=>{
                PauseResume();
            });           
        }
    }


    public void PauseResume()
    {
        // The same call serves to pause and, from Restart and the exit methods, to leave pause.
        RaceManager.instance.PauseRace();
    }
    public void Restart()
    {
        // Leaves pause first so that any pause state kept by RaceManager is undone before the
        // level reloads.
        if (RaceManager.instance.racePaused)
        {
            PauseResume();
        }
        // Shows an interstitial ad with the id the ad class provides, then reloads the current
        // level by its build index.
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Exit1()
    {
        if (RaceManager.instance.racePaused)
        {
            PauseResume();
        }
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        // Loads "MainMenu" by literal name rather than through menuScene, and with no fade.
        Application.LoadLevel("MainMenu");
    }
    public void Exit2()
    {
        if (RaceManager.instance.racePaused)
        {
            PauseResume();
        }
        // Sets the shared car_sel value to 1 before returning to the menu; this path shows no ad.
        Shared_Data_info.Shared_Data.car_sel = 1;
        Application.LoadLevel("MainMenu");
    }

    public void Exit()
    {
        if (RaceManager.instance.racePaused)
        {
            PauseResume();
        }
        // With fading on, the menu loads from inside ScreenFadeIn once the overlay is opaque;
        // otherwise it loads at once.
        if (fadeOnExit && screenFade)
        {
            StartCoroutine(ScreenFadeIn(fadeSpeed * 2f, menuScene));
        }
        else
        {
            SceneManager.LoadScene(menuScene);
        }
    }

    //Wrapper to make it easy to add racer places
    [System.Serializable]
    public class RaceStandings
    {
        /// <summary>
        /// inRacePos may be left empty, but pos, name and time are written without checks in
        /// InitializeUI and the end standings, so each entry needs all three.
        /// </summary>
        [Header("In Race Standing")]
        public Text inRacePos; //in race standing

        [Header("End Race Standing")]
        public Text pos;
        public Text name;
        public Text time;
    }
}
