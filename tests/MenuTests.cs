/*
 * Tests that drive mainmenuscript and its helper scripts through the MainMenu scene and check the
 * panels, PlayerPrefs values, ad calls and analytics views they leave behind. Each test starts
 * from the state SceneTest resets, then calls Open, which loads the scene and runs one frame so
 * the scene's scripts can start. From there, a test calls menu methods directly or advances frames
 * with Frames, and asserts on active flags, PlayerPrefs keys and what MoPubAds, GoogleAnalytics
 * and Host recorded.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The main menu's jobs through the MainMenu scene as Scenes builds it.</summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// Find takes the first active mainmenuscript and throws if the loaded scene has none, so a
    /// broken scene build fails here rather than in an assertion.
    /// </summary>
    static mainmenuscript Open()
    {
        Host.Load("MainMenu");
        Host.Frame(0.1f);
        return Find<mainmenuscript>();
    }

    /// <summary>
    /// The coins are stored before Open so that the menu reads them when it starts, and menu3 is
    /// the panel the analytics test below sees reported as CarSelection.
    /// </summary>
    static mainmenuscript OpenCarSelection(int coins)
    {
        PlayerPrefs.SetInt("economy", coins);
        mainmenuscript menu = Open();
        menu.canvas_switch(menu.menu3);
        return menu;
    }

    /// <summary>
    /// With PlayerPrefs cleared, this is a first launch, and the menu is expected to record
    /// track_completed as 1 by itself.
    /// </summary>
    [Fact]
    public void MenuOpensWithAdsAnalyticsAndFirstTrackCompleted()
    {
        mainmenuscript menu = Open();
        Assert.True(MoPubAds.bannerShown);
        Assert.Equal(MoPubAds._interstitialOnSelectionId, MoPubAds.lastLoaded);
        Assert.Equal("MainMenu", GoogleAnalytics.instance.lastView);
        Assert.Equal(1, PlayerPrefs.GetInt("track_completed"));
        Assert.True(menu.menu1.activeSelf);
        Assert.False(menu.menu2.activeSelf);
    }

    [Fact]
    public void LaterLaunchKeepsProgressAndReturnFromRaceOpensLevelSelectionOnce()
    {
        // A stored progress of 4 must survive the launch, while car_sel set to 1 asks for the
        // level selection panel; the menu is expected to reset car_sel to 0, so the second Open
        // shows menu1 again.
        PlayerPrefs.SetInt("track_completed", 4);
        Shared_Data_info.Shared_Data.car_sel = 1;
        mainmenuscript menu = Open();
        Assert.Equal(4, PlayerPrefs.GetInt("track_completed"));
        Assert.True(menu.menu2.activeSelf);
        Assert.False(menu.menu1.activeSelf);
        Assert.Equal(0, Shared_Data_info.Shared_Data.car_sel);
        Assert.True(Open().menu1.activeSelf);
    }

    [Fact]
    public void CanvasSwitchShowsOnlyThePanelAndSendsItsAdAndView()
    {
        mainmenuscript menu = Open();
        // store_ opens the store first, so the next switch can check that canvas_switch hides
        // panels other than the one it was given.
        menu.store_();
        Assert.True(menu.store.activeSelf);
        menu.canvas_switch(menu.menu1);
        Assert.False(menu.store.activeSelf);
        // Switching to menu1 shows no interstitial; only the switch to menu2 below is expected to
        // show one.
        Assert.Null(MoPubAds.lastShown);
        menu.canvas_switch(menu.menu2);
        Assert.False(menu.menu1.activeSelf);
        Assert.True(menu.menu2.activeSelf);
        Assert.Equal(MoPubAds._interstitialOnSelectionId, MoPubAds.lastShown);
        Assert.Equal("CircutSelection", GoogleAnalytics.instance.lastView);
        menu.canvas_switch(menu.menu3);
        Assert.False(menu.menu2.activeSelf);
        Assert.Equal("CarSelection", GoogleAnalytics.instance.lastView);
    }

    [Fact]
    public void BackKeyShowsExitDialogThatClosesOrQuits()
    {
        mainmenuscript menu = Open();
        // The key stays in Host.keys for every frame until it is cleared, so
        // Input.GetKey("escape") is true during this frame.
        Host.keys.Add("escape");
        Host.Frame(0.1f);
        Assert.True(menu.exit.activeSelf);
        Assert.Equal(MoPubAds._interstitialOnSelectionId, MoPubAds.lastShown);
        // The key is released before exit_return so that the following frame does not see it still
        // held.
        Host.keys.Clear();
        menu.exit_return();
        Host.Frame(0.1f);
        Assert.False(menu.exit.activeSelf);
        menu.exit_game();
        Assert.True(Host.quit);
    }

    [Fact]
    public void TrackSwitchWrapsBothWays()
    {
        mainmenuscript menu = Open();
        // Starting on card 0, a step of -1 wraps to card 9 and a step of +1 from 9 wraps back to
        // 0, so both ends of the ten cards are checked.
        menu.track_switch(-1);
        Assert.True(menu.Track[9].activeSelf);
        Assert.False(menu.Track[0].activeSelf);
        menu.track_switch(1);
        Assert.True(menu.Track[0].activeSelf);
        Assert.False(menu.Track[9].activeSelf);
        menu.track_switch(1);
        Assert.True(menu.Track[1].activeSelf);
    }

    [Fact]
    public void ShownCardSavesItsRaceAndLockShowsOnlyAboveCompleted()
    {
        mainmenuscript menu = Open();
        menu.canvas_switch(menu.menu2);
        // The extra frame lets the card that is now shown write its race settings before the
        // asserts read them.
        Host.Frame(0.1f);
        track_selection first = menu.Track[0].GetComponent<track_selection>();
        // Card 0 is expected to store level 1 and the lap and opponent counts at index 0 of the
        // Scenes tables.
        Assert.Equal(1, Shared_Data_info.Shared_Data.level);
        Assert.Equal(Scenes.laps[0], PlayerPrefs.GetInt("Laps"));
        Assert.Equal(Scenes.opponents[0], PlayerPrefs.GetInt("Opponents"));
        Assert.Equal(Scenes.laps[0].ToString(), first.LapText.text);
        Assert.False(first.Lock.activeSelf);
        menu.track_switch(-1);
        Host.Frame(0.1f);
        track_selection last = menu.Track[9].GetComponent<track_selection>();
        // On a first launch track_completed is 1, so card 9 lies above it and shows its lock.
        Assert.True(last.Lock.activeSelf);
        Assert.Equal(Scenes.opponents[9].ToString(), last.opponent_.text);
        // Moving to card 9 leaves the level and the Laps value that card 0 stored.
        Assert.Equal(1, Shared_Data_info.Shared_Data.level);
        Assert.Equal(Scenes.laps[0], PlayerPrefs.GetInt("Laps"));
    }

    [Fact]
    public void UnlockFlagHidesTheLockOverlay()
    {
        // With ULVL set before launch, card 9 is expected to show no lock even though
        // track_completed is still 1.
        PlayerPrefs.SetInt("ULVL", 1);
        mainmenuscript menu = Open();
        menu.canvas_switch(menu.menu2);
        menu.track_switch(-1);
        Assert.False(menu.Track[9].GetComponent<track_selection>().Lock.activeSelf);
    }

    [Fact]
    public void LockedPanelClosesBackOrOpensStore()
    {
        mainmenuscript menu = Open();
        menu.canvas_switch(menu.menu2);
        // enable_locked opens the panel twice: first to close it with dis_locked, which keeps
        // menu2, then to send the player to the store with locked_buy.
        menu.enable_locked();
        Assert.True(menu.Locked.activeSelf);
        menu.dis_locked();
        Assert.False(menu.Locked.activeSelf);
        Assert.True(menu.menu2.activeSelf);
        menu.enable_locked();
        menu.locked_buy();
        Assert.False(menu.Locked.activeSelf);
        Assert.True(menu.store.activeSelf);
    }

    [Fact]
    public void BuggySwitchChoosesTheVehicleAndShowsItSelected()
    {
        mainmenuscript menu = OpenCarSelection(0);
        // car3 corresponds to the vehicle name Sportscar_3, which the race later parents under the
        // Player object.
        menu.buggy_switch(menu.car3);
        Assert.Equal("Sportscar_3", Shared_Data_info.Shared_Data.playervehicle);
        Assert.True(menu.car3.activeSelf);
        Assert.False(menu.car1.activeSelf || menu.car2.activeSelf);
        selected_car selected = Find<selected_car>();
        // click(3) shows the selected image for car 3 and the default image for cars 1 and 2.
        selected.click(3);
        Assert.True(selected.Car3Selected.activeSelf && selected.Car1Default.activeSelf && selected.Car2Default.activeSelf);
        Assert.False(selected.Car3Default.activeSelf || selected.Car1Selected.activeSelf || selected.Car2Selected.activeSelf);
    }

    [Fact]
    public void BuyingACarSpendsItsPriceAndShowsItsButton()
    {
        mainmenuscript menu = OpenCarSelection(2500);
        // Index 0 is the second car, which is priced by Scenes.car2Price and saved under
        // economy_car1.
        menu.locked_car_en(0);
        Assert.True(menu.buycar.activeSelf);
        Assert.False(menu.objs.activeSelf);
        menu.purchase_Car(0);
        // One frame lets the scene update its car buttons after the purchase.
        Host.Frame(0.1f);
        // For example, if car2Price were 1000, the 2500 coins would drop to 1500.
        Assert.Equal(2500 - int.Parse(Scenes.car2Price), PlayerPrefs.GetInt("economy"));
        Assert.Equal(1, PlayerPrefs.GetInt("economy_car1"));
        Assert.True(menu.objs.activeSelf);
        Assert.False(menu.buycar.activeSelf);
        Assert.False(menu.carprice.transform.parent.gameObject.activeSelf);
        // Object's implicit bool conversion makes a null or destroyed result false, so this checks
        // that the button for the bought car exists and the one for the third car does not.
        Assert.True(GameObject.Find("Next (1)"));
        Assert.Null(GameObject.Find("Next (2)"));
    }

    [Fact]
    public void TooFewCoinsShowsLockedCarUntilClosed()
    {
        // One coin below the price is enough to make locked_car_en show Locked_car instead of the
        // buy dialog.
        mainmenuscript menu = OpenCarSelection(int.Parse(Scenes.car2Price) - 1);
        menu.locked_car_en(0);
        Assert.True(menu.Locked_car.activeSelf);
        Assert.False(menu.buycar.activeSelf);
        menu.locked_car_dis();
        Assert.False(menu.Locked_car.activeSelf);
        Assert.True(menu.objs.activeSelf && menu.menu3.activeSelf);
    }

    [Fact]
    public void SecondCarDialogClosesUnpaidAndUnlockFlagOpensEveryCar()
    {
        mainmenuscript menu = OpenCarSelection(5000);
        // Index 1 opens buycar1, the second car's dialog; closing it with locked_buy_dis must
        // leave all 5000 coins.
        menu.locked_car_en(1);
        Assert.True(menu.buycar1.activeSelf);
        menu.locked_buy_dis();
        Assert.False(menu.buycar1.activeSelf);
        Assert.Equal(5000, PlayerPrefs.GetInt("economy"));
        // UCAR is set while the scene is running, and the next frame is expected to show the
        // buttons for both cars.
        PlayerPrefs.SetInt("UCAR", 1);
        Host.Frame(0.1f);
        Assert.True(GameObject.Find("Next (1)") && GameObject.Find("Next (2)"));
    }

    [Fact]
    public void CoinsLabelShowsEconomy()
    {
        PlayerPrefs.SetInt("economy", 1500);
        Open();
        // The coins label is expected to read the number, a space and a dollar sign.
        Assert.Equal("1500 $", Find<economy_set>().txt.text);
    }

    [Fact]
    public void PlayShowsLoadingThenLoadsGamePlayAfterOneSecond()
    {
        mainmenuscript menu = Open();
        // timeScale is set to 0 first so the test can check that game_play sets it back to 1.
        Time.timeScale = 0f;
        menu.game_play();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Circut", PlayerPrefs.GetString("RaceType"));
        Assert.Equal("CircutInGame", GoogleAnalytics.instance.lastView);
        Assert.True(menu.Loadingcanvas.activeSelf);
        Assert.False(menu.menu1.activeSelf);
        // SceneManager.LoadScene only records Host.pending, so the scene name changes during
        // frames: at 0.9 seconds the menu is still loaded, and at 1.0 seconds GamePlay is.
        Frames(9);
        Assert.Equal("MainMenu", Host.scene);
        Frames(1);
        Assert.Equal("GamePlay", Host.scene);
    }

    [Fact]
    public void OtherLoadDelayOnlyHidesTheLoadingScreen()
    {
        mainmenuscript menu = Open();
        // With a LoadDelay of 2 instead of 1, the test expects the loading screen to close by 2.1
        // seconds without a new scene being loaded.
        menu.Loadingcanvas.GetComponent<imageloader>().LoadDelay = 2f;
        menu.game_play();
        Frames(21);
        Assert.False(menu.Loadingcanvas.activeSelf);
        Assert.Equal("MainMenu", Host.scene);
    }

    [Fact]
    public void MoreGamesOpensTheStoreSearch()
    {
        Open().moreapp_link();
        // Host.lastURL keeps the last URL opened, and the link is expected to be a store search.
        Assert.StartsWith("market://search?q=", Host.lastURL);
    }

    [Fact]
    public void LoaderSwapsObjectSets()
    {
        Open();
        level_object_loader loader = Find<level_object_loader>();
        // activate is expected to hide the objects in Disable and show the objects in Enable.
        loader.activate();
        Assert.False(loader.Disable[0].activeSelf);
        Assert.True(loader.Enable[0].activeSelf);
    }
}
