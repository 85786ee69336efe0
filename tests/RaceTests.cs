/*
 * Tests that drive the race in the GamePlay scene through RaceUI, RaceManager, RankManager,
 * GamePlayScript and the players' Statistics. StartRace stores the opponent and lap counts that
 * the menu would have saved, loads the scene and runs one frame. A test then changes racer state
 * directly, with Finish standing in for crossing the line, and advances frames so the race scripts
 * react. The checks cover the HUD text, standings, panels, rewards paid into PlayerPrefs, time
 * scale, audio, ads and scene changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The race's jobs through the GamePlay scene as Scenes builds it.</summary>
public class RaceTests : SceneTest
{
    /// <summary>
    /// With the defaults, the race has the player and three opponents, which the rank label below
    /// shows as "Pos 1/4".
    /// </summary>
    static RaceUI StartRace(int opponents = 3, int laps = 2)
    {
        PlayerPrefs.SetInt("Opponents", opponents);
        PlayerPrefs.SetInt("Laps", laps);
        Host.Load("GamePlay");
        Host.Frame(0.1f);
        return RaceUI.instance;
    }

    /// <summary>
    /// This throws if no object with that name exists, since GameObject.Find gives null.
    /// </summary>
    static Statistics Racer(string name)
    {
        return GameObject.Find(name).GetComponent<Statistics>();
    }

    /// <summary>The physics' part: the racer passes the last checkpoint of its last lap.</summary>
    static void Finish(string name)
    {
        // Setting the lap to the last lap and the checkpoint to the number of checkpoints puts the
        // racer at the end of the race; the frames that follow let the race scripts notice it.
        Racer(name).lap = RaceManager.instance.totalLaps;
        Racer(name).checkpoint = RaceManager.instance.checkpoints.Count;
    }

    [Fact]
    public void RaceOpensWithTheMenusChoicesSlowTimeAndLateInput()
    {
        // The banner is marked as shown first so that the test can see the race hide it.
        MoPubAds.bannerShown = true;
        Shared_Data_info.Shared_Data.playervehicle = "Sportscar_2";
        RaceUI ui = StartRace(4, 3);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.lastLoaded);
        Assert.False(MoPubAds.bannerShown);
        Assert.Equal(3, RaceManager.instance.totalLaps);
        Assert.Equal(5, RankManager.instance.racerRanks.Count);
        // The chosen vehicle is expected to be parented under the Player object.
        Assert.Same(GameObject.Find("Player").transform, GameObject.Find("Sportscar_2").transform.parent);
        Assert.True(ui.racePanel.activeSelf);
        Assert.False(ui.raceCompletePanel.activeSelf || ui.pausePanel.activeSelf);
        Assert.Equal("", ui.raceStandings[0].time.text);
        // After 230 frames of 0.1 seconds the fade is expected to be finished but the EventSystem
        // still missing; after five more frames the EventSystem exists, so input becomes available
        // later than the picture.
        Frames(230);
        Assert.Null(GameObject.Find("EventSystem"));
        Assert.True(ui.screenFade.color.a <= 0f);
        Frames(5);
        Assert.True(GameObject.Find("EventSystem"));
    }

    [Fact]
    public void CircuitHudShowsRankLapTimesAndLeaderTime()
    {
        RaceUI ui = StartRace();
        // The test expects checkpoint 4 to put the player on lap 2 of the two laps, with a last
        // lap time under a minute.
        Racer("Player").checkpoint = 4;
        Frames(2);
        Assert.Equal("Pos 1/4", ui.rank.text);
        Assert.Equal("Lap 2/2", ui.lap.text);
        Assert.StartsWith("Last 00:00:", ui.previousLapTime.text);
        // No best time is stored yet, so dashes are shown; the BestTimeGamePlay key set below
        // appears after the next frame.
        Assert.Equal("Best --:--:--", ui.bestLapTime.text);
        Assert.Equal("Total " + ui.timers.text, ui.totalTime.text);
        Assert.Equal("", ui.wrongwayText.text);
        Racer("Player").goingWrongway = true;
        PlayerPrefs.SetString("BestTimeGamePlay", "00:42:00");
        Frames(1);
        Assert.Equal("Wrong Way!", ui.wrongwayText.text);
        Assert.Equal("Best 00:42:00", ui.bestLapTime.text);
    }

    [Theory]
    [InlineData(RaceManager.RaceType.TimeTrial, "Lap 1", "Current 00:00:")]
    [InlineData(RaceManager.RaceType.Checkpoints, "CP 1/4", "Time : 00:00:")]
    [InlineData(RaceManager.RaceType.Elimination, "Lap 1/2", "Time : 00:05:00")]
    public void EachRaceTypeHasItsHud(RaceManager.RaceType type, string lap, string time)
    {
        RaceUI ui = StartRace();
        // The race type is changed after the scene starts, and the next frame is expected to
        // rebuild the HUD for it.
        RaceManager.instance._raceType = type;
        // In the Elimination case this counter of 5 is shown as "Time : 00:05:00".
        RaceManager.instance.eliminationCounter = 5f;
        Racer("Player").checkpoint = 1;
        Frames(1);
        Assert.Equal(lap, ui.lap.text);
        Assert.StartsWith(time, ui.currentLapTime.text);
        // Only the Checkpoints race type is expected to leave the total time empty.
        Assert.Equal(type == RaceManager.RaceType.Checkpoints, ui.totalTime.text == "");
    }

    [Fact]
    public void VehicleHudFollowsThePlayersCar()
    {
        RaceUI ui = StartRace();
        Car_Controller car = GameObject.Find("Player").GetComponent<Car_Controller>();
        car.currentSpeed = 110f;
        car.currentGear = 3;
        car.nitroCapacity = 0.4f;
        Frames(1);
        Assert.Equal("110 mph", ui.currentSpeed.text);
        Assert.Equal("Gear 3", ui.currentGear.text);
        Assert.Equal(0.4f, ui.nitroBar.fillAmount);
        // At 110 mph the needle is expected at -82 degrees, compared to 3 decimal places.
        Assert.Equal(-82f, ui.needle.transform.eulerAngles.z, 3);
        Assert.Equal("110 MPH", GameObject.Find("3DSpeedText").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void MotorbikeWinsAndNeedleStopsAtItsMaximum()
    {
        RaceUI ui = StartRace();
        // A motorbike controller added next to the car controller is expected to supply the speed
        // the HUD shows.
        GameObject.Find("Player").AddComponent<Motorbike_Controller>().currentSpeed = 300f;
        Frames(1);
        Assert.Equal("300 mph", ui.currentSpeed.text);
        // At 300 mph the needle stops at -220 degrees.
        Assert.Equal(-220f, ui.needle.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void StandingsListTheRacersAndHighlightThePlayer()
    {
        RaceUI ui = StartRace();
        // One checkpoint puts Opponent 2 ahead of the player, who is second.
        Racer("Opponent 2").checkpoint = 1;
        // Removing one label checks that the standings still fill the other rows in that frame.
        ui.raceStandings[2].inRacePos = null;
        Frames(1);
        Assert.Equal("1.  Opponent 2", ui.raceStandings[0].inRacePos.text);
        Assert.Equal("2.  Player", ui.raceStandings[1].inRacePos.text);
        Assert.Equal(Color.white, ui.raceStandings[0].inRacePos.color);
        Assert.Equal(Color.green, ui.raceStandings[1].inRacePos.color);
        // With four racers, the fifth row stays empty.
        Assert.Equal("", ui.raceStandings[4].inRacePos.text);
    }

    [Fact]
    public void SpeedTrapStandingsAddTopSpeed()
    {
        RaceUI ui = StartRace();
        RaceManager.instance._raceType = RaceManager.RaceType.SpeedTrap;
        GameObject.Find("Player").GetComponent<Car_Controller>().currentSpeed = 120f;
        Frames(1);
        // In a SpeedTrap race each entry also shows the racer's top speed in brackets.
        Assert.Equal("1.  Player   [120 mph]", ui.raceStandings[0].inRacePos.text);
    }

    [Fact]
    public void PauseButtonPausesAndHidesTheHudUntilResumed()
    {
        RaceUI ui = StartRace();
        GameObject hud = ui.currentSpeed.transform.parent.gameObject;
        // UnityEvent calls each listener in the order they were added, just as a button press
        // would.
        GameObject.Find("Pause_UI").GetComponent<Button>().onClick.Invoke();
        Assert.True(RaceManager.instance.racePaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(ui.pausePanel.activeSelf);
        Assert.False(ui.racePanel.activeSelf || hud.activeSelf);
        // While paused, the pause button is expected to be hidden, so Find cannot see it; after
        // resume it is visible again.
        Assert.Null(GameObject.Find("Pause_UI"));
        ui.PauseResume();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(ui.pausePanel.activeSelf);
        Assert.True(ui.racePanel.activeSelf && hud.activeSelf);
        Assert.True(GameObject.Find("Pause_UI"));
        // GamePlayScript.pause is expected to show whichever panel it is given.
        Find<GamePlayScript>().pause(ui.knockoutPanel);
        Assert.True(ui.knockoutPanel.activeSelf);
    }

    [Fact]
    public void WinningPaysOnceShowsResultsAndEndsTheRace()
    {
        // Coins, progress and level are set before the race: the win adds 1000 to the 200 coins
        // for a total of 1200, and since level 3 equals track_completed 3, progress moves to 4.
        PlayerPrefs.SetInt("economy", 200);
        PlayerPrefs.SetInt("track_completed", 3);
        Shared_Data_info.Shared_Data.level = 3;
        RaceUI ui = StartRace();
        // The knocked-out opponent is listed as "Knocked Out", while the two still racing show
        // "Running...".
        Racer("Opponent 3").knockedOut = true;
        Finish("Player");
        Frames(5);
        Assert.True(ui.raceCompletePanel.activeSelf);
        Assert.False(ui.racePanel.activeSelf);
        Assert.Equal("You Won 1000$", ui.fail_success.text);
        Assert.Equal(1200, PlayerPrefs.GetInt("economy"));
        Assert.True(ui.Fail_next.activeSelf && ui.Fail_RESTART1.activeSelf);
        Assert.False(ui.Fail_RESTART.activeSelf);
        Assert.Equal("1", ui.raceStandings[0].pos.text);
        Assert.Equal("Player", ui.raceStandings[0].name.text);
        Assert.Equal(Racer("Player").totalRaceTime, ui.raceStandings[0].time.text);
        Assert.Equal("Running...", ui.raceStandings[1].time.text);
        Assert.Equal("Knocked Out", ui.raceStandings[3].time.text);
        // The end of the race is expected to stop time, silence the music and play the completion
        // panel's sound.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
        Assert.True(ui.raceCompletePanel.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(4, PlayerPrefs.GetInt("track_completed"));
        Assert.False(ui.currentSpeed.gameObject.activeInHierarchy);
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.lastShown);
    }

    [Theory]
    [InlineData(2, "You Won 750$", 750)]
    [InlineData(3, "You Won 500$", 500)]
    [InlineData(4, "You Lost", 0)]
    public void PlaceDecidesTheReward(int place, string result, int coins)
    {
        RaceUI ui = StartRace();
        // Opponents 1 to place minus 1 finish first, and the frame that follows lets them be
        // counted ahead of the player.
        for (int i = 1; i < place; i++)
            Finish("Opponent " + i);
        Frames(1);
        Finish("Player");
        Frames(3);
        Assert.Equal(result, ui.fail_success.text);
        // Coins start at 0, so the balance equals the reward: 750 for second, 500 for third and
        // nothing for fourth, which with three opponents is last.
        Assert.Equal(coins, PlayerPrefs.GetInt("economy"));
        // The first three places get the next button, and last place gets a restart button
        // instead.
        Assert.Equal(place <= 3, ui.Fail_next.activeSelf);
        Assert.Equal(place > 3, ui.Fail_RESTART.activeSelf);
    }

    [Fact]
    public void EarlierTrackUnlocksNothing()
    {
        // Level 1 is below the stored progress of 3, so the win must not change it.
        PlayerPrefs.SetInt("track_completed", 3);
        Shared_Data_info.Shared_Data.level = 1;
        StartRace();
        Finish("Player");
        Frames(3);
        Assert.Equal(3, PlayerPrefs.GetInt("track_completed"));
    }

    [Fact]
    public void RatePromptOnEveryThirdRaceEnd()
    {
        // The counter starts at 1; each race end is expected to leave it at race % 3, which is 2
        // after the first race here and 0 after the second, the only one that shows RateUs.
        Shared_Data_info.Shared_Data.rateus = 1;
        for (int race = 2; race <= 3; race++)
        {
            RaceUI ui = StartRace();
            Finish("Player");
            Frames(3);
            Assert.Equal(race == 3, GameObject.Find("RateUs") != null);
            Assert.Equal(race % 3, Shared_Data_info.Shared_Data.rateus);
        }
        GamePlayScript game = Find<GamePlayScript>();
        game.rate();
        // rate opens a store link with the game's package id, and disable closes the prompt.
        Assert.Contains("id=" + GamePlayScript.PACKAGE_NAME, Host.lastURL);
        game.disable();
        Assert.Null(GameObject.Find("RateUs"));
    }

    [Fact]
    public void KnockoutThenReplayPanelWithProgress()
    {
        RaceUI ui = StartRace();
        RaceManager.instance.raceKO = true;
        // Panels are chosen from the race flags when HandlePanelActivation is called, so the test
        // calls it after each change.
        ui.HandlePanelActivation();
        Assert.True(ui.knockoutPanel.activeSelf);
        Assert.False(ui.racePanel.activeSelf);
        RaceManager.instance.viewingReplay = true;
        ReplayManager.instance.replayPercent = 0.25f;
        ui.HandlePanelActivation();
        Frames(1);
        Assert.True(ui.replayPanel.activeSelf);
        Assert.False(ui.knockoutPanel.activeSelf);
        // Image's fillAmount is kept between 0 and 1, and 0.25 passes through unchanged.
        Assert.Equal(0.25f, ui.progressBar.fillAmount);
    }

    [Fact]
    public void CompletionBeatsPause()
    {
        RaceUI ui = StartRace();
        // When both flags are set, the completion panel is expected to win over the pause panel.
        RaceManager.instance.racePaused = RaceManager.instance.raceCompleted = true;
        ui.HandlePanelActivation();
        Assert.True(ui.raceCompletePanel.activeSelf);
        Assert.False(ui.pausePanel.activeSelf);
    }

    [Fact]
    public void RaceMessagesQueueAndShowNewestFirst()
    {
        RaceUI ui = StartRace();
        // The time scale is set back to 1 from the race's slow start so that the message timings
        // follow the 0.1-second frames.
        Time.timeScale = 1f;
        ui.ShowRaceInfo("Lap 2", 1f);
        ui.ShowRaceInfo("Final lap", 5f);
        ui.ShowRaceInfo("Best lap", 5f);
        // "Lap 2" is shown right away; by 1 second the newest message, "Best lap", is expected to
        // be shown, by 3 seconds "Final lap", and by 5 seconds nothing.
        Assert.Equal("Lap 2", ui.raceInfo.text);
        Frames(10);
        Assert.Equal("Best lap", ui.raceInfo.text);
        Frames(20);
        Assert.Equal("Final lap", ui.raceInfo.text);
        Frames(20);
        Assert.Equal("", ui.raceInfo.text);
        ui.SetRewardText("500", "Car 2", "Track 3");
        Assert.Equal("Race Rewards : \nCurrency - $500\nCar Unlock - Car 2\nTrack Unlock - Track 3", ui.rewardText.text);
    }

    [Fact]
    public void RestartLeavesPauseShowsAnAdAndReloadsTheRace()
    {
        RaceUI ui = StartRace();
        // PauseResume pauses the running race here, so Restart is checked leaving a paused race.
        ui.PauseResume();
        ui.Restart();
        Assert.False(RaceManager.instance.racePaused);
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.lastShown);
        Frames(1);
        Assert.Equal("GamePlay", Host.scene);
        // The reload creates a new RaceUI, which replaces the static instance.
        Assert.NotSame(ui, RaceUI.instance);
    }

    [Fact]
    public void Exit1ShowsAnAdAndExit2OpensTheLevelSelection()
    {
        // Exit1 is expected to show an ad and return to the menu's first panel, while Exit2 shows
        // no ad and opens the level selection panel.
        StartRace().Exit1();
        Frames(2);
        Assert.Equal(MoPubAds._interstitialOnGpEndId, MoPubAds.lastShown);
        Assert.True(Find<mainmenuscript>().menu1.activeSelf);
        // lastShown is cleared so that the second exit's check cannot pass on the first one's ad.
        MoPubAds.lastShown = null;
        StartRace().Exit2();
        Frames(2);
        Assert.Null(MoPubAds.lastShown);
        Assert.True(Find<mainmenuscript>().menu2.activeSelf);
    }

    [Fact]
    public void ExitFadesInThenLoadsTheMenu()
    {
        RaceUI ui = StartRace();
        ui.PauseResume();
        ui.Exit();
        // Exit sets the time scale back to 1 from the pause, so the fade runs: at 0.8 seconds the
        // race is still loaded, and by 1.1 seconds the menu is.
        Assert.Equal(1f, Time.timeScale);
        Frames(8);
        Assert.Equal("GamePlay", Host.scene);
        Frames(3);
        Assert.Equal("MainMenu", Host.scene);
    }
}
