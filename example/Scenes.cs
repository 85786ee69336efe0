/*
 * Builds each scene as a method Host calls when it loads that name, creating objects with Make and
 * setting every script field to the objects just made. MainMenu makes a root Canvas with its
 * panels hidden but the first, one card per track from laps and opponents, car locks, car buttons
 * and scenery; GamePlay makes the race managers, HUD, pause and result panels and standings rows.
 * Scripts on hidden objects wake only when those objects are shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code from its scripts, every field set as the scene files would set it,
/// and registers them with the engine stand-in in build order: "MainMenu" 0, "GamePlay" 1.
/// </summary>
public static class Scenes
{
    // Plain data of the scenes: each track's laps and opponents, and the prices of cars 2 and 3.
    public static readonly int[] laps = { 2, 2, 2, 3, 3, 3, 3, 4, 4, 4 };
    /// <summary>
    /// Entry i belongs to track i + 1 together with laps[i]; MainMenu loops over laps.Length, so
    /// both arrays need the same length. Track 4, for one, gets 3 laps and 4 opponents.
    /// </summary>
    public static readonly int[] opponents = { 3, 3, 3, 4, 4, 4, 5, 5, 5, 5 };
    public const string car2Price = "1000", car3Price = "3000";

    public static void Register()
    {
        // The call order fixes the build indices, MainMenu 0 and GamePlay 1, which
        // Application.LoadLevel(int) and loadedLevel use.
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("GamePlay", GamePlay);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        // While a scene is being built Host defers every Awake and OnEnable, so setting the state
        // here wakes nothing until the build ends.
        made.SetActive(active);
        return made;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Image>();
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas");
        // The menu script sits on the root Canvas, while each panel is a child, so hiding a panel
        // also takes its children out of the hierarchy.
        mainmenuscript menu = canvas.AddComponent<mainmenuscript>();
        menu.menu1 = Make("MainMenu", canvas);
        menu.menu2 = Make("LevelSelection", canvas, false);
        menu.menu3 = Make("Car Selection", canvas, false);
        menu.exit = Make("Exit", canvas, false);
        menu.store = Make("Store", canvas, false);
        menu.Loadingcanvas = Make("Loading", canvas, false);
        menu.Loadingcanvas.AddComponent<imageloader>().LoadDelay = 1f;
        menu.Locked = Make("Locked", canvas, false);
        menu.Locked_car = Make("Locked_car", canvas, false);
        menu.buycar = Make("BuyCar", canvas, false);
        menu.buycar1 = Make("BuyCar1", canvas, false);
        Text coins = Label("Coins", canvas);
        coins.gameObject.AddComponent<economy_set>().txt = coins;

        menu.Track = new List<GameObject>();
        for (int i = 0; i < laps.Length; i++)
        {
            GameObject card = Make("Track " + (i + 1), menu.menu2, i == 0);
            track_selection selection = card.AddComponent<track_selection>();
            selection.track = i + 1;
            selection.laps = laps[i];
            selection.Opponents = opponents[i];
            selection.LapText = Label("Laps", card);
            selection.opponent_ = Label("Opponents", card);
            // The Lock overlay starts shown on every card; its locked_level gets the 1-based track
            // number.
            selection.Lock = Make("Lock", card);
            selection.Lock.AddComponent<locked_level>().track = i + 1;
            selection.Lock.AddComponent<LOCK_CHECK>();
            menu.Track.Add(card);
        }

        menu.objs = Make("Cars", menu.menu3);
        menu.car1 = Make("Car1", menu.objs);
        menu.car2 = Make("Car2", menu.objs, false);
        menu.car3 = Make("Car3", menu.objs, false);
        // carprice holds car 2's price label and car1price car 3's; each lock's Next button is
        // made hidden beside it.
        menu.carprice = CarLock("Car2 Lock", "Next (1)", car2Price, menu.menu3);
        menu.car1price = CarLock("Car3 Lock", "Next (2)", car3Price, menu.menu3);
        GameObject buttons = Make("Car Buttons", menu.menu3);
        selected_car selected = buttons.AddComponent<selected_car>();
        selected.Car1Default = Make("Car1Default", buttons, false);
        selected.Car1Selected = Make("Car1Selected", buttons);
        selected.Car2Default = Make("Car2Default", buttons);
        selected.Car2Selected = Make("Car2Selected", buttons, false);
        selected.Car3Default = Make("Car3Default", buttons);
        selected.Car3Selected = Make("Car3Selected", buttons, false);

        GameObject scenery = Make("Scenery");
        level_object_loader loader = scenery.AddComponent<level_object_loader>();
        loader.Disable.Add(Make("Menu Props", scenery));
        loader.Enable.Add(Make("Garage Props", scenery, false));
    }

    /// <summary>A locked car's overlay with its price; its hidden "Next" button shows once the car is bought.</summary>
    static Text CarLock(string name, string button, string price, GameObject parent)
    {
        GameObject carLock = Make(name, parent);
        // The Next button is a sibling of the lock, not its child, so hiding the lock leaves the
        // button's state alone.
        carLock.AddComponent<LOCK_CHECK_CAR>().btn = Make(button, parent, false);
        return Label("Price", carLock, price);
    }

    static void GamePlay()
    {
        GameObject race = Make("Race");
        RaceManager manager = race.AddComponent<RaceManager>();
        manager._raceType = RaceManager.RaceType.Circuit;
        // Four checkpoints: Statistics closes a lap once a racer's checkpoint count reaches 4, so
        // at Program's pace of 1 the player needs about 40 frames of 0.1 s per lap.
        for (int i = 1; i <= 4; i++)
            manager.checkpoints.Add(Make("Checkpoint " + i, race).transform);
        // RankManager shares the Race object; every Awake runs when the build ends, before the
        // first Start, so RaceManager.Start finds RankManager.instance set.
        race.AddComponent<RankManager>();
        race.AddComponent<ReplayManager>();

        GameObject hud = Make("HUD");
        GameObject pauseButton = Make("Pause_UI");
        pauseButton.AddComponent<Button>();
        Make("3DSpeedText").AddComponent<TextMesh>();
        Make("Engine Sound").AddComponent<AudioSource>().Play();
        Make("Music").AddComponent<AudioSource>().Play();

        GameObject canvas = Make("Canvas");
        RaceUI ui = canvas.AddComponent<RaceUI>();
        ui.racePanel = Make("RacePanel", canvas);
        // PausePanel starts hidden, so its pausepanelbuggy gets no Awake or OnEnable until the
        // panel is shown.
        ui.pausePanel = Make("PausePanel", canvas, false);
        pausepanelbuggy pausing = ui.pausePanel.AddComponent<pausepanelbuggy>();
        pausing.buckycanvas = hud;
        pausing.buckypause = pauseButton;
        GameObject results = ui.raceCompletePanel = Make("RaceCompletePanel", canvas, false);
        results.AddComponent<AudioSource>();
        results.AddComponent<racecompleted>().HudPanel = hud;
        // RateUs is a hidden child of the results panel, and the same object is given to
        // GamePlayScript below.
        GameObject prompt = Make("RateUs", results, false);
        results.AddComponent<rateus>().Rateus = prompt;
        ui.knockoutPanel = Make("KnockoutPanel", canvas, false);
        ui.replayPanel = Make("ReplayPanel", canvas, false);
        ui.progressBar = Picture("ProgressBar", ui.replayPanel);
        ui.screenFade = Picture("ScreenFade", canvas);

        ui.rank = Label("Rank", ui.racePanel);
        ui.lap = Label("Lap", ui.racePanel);
        ui.currentLapTime = Label("CurrentLapTime", ui.racePanel);
        ui.previousLapTime = Label("PreviousLapTime", ui.racePanel);
        ui.bestLapTime = Label("BestLapTime", ui.racePanel);
        ui.totalTime = Label("TotalTime", ui.racePanel);
        ui.countdown = Label("Countdown", ui.racePanel);
        ui.raceInfo = Label("RaceInfo", ui.racePanel);
        ui.wrongwayText = Label("WrongWay", ui.racePanel);
        ui.timers = Label("LeaderTime", ui.racePanel);
        ui.currentSpeed = Label("Speed", hud);
        ui.currentGear = Label("Gear", hud);
        ui.nitroBar = Picture("NitroBar", hud);
        ui.needle = Make("Needle", hud).AddComponent<RectTransform>();
        ui.rewardText = Label("Reward", results);
        ui.fail_success = Label("Result", results);
        ui.Fail_next = Make("Next", results);
        ui.Fail_RESTART = Make("Restart", results);
        ui.Fail_RESTART1 = Make("Restart1", results);
        // One standings row per possible racer: the most opponents, 5, plus the player gives 6.
        for (int i = 1; i <= opponents.Max() + 1; i++)
        {
            GameObject row = Make("Standing " + i, results);
            // Each standing pairs an in-race label on the race panel with position, name and time
            // labels in a results row.
            ui.raceStandings.Add(new RaceUI.RaceStandings
            {
                inRacePos = Label("Standing " + i, ui.racePanel),
                pos = Label("Pos", row),
                name = Label("Name", row),
                time = Label("Time", row)
            });
        }

        GameObject gamePlay = Make("GamePlay");
        gamePlay.AddComponent<GamePlayScript>().rateus = prompt;
        // EventSystem is made hidden at the root; Program tells input on or off by whether
        // GameObject.Find sees it.
        gamePlay.AddComponent<GAMEPLAY_LVL_LOADER>().event_system = Make("EventSystem", null, false);
    }
}
